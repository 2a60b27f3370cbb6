using UnityEngine;

/// <summary>
/// Passes particle hits on a living kid's head to the parent Kid as 7.5 damage.
/// </summary>
public class KidHeadCollider : MonoBehaviour {
  Kid kid;
	// Use this for initialization
	void Start () {
		 kid = transform.parent.GetComponent<Kid>();
	}
	
	void OnParticleCollision()
	{
	  if(!kid.isDead){
		kid.takeHit(7.5f);
  	}
	}
}
