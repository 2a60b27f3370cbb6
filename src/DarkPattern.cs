/*
 * Shows a Chartboost interstitial only when one is ready for the default location, and reports
 * whether it did.
 */
using UnityEngine;
using ChartboostSDK;

public class DarkPattern : MonoBehaviour {

	public bool tryToPlayInterstitial(){
		if(Chartboost.hasInterstitial(CBLocation.Default)){
			Chartboost.showInterstitial(CBLocation.Default);
			return true;
		}
		return false;
	}
}
