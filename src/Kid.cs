/*
 * A kid that reacts to particles in two ways. The first particle hit on the kid itself un-mirrors
 * it, plays a random scream clip and disables its own sphere colliders. Hits routed through its
 * body and head colliders subtract health; at 0 or below, the colliders go, Plus1 shows and the
 * vomit animation starts.
 */
using UnityEngine;

public class Kid : MonoBehaviour 
{
	private Hero hero;
	private AudioSource audioPlayer;
	public GameObject Plus1;
	private BoxCollider bodyCollider;
	private SphereCollider headCollider;
	private GameObject head;

	public bool isDead;

	private float health = 700;
	
	// Use this for initialization
	void Start () 
	{
		// Looks children up by name, so the kid needs children called BodyCollider and
		// HeadCollider.
		head = transform.FindChild("HeadCollider").gameObject;
		hero = GameObject.FindWithTag("Player").GetComponent<Hero>();
		audioPlayer = GameObject.FindWithTag("AudioPlayer").GetComponent<AudioSource>();
		bodyCollider = transform.FindChild("BodyCollider").GetComponent<BoxCollider>();
		headCollider = transform.FindChild("HeadCollider").GetComponent<SphereCollider>();
	}

	public void takeHit(float multiplier)
	{
		if (hero.isHeroDead())
		{
			return;
		}
		
		health -= multiplier;
		// Uses <= 0, so health reaching exactly 0 kills. The child colliders check isDead before
		// calling.
		if (health <= 0)
		{
			kill();
		}
	}

	void kill()
	{
		Destroy(bodyCollider);
		Destroy(headCollider);
		Plus1.SetActive(true);
		GetComponent<Animator>().SetTrigger("VomitOn");
		isDead = true;
	}

	void OnParticleCollision()
	{
		// The Scream flag makes this block run once per kid.
		if (!GetComponent<Animator>().GetBool("Scream"))
		{
		  // A kid mirrored by a negative x scale is flipped back, and the head child's scale is
		  // flipped as well.
		  if(transform.localScale.x < 0){
		    transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
		    head.transform.localScale = new Vector3(-head.transform.localScale.x, head.transform.localScale.y, head.transform.localScale.z);
		  }
			// Integer Range excludes the upper bound, so every clip index is valid.
			int randomKiddyNumber = Random.Range(0, audioPlayer.GetComponent<AudioPlayer>().audioClips.Length);
			audioPlayer.PlayOneShot(audioPlayer.GetComponent<AudioPlayer>().audioClips[randomKiddyNumber],0.75f);
			GetComponent<Animator>().SetBool("Scream", true);
			foreach(SphereCollider sphereCollider in GetComponents<SphereCollider>()){
				sphereCollider.enabled = false;
			}
		}
	}
}
