/*
 * Drives a basketball enemy. It is destroyed if the hero is already dead; otherwise it is launched
 * down and to the right and pushed by a force tied to its horizontal speed until it hits the hero.
 * It plays a bounce sound on ground contact at most once per 0.3 seconds.
 */
using UnityEngine;

public class Basketball : MonoBehaviour {
	public AudioClip basketballBounceSound;
	public bool hit;

	/// <summary>
	/// Starts equal to the gap, so after one physics step the first ground contact already plays
	/// the sound.
	/// </summary>
	private float timeSinceLastBounce = 0.3f;
	private float timeBetweenBounces = 0.3f;

	// Use this for initialization
	void Start () {
		if(GameObject.FindWithTag("Player").GetComponent<Hero>().isHeroDead()){
			Destroy(gameObject);
		}
		GetComponent<Rigidbody>().velocity = new Vector3(1f, -10f);
	}
	
	void FixedUpdate () {
		timeSinceLastBounce += Time.fixedDeltaTime;
		if(!hit){
			GetComponent<Rigidbody>().AddForce(new Vector3(0f, -0.5f*GetComponent<Rigidbody>().velocity.x));
		}
	}

	public void killedHero(){
		GetComponent<Rigidbody>().AddForce(new Vector3(3f, -5f));
		hit = true;
	}

	void OnCollisionEnter(Collision c){
		if(timeSinceLastBounce > timeBetweenBounces && c.collider.tag == "ground"){
			timeSinceLastBounce = 0f;
			GameObject.FindWithTag("AudioPlayer").GetComponent<AudioSource>().PlayOneShot(basketballBounceSound, 0.9f);
		}
	}
}
