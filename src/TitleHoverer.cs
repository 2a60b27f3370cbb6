/*
 * Bobs the title up and down around a base position. The device-specific methods lower that base,
 * and two of them also shrink the bob.
 */
using UnityEngine;

public class TitleHoverer : MonoBehaviour {

	Vector3 initPos;
	float oscillationHeight = 1f;

	public void shiftTitleForiPhone4S(){
		this.initPos += new Vector3(0, -1f);
	}

	public void shiftTitleForiPad(){
		this.initPos += new Vector3(0, -1.75f);
		this.oscillationHeight = 0.55f;
	}

	public void shiftTitleFor2x3(){
		this.initPos += new Vector3(0, -0.5f);
		this.oscillationHeight = 0.75f;
	}

	void Start () {
		initPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// The offset is oscillationHeight times 0.15 times sin(2t), so at the default height it
		// swings 0.15 units each way.
		transform.position = initPos + oscillationHeight*new Vector3(0, 0.15f*Mathf.Sin(2*Time.time));
	}
}
