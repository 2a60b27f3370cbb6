using UnityEngine;

public class Neck : MonoBehaviour {

	// Use this for initialization
	public bool isTwitching;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	  if(isTwitching){
	    // Shakes ±5 degrees at 40 rad/s, about 6.4 Hz.
	    float deg = 5f*Mathf.Sin(Time.time*40f);
	    transform.rotation = Quaternion.AngleAxis(deg,new Vector3(0f, 0f, 1f));
	  } else {
	    transform.rotation = Quaternion.identity;
	  }
	}
}
