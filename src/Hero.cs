/*
 * Runs the hero. Outside the HeroSick animator state, FixedUpdate pushes the hero right, keeps the
 * inAir and goingDown flags and the hero's own sound in sync, and after death schedules the
 * game-over UI once. Inside HeroSick, tappedToStart starts the run a single time. Contact with a
 * paper airplane or basketball that has not yet hit calls kill, which stops two generators, sends
 * the score to GameCenter and freezes the body.
 */
using UnityEngine;

public class Hero : MonoBehaviour

{

	private float MAX_SPEED = 4f;
	public float ceilingHeight = 0.08f;
	public GameObject bulgingEyesBack;
	public GameObject bulgingEyesFront;
	public AudioClip fingerTapSound;
	public GameObject hamburgerGenerator;
	public GameObject kiddieGenerator;
	public GameObject enemyGenerator;
	
	public GameObject removeAdsButton;
	public GameObject aboutButton;
	public Animator scoreboard;
	public GameObject leaderboardsButton;
	public GameObject rateGameButton;
	public Animator topScoreBoard;
	public Animator tweetButton;
	public GameCenter gameCenter;
	public ScoreManager scoreManager;
	public Animator scoreBoardGlow;
	public AudioClip deathSong;
	public AudioClip fallAudioClip;
	public AudioSource theAudioPlayer;
	public GameObject ground;
	public GameObject head;
	public PhysicsMaterial2D heroSlideMaterial;
	public GameObject vomit;

	private bool isDead;
	public GameObject retryButton;
	bool activatedGameOverButtons;
	
	public bool tappedToStart;
	public Animator title;
	public GameObject tapUIObject, emptyDesk;
	bool started;
	private void FixedUpdate()
	{
		// The start sequence runs only while in HeroSick, and the run logic only outside it.
		if(!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("HeroSick")){
			if (!isDead)
			{
				// Force is added only below 4 units per second, which keeps horizontal speed near
				// MAX_SPEED.
				if (GetComponent<Rigidbody>().velocity.x < MAX_SPEED)
				{
					GetComponent<Rigidbody>().AddForce(new Vector2(11f, 0f));
				}
				
				// The hero's own sound pauses in the air and resumes on the ground.
				if(!isGroundBelowMe()){
					GetComponent<Animator>().SetBool("inAir", true);
					if(GetComponent<AudioSource>().isPlaying){
						GetComponent<AudioSource>().Pause();
					}
				} else {
					GetComponent<Animator>().SetBool("inAir", false);
					if(!GetComponent<AudioSource>().isPlaying){
						GetComponent<AudioSource>().Play();
					}
				}
				
				// goingDown is true whenever mouse button 0 is not held.
				if(!Input.GetMouseButton(0)){
					GetComponent<Animator>().SetBool("goingDown", true);
				} else {
					GetComponent<Animator>().SetBool("goingDown", false);
				}
			}
			else if(!activatedGameOverButtons){
			  // activatedGameOverButtons limits this to one call; the game-over UI appears one
			  // second after death.
			  Invoke("activateGameOverButtons", 1f);
			  activatedGameOverButtons = true;
			}
		} else if(tappedToStart && !started){
		  started = true;
		  bulgingEyesBack.SetActive(true);
		  bulgingEyesFront.SetActive(true);
		  theAudioPlayer.PlayOneShot(fingerTapSound, 0.95f);
		  emptyDesk.SetActive(true);
		  head.SetActive(true);
		  GetComponent<Animator>().SetTrigger("Run");
		  title.SetTrigger("StartGame");
		  Destroy(tapUIObject);
		}
	}
	
	void activateGameOverButtons(){
	  scoreBoardGlow.SetTrigger("Glow");
	  scoreboard.SetTrigger("FlickerScore");
	  GetComponent<AudioSource>().clip = deathSong;
	  GetComponent<AudioSource>().Play();
	  retryButton.SetActive(true);
	  leaderboardsButton.SetActive(true);
		// These two buttons are checked before use; the other references are used directly.
		if(rateGameButton){
	  		rateGameButton.SetActive(true);
		}
		aboutButton.SetActive(true);
		if(removeAdsButton){
			removeAdsButton.SetActive(true);
		}
		
		
	  topScoreBoard.SetTrigger("SlideIn");
	  tweetButton.SetTrigger("SlideIn");
	}
	
	private bool isGroundBelowMe(){
    // Casts 0.03 units downward, starting 0.02 above the collider's bottom and only against the
    // GroundMeshCollider layer, so the ray reaches about 0.01 below the feet.
    return Physics.Raycast(GetComponent<Collider>().bounds.center - new Vector3(0f, GetComponent<Collider>().bounds.extents.y-0.02f), -transform.up, 3f*0.01f, 1 << LayerMask.NameToLayer("GroundMeshCollider"));
  }
  
  void turnOffGenerators()
	{
		hamburgerGenerator.SetActive(false);
		kiddieGenerator.SetActive(false);
  }

	public void kill()
	{
    // Stops a second collision from re-running the death sequence.
    if(isDead){
      return;
    }

	  turnOffGenerators();
	  
	  // The score goes to GameCenter only if its object is active.
	  if(gameCenter.gameObject.activeSelf){
	   gameCenter.highScoreInt = scoreManager.getScore();
	   gameCenter.setGameOver();
	  }
	  isDead = true;
	  theAudioPlayer.PlayOneShot(fallAudioClip, 0.95f);
	  GetComponent<AudioSource>().Stop();
		// Lays the hero on its side at ground height and removes the Rigidbody so physics no
		// longer moves it. Because isDead is set, FixedUpdate's movement code does not touch the
		// missing body.
		transform.rotation = Quaternion.AngleAxis(90, transform.forward);
		GetComponent<Rigidbody>().velocity = Vector3.zero;
	    transform.position = new Vector3(transform.position.x, ground.transform.position.y);
	    Destroy(GetComponent<Rigidbody>());
	    GetComponent<Animator>().SetTrigger("isDead");
		head.GetComponent<SpriteRenderer>().enabled = false;
		head.transform.FindChild("Vomit").GetComponent<ParticleEmitter>().emit = false;
		// Draws the dead hero above other foreground sprites.
		GetComponent<SpriteRenderer>().sortingLayerName = "Foreground";
		GetComponent<SpriteRenderer>().sortingOrder = 100;
	}

	public bool isHeroDead ()
	{
		return isDead;
	}
	
	private void OnCollisionEnter(Collision c)
	{
		// The enemy's hit flag stops an enemy that already hit from killing again. IgnoreCollision
		// stops further contacts with that airplane.
		if (c.collider.tag == "airPlane" && !c.collider.GetComponent<PaperAirplane>().hit)
		{
		  Physics.IgnoreCollision(c.collider, GetComponent<Collider>());
		  c.collider.GetComponent<PaperAirplane>().killedHero();
			kill();
		} else if (c.collider.tag == "basketball" && !c.collider.GetComponent<Basketball>().hit)
		{
	    c.collider.GetComponent<Basketball>().killedHero();
			kill();
		}
	}
}
