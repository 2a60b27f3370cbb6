// The host's part of the Level1 scene: builds in code the objects that the scene would hold, with
// the components, field links and tags that the scripts expect. Sounds are silent placeholders.
using System;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Build runs each time Level1 is loaded and stores the objects that Program reads in these static
/// fields, so a second Build, as after Retry, replaces every field while a reference kept from
/// before still points at the old object.
/// </summary>
public static class Level1
{
	public static Hero hero;
	public static Vomit vomit;
	public static ScoreManager scoreManager;
	public static AudioPlayer audioPlayer;
	public static GameObject ground, menuCanvas, howToPlayButton, howToPlayCanvas, backButton, gameOverCanvas, aboutCanvas, ughButton,
		retryButton, leaderboardsButton, rateButton, aboutButton, noAdsButton, restoreButton, tweetButton, chartboost, scoreBoardTrigger,
		hamburgerGenerator, kiddieGenerator, enemyGenerator, levelGenerator, kid, bully1, bully2, plane, basketball, hamburger;
	public static GameObject[] backgrounds, floors;

	public static void Build()
	{
		// Prefabs is switched off at once, so everything built under it (sound sphere, kid,
		// bullies, plane, basketball, hamburger and background pieces) stays inactive in the
		// hierarchy and serves only as a template handed to the generators and to Vomit.
		GameObject prefabs = make("Prefabs", null, 0, 0);
		prefabs.SetActive(false);
		// AudioPlayer plays every one-shot through the AudioSource on this same object, so both
		// must sit here; hero.theAudioPlayer below is given that same source.
		GameObject audio = make("AudioPlayer", null, 0, 0, typeof(AudioSource), typeof(AudioPlayer));
		audio.tag = "AudioPlayer";
		audioPlayer = audio.GetComponent<AudioPlayer>();
		audioPlayer.audioClips = new[] { clip("scream1", 1), clip("scream2", 1) };
		audioPlayer.bleepAudioClip = clip("bleep", 0.1f);
		audioPlayer.bully1HitAudioClip = clip("bully1Hit", 0.5f);
		audioPlayer.bully2HitAudioClip = clip("bully2Hit", 0.5f);
		audioPlayer.paperVomitHitPaperAudioClip = clip("paperHit", 0.3f);

		// The ground box is 100000 wide and 1 tall at y -1, so it stays under the hero along the
		// whole run without moving; Program also uses it as the surface that basketballs and sound
		// spheres land on.
		ground = make("Ground", null, 0, -1);
		ground.tag = "ground";
		ground.layer = LayerMask.NameToLayer("GroundMeshCollider");
		box<BoxCollider>(ground, 100000, 1);
		floors = new GameObject[3];
		backgrounds = new GameObject[3];
		// Three floor and three background tiles sit 6 units apart, at x -6, 0 and 6, matching
		// their 6-unit width; floors at y -1.5 share the ground's layer, and backgrounds at y 3
		// are 10 tall.
		for (int i = 0; i < 3; i++)
		{
			floors[i] = make("Floor", null, 6 * i - 6, -1.5f);
			floors[i].layer = ground.layer;
			box<Collider2D>(floors[i], 6, 1);
			box<Collider2D>(backgrounds[i] = make("Background", null, 6 * i - 6, 3), 6, 10);
		}
		GameObject heroObject = make("Hero", null, 0, 0, typeof(Animator), typeof(Rigidbody), typeof(AudioSource), typeof(SpriteRenderer), typeof(Hero));
		// The scrollers are separate objects that only share names with the tiles; each is given
		// the three tiles and the hero object to follow.
		BGscroller bgScroller = make("Background", null, 0, 0, typeof(BGscroller)).GetComponent<BGscroller>();
		bgScroller.bgs = backgrounds;
		bgScroller.hero = heroObject;
		FloorScroller floorScroller = make("Floor", null, 0, 0, typeof(FloorScroller)).GetComponent<FloorScroller>();
		floorScroller.floors = floors;
		floorScroller.hero = heroObject;
		heroObject.tag = "Player";
		box<BoxCollider>(heroObject, 0.6f, 1);
		// The hero starts in the HeroSick state; Program later checks that it is in Run after the
		// first tap.
		heroObject.GetComponent<Animator>().Play("HeroSick");
		heroObject.GetComponent<AudioSource>().clip = clip("run", 0.5f);
		hero = heroObject.GetComponent<Hero>();
		// Hero, Neck, Head and Vomit are nested in that order, so turning the neck carries the
		// head and the vomit emitter with it; the head stays inactive until the run starts.
		GameObject neck = make("Neck", heroObject.transform, 0.1f, 0.3f, typeof(Neck));
		hero.head = make("Head", neck.transform, 0.05f, 0.1f, typeof(Animator), typeof(SpriteRenderer));
		hero.head.SetActive(false);
		// Vomit gets two AudioSources, and their order matters: the first becomes
		// vomitSplatAudioSource and the second vomitNoiseAudioSource further down.
		hero.vomit = make("Vomit", hero.head.transform, 0.15f, 0.05f, typeof(Vomit), typeof(ParticleEmitter), typeof(ParticleRenderer), typeof(AudioSource), typeof(AudioSource));
		hero.vomit.tag = "vomit";
		hero.bulgingEyesBack = inactive(make("BulgingEyesBack", heroObject.transform, 0, 0.5f));
		hero.bulgingEyesFront = inactive(make("BulgingEyesFront", heroObject.transform, 0.1f, 0.5f));
		hero.emptyDesk = inactive(make("EmptyDesk", null, -1, 0));
		hero.ground = ground;
		// The hero's theAudioPlayer is the AudioPlayer object's source, so the hero's sounds and
		// AudioPlayer's one-shots share one AudioSource.
		hero.theAudioPlayer = audio.GetComponent<AudioSource>();
		hero.fingerTapSound = clip("fingerTap", 0.2f);
		hero.deathSong = clip("deathSong", 5);
		hero.fallAudioClip = clip("fall", 0.5f);

		menuCanvas = make("Canvas", null, 0, 0, typeof(GraphicRaycaster));
		GameObject stomach = make("StomachFluid", menuCanvas.transform, 0, 0, typeof(Image));
		// Score keeping, top score saving and the social service share one object tagged
		// ScoreManager, whose Text shows the score and whose Animator serves as the scoreboard for
		// both the hero and Vomit.
		GameObject score = make("Score", menuCanvas.transform, 0, 0, typeof(Text), typeof(Animator), typeof(ScoreManager), typeof(SaveLoadManager), typeof(GameCenter));
		score.tag = "ScoreManager";
		GameObject topScore = make("TopScore", menuCanvas.transform, 0, 0, typeof(Text), typeof(Animator));
		scoreManager = score.GetComponent<ScoreManager>();
		scoreManager.saveLoadManager = score.GetComponent<SaveLoadManager>();
		// One GameCenter serves both the score manager and the hero.
		scoreManager.gameCenter = hero.gameCenter = score.GetComponent<GameCenter>();
		scoreManager.topScoreText = topScore.GetComponent<Text>();
		scoreManager.greenTopScoreImage = inactive(make("GreenTopScore", topScore.transform, 0, 0, typeof(Image)));
		hero.scoreManager = scoreManager;
		hero.scoreboard = score.GetComponent<Animator>();
		hero.topScoreBoard = topScore.GetComponent<Animator>();
		hero.scoreBoardGlow = make("ScoreGlow", menuCanvas.transform, 0, 0, typeof(Animator)).GetComponent<Animator>();
		hero.tapUIObject = make("TapToStart", menuCanvas.transform, 1.5f, 1, typeof(Image));

		vomit = hero.vomit.GetComponent<Vomit>();
		vomit.hero = hero;
		vomit.head = hero.head;
		vomit.neck = neck.transform;
		vomit.stomachFluid = stomach;
		vomit.scoreboard = hero.scoreboard;
		vomit.vomitSplatAudioSource = hero.vomit.GetComponents<AudioSource>()[0];
		vomit.vomitNoiseAudioSource = hero.vomit.GetComponents<AudioSource>()[1];
		// The sound sphere template sits inactive under Prefabs with a Rigidbody and a 0.2
		// collider; Program reports a ground hit when a live one overlaps the ground.
		vomit.SoundSphere = make("SoundSphere", prefabs.transform, 0, 0, typeof(Rigidbody), typeof(SoundSphere));
		box<SphereCollider>(vomit.SoundSphere, 0.2f, 0.2f);

		howToPlayButton = make("HowToPlayButton", menuCanvas.transform, 0, 0, typeof(RectTransform), typeof(Animator), typeof(Image), typeof(ButtonHowToPlay));
		// Only this button has a rect, so Program's press taps its centre, (470, 90), while every
		// other button is tapped at (270, 480).
		howToPlayButton.GetComponent<RectTransform>().rect = new Rect(420, 40, 100, 100);
		howToPlayCanvas = inactive(make("HowToPlayCanvas", null, 0, 0, typeof(GraphicRaycaster)));
		howToPlayButton.GetComponent<ButtonHowToPlay>().canvasHowToPlay = howToPlayCanvas;
		backButton = make("BackButton", howToPlayCanvas.transform, 0, 0, typeof(Image), typeof(BackButtonHowToPlay));
		backButton.GetComponent<BackButtonHowToPlay>().canvasHowToPlay = howToPlayCanvas;
		// Besides closing howToPlayCanvas, the back button gets menuCanvas as
		// OriginalGangsterStomachPukingCanvas, the canvas whose raycaster Program checks after
		// going back.
		backButton.GetComponent<BackButtonHowToPlay>().OriginalGangsterStomachPukingCanvas = menuCanvas;
		TapToStartGame tapToStart = make("TapToStartGame", null, 0, 0, typeof(TapToStartGame)).GetComponent<TapToStartGame>();
		tapToStart.howToPlayButton = howToPlayButton;
		tapToStart.howToPlayCanvas = howToPlayCanvas;
		tapToStart.hero = hero;

		gameOverCanvas = make("GameOverCanvas", null, 0, 0, typeof(GraphicRaycaster));
		// Each game-over button is stored both in Level1 and on the hero; button() leaves it
		// inactive, so it takes no press until something activates it.
		hero.retryButton = retryButton = button("RetryButton", typeof(AudioSource), typeof(RetryButton), typeof(DarkPattern));
		retryButton.GetComponent<AudioSource>().clip = clip("retry", 0.5f);
		retryButton.GetComponent<RetryButton>().darkPattern = retryButton.GetComponent<DarkPattern>();
		hero.leaderboardsButton = leaderboardsButton = button("LeaderboardsButton", typeof(LeaderboardsButton));
		hero.rateGameButton = rateButton = button("RateGameButton", typeof(AudioSource), typeof(RateGameButton));
		rateButton.GetComponent<AudioSource>().clip = clip("woo", 0.5f);
		hero.aboutButton = aboutButton = button("AboutButton", typeof(ButtonAbout));
		hero.removeAdsButton = noAdsButton = button("NoAdsButton", typeof(ButtonNoAds));
		tweetButton = button("TweetButton", typeof(Animator), typeof(EventTrigger), typeof(AudioSource), typeof(BB_TwitterButton));
		// The tweet button alone is switched back on right after button() switched it off; it
		// still sits under gameOverCanvas.
		tweetButton.SetActive(true);
		tweetButton.GetComponent<AudioSource>().clip = clip("tweet", 0.3f);
		tweetButton.GetComponent<BB_TwitterButton>().vomitScore = score;
		hero.tweetButton = tweetButton.GetComponent<Animator>();
		// The same two arrays go to the about button, which hides these buttons and canvases, and
		// to the ugh button, which brings them back, so both act on exactly the same objects.
		GameObject[] buttons = { retryButton, leaderboardsButton, rateButton, aboutButton, noAdsButton, tweetButton };
		GameObject[] canvases = { menuCanvas, gameOverCanvas };
		aboutCanvas = inactive(make("AboutCanvas", null, 0, 0, typeof(GraphicRaycaster)));
		// The ugh button sits under an extra Frame object, but its root is still aboutCanvas,
		// whose raycaster Program's press checks.
		ughButton = make("UghWeGetItButton", make("Frame", aboutCanvas.transform, 0, 0).transform, 0, 0, typeof(Image), typeof(ughWeGetItButton));
		ughButton.GetComponent<ughWeGetItButton>().canvases = canvases;
		ughButton.GetComponent<ughWeGetItButton>().buttonsToUnhide = buttons;
		restoreButton = make("RestoreButton", aboutCanvas.transform, 0, 0, typeof(Image), typeof(ButtonRestoreIAP));
		ButtonAbout about = aboutButton.GetComponent<ButtonAbout>();
		about.canvases = canvases;
		about.fgCanvas = aboutCanvas;
		about.buttonsToHide = buttons;
		// The Chartboost object is handed to the no-ads button together with the restore button;
		// after the purchase Program checks whether each of them still exists.
		chartboost = make("BB_Chartboost", null, 0, 0, typeof(Chartboost), typeof(BB_ChartboostManager));
		noAdsButton.GetComponent<ButtonNoAds>().IAPbutton = restoreButton;
		noAdsButton.GetComponent<ButtonNoAds>().BB_Chartboost = chartboost;

		GameObject title = make("Title", null, 1.5f, 5, typeof(Animator), typeof(TitleHoverer));
		hero.title = title.GetComponent<Animator>();
		// The MainCamera tag is what Camera.main looks for, and Program reads positions and screen
		// points through Camera.main throughout.
		GameObject cam = make("Main Camera", null, 1.5f, 2, typeof(Camera), typeof(CameraController));
		cam.tag = "MainCamera";
		// The trigger stands at x 2.5 with a box 0.5 wide and 3 tall; Program sends it
		// OnTriggerEnter on the frame the hero's box first overlaps it, and it holds the
		// scoreboard and the three generators set further down.
		scoreBoardTrigger = make("ScoreBoardTrigger", null, 2.5f, 0, typeof(TurnOnScoreBoard));
		box<BoxCollider>(scoreBoardTrigger, 0.5f, 3);
		CameraController controller = cam.GetComponent<CameraController>();
		controller.turnUpSound = make("TurnUpSound", cam.transform, 0, -1);
		controller.tapToStart = hero.tapUIObject;
		controller.titleHover = title;
		controller.scoreboardTurnerOner = scoreBoardTrigger;
		controller.hero = heroObject;
		// Both cloud points are children of the camera, 4 units to either side at height 4, so
		// they move with the view.
		SkyMover cloud = make("Cloud", null, 3, 6, typeof(SkyMover)).GetComponent<SkyMover>();
		cloud.cloudSpawnPoint = make("CloudSpawnPoint", cam.transform, 4, 4).transform;
		cloud.cloudMovePoint = make("CloudMovePoint", cam.transform, -4, 4).transform;

		// Besides its own collider, the kid template has head and body colliders on children, each
		// with its own script, and Program counts all of them as targets the puke can reach.
		kid = make("Kid", prefabs.transform, 0, 0, typeof(Animator), typeof(SpriteRenderer), typeof(Kid), typeof(GarbageCollector));
		box<SphereCollider>(kid, 0.8f, 1.2f);
		box<SphereCollider>(make("HeadCollider", kid.transform, 0, 0.45f, typeof(KidHeadCollider)), 0.4f, 0.4f);
		box<BoxCollider>(make("BodyCollider", kid.transform, 0, 0, typeof(KidBodyCollider)), 0.5f, 0.7f);
		kid.GetComponent<Kid>().Plus1 = plus1(kid);
		bully1 = bully(prefabs, "Bully1");
		bully2 = bully(prefabs, "Bully2");
		plane = make("PaperAirplane", prefabs.transform, 0, 0, typeof(Rigidbody), typeof(SpriteRenderer), typeof(PaperAirplane), typeof(GarbageCollector));
		plane.tag = "airPlane";
		box<BoxCollider>(plane, 0.5f, 0.25f);
		PaperAirplane paperAirplane = plane.GetComponent<PaperAirplane>();
		paperAirplane.childColliders = new[] { inactive(make("WingCollider", plane.transform, 0, 0)) };
		box<BoxCollider>(paperAirplane.childColliders[0], 0.5f, 0.1f);
		// These sprites carry only names; Program tells which plane hit the hero by the name
		// paperAirplaneHitClean.
		paperAirplane.hitSprite = new Sprite { name = "paperAirplaneHit" };
		paperAirplane.hitCleanSprite = new Sprite { name = "paperAirplaneHitClean" };
		basketball = make("Basketball", prefabs.transform, 0, 0, typeof(Rigidbody), typeof(SpriteRenderer), typeof(Basketball), typeof(GarbageCollector));
		basketball.tag = "basketball";
		box<SphereCollider>(basketball, 0.4f, 0.4f);
		basketball.GetComponent<Basketball>().basketballBounceSound = clip("bounce", 0.3f);
		hamburger = make("Hamburger", prefabs.transform, 0, 0, typeof(AudioSource), typeof(Hamburger), typeof(hamburgParticlesDisplayManager), typeof(GarbageCollector));
		box<SphereCollider>(hamburger, 0.4f, 0.4f);
		hamburger.GetComponent<Hamburger>().chompAudioClip = clip("chomp", 0.3f);
		make("Particles", hamburger.transform, 0, 0, typeof(ParticleRenderer));

		// The generators are children of the camera, so they travel with the view 4 to 4.5 units
		// ahead of it; all start inactive and are also listed on the scoreboard trigger below.
		hero.hamburgerGenerator = hamburgerGenerator = inactive(make("HamburgerGenerator", cam.transform, 4, -1.8f, typeof(HamburgerGenerator)));
		hamburgerGenerator.GetComponent<HamburgerGenerator>().Hamburger = hamburger;
		hamburgerGenerator.GetComponent<HamburgerGenerator>().timeToGenerateHamburger = 4;
		hero.kiddieGenerator = kiddieGenerator = inactive(make("KiddieGenerator", cam.transform, 4, -2, typeof(KiddieGenerator)));
		kiddieGenerator.GetComponent<KiddieGenerator>().kiddies = new[] { kid };
		hero.enemyGenerator = enemyGenerator = inactive(make("EnemyGenerator", cam.transform, 4.5f, -2, typeof(EnemyGenerator)));
		// The plane fills three of the six entries, with bully1, basketball and bully2 once each.
		enemyGenerator.GetComponent<EnemyGenerator>().EnemyPrefabs = new[] { plane, plane, plane, bully1, basketball, bully2 };
		enemyGenerator.GetComponent<EnemyGenerator>().scoreManager = scoreManager;
		scoreBoardTrigger.GetComponent<TurnOnScoreBoard>().scoreBoard = hero.scoreboard;
		scoreBoardTrigger.GetComponent<TurnOnScoreBoard>().generators = new[] { hamburgerGenerator, kiddieGenerator, enemyGenerator };
		make("SingularKidGenerator", null, 4, 0, typeof(SingularKidGenerator)).GetComponent<SingularKidGenerator>().kiddieGenerator = kiddieGenerator.GetComponent<KiddieGenerator>();

		levelGenerator = make("LevelGenerator", cam.transform, 2, -2.5f, typeof(LevelGenerator));
		LevelGenerator generator = levelGenerator.GetComponent<LevelGenerator>();
		// LevelGenerator gets four templates made by background(): Lockers and Window as the set
		// of background prefabs, TrophyCase and VendingMachines on their own.
		generator.BGprefabs = new[] { background(prefabs, "Lockers"), background(prefabs, "Window") };
		generator.TrophyCase = background(prefabs, "TrophyCase");
		generator.VendingMachines = background(prefabs, "VendingMachines");
	}

