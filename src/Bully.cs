/*
 * A bully enemy that loses health when particles hit its body or head colliders, and punches when
 * the hero enters its trigger. On death it plays a hit sound chosen by its tag, destroys both hit
 * colliders, shows Plus1 and triggers the vomit animation.
 */
using UnityEngine;

public class Bully : MonoBehaviour 
{
	public const int IDLE = 0;
	public const int PUNCH = 1;
	public const int DEAD = 2;

	private Hero hero;
	public GameObject Plus1;
	public BoxCollider bodyCollider;
	public SphereCollider headCollider;
	public int state;
	
	public float health = 1333;
	
	// Use this for initialization
	void Start ()
	{
		if(GameObject.FindWithTag("Player").GetComponent<Hero>().isHeroDead()){
			Destroy(gameObject);
		}
		hero = GameObject.FindWithTag("Player").GetComponent<Hero>();
	}
	
	public void takeHit(float multiplier)
	{
		// Hits after the hero has died leave health untouched.
		if (hero.isHeroDead())
		{
			return;
		}
		
		health -= multiplier;
		// The DEAD check stops a second kill while health stays below zero. Health of exactly 0
		// does not kill.
		if (health < 0 && state != DEAD)
		{
			kill();
		}
	}
	
	void kill()
	{
		AudioPlayer audioPlayer = GameObject.FindWithTag("AudioPlayer").GetComponent<AudioPlayer>();
		if(tag == "Bully1"){
			audioPlayer.playBully1Hit();
		} else if(tag == "Bully2") {
			audioPlayer.playBully2Hit();
		}
		Destroy(bodyCollider);
		Destroy(headCollider);
		Plus1.SetActive(true);
		GetComponent<Animator>().SetTrigger("VomitOn");
		state = DEAD;
	}
	
	void OnTriggerEnter(Collider c)
	{
		if (c.tag == "Player" && state != DEAD)
		{
			GetComponent<Animator>().SetTrigger("Punch");
		}
	}
	
	void PlayYeahh()
	{
		GameObject.FindWithTag("AudioPlayer").GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
	}
}
