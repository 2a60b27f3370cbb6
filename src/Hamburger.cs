/*
 * A floating hamburger pickup that bobs 0.1 units around its starting height once per second. When
 * the hero touches it, it stops its own sound, plays a chomp, tells the Vomit component it was
 * eaten and destroys itself.
 */
using UnityEngine;

public class Hamburger : MonoBehaviour {

	private AudioSource audioPlayer;
	private Vomit vomit;
	public AudioClip chompAudioClip;
	private float initY;
	// Use this for initialization
	void Start () {
	  initY = transform.position.y;
	  audioPlayer = GameObject.FindWithTag("AudioPlayer").GetComponent<AudioSource>();
		vomit = GameObject.FindWithTag("vomit").GetComponent<Vomit>();
	}
	
	// Update is called once per frame
	void Update () {
	  transform.position = new Vector3(transform.position.x, initY + 0.1f*Mathf.Sin(Time.time*2f*Mathf.PI));
	}
	
	void OnTriggerEnter(Collider c){
	  if(c.tag == "Player"){
	  	GetComponent<AudioSource>().Stop();
	  	audioPlayer.PlayOneShot(chompAudioClip, 0.8f);
	    vomit.eatHamburger();
	    Destroy(gameObject);
	  }
	}
}
