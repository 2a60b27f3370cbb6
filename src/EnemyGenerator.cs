/*
 * Spawns an enemy every 1.75 seconds at this object's position and widens the prefab pool as the
 * score rises. It also limits how many basketballs come in a row. The chosen prefab stays in
 * randomPrefab so that a delayed Invoke can spawn a second paper airplane from it. Spawned enemies
 * may be moved into the foreground or shifted slightly.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {
  private const int SCORE_TO_INTRODUCE_CHANCE_OF_2_PAPER_PLANES = 60;
  private const int SCORE_TO_INTRODUCE_BLACK_BULLIES = 75;
  private const int SCORE_TO_INTRODUCE_BASKETBALLS = 40;
  private const int SCORE_TO_INTRODUCE_BULLIES = 5;
  private GameObject randomPrefab;
  public GameObject BlackKid1;

  public GameObject[] EnemyPrefabs;

  private float timeSinceLastEnemySpawn;
  public ScoreManager scoreManager;
  public int basketballsInARow = 0;
	// Use this for initialization
	void Start () {
	  // Infinity makes the first Update spawn at once.
	  timeSinceLastEnemySpawn = float.PositiveInfinity;
	}
	
	// Update is called once per frame
	void Update () {
	  timeSinceLastEnemySpawn += Time.deltaTime;
	  if(timeSinceLastEnemySpawn > 1.75f){
	    timeSinceLastEnemySpawn = 0f;
	    // This assumes the last three prefabs are bully, basketball and black bully in that order,
	    // each one unlocked at a score of 5, 40 or 75.
	    if(scoreManager.getScore() < SCORE_TO_INTRODUCE_BULLIES){
	      // Integer Random.Range excludes its upper bound. So below score 5 the last three prefabs
	      // never appear; for example, with 6 prefabs only indices 0 to 2 are picked.
	      randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length-3)];
	    } else if(scoreManager.getScore() < SCORE_TO_INTRODUCE_BASKETBALLS){
	      randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length-2)];
	    } else if(scoreManager.getScore() < SCORE_TO_INTRODUCE_BLACK_BULLIES){
	      randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length-1)];
	    } else {
	     randomPrefab = EnemyPrefabs[Random.Range(0, EnemyPrefabs.Length)];
	    }
	    
	    // basketballsInARow acts as a cooldown. A basketball adds 2, or 4 when the count is
	    // already 2, and every spawn then takes off 1. For example, from 0, three basketballs in a
	    // row leave it at 1, 2 and 5. Further basketballs are then swapped out until three more
	    // spawns bring it below 3.
	    if(randomPrefab.tag == "basketball"){
	      if(basketballsInARow < 3){
	        if(basketballsInARow <= 1){
	          basketballsInARow += 2;
	        } else {
	          basketballsInARow += 4;
	        }
	      } else {
  	      // The replacement uses fixed indices 0 and 1, plus 3 from score 75, so the prefab array
  	      // order matters.
  	      if(scoreManager.getScore() >= SCORE_TO_INTRODUCE_BLACK_BULLIES ){
  	        int rand = Random.Range(0,3);
  	        if(rand == 2){
  	          randomPrefab = EnemyPrefabs[3];
  	        } else if(rand == 1){
  	          randomPrefab = EnemyPrefabs[1];
  	        } else{
  	          randomPrefab = EnemyPrefabs[0];
  	        }
  	      } else {
  	        int rand = Random.Range(0,2);
  	        if(rand == 1){
  	          randomPrefab = EnemyPrefabs[1];
  	        } else{
  	          randomPrefab = EnemyPrefabs[0];
  	        }
  	      }
  	    }
	    }
	    
	    if(basketballsInARow >= 1){
	    basketballsInARow--;
	    }
	    GameObject generatedEnemy = Instantiate(randomPrefab);
	    generatedEnemy.transform.position = transform.position;
	    if(generatedEnemy.tag == "airPlane"){
	      // The 0.19 to 0.2 second delay is far shorter than the spawn gap, so randomPrefab still
	      // holds the airplane when the extra one is made.
	      Invoke("tryToGenerateExtraPaperAirplane", Random.Range(0.19f, 0.2f));
	    } else if(generatedEnemy.tag == "Bully2"){
	      generatedEnemy.transform.position += new Vector3(0f, 0.2f);
	    }
	    // Half of non-basketball spawns are moved. Bullies drop slightly and are drawn in the
	    // Foreground layer; other enemies shift by up to 0.15 units.
	    if(Random.Range(0,2) == 0 && generatedEnemy.tag != "basketball"){
	      if(generatedEnemy.GetComponent<Bully>()){
	        generatedEnemy.transform.position += new Vector3(0f, Random.Range(-0.22f, -0.17f));
	        generatedEnemy.GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
	        generatedEnemy.GetComponent<SpriteRenderer>().sortingOrder = 4;
	      } else {
	        generatedEnemy.transform.position += new Vector3(Random.Range(-0.15f, 0.15f), Random.Range(0f, -0.15f));
	      }
	    }
	  }
	}
	
	/// <summary>
	/// Needs a score of at least 60 and then a 1 in 4 roll. The extra airplane sits up to 0.2 units
	/// below or 0.4 units above the spawn point.
	/// </summary>
	bool tryToGenerateExtraPaperAirplane(){
	  if(scoreManager.getScore() >= SCORE_TO_INTRODUCE_CHANCE_OF_2_PAPER_PLANES && Random.Range(0, 4) == 0){
	    GameObject paperAirplane = Instantiate(randomPrefab);
	    paperAirplane.transform.position = transform.position;
	    paperAirplane.transform.position += new Vector3(0f, Random.Range(-0.2f, 0.4f));
	    return true;
	  }
	  return false;
	}
}
