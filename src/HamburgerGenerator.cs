/*
 * Spawns and activates a copy of Hamburger at this position each time timeToGenerateHamburger
 * seconds pass. Since the timer starts at zero, the first one appears only after a full interval.
 */
using UnityEngine;

public class HamburgerGenerator : MonoBehaviour {
  public GameObject Hamburger;
  float timeSinceLastHamburger = 0f;
  public float timeToGenerateHamburger;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	  timeSinceLastHamburger += Time.deltaTime;
    if(timeSinceLastHamburger > timeToGenerateHamburger){
      timeSinceLastHamburger = 0f;
      GameObject hamburger = Instantiate(this.Hamburger, transform.position, Quaternion.identity);
      hamburger.SetActive(true);
    }
	}
}
