using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.Store.Example;

public class ButtonNoAds : MonoBehaviour {
	
	public GameObject IAPbutton;
	private GameObject soomlaStore;
	public GameObject BB_Chartboost;
	
	
	void Awake() {
		soomlaStore = GameObject.FindWithTag ("SoomlaStore");
		
		if (!soomlaStore || soomlaStore.GetComponent<BB_SoomlaStore>().deletedMobFox) {
			deleteStoreStuff();
		}
	}
	
	/// <summary>
	/// Polled every frame so ad and shop items vanish as soon as the purchase flag flips.
	/// </summary>
	void Update(){
		if (!soomlaStore || soomlaStore.GetComponent<BB_SoomlaStore>().deletedMobFox) {
			deleteStoreStuff ();
		}
	}
	
	/// <summary>
	/// Also destroys this object, so it runs at most once; a missing store counts as owned.
	/// </summary>
	private void deleteStoreStuff(){
		//wherein the shop button and ads are suddenly destroyed. we own the game now!
		Destroy (BB_Chartboost);
		Destroy (IAPbutton);
		Destroy (this.gameObject);
		
		//delete the soomla store, too
		if (soomlaStore) {
			Destroy(soomlaStore);
		}
	}
	
	
	private void depress(){
		// Needs the store object found in Awake; if it is missing the button is already gone.
		soomlaStore.GetComponent<BB_SoomlaStore> ().attemptPurchase ();
	}
	
	private void playBleep(){
		GameObject.FindWithTag ("AudioPlayer").GetComponent<AudioPlayer> ().playBleep ();
	}
}
