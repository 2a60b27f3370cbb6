using UnityEngine;

public class PunchHitBox : MonoBehaviour {

	public Bully bully;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider c){
		// A dead bully never kills. Unfreezing rotation lets the hero's body spin.
		if(c.tag == "Player" && bully.state != Bully.DEAD){
			c.GetComponent<Hero>().kill();
			c.GetComponent<Hero>().GetComponent<Rigidbody>().freezeRotation = false;
			transform.parent.GetComponent<Animator>().SetTrigger("Laugh");
		}
	}
}