	/// <summary>
	/// make adds the components in the order given, then parents the object and sets its local
	/// position, so x and y are world coordinates only when parent is null, and z is always 0.
	/// </summary>
	static GameObject make(string name, Transform parent, float x, float y, params Type[] components)
	{
		GameObject o = new GameObject(name, components);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y);
		return o;
	}

	static GameObject inactive(GameObject o)
	{
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// button() parents under gameOverCanvas, so it must not run before that canvas exists; each
	/// button gets an Image after the listed components and starts inactive.
	/// </summary>
	static GameObject button(string name, params Type[] components)
	{
		GameObject o = inactive(make(name, gameOverCanvas.transform, 0, 0, components));
		o.AddComponent<Image>();
		return o;
	}

	/// <summary>
	/// The size is set to width by height by 1 whatever the collider type, and the collider is
	/// returned so callers can keep it, as bully() does for its head and body.
	/// </summary>
	static T box<T>(GameObject o, float width, float height) where T : Collider
	{
		T c = o.AddComponent<T>();
		c.size = new Vector3(width, height, 1);
		return c;
	}

	/// <summary>
	/// Clips are mono at 1000 samples a second, so the length in samples is seconds times 1000, cut
	/// to a whole number: clip("bleep", 0.1f) gives 100 samples and clip("deathSong", 5) gives
	/// 5000.
	/// </summary>
	static AudioClip clip(string name, float seconds) { return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false); }

	/// <summary>
	/// Plus1 starts inactive under a holder placed 0.8 above the given parent, and carries a
	/// 0.3-second plus1 clip to play.
	/// </summary>
	static GameObject plus1(GameObject parent)
	{
		GameObject o = inactive(make("Plus1", make("Plus1Holder", parent.transform, 0, 0.8f).transform, 0, 0, typeof(Plus1or2or3)));
		o.GetComponent<Plus1or2or3>().theAudioToPlay = clip("plus1", 0.3f);
		return o;
	}

	/// <summary>
	/// The name and the tag are both Bully1 or Bully2, and Program prints the tag when a bully
	/// drops.
	/// </summary>
	static GameObject bully(GameObject prefabs, string tag)
	{
		GameObject o = make(tag, prefabs.transform, 0, 0, typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource), typeof(Bully), typeof(GarbageCollector));
		o.tag = tag;
		box<BoxCollider>(o, 0.8f, 1.2f);
		o.GetComponent<AudioSource>().clip = clip("yeahh", 1);
		Bully b = o.GetComponent<Bully>();
		b.bodyCollider = box<BoxCollider>(make("BodyCollider", o.transform, 0, 0, typeof(BullyBodyCollider)), 0.6f, 1);
		b.headCollider = box<SphereCollider>(make("HeadCollider", o.transform, 0, 0.6f, typeof(BullyHeadCollider)), 0.4f, 0.4f);
		// The punch box sits 0.5 to the left of the bully and 0.2 up; Program finds it by the name
		// PunchHitBox to report the hero walking into it.
		box<BoxCollider>(make("PunchHitBox", o.transform, -0.5f, 0.2f, typeof(PunchHitBox)), 0.4f, 0.4f).GetComponent<PunchHitBox>().bully = b;
		b.Plus1 = plus1(o);
		return o;
	}

	/// <summary>
	/// Background pieces go on the BG layer with a 2 by 3 box; Program counts live GarbageCollector
	/// objects on that layer as the scenery present.
	/// </summary>
	static GameObject background(GameObject prefabs, string name)
	{
		GameObject o = make(name, prefabs.transform, 0, 0, typeof(GarbageCollector));
		o.layer = LayerMask.NameToLayer("BG");
		box<Collider2D>(o, 2, 3);
		return o;
	}
}
