/*
 * Runs the hero's vomit mechanic. While the pointer is held and the hero is alive, it spends a
 * limited puke supply, aims the head at the pointer, emits particles and sound spheres, and pushes
 * the hero opposite the aim. Update reads input into tapped; FixedUpdate acts on it, regenerates
 * supply and animates a stomach-fluid gauge whose height and tint follow the supply. Other scripts
 * add supply through addSecondsOfPuke and eatHamburger, and sound spheres call makeSplatNoise on
 * impact.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vomit : MonoBehaviour {
	public const float timeBetweenSoundSphereEmission = 0.075f;
	/// <summary>
	/// This cap limits regeneration and scales the gauge, but addSecondsOfPuke itself does not
	/// enforce it.
	/// </summary>
	public const float maxSecondsOfPuke = 3f;
	Color initColor, currentColor;
	public GameObject SoundSphere;
	public Animator scoreboard;
	public GameObject stomachFluid;
	float targetYPos_StomachFluid;
	/// <summary>
	/// The gauge sinks by this many local units when the supply is empty.
	/// </summary>
	public float pukeImageDY = 100;
	Vector3 initStomachFluidPos;
	float secondsOfPukeLeft;
	/// <summary>
	/// It starts at the threshold and is increased earlier in the same FixedUpdate, so the first
	/// held step passes the strict check and emits a sphere at once.
	/// </summary>
	float timeSinceLastSoundSphereEmission = timeBetweenSoundSphereEmission;
	public Transform neck;
	bool tapped;
	public float maxSpeed = 5f;
	public Hero hero;
	public GameObject head;
	Vector3 dir;
	AudioClip[] vomitNoises;
	public AudioClip[] vomitSplashAudioClips;
	float timeSinceLastSplash;

	public AudioSource vomitSplatAudioSource;
	public AudioSource vomitNoiseAudioSource;

	void emitSoundSphere(){
		if(timeSinceLastSoundSphereEmission > timeBetweenSoundSphereEmission)
		{
			timeSinceLastSoundSphereEmission = 0;
			GameObject theSoundSphere = Instantiate(this.SoundSphere, transform.position, transform.rotation);
			// The speed is 10 times the aim's x and 7 times its y, plus 2 upward. Aiming straight
			// right gives (10, 2).
			theSoundSphere.GetComponent<Rigidbody>().velocity = new Vector3(10 * dir.x, 7*dir.y + 2);
			theSoundSphere.GetComponent<SoundSphere>().vomit = this;
		}
	}

	public void addSecondsOfPuke(float secondsToAdd){
		secondsOfPukeLeft += secondsToAdd;
		
		// Every refill sets this fixed tint, and updateStomachFluid then eases the color back to
		// the initial one.
		float r = 196f/255f;
		float g = 199f/255f;
		float b = 140f/255f;
		currentColor = new Color(r, g, b, initColor.a);
	}

	public float howManySecondsOfPukeLeft(){
		return this.secondsOfPukeLeft;
	}

	void loadAudioClips(){
		vomitSplashAudioClips = Resources.LoadAll<AudioClip>("Sounds/Splats");
		vomitNoises = Resources.LoadAll<AudioClip>("Sounds/VomitNoises");
	}

	void Awake(){
		// Clips load in Awake, which runs before any object's Start. This also replaces whatever
		// was assigned to vomitSplashAudioClips in the inspector.
		loadAudioClips();
	}

	// Use this for initialization
	void Start () {
		initColor = stomachFluid.GetComponent<Image>().color;
		currentColor = stomachFluid.GetComponent<Image>().color;
		secondsOfPukeLeft = maxSecondsOfPuke;
		initStomachFluidPos = stomachFluid.transform.localPosition;
		GetComponent<ParticleRenderer>().sortingLayerName = "Foreground";
	}
	
	// Update is called once per frame
	void Update () {
		timeSinceLastSplash += Time.deltaTime;
		this.getInput();

	}

	public void makeSplatNoise(){

		// The int overload excludes the upper bound, so any loaded splat clip can be chosen.
		int randIndex = Random.Range(0, vomitSplashAudioClips.Length);
		vomitSplatAudioSource.PlayOneShot(vomitSplashAudioClips[randIndex], 0.35f);

	}

	public void eatHamburger(){
		this.head.GetComponent<Animator>().SetTrigger("Chomp");
		// Unity's Clamp returns the maximum when the value exceeds it. The result is therefore
		// 2.25 or the room left, whichever is smaller. At 1.5 seconds left it adds 1.5 to reach 3;
		// at 0.5 seconds it adds 2.25 to reach 2.75.
		this.addSecondsOfPuke(Mathf.Clamp(maxSecondsOfPuke*0.75f, 0.75f*maxSecondsOfPuke, maxSecondsOfPuke-this.secondsOfPukeLeft));
	}

	void updateStomachFluid(){
		float r = Mathf.Lerp(currentColor.r, initColor.r, Time.fixedDeltaTime*3);
		float g = Mathf.Lerp(currentColor.g, initColor.g, Time.fixedDeltaTime*3);
		float b = Mathf.Lerp(currentColor.b, initColor.b, Time.fixedDeltaTime*3);
		currentColor = new Color(r, g, b, initColor.a);
		stomachFluid.GetComponent<Image>().color = currentColor;

		// Full supply puts the target at the initial y, and empty puts it pukeImageDY lower. With
		// the defaults, 1.5 seconds left gives a drop of 50.
		targetYPos_StomachFluid = initStomachFluidPos.y - pukeImageDY*(1 - (secondsOfPukeLeft)/maxSecondsOfPuke);
		// Each step covers a fraction of the remaining distance, so the gauge eases toward the
		// target instead of jumping.
		float interpStomachFluidY = Mathf.Lerp(stomachFluid.transform.localPosition.y, targetYPos_StomachFluid, Time.fixedDeltaTime*5);
		stomachFluid.transform.localPosition = new Vector3(initStomachFluidPos.x, interpStomachFluidY);

	}

	void regenPuke(){
		// Regeneration adds a tenth of elapsed time, so going from empty to full takes about 30
		// seconds. The last step can overshoot the cap slightly.
		if(secondsOfPukeLeft < maxSecondsOfPuke)
			secondsOfPukeLeft += Time.fixedDeltaTime/10f;
	}

	void setHeadDirection(){
		dir = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y) - neck.transform.position;
		dir.Normalize();
		// Only rightward aims are followed. A leftward pointer snaps the head near straight up or
		// down depending on dir.y, but dir keeps the leftward aim for the force and the spheres.
		if(dir.x > 0)
		{
			head.transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, dir.y, 0));
			head.transform.Rotate(Vector3.up, -90);
		}
		else if(dir.y > 0)
		{
			head.transform.rotation = Quaternion.LookRotation(new Vector3(0.1f, 1, 0));
			head.transform.Rotate(Vector3.up, -90);
		}
		else{
			head.transform.rotation = Quaternion.LookRotation(new Vector3(0.1f, -1, 0));
			head.transform.Rotate(Vector3.up, -90);
		}
	}

	void handleVomitNoiseAudioPlayer(){
		// A new random clip is chosen only after the current one ends, so the noise is not
		// restarted on every step.
		if(!vomitNoiseAudioSource.isPlaying){
			int randIndex = Random.Range(0, vomitNoises.Length);
			vomitNoiseAudioSource.clip = vomitNoises[randIndex];
			vomitNoiseAudioSource.Play();
		}
	}
	
	void FixedUpdate () {
		
		updateStomachFluid();

		// Supply regeneration and the sphere timer only advance while the hero is alive.
		if(!hero.isHeroDead()){
			this.regenPuke();
			timeSinceLastSoundSphereEmission += Time.fixedDeltaTime;
		}

		if(tapped && !hero.isHeroDead()){
			handleVomitNoiseAudioPlayer();
			this.setHeadDirection();
			// With an empty supply, particles stop, but the head still tracks the pointer and the
			// noise keeps looping.
			if(this.secondsOfPukeLeft > 0)
			{
				secondsOfPukeLeft -= Time.fixedDeltaTime;
				this.GetComponent<ParticleEmitter>().emit = true;
				this.emitSoundSphere();
				float yForceMultiplier = 15;
				// Above ceilingHeight the push drops from 15 to 7.3.
				if(this.transform.position.y > hero.ceilingHeight)
				{
					yForceMultiplier = 7.3f;
				}
				// The push is opposite the aim. Aiming straight down (dir.y = -1) pushes the hero
				// up with a force of 15.
				hero.GetComponent<Rigidbody>().AddForce(new Vector3(0, -yForceMultiplier*this.dir.y));
			}else{
				this.GetComponent<ParticleEmitter>().emit = false;
			}
		}
		else
		{
			// A noise that has played 0.2 seconds or less keeps going after release; a longer one
			// stops at once.
			if(vomitNoiseAudioSource.time > 0.2f)
				vomitNoiseAudioSource.Stop();
			head.transform.rotation = Quaternion.identity;
			this.GetComponent<ParticleEmitter>().emit = false;
		}


	}

	void getInput(){
		// Input is read per frame in Update, and FixedUpdate acts on the stored tapped flag.
		if(Input.GetMouseButton(0))
		{
			tapped = true;
			head.GetComponent<Animator>().SetBool("Vomit", true);
			neck.GetComponent<Neck>().isTwitching = true;
		}
		else
		{
			tapped = false;
			head.GetComponent<Animator>().SetBool("Vomit", false);
			neck.GetComponent<Neck>().isTwitching = false;
		}
	}
}
