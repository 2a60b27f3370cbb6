using Soomla.Profile;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine.UI;
using System.IO;

using Soomla;

/// <summary>
/// Hidden on Android; tweets a screenshot of the score and awards badges on login and upload.
/// </summary>
public class BB_TwitterButton : MonoBehaviour {

	
	public GameObject vomitScore;
	
	private void disableEventTrigger(){
		EventTrigger tempEventTrigger = gameObject.GetComponent<EventTrigger>();
		tempEventTrigger.enabled = false;
	}
	
	private void enableEventTrigger(){
		EventTrigger tempEventTrigger = gameObject.GetComponent<EventTrigger>();
		tempEventTrigger.enabled = true;
	}
	
	// Use this for initialization
	void Start () {
		// The trigger is disabled at start and again on press, and nothing here re-enables it.
		this.disableEventTrigger();
		
		if (Application.platform == RuntimePlatform.Android){
			gameObject.SetActive(false);
		}
	}

	private void pressTweet(){
		//play it
		GetComponent<AudioSource>().Play();
		//clear the candidacy
		disableEventTrigger();
		//login is we need to
		if (!SoomlaProfile.IsLoggedIn (Provider.TWITTER)) {
			// The badge is passed with the login, so it is tied to a successful Twitter login.
			SoomlaProfile.Login (Provider.TWITTER, string.Empty, new BadgeReward ("loggedIn_Twitter", "Tweetmaster!"));
		}

		//perform this coroutine
		StartCoroutine(uploadTwitterPic());
	}
	
	public IEnumerator uploadTwitterPic(){
		//wait a moment
		yield return new WaitForSeconds(0.1f);
		//save this screenshot to the documents directory
		string screenshotName = "HighScoreScreenShot.png";
		// CaptureScreenshot takes the bare name, while the file checks need the full
		// persistentDataPath path.
		string path = Application.persistentDataPath + "/" + screenshotName;
		//remove the file if it exits
		if (File.Exists(path)){
			File.Delete(path);
		}

		// Polls until the delete shows up on disk, so the later existence check only sees the new
		// capture.
		while (File.Exists(path)){
			yield return new WaitForSeconds(0.1f);
		}

		//chillax and wait til the text has disabled
		while(vomitScore.GetComponent<Text>().enabled == false){
			yield return new WaitForSeconds(0.03f);
		}

		//save the screenshot
		Application.CaptureScreenshot(screenshotName);

		//WAIT UNTIL THE SCREENSHOT HAS BEEN MADE
		while (File.Exists (path)==false) {
			yield return new WaitForSeconds(0.1f);
		}



		//finally read the texture file
		WWW www = new WWW ("file://" + path);
		// The 2x2 size is a placeholder; LoadImageIntoTexture resizes it to the image.
		Texture2D texture = new Texture2D (2,2);
		//while it's not done, wait a sec
		while (www.isDone==false) {
			yield return new WaitForSeconds(0.1f);
		}
		www.LoadImageIntoTexture (texture);

		Reward theDudeAward = new BadgeReward("uploaded_TwitterScreenshot", "The Dude Award");

		//post this to twitter with our variables!
		SoomlaProfile.UploadImage (Provider.TWITTER, "I just scored "+vomitScore.GetComponent<ScoreManager>().getScore().ToString()+" on #BathroomBreak! https://itunes.apple.com/us/app/bathroom-break!/idAPP_STORE_ID?ls=1&mt=8", screenshotName, texture,string.Empty, theDudeAward);
	}
	
}
