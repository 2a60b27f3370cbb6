/*
 * Passes particle hits on a living bully's body to the parent Bully as 5 damage.
 */
using UnityEngine;

public class BullyBodyCollider : MonoBehaviour {
	Bully bully;
	// Use this for initialization
	void Start () {
		bully = transform.parent.GetComponent<Bully>();
	}

	void OnParticleCollision()
	{
		if(bully.state != Bully.DEAD){
			bully.takeHit(5);
		}
	}
}
