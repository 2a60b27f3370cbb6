using UnityEngine;

/// <summary>
/// Passes particle hits on a living kid's body to the parent Kid as 5 damage.
/// </summary>
public class KidBodyCollider : MonoBehaviour {
	Kid kid;
	// Use this for initialization
	void Start () {
		kid = transform.parent.GetComponent<Kid>();
	}

	void OnParticleCollision()
	{
	  if(!kid.isDead){
		kid.takeHit(5);
	  }
	  
	}
}
