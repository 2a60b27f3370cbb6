/*
 * Restarts the level after the retry animation. It first tries to show an interstitial ad. If one
 * is shown, the reload waits for the ad to be clicked, closed or dismissed; otherwise it is
 * requested at once.
 */
using UnityEngine;
using ChartboostSDK;

public class RetryButton : MonoBehaviour {

	public DarkPattern darkPattern;
	bool loadLevel1 = false;

	void playSound(){
		GetComponent<AudioSource>().Play();
	}

	// Use this for initialization
	void Awake () {
		
	}

	void Start(){
		Chartboost.didClickInterstitial+= loadLevel;
		Chartboost.didCloseInterstitial+= loadLevel;
		Chartboost.didDismissInterstitial+= loadLevel;
	}

	void restartGameAnimationEvent(){
		if(!darkPattern.tryToPlayInterstitial())
		{
			loadLevel(CBLocation.Default);
		}
	}

	// Update is called once per frame
	void Update () {
		// Even after a reload is requested, it waits for this button's own sound to finish
		// playing.
		if(loadLevel1 && !GetComponent<AudioSource>().isPlaying){
			Application.LoadLevel("Level1");
		}
	}

	void loadLevel(CBLocation location){
		loadLevel1 = true;
	}
}
