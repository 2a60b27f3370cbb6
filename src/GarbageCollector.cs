using UnityEngine;

/// <summary>
/// Destroys its object once it is more than 10 units left of the Player-tagged object.
/// </summary>
public class GarbageCollector : MonoBehaviour {
  private GameObject hero;
	// Use this for initialization
	void Start () {
	  hero = GameObject.FindWithTag("Player");
	}

	void Update () {
	  if( (transform.position - hero.transform.position).x < -10f){
	    Destroy(gameObject);
	  }
	}
}
