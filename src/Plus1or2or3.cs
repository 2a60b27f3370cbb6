/*
 * On spawn, it moves 10 units right, tops up the vomit supply, adds to the score and plays its
 * clip once.
 */
using UnityEngine;

public class Plus1or2or3 : MonoBehaviour {

	public AudioClip theAudioToPlay;
	ScoreManager scoreManager;
	public float multiplier = 1f;
	public int theAmountToPlus = 1;
	
	// Use this for initialization
	void Start () {
		this.transform.position += new Vector3(10, 0);
		Vomit theVomit = GameObject.FindWithTag("vomit").GetComponent<Vomit>();
		// The refill only happens below the maximum, and the added amount is not clamped. At 2.9
		// seconds, an amount of 3 with multiplier 1 adds 0.75, giving 3.65.
		if(theVomit.howManySecondsOfPukeLeft() < Vomit.maxSecondsOfPuke){
			theVomit.addSecondsOfPuke(0.25f*theAmountToPlus*multiplier);
		}
		scoreManager = GameObject.FindWithTag("ScoreManager").GetComponent<ScoreManager>();
		scoreManager.updateScore(theAmountToPlus);
		GameObject.FindWithTag("AudioPlayer").GetComponent<AudioSource>().PlayOneShot(theAudioToPlay, 0.8f);
	}
}
