// The host's part of one play session: it creates the preloader, which loads Level1, then plays by
// feeding the mouse, reporting the contacts that physics would report and running the animation
// events that the clips would run. What it prints is read from the game's objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Pairs of colliders that overlapped at the last check; enter sends its message only when a
	/// pair is newly added here, so a contact lasting several frames is reported once, on its first
	/// frame.
	/// </summary>
	static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	/// <summary>
	/// Things already reported: dead kids and bullies, plus the string burger for the first
	/// hamburger eaten; it prevents repeat lines and lets the fight loop end once a bully has
	/// dropped and a burger was eaten.
	/// </summary>
	static readonly HashSet<object> seen = new HashSet<object>();
	/// <summary>
	/// While fighting is set, play aims the touch at targets by itself; sparePlanes removes paper
	/// planes from the targets so that one can reach the hero.
	/// </summary>
	static bool fighting, sparePlanes;
	/// <summary>
	/// The score at the last printed line, so that a new line is printed only when the score
	/// changes during the fight.
	/// </summary>
	static int lastScore;

	public static void Main()
	{
		// The data folder is deleted first, so every run begins without anything left by an
		// earlier run.
		string data = Path.Combine(Path.GetTempPath(), "example-persistentData");
		if (Directory.Exists(data)) Directory.Delete(data, true);
		start(data, RuntimePlatform.IPhonePlayer);
		say("Start: preloader kept through the load " + (bool)GameObject.FindWithTag("SoomlaStore") + ", camera size " + Camera.main.orthographicSize + " at aspect " + Camera.main.aspect.ToString("F4") + ", top score " + Level1.scoreManager.topScoreText.text);
		Transform title = Level1.hero.title.transform;
		// The title's height is read after 0.4 seconds and again 0.4 seconds later, so the two
		// numbers show it moving.
		play(0.4f);
		float y = title.position.y;
		play(0.4f);
		say("  the title bobs from y " + y.ToString("F3") + " to " + title.position.y.ToString("F3"));

		say("How to play:");
		press(Level1.howToPlayButton, "playBleep", "depress");
		tap(new Vector3(270, 480));
		say("  panel open " + Level1.howToPlayCanvas.activeSelf + ", a tap while it is open starts the run " + Level1.hero.tappedToStart);
		press(Level1.backButton, "playBleep", "depress");
		say("  back: panel open " + Level1.howToPlayCanvas.activeSelf + ", menu takes clicks " + Level1.menuCanvas.GetComponent<GraphicRaycaster>().enabled);

		say("Tap to start:");
		tap(new Vector3(270, 480));
		play(1.2f);
		Animator heroAnimator = Level1.hero.GetComponent<Animator>();
		say("  running " + heroAnimator.GetCurrentAnimatorStateInfo(0).IsName("Run") + ", eyes " + Level1.hero.bulgingEyesFront.activeSelf + ", head " + Level1.hero.head.activeSelf
			+ ", title " + Level1.hero.title.GetCurrentAnimatorStateInfo(0).IsName("StartGame") + ", tap UI gone " + !Level1.hero.tapUIObject + ", how-to button gone " + !Level1.howToPlayButton);
		say("  speed " + Level1.hero.GetComponent<Rigidbody>().velocity.x.ToString("F2") + ", run sound " + Level1.hero.GetComponent<AudioSource>().isPlaying + ", in air " + heroAnimator.GetBool("inAir")
			+ ", generators on " + Level1.kiddieGenerator.activeSelf);

		say("Puke down to fly, then up to stop climbing:");
		// For 0.2 s the touch is kept one unit right of and one unit below the neck, following the
		// neck each frame.
		play(0.2f, null, new Vector3(1, -1));
		say("  hero y " + Level1.hero.transform.position.y.ToString("F2") + ", in air " + heroAnimator.GetBool("inAir") + ", run sound " + Level1.hero.GetComponent<AudioSource>().isPlaying
			+ ", neck twitching " + Level1.vomit.neck.GetComponent<Neck>().isTwitching + ", head aims " + Level1.hero.head.transform.rotation * new Vector3(1, 0) + ", noise " + Level1.vomit.vomitNoiseAudioSource.clip.name);
		// Then the touch moves above and ahead of the neck and is held until the hero stops rising
		// or one second passes.
		play(1, () => Level1.hero.GetComponent<Rigidbody>().velocity.y <= 0, new Vector3(1, 1));
		// The touch is let go where it last was, and the next half second runs with no touch
		// before the readout.
		Engine.SetMouse(false, Input.mousePosition);
		play(0.5f);
		say("  released: hero y " + Level1.hero.transform.position.y.ToString("F2") + ", emitting " + Level1.vomit.GetComponent<ParticleEmitter>().emit + ", puke left " + Level1.vomit.howManySecondsOfPukeLeft().ToString("F2")
			+ " s, sound spheres in the air " + Object.FindObjectsOfType<SoundSphere>().Length + ", splats " + Level1.vomit.vomitSplatAudioSource.oneShots.Count);

		say("Puke at what comes:");
		fighting = true;
		// The fight runs until both a dead bully and an eaten hamburger have been seen, with 300
		// seconds as the limit.
		play(300, () => seen.OfType<Bully>().Any() && seen.Contains("burger"));
		say("  scenery: background tiles at x " + string.Join(", ", Level1.backgrounds.Select(b => b.transform.position.x.ToString("F0"))) + ", floor tiles at x "
			+ string.Join(", ", Level1.floors.Select(b => b.transform.position.x.ToString("F0"))) + ", background objects " + Object.FindObjectsOfType<GarbageCollector>().Count(g => g.gameObject.layer == LayerMask.NameToLayer("BG"))
			+ ", camera x - hero x " + (Camera.main.transform.position.x - Level1.hero.transform.position.x).ToString("F2") + ", cloud x " + Object.FindObjectsOfType<SkyMover>()[0].transform.position.x.ToString("F2"));
		say("Let a paper plane through:");
		// With planes spared, play runs until the hero is dead or 60 seconds pass; fighting is
		// then switched off so that later play calls leave the mouse alone.
		sparePlanes = true;
		play(60, () => Level1.hero.isHeroDead());
		fighting = false;
		Engine.SetMouse(false, Input.mousePosition);
		// The plane that killed the hero is taken to be one that is marked hit and shows the
		// paperAirplaneHitClean sprite.
		PaperAirplane killer = Object.FindObjectsOfType<PaperAirplane>().First(p => p.hit && p.GetComponent<SpriteRenderer>().sprite.name == "paperAirplaneHitClean");
		say("  dead " + Level1.hero.isHeroDead() + " at " + Level1.hero.transform.position + ", plane " + killer.GetComponent<SpriteRenderer>().sprite.name + ", generators on " + Level1.kiddieGenerator.activeSelf + "/" + Level1.enemyGenerator.activeSelf);
		play(1.2f);
		// GetComponentsInChildren skips inactive objects, so the list names only the game-over
		// buttons that are up; DarkPattern sits on the retry button beside RetryButton and is left
		// out so that button is not named twice.
		say("  game over: " + string.Join(", ", Level1.gameOverCanvas.GetComponentsInChildren<MonoBehaviour>().Where(m => !(m is DarkPattern)).Select(m => m.name)) + " up; song " + Level1.hero.GetComponent<AudioSource>().clip.name
			+ " playing " + Level1.hero.GetComponent<AudioSource>().isPlaying);

		say("About:");
		press(Level1.aboutButton, "playBleep", "depress");
		say("  panel open " + Level1.aboutCanvas.activeSelf + ", canvases take clicks " + Level1.gameOverCanvas.GetComponent<GraphicRaycaster>().enabled + ", button images shown " + Level1.retryButton.GetComponent<Image>().enabled);
		// Retry is tried while the about panel is up; press prints that it does not take the press
		// if the canvas's raycaster is off or the button is inactive.
		press(Level1.retryButton, "playSound", "restartGameAnimationEvent");
		press(Level1.restoreButton, "playBleep", "depress");
		press(Level1.ughButton, "playBleep", "ughWeGetItAnimationEvent");
		say("  ugh, we get it: panel open " + Level1.aboutCanvas.activeSelf + ", canvases take clicks " + Level1.gameOverCanvas.GetComponent<GraphicRaycaster>().enabled + ", button images shown " + Level1.retryButton.GetComponent<Image>().enabled);
		say("Leaderboard:");
		press(Level1.leaderboardsButton, "playBleep", "showLeaderboardsAnimationEvent");
		say("Rate:");
		press(Level1.rateButton, "playWoo", "rateGameAnimationEvent");
		say("  ClickedRate " + PlayerPrefs.GetInt("ClickedRate"));
		say("Tweet:");
		// The tweet button is pressed only if enableEventTrigger left its EventTrigger enabled;
		// the second of play that follows runs either way.
		Level1.tweetButton.SendMessage("enableEventTrigger");
		if (Level1.tweetButton.GetComponent<EventTrigger>().enabled) press(Level1.tweetButton, "pressTweet");
		play(1);
		say("No ads:");
		press(Level1.noAdsButton, "playBleep", "depress");
		play(2.5f);
		say("  ads " + (bool)Level1.chartboost + ", no-ads button " + (bool)Level1.noAdsButton + ", restore button " + (bool)Level1.restoreButton + ", store " + (bool)GameObject.FindWithTag("SoomlaStore"));
		say("Retry:");
		// The old hero is kept so the loop below can tell when the reload has built a new Level1;
		// a destroyed object converts to false, which the readout uses for old hero gone.
		Hero old = Level1.hero;
		press(Level1.retryButton, "playSound", "restartGameAnimationEvent");
		play(3, () => Level1.hero != old);
		play(0.1f);
		say("  fresh Level1: old hero gone " + !old + ", score " + Level1.scoreManager.getScore() + ", top score " + Level1.scoreManager.topScoreText.text + ", dead " + Level1.hero.isHeroDead() + ", running " + Level1.hero.tappedToStart);
	}

	/// <summary>Empties the world, registers Level1 and creates the preloader, which loads it.</summary>
	public static void start(string data, RuntimePlatform platform)
	{
		Engine.Reset(data);
		Application.platform = platform;
		Engine.RegisterLevel("Level1", Level1.Build);
		// The SoomlaStore tag is what Main looks for after the load to see that the preloader
		// survived it.
		new GameObject("Preloader", typeof(BB_SoomlaStore), typeof(BB_SoomlaProfile)).tag = "SoomlaStore";
		Engine.Step();
		Engine.Step();
	}

	static void say(string line) { Console.WriteLine(line); }

	/// <summary>Plays frames, holding the touch at fromNeck from the neck when given, else, while fighting,
	/// at the nearest target that the puke reaches, aimed to keep the hero level.</summary>
	static void play(float seconds, Func<bool> until = null, Vector3? fromNeck = null)
	{
		// Frames are 1/60 s each and until is checked before every frame, so play(1f / 60) runs
		// exactly one frame and play(0.4f) runs about 24.
		for (float t = 0; t < seconds && (until == null || !until()); t += 1f / 60)
		{
			if (fromNeck != null) Engine.SetMouse(true, Camera.main.WorldToScreenPoint(Level1.vomit.neck.position + fromNeck.Value));
			else if (fighting)
			{
				MonoBehaviour target = reached().FirstOrDefault();
				Transform hero = Level1.hero.transform;
				// level averages the hero's vertical speed and height, and the touch is placed
				// that far above the neck at the target's x: a hero at y 0.6 falling at 0.2 gives
				// (0.6 - 0.2) / 2 = 0.2, so the aim is 0.2 above the neck.
				float level = hero.GetComponent<Rigidbody>() ? (hero.GetComponent<Rigidbody>().velocity.y + hero.position.y) / 2 : 0;
				// The mouse is down only while there is a target; with none it is released at its
				// last position.
				Engine.SetMouse(target, target ? Camera.main.WorldToScreenPoint(new Vector3(target.transform.position.x, Level1.vomit.neck.position.y + level)) : Input.mousePosition);
			}
			Engine.Step();
			contacts();
		}
	}

	/// <summary>
	/// A tap is one frame pressed and one frame released at the same point.
	/// </summary>
	static void tap(Vector3 point)
	{
		Engine.SetMouse(true, point);
		play(1f / 60);
		Engine.SetMouse(false, point);
		play(1f / 60);
	}

	/// <summary>A press reaches a button only through a canvas whose raycaster is on; then its animation events run.</summary>
	static void press(GameObject button, params string[] events)
	{
		// The button's root object is taken as its canvas and must carry a GraphicRaycaster, as
		// every canvas built by Level1 does.
		Transform canvas = button.transform;
		while (canvas.parent != null) canvas = canvas.parent;
		if (!button.activeInHierarchy || !canvas.GetComponent<GraphicRaycaster>().enabled)
		{
			say("  " + button.name + " does not take the press");
			return;
		}
		RectTransform rect = button.GetComponent<RectTransform>();
		// Without a rect the tap goes to (270, 480); the How to play button's rect gives (470,
		// 90).
		tap(rect ? rect.rect.center : new Vector2(270, 480));
		// The events go to the button in the order listed, after the tap's two frames.
		foreach (string e in events) button.SendMessage(e);
	}

	/// <summary>What the puke reaches: kids, bullies' head and body colliders and planes up to 4 units ahead.</summary>
	static IEnumerable<MonoBehaviour> reached()
	{
		// Targets must be more than 0.3 and less than 4 units ahead of the hero and have an
		// enabled collider; the list is copied, so messages sent while looping over it cannot
		// change it.
		float x = Level1.hero.transform.position.x;
		return Object.FindObjectsOfType<MonoBehaviour>().Where(m => (m is Kid || m is KidHeadCollider || m is KidBodyCollider || m is BullyHeadCollider || m is BullyBodyCollider || m is PaperAirplane && !sparePlanes)
			&& m.GetComponent<Collider>() && m.GetComponent<Collider>().enabled && m.transform.position.x > x + 0.3f && m.transform.position.x < x + 4).ToList();
	}

	static void contacts()
	{
		// Each frame the checks run in a fixed order: scoreboard trigger, hamburgers, bullies and
		// their punch boxes, hits on the hero, landings on the ground, then puke hits and the
		// reports.
		Collider hero = Level1.hero.GetComponent<Collider>(), ground = Level1.ground.GetComponent<Collider>();
		enter(Level1.scoreBoardTrigger, hero, "OnTriggerEnter", hero);
		foreach (Hamburger burger in Object.FindObjectsOfType<Hamburger>())
		{
			// The puke left is read before the hamburger's contact so that the line can show the
			// change.
			float before = Level1.vomit.howManySecondsOfPukeLeft();
			// Only the first hamburger eaten is printed, since seen holds a single burger entry.
			if (enter(burger.gameObject, hero, "OnTriggerEnter", hero) && seen.Add("burger"))
				say("  hamburger eaten: puke " + before.ToString("F2") + " s -> " + Level1.vomit.howManySecondsOfPukeLeft().ToString("F2") + " s, chomp " + Level1.hero.theAudioPlayer.oneShots.Last().name);
		}
		foreach (Bully bully in Object.FindObjectsOfType<Bully>())
		{
			enter(bully.gameObject, hero, "OnTriggerEnter", hero);
			enter(bully.transform.FindChild("PunchHitBox").gameObject, hero, "OnTriggerEnter", hero);
		}
		// Planes and basketballs overlapping the hero are reported to the hero as collisions with
		// that enemy.
		foreach (Collider enemy in Object.FindObjectsOfType<PaperAirplane>().Select(p => p.GetComponent<Collider>()).Concat(Object.FindObjectsOfType<Basketball>().Select(b => b.GetComponent<Collider>())))
			enter(Level1.hero.gameObject, enemy, "OnCollisionEnter", new Collision { collider = enemy });
		// Basketballs and sound spheres overlapping the ground are sent a collision with the
		// ground.
		foreach (GameObject thrown in Object.FindObjectsOfType<Basketball>().Select(b => b.gameObject).Concat(Object.FindObjectsOfType<SoundSphere>().Select(s => s.gameObject)))
			enter(thrown, ground, "OnCollisionEnter", new Collision { collider = ground });
		// While the emitter is on, every reached target gets three particle hits per frame.
		if (Level1.vomit.GetComponent<ParticleEmitter>().emit)
			foreach (MonoBehaviour target in reached())
				for (int i = 0; i < 3; i++) target.gameObject.SendMessage("OnParticleCollision", Level1.vomit.gameObject);
		// seen.Add is true only the first time, so each dead kid or bully is printed once; a
		// bully's line names the last one-shot on the AudioPlayer's source.
		foreach (Kid kid in Object.FindObjectsOfType<Kid>().Where(k => k.isDead && seen.Add(k))) say("  a kid drops");
		foreach (Bully bully in Object.FindObjectsOfType<Bully>().Where(b => b.state == Bully.DEAD && seen.Add(b)))
			say("  a " + bully.tag + " drops, with its sound " + Level1.audioPlayer.GetComponent<AudioSource>().oneShots.Last().name);
		// Score lines are printed only while fighting, and only when the score differs from the
		// last one printed.
		if (fighting && Level1.scoreManager.getScore() != lastScore)
		{
			lastScore = Level1.scoreManager.getScore();
			say("  score " + Level1.scoreManager.GetComponent<Text>().text + ", top " + Level1.scoreManager.topScoreText.text + ", new top " + Level1.scoreManager.greenTopScoreImage.activeSelf
				+ ", puke " + Level1.vomit.howManySecondsOfPukeLeft().ToString("F2") + " s, hero at " + Level1.hero.transform.position + ", dead " + Level1.hero.isHeroDead());
		}
	}

	/// <summary>Sends the message once when the two colliders start to overlap.</summary>
	static bool enter(GameObject receiver, Collider other, string message, object argument)
	{
		// A missing or disabled own collider counts as no overlap and clears the pair; during an
		// ongoing overlap Add returns false and nothing is sent, so overlapping on frames 10 to 12
		// sends once, on frame 10, and again only after the pair has separated.
		Collider own = receiver.GetComponent<Collider>();
		bool now = own && other && own.enabled && own.bounds.Intersects(other.bounds);
		if (!now) touching.Remove((own, other));
		if (!now || !touching.Add((own, other))) return false;
		receiver.SendMessage(message, argument);
		return true;
	}
}
