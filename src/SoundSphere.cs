/*
 * On its first collision, plays a splat through its Vomit, then destroys itself.
 */
using UnityEngine;

public class SoundSphere : MonoBehaviour {

	public Vomit vomit;

	void OnCollisionEnter(Collision c){

		vomit.makeSplatNoise();
		Destroy(gameObject);

	}


}
