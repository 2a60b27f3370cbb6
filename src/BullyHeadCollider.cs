/*
 * Passes particle hits on a living bully's head to the parent Bully as 7.5 damage.
 */
using UnityEngine;

public class BullyHeadCollider : MonoBehaviour {
	Bully bully;
	// Use this for initialization
	void Start () {
		bully = transform.parent.GetComponent<Bully>();
	}

	void OnParticleCollision()
	{
		if(bully.state != Bully.DEAD){
			bully.takeHit(7.5f);
		}
	}
}
