/*
 * When the player enters this trigger, fades in the scoreboard and activates every listed
 * generator.
 */
using UnityEngine;

public class TurnOnScoreBoard : MonoBehaviour {

	public Animator scoreBoard;
	public GameObject[] generators;

	void OnTriggerEnter(Collider c){
		if(c.tag == "Player")
        {
			scoreBoard.SetTrigger("FadeIn");
			activateGenerators();
		}
	}

	void activateGenerators(){
		foreach(GameObject obj in this.generators){
			obj.SetActive(true);
		}
	}
	
}
