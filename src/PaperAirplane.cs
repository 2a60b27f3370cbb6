/*
 * A paper airplane that flies left with a small random drift and gets lift while flying. If the
 * hero is already dead when it spawns, it turns on its child colliders and removes its own box
 * collider. A vomit-particle hit or killedHero marks it hit, swaps its sprite and knocks it right
 * and down. Only the particle path also moves it to layer 9 and plays a sound.
 */
using UnityEngine;

public class PaperAirplane : MonoBehaviour {

	public GameObject[] childColliders;
	public bool hit;
	public Sprite hitSprite, hitCleanSprite;

	// Use this for initialization
	void Start () {
		if(GameObject.FindWithTag("Player").GetComponent<Hero>().isHeroDead()){
			for(int i = 0; i < childColliders.Length; i++){
				childColliders[i].SetActive(true);
			}
			Destroy(GetComponent<BoxCollider>());
		}
		// The starting x speed falls between -2 and -1.75, and the y speed between -0.25 and 0.
		GetComponent<Rigidbody>().velocity = new Vector3(-2, 0) + new Vector3(Random.Range(0f, 0.25f), Random.Range(-0.25f, 0f));
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(!hit){
			// The force is -0.5 times the x speed, so at an x speed of -2 it pushes up by 1 while
			// the plane moves left. It stops once the plane is hit, so the plane falls.
			GetComponent<Rigidbody>().AddForce(new Vector3(0, -0.5f*GetComponent<Rigidbody>().velocity.x));
		}
	}

	public void killedHero(){
		GetComponent<SpriteRenderer>().sprite = hitCleanSprite;
		GetComponent<Rigidbody>().AddForce(new Vector3(3, -5));
		hit = true;
	}

	void OnParticleCollision(GameObject particle){
		if(!hit){
			hit = true;
			GetComponent<SpriteRenderer>().sprite = hitSprite;
			GetComponent<Rigidbody>().AddForce(new Vector3(3, -5));
			this.gameObject.layer = 9;
			GameObject.FindWithTag("AudioPlayer").GetComponent<AudioPlayer>().playPaperVomitHitPaperAudioClip();

		}
	}
}
