/*
 * Animation-event handlers for the rate button. One plays its sound; the other opens the store
 * review page for the current platform and records the click in PlayerPrefs.
 */
using UnityEngine;

public class RateGameButton : MonoBehaviour {

	public const int CLICKED_RATE_BUTTON = 69;
	public string android_app_id = "com.example.app";
	string iPhone_app_id = "000000000";
	
	// Use this for initialization
	void Start () {
	}

	void playWoo(){
		GetComponent<AudioSource>().Play();
	}

	void rateGameAnimationEvent(){
		if(Application.platform == RuntimePlatform.Android)
			Application.OpenURL("market://details?id=" + android_app_id);
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
			Application.OpenURL("http://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id="
				                    + iPhone_app_id  +"&pageNumber=0&sortOrdering=2&type=Purple+Software&mt=8");
		// The flag is written on every platform, including those where no page was opened.
		PlayerPrefs.SetInt("ClickedRate", CLICKED_RATE_BUTTON);
	}
}
