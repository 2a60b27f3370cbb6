using UnityEngine;
using UnityEngine.UI;

public class ButtonAbout : MonoBehaviour {

	public GameObject[] canvases;
	public GameObject fgCanvas; //wherein the user states they'd like to return to the main menu

	
	public GameObject[] buttonsToHide; //because the playgameover canvas is redundantly disabling/enabling them
	
	
	/// <summary>
	/// Blocks clicks on every listed canvas before showing the about panel on top.
	/// </summary>
	private void depress(){

		foreach (GameObject canvas in canvases) {
			canvas.GetComponent<GraphicRaycaster>().enabled = false;
		}

		fgCanvas.SetActive (true);
		
		//disable the sprites on anything that's loaded on screen
		foreach (GameObject tempButton in buttonsToHide) {
			// Entries may already be destroyed, so null ones are skipped.
			if(tempButton){
				Image[] tempImages = tempButton.GetComponentsInChildren<Image>();
				foreach (Image tempImg in tempImages) {
					tempImg.enabled = false;
				}
			}
		}
	}

	
	private void playBleep(){
		GameObject.FindWithTag ("AudioPlayer").GetComponent<AudioPlayer> ().playBleep ();
	}
}
