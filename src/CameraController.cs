/*
 * Fits the camera to the screen aspect ratio, then holds it at a fixed horizontal offset from the
 * hero every frame. Start records that offset, then picks an orthographic size and a downward
 * shift for the aspect band. On the 2:3 and 3:4 bands it also repositions some title and UI
 * objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraController : MonoBehaviour {
  public GameObject turnUpSound, tapToStart, titleHover, scoreboardTurnerOner, hero;
  float initXCamOffset;
  Camera cam;
	// Use this for initialization
	void Start ()
	{
	  Application.targetFrameRate = 60;
	  // Measured before any shift. shiftCam changes only y, so this x offset stays valid.
	  initXCamOffset = transform.position.x - hero.transform.position.x;
	  cam = GetComponent<Camera>();
	  float camRatio = cam.aspect;
	  
	  // Aspect is width over height. For example, 0.6 falls in the 3:5 band, and anything above
	  // 0.67 takes the 3:4 settings.
	  if(camRatio <= 0.57) {
	    // 9:16 cam means no need to change anything
	  } else if(camRatio <= 0.61) { // 3:5 cam aspect
	    adjustFor3x5();
	  } else if(camRatio <= 0.63) { //10:16 cam aspect
	    adjustFor10x16();
	  } else if(camRatio <= 0.67) { // 2:3 cam aspect
	    adjustFor2x3();
	  } else { // 3:4
	    adjustFor3x4();
	  }
	}
	
	void adjustFor2x3(){
	  cam.orthographicSize = 4.85f;
	  shiftCam(-0.54f);
	  titleHover.GetComponent<TitleHoverer>().shiftTitleFor2x3();
	}
	
	void adjustFor3x5(){
	  cam.orthographicSize = 5.32f;
	  shiftCam(-0.24f);
	}
	
	void adjustFor3x4(){
	  cam.orthographicSize = 4.27f;
	  shiftCam(-0.89f);
	  titleHover.GetComponent<TitleHoverer>().shiftTitleForiPad();
	  tapToStart.transform.position -= new Vector3(0f, 0.5f);
	  turnUpSound.transform.position -= new Vector3(0f, 0.54f);
	}
	
	void adjustFor10x16(){
	  cam.orthographicSize = 5.14f;
	  shiftCam(-0.38f);
	}
	
	void shiftCam(float amtToShiftY){

	  // Children are detached before the move and reattached after it, so only the camera moves
	  // and its child objects keep their world positions.
	  List<Transform> childrenList = new List<Transform>();
	  foreach(Transform child in transform){
	    childrenList.Add(child);
	  }
	  foreach(Transform child in childrenList){
	    child.parent = null;
	  }
	  
	  transform.position += new Vector3(0f, amtToShiftY);
	  
	  foreach(Transform child in childrenList){
	    child.parent = transform;
	  }
	} 
	
	// Update is called once per frame
	void Update ()
	{
		// Only x follows the hero; y keeps the shift applied in Start.
		float xPos = hero.transform.position.x + initXCamOffset;
		transform.position = new Vector3( xPos , transform.position.y, transform.position.z);
	}
}
