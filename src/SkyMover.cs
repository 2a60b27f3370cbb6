/*
 * Drifts a cloud slowly left with the wind while following 75% of the camera's horizontal movement
 * as parallax. Once it passes the move point, it jumps back to the spawn point and resets its
 * offsets.
 */
using UnityEngine;

public class SkyMover : MonoBehaviour {


	public Transform cloudSpawnPoint;
	public Transform cloudMovePoint;
	Transform cam;
	float initXCamOffset;
	float initX;
	float totalWindXPosShift = 0;
	
	// Use this for initialization
	void Start () {
		cam = Camera.main.transform;
		initX = this.transform.position.x;
		initXCamOffset = getXCamOffset();
	}
	
	// Update is called once per frame
	void Update () {
		float distTraveled = (0.035f)*Time.deltaTime;
		totalWindXPosShift -= distTraveled;
		initX += distTraveled;
		initXCamOffset += distTraveled;
		// With the camera still, each frame's d nets out to -1.5d, which is about 0.0525 units per
		// second to the left. Camera motion adds 0.75 of its own shift on top.
		this.transform.position = new Vector3(this.initX + totalWindXPosShift + 0.75f*(this.getXCamOffset() - this.initXCamOffset), this.transform.position.y);

		if(this.transform.position.x < this.cloudMovePoint.position.x)
		{
			// The base x and camera offset are re-read after the jump, so parallax restarts from
			// the new position.
			this.transform.position = this.cloudSpawnPoint.position;
			this.initX = this.transform.position.x;
			this.initXCamOffset = this.getXCamOffset();
			totalWindXPosShift = 0;
		}
		
	}

	float getXCamOffset(){
		return cam.position.x - this.initX;
	}
}
