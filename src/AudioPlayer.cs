/*
 * Plays a bleep and the sounds for hitting either bully or a paper plane as one-shots through the
 * AudioSource on the same object, so each call layers over sounds already playing.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {

	public AudioClip[] audioClips;
	public AudioClip bleepAudioClip, bully1HitAudioClip, bully2HitAudioClip, paperVomitHitPaperAudioClip;

	public void playBleep(){
		GetComponent<AudioSource>().PlayOneShot(bleepAudioClip);
	}

	public void playBully1Hit(){
		GetComponent<AudioSource>().PlayOneShot(bully1HitAudioClip);
	}

	public void playBully2Hit(){
		GetComponent<AudioSource>().PlayOneShot(bully2HitAudioClip);
	}

	public void playPaperVomitHitPaperAudioClip(){
		GetComponent<AudioSource>().PlayOneShot(paperVomitHitPaperAudioClip);
	}
}
