using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Caches a default-location interstitial on Start so an ad is ready early.
/// </summary>
public class BB_ChartboostManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//cache it at once in case we've just started up the app
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	
}
