/*
 * Loads Level1, keeps this object alive across scenes and initializes the Soomla store with
 * BB_SoomlaAssets. Ownership of no_ads is checked by its balance after a no_ads purchase and every
 * secTime seconds. Once owned, greenCubeIAPOwned and then deletedMobFox become true and stay true.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace Soomla.Store.Example
{
	public class BB_SoomlaStore : MonoBehaviour {
		public bool deletedMobFox;
		public float totTime;
		public float secTime = 2f;
		public bool greenCubeIAPOwned;
		private void Start() {
			Application.LoadLevel ("Level1");
			DontDestroyOnLoad (transform.gameObject);
			StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreIntitialized;
			StoreEvents.OnItemPurchased += onItemPurchased;
			SoomlaStore.Initialize(new BB_SoomlaAssets());
		}
		public void onItemPurchased(PurchasableVirtualItem pvi, string payload) {
			if (pvi.ItemId == "no_ads") {
				CheckIAP_PurchaseStatus ();
			}
		}
		public void onSoomlaStoreIntitialized () {
		} 

		private void Update(){
			// totTime starts at 0, so the first check runs at once. With secTime 2, it then
			// repeats at about 2, 4 and 6 seconds of level time.
			if (Time.timeSinceLevelLoad > totTime) {
				CheckIAP_PurchaseStatus (); 
				totTime = Time.timeSinceLevelLoad + secTime;
			}
			if (greenCubeIAPOwned) {
				deletedMobFox = true;
			}
		}

		private void CheckIAP_PurchaseStatus(){
			if (StoreInventory.GetItemBalance ("no_ads") >= 1) {
				greenCubeIAPOwned = true;

			}
		}

		public void attemptPurchase(){
			// Any exception from the purchase call is caught with no action, so a failed attempt
			// changes no state here.
			try{
				StoreInventory.BuyItem ("no_ads");
			}catch(Exception){
					 
			}
		}
		public void attemptRestoreTransactions(){
			try{
				SoomlaStore.RestoreTransactions();
			}catch(Exception){
		
			}
		}
	}
}
