/*
 * Animation-event handlers. One re-enables the images of the listed buttons and the raycasters of
 * the listed canvases, then hides this button's grandparent object; the other plays a bleep.
 */
using UnityEngine;
using UnityEngine.UI;
public class ughWeGetItButton : MonoBehaviour {

	public GameObject[] canvases;
	public GameObject[] buttonsToUnhide;

	void ughWeGetItAnimationEvent(){
		foreach(GameObject button in buttonsToUnhide){
			// A destroyed or unassigned button tests false and is skipped.
			if(button)
			{
				Image[] images = button.GetComponentsInChildren<Image>();
				foreach(Image image in images){
					image.enabled = true;
				}
			}
		}
		foreach(GameObject obj in canvases)
		{
			obj.GetComponent<GraphicRaycaster>().enabled = true;
		}
		// Deactivating the grandparent hides this button together with the panel it sits in.
		transform.parent.parent.gameObject.SetActive(false);
		
	}

	void playBleep(){
		GameObject.FindWithTag("AudioPlayer").GetComponent<AudioPlayer>().playBleep();	
	}
}
