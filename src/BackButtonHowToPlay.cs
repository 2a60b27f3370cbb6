using UnityEngine;
using UnityEngine.UI;

public class BackButtonHowToPlay : MonoBehaviour {

	public GameObject canvasHowToPlay; //wherein the user states they'd like to return to the main menu
	public GameObject OriginalGangsterStomachPukingCanvas;

	/// <summary>
	/// Hides the help panel and turns the main canvas raycaster back on so it takes clicks again.
	/// </summary>
	private void depress(){
		//go back to the first canvas and display it
		canvasHowToPlay.SetActive (false);
		
		//vice versa to this
		OriginalGangsterStomachPukingCanvas.GetComponent<GraphicRaycaster> ().enabled = true;
	}
	
	private void playBleep(){
		GameObject.FindWithTag ("AudioPlayer").GetComponent<AudioPlayer> ().playBleep ();
	}
}
