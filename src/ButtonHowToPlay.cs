using UnityEngine;
using UnityEngine.UI;

public class ButtonHowToPlay : MonoBehaviour {

	public GameObject canvasHowToPlay; //wherein the user states they'd like to return to the main menu
	
	/// <summary>
	/// Only shows the panel; its back button is what restores input to the menu.
	/// </summary>
	private void depress(){
		//go back to the first canvas and display it
		canvasHowToPlay.SetActive (true);

	}
	
	private void playBleep(){
		GameObject.FindWithTag ("AudioPlayer").GetComponent<AudioPlayer> ().playBleep ();
	}
}
