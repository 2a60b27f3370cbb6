/*
 * Finds the object tagged SoomlaStore when woken, and on press asks its BB_SoomlaStore to restore
 * earlier purchases, while playBleep plays the shared bleep sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.Store.Example;

public class ButtonRestoreIAP : MonoBehaviour {

	private GameObject soomlaStore;

	// Use this for initialization
	void Awake () {
		// Looked up once here, so depress reuses the cached object.
		soomlaStore = GameObject.FindWithTag ("SoomlaStore");
	}
	
	private void depress(){
		soomlaStore.GetComponent<BB_SoomlaStore> ().attemptRestoreTransactions ();
	}
	
	private void playBleep(){
		GameObject.FindWithTag ("AudioPlayer").GetComponent<AudioPlayer> ().playBleep ();
	}
}
