/*
 * Fills the background ahead of this object. Each frame it casts 20 units right from 1 unit above
 * its position on the BG layer. If the cast hits nothing, it spawns a piece whose left edge sits
 * 0.15 units right of this point and whose bottom sits at its height.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour {

	public GameObject[] BGprefabs;
	public GameObject TrophyCase, VendingMachines;
	// Update is called once per frame
	void Update () {
	  if(!isBGobjectToTheRight()){
	    spawnRandomBGobject();
	  }
	}
	
	RaycastHit2D isBGobjectToTheRight(){
	  // A RaycastHit2D converts to false when nothing is hit, which the negation in Update relies
	  // on.
	  return Physics2D.Raycast(transform.position + new Vector3(0f, 1f), new Vector2(1f, 0f), 20f, 1 << LayerMask.NameToLayer("BG"));
	}
	
	void spawnRandomBGobject(){
	  GameObject BGobjectPrefab;
	  // Range(0, 60) gives 0 to 59. The values 29 and 28 each have a 1 in 60 chance, which leaves
	  // 58 in 60 for the regular prefabs.
	  int randomInt = Random.Range(0,60);
	  if(randomInt == 29){
	    BGobjectPrefab = TrophyCase;
	  } else if (randomInt == 28){
	    BGobjectPrefab = VendingMachines;
	  } else {
	    BGobjectPrefab = BGprefabs[Random.Range(0, BGprefabs.Length)];
	  }
	  GameObject BGobject = Instantiate(BGobjectPrefab);
	  BGobject.transform.position = transform.position + new Vector3(BGobject.GetComponent<Collider2D>().bounds.extents.x + 0.15f, BGobject.GetComponent<Collider2D>().bounds.extents.y);
	}
}
