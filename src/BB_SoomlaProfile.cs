using UnityEngine;
using Soomla.Profile;

/*
 * This class triggers on scene load and initlializes Soomla. This must be done first.
 * */

public class BB_SoomlaProfile : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Other Soomla Profile calls assume this scene object has already initialized the profile.
		SoomlaProfile.Initialize();
	}


}
