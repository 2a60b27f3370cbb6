/*
 * Spawns a random kid from kiddies every 2.5 seconds at this position. With a 1 in 5 chance, it
 * adds a second kid 1 to 1.4 units further right. Each spawned kid may be moved slightly down into
 * the Foreground layer, and may be mirrored along with Plus1's parent.
 */
using UnityEngine;

public class KiddieGenerator : MonoBehaviour {

	public GameObject[] kiddies;
	/// <summary>
	/// Starting at the interval makes the first Update spawn right away.
	/// </summary>
	private float timeSinceLastKiddy = 2.5f;
	private float timeToGenerateKiddy = 2.5f;
	// Update is called once per frame
	void Update () {
	  timeSinceLastKiddy += Time.deltaTime;

    if(timeSinceLastKiddy > timeToGenerateKiddy){
      timeSinceLastKiddy = 0f;
      generateKiddie(0);
      // Range(0, 5) gives 0 to 4, so matching 2 is a 1 in 5 chance.
      if(Random.Range(0, 5) == 2){
        generateKiddie(Random.Range(1f, 1.4f));
      }
    }
	}
	
	void generateKiddie(float xOffset){
	  GameObject generatedKiddie = Instantiate(kiddies[Random.Range(0, kiddies.Length)], transform.position + new Vector3(xOffset, 0f), Quaternion.identity);
          generatedKiddie.SetActive(true);
          changeLayer(generatedKiddie);
	}
	
	void changeLayer(GameObject theKiddie){
	  // Half of the kids go to the Foreground layer at order 5 and drop 0.282 to 0.382 units.
	  if(Random.Range(0,2) == 0){
	    theKiddie.GetComponent<SpriteRenderer>().sortingOrder = 5;
      theKiddie.GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
      theKiddie.transform.position += new Vector3(0f, Random.Range(-0.382f, -0.282f));
    }
    
    if(Random.Range(0,2) == 0){
      theKiddie.transform.localScale = new Vector3(-theKiddie.transform.localScale.x, theKiddie.transform.localScale.y, theKiddie.transform.localScale.z);
      Transform plus1Transform = theKiddie.GetComponent<Kid>().Plus1.transform;
      plus1Transform.parent.localScale = new Vector3(-plus1Transform.parent.localScale.x, plus1Transform.parent.localScale.y, plus1Transform.parent.localScale.z);
    }
	}
}
