/*
 * Spawns one random kid from the generator's list at this spot and detaches it from any parent. It
 * then randomizes the kid's layer and facing and destroys this spawner, so each spawner yields
 * exactly one kid.
 */
using UnityEngine;

public class SingularKidGenerator : MonoBehaviour {

	public KiddieGenerator kiddieGenerator;

	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the upper bound, so any index from 0 to
		// Length-1 can be picked.
		GameObject kid = Instantiate(this.kiddieGenerator.kiddies[Random.Range(0, this.kiddieGenerator.kiddies.Length)],
		                                                     this.transform.position, Quaternion.identity);
		kid.SetActive(true);
		kid.transform.parent = null;
		changeLayer(kid);
		Destroy(this.gameObject);

	}

	void changeLayer(GameObject theKiddie){
		
		// In half the cases the kid moves to the Foreground layer at order 5 and drops between
		// 0.25 and 0.35 units.
		if(Random.Range(0, 2) == 0)
		{
			theKiddie.GetComponent<SpriteRenderer>().sortingOrder = 5;
			theKiddie.GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
			theKiddie.transform.position += new Vector3(0, Random.Range(-0.35f, -0.25f));
		}
		// This coin flip is separate from the one above, so layer and facing vary independently.
		if(Random.Range(0, 2) == 0)
		{
			// Mirrors the kid by negating its x scale, then negates the x scale of its Plus1
			// object's parent as well.
			theKiddie.transform.localScale = new Vector3(-theKiddie.transform.localScale.x, theKiddie.transform.localScale.y, theKiddie.transform.localScale.z);
			// Ref the Plus1
			Transform plus1Trans = theKiddie.GetComponent<Kid>().Plus1.transform;
			plus1Trans.parent.localScale = new Vector3(-plus1Trans.parent.localScale.x,
			                                           plus1Trans.parent.localScale.y,
			                                           plus1Trans.parent.localScale.z);

		}
	}

}
