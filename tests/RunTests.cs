/*
 * Plays the running game through Engine and the Level1 handles, checking starting the run, puking,
 * hamburgers, kids, bullies, enemy choice, falling planes and balls, and the scrolling scenery and
 * camera. Collisions and particle hits are faked by sending OnCollisionEnter, OnTriggerEnter or
 * OnParticleCollision messages straight to the objects, and one Engine.Step usually follows so
 * destroyed objects disappear. Puke is measured in seconds; the tests expect 3 as full, with
 * refills capped there.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests : GameTest
{
	[Fact]
	public void PreloaderLoadsLevel1AndSurvivesAndTheTitleBobs()
	{
		Assert.True(GameObject.FindWithTag("SoomlaStore"));
		Assert.True(Level1.hero);
		// The title's height changes within 0.3 s, showing that it bobs.
		float y = Level1.hero.title.transform.position.y;
		Engine.Run(0.3f);
		Assert.NotEqual(y, Level1.hero.title.transform.position.y);
	}

	[Fact]
	public void TapStartsTheRunButNotOnTheHowToPlayButtonOrPanel()
	{
		// Neither a tap on the how-to-play button's rect center nor a tap mid-screen while its
		// panel is open may start the run; the hero stays in HeroSick.
		Vector2 button = Level1.howToPlayButton.GetComponent<RectTransform>().rect.center;
		tap(button.x, button.y);
		Level1.howToPlayButton.SendMessage("depress");
		tap(270, 480);
		Engine.Run(1.2f);
		Assert.False(Level1.hero.tappedToStart);
		Assert.True(Level1.hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("HeroSick"));
		Level1.backButton.SendMessage("depress");
		run();
		Assert.True(Level1.hero.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Run"));
		Assert.True(Level1.hero.head.activeSelf && Level1.hero.bulgingEyesFront.activeSelf && Level1.hero.emptyDesk.activeSelf);
		Assert.True(Level1.hero.title.GetCurrentAnimatorStateInfo(0).IsName("StartGame"));
		// Starting the run destroys the tap prompt and the how-to-play button and panel.
		Assert.False(Level1.hero.tapUIObject || Level1.howToPlayButton || Level1.howToPlayCanvas);
		Assert.InRange(Level1.hero.GetComponent<Rigidbody>().velocity.x, 4f, 4.25f);
		Assert.True(Level1.hero.GetComponent<AudioSource>().isPlaying);
		Assert.False(Level1.hero.GetComponent<Animator>().GetBool("inAir"));
	}

	[Fact]
	public void HoldingPukesPushesAndThrowsSpheresThatSplat()
	{
		run();
		Vomit vomit = Level1.vomit;
		float y = Level1.hero.transform.position.y, gauge = vomit.stomachFluid.transform.localPosition.y;
		// The hold point is one unit right and one below the neck, 45 degrees down, so the head's
		// forward x should be near cos 45°, about 0.707.
		Engine.SetMouse(true, Camera.main.WorldToScreenPoint(vomit.neck.position + new Vector3(1, -1)));
		Engine.Run(0.1f);
		Assert.InRange((Level1.hero.head.transform.rotation * new Vector3(1, 0)).x, 0.67f, 0.74f);
		Engine.Run(0.4f);
		// After 0.5 s of holding, 2.4 to 2.65 seconds of puke remain.
		Assert.InRange(vomit.howManySecondsOfPukeLeft(), 2.4f, 2.65f);
		Assert.True(vomit.stomachFluid.transform.localPosition.y < gauge);
		// Puking pushes the hero upward off the ground and sets inAir.
		Assert.True(Level1.hero.transform.position.y > y + 0.05f);
		Assert.True(Level1.hero.GetComponent<Animator>().GetBool("inAir"));
		Assert.True(vomit.GetComponent<ParticleEmitter>().emit && vomit.neck.GetComponent<Neck>().isTwitching);
		Assert.Equal("vomitNoise", vomit.vomitNoiseAudioSource.clip.name);
		SoundSphere sphere = Object.FindObjectsOfType<SoundSphere>()[0];
		// A sphere hitting the ground is gone after one step and plays the splat one-shot exactly
		// once.
		sphere.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = Level1.ground.GetComponent<Collider>() });
		Engine.Step();
		Assert.False(sphere);
		Assert.Equal("splat", vomit.vomitSplatAudioSource.oneShots.Single().name);

		// Aiming 45 degrees behind the hero, up or down, turns the head almost straight up or down
		// rather than backward.
		foreach (float up in new[] { 1f, -1f })
		{
			Engine.SetMouse(true, Camera.main.WorldToScreenPoint(vomit.neck.position + new Vector3(-1, up)));
			Engine.Run(0.05f);
			Assert.InRange((Level1.hero.head.transform.rotation * new Vector3(1, 0)).y * up, 0.98f, 1f);
		}
		// Within 0.1 s of release emission stops, and after 10 s puke has refilled to 3.
		Engine.SetMouse(false, Input.mousePosition);
		Engine.Run(0.1f);
		Assert.False(vomit.GetComponent<ParticleEmitter>().emit);
		Engine.Run(10);
		Assert.InRange(vomit.howManySecondsOfPukeLeft(), 3f, 3.01f);
	}

	[Fact]
	public void HamburgersSpawnBobAndRefillPuke()
	{
		run();
		Vomit vomit = Level1.vomit;
		// From 2 seconds left, a burger gives 3, capped; from 0.5 left it gives 2.75, so one
		// burger adds 2.25.
		vomit.addSecondsOfPuke(-1);
		vomit.eatHamburger();
		Assert.Equal(3f, vomit.howManySecondsOfPukeLeft(), 4);
		vomit.addSecondsOfPuke(-2.5f);
		vomit.eatHamburger();
		Assert.Equal(2.75f, vomit.howManySecondsOfPukeLeft(), 4);
		Engine.Step();
		Assert.NotEqual(Color.white, vomit.stomachFluid.GetComponent<UnityEngine.UI.Image>().color);

		// The generator yields exactly one hamburger within 4.1 s, and its particles render on the
		// Ground sorting layer.
		Level1.hamburgerGenerator.SetActive(true);
		Engine.Run(4.1f);
		Hamburger burger = Object.FindObjectsOfType<Hamburger>().Single();
		Assert.Equal("Ground", burger.GetComponentsInChildren<ParticleRenderer>().Single().sortingLayerName);
		float y = burger.transform.position.y;
		Engine.Run(0.2f);
		Assert.NotEqual(y, burger.transform.position.y);
		// From 1 second left, eating through the trigger would reach 3.25 but is capped at 3, and
		// the chomp clip is the hero's last one-shot.
		vomit.addSecondsOfPuke(-2);
		burger.gameObject.SendMessage("OnTriggerEnter", Level1.hero.GetComponent<Collider>());
		Engine.Step();
		Assert.False(burger);
		Assert.Equal(3f, vomit.howManySecondsOfPukeLeft(), 4);
		Assert.Equal(burger.chompAudioClip, Level1.hero.theAudioPlayer.oneShots.Last());
	}

	[Fact]
	public void KidsScreamOnceAndDropForAPointThatRefillsOnlyBelowFull()
	{
		run();
		Kid kid = Object.FindObjectsOfType<Kid>().Single();
		AudioSource audio = Level1.audioPlayer.GetComponent<AudioSource>();
		// Two hits make the kid scream only once and disable its sphere collider.
		kid.gameObject.SendMessage("OnParticleCollision");
		kid.gameObject.SendMessage("OnParticleCollision");
		Assert.Single(audio.oneShots, c => Level1.audioPlayer.audioClips.Contains(c));
		Assert.False(kid.GetComponent<SphereCollider>().enabled);
		GameObject head = kid.transform.FindChild("HeadCollider").gameObject;
		// The head collider needs 94 hits to kill; 93 are not enough.
		for (int i = 0; i < 93; i++) head.SendMessage("OnParticleCollision");
		Assert.False(kid.isDead);
		head.SendMessage("OnParticleCollision");
		Assert.True(kid.isDead);
		Engine.Step();
		// The kill scores a point but leaves puke at 3, since it was already full.
		Assert.Equal(1, Level1.scoreManager.getScore());
		Assert.Equal(3f, Level1.vomit.howManySecondsOfPukeLeft(), 4);

		Kid second = Object.Instantiate(Level1.kid).GetComponent<Kid>();
		Engine.Step();
		Level1.vomit.addSecondsOfPuke(-1);
		GameObject body = second.transform.FindChild("BodyCollider").gameObject;
		// The body collider needs 140 hits; with puke below full, the next step adds 0.25 to 0.255
		// seconds.
		for (int i = 0; i < 139; i++) body.SendMessage("OnParticleCollision");
		Assert.False(second.isDead);
		body.SendMessage("OnParticleCollision");
		float left = Level1.vomit.howManySecondsOfPukeLeft();
		Engine.Step();
		Assert.Equal(2, Level1.scoreManager.getScore());
		Assert.InRange(Level1.vomit.howManySecondsOfPukeLeft() - left, 0.25f, 0.255f);
		// Enabling the kid generator spawns more kids in one step, bringing the count to 3 or 4.
		Level1.kiddieGenerator.SetActive(true);
		Engine.Step();
		Assert.InRange(Object.FindObjectsOfType<Kid>().Length, 3, 4);
	}

	[Fact]
	public void BulliesDieOnceWithTheirSoundAndPunchOnlyWhileAlive()
	{
		run();
		Bully bully = Object.Instantiate(Level1.bully1).GetComponent<Bully>();
		Bully other = Object.Instantiate(Level1.bully2).GetComponent<Bully>();
		Engine.Step();
		GameObject head = bully.transform.FindChild("HeadCollider").gameObject;
		// The head takes 178 hits to kill a bully, and a further takeHit(100) does not replay the
		// hit sound.
		for (int i = 0; i < 177; i++) head.SendMessage("OnParticleCollision");
		Assert.NotEqual(Bully.DEAD, bully.state);
		head.SendMessage("OnParticleCollision");
		bully.takeHit(100);
		Assert.Equal(Bully.DEAD, bully.state);
		Assert.Single(Level1.audioPlayer.GetComponent<AudioSource>().oneShots, Level1.audioPlayer.bully1HitAudioClip);

		Collider hero = Level1.hero.GetComponent<Collider>();
		// A dead bully's body and punch hitbox leave the hero alive.
		bully.gameObject.SendMessage("OnTriggerEnter", hero);
		bully.transform.FindChild("PunchHitBox").gameObject.SendMessage("OnTriggerEnter", hero);
		Assert.False(Level1.hero.isHeroDead());
		// A live bully punches when the hero enters its trigger, kills him through its hitbox,
		// then laughs.
		other.gameObject.SendMessage("OnTriggerEnter", hero);
		Assert.True(other.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Punch"));
		other.transform.FindChild("PunchHitBox").gameObject.SendMessage("OnTriggerEnter", hero);
		Assert.True(Level1.hero.isHeroDead());
		Assert.True(other.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Laugh"));
	}

	[Fact]
	public void EnemiesAreChosenByScoreAndBasketballStreaksAreSwapped()
	{
		Level1.enemyGenerator.SetActive(true);
		// At score 0 only airplanes come; 5 adds Bully1 without basketballs; 40 adds basketballs
		// without Bully2; 75 brings Bully2.
		Dictionary<int, List<string>> spawned = new[] { 0, 5, 40, 75 }.ToDictionary(score => score, score => spawn(score, 30));
		Assert.All(spawned[0], tag => Assert.Equal("airPlane", tag));
		Assert.Contains("Bully1", spawned[5]);
		Assert.Contains("basketball", spawned[40]);
		Assert.DoesNotContain("basketball", spawned[5]);
		Assert.DoesNotContain("Bully2", spawned[40]);
		Assert.Contains("Bully2", spawned[75]);

		// With half the prefabs basketballs, a run of three appears but never four, so longer
		// basketball streaks are replaced.
		Level1.enemyGenerator.GetComponent<EnemyGenerator>().EnemyPrefabs = new[] { Level1.plane, Level1.plane, Level1.basketball, Level1.basketball, Level1.basketball, Level1.bully2 };
		string streaks = string.Concat(spawn(40, 40).Select(tag => tag == "basketball" ? 'b' : '-'));
		Assert.Contains("bbb", streaks);
		Assert.DoesNotContain("bbbb", streaks);
	}

	/// <summary>
	/// Collects the tag of at most one new tagged root object per 1.8 s step, so a step that spawns
	/// nothing adds no entry.
	/// </summary>
	static List<string> spawn(int score, int times)
	{
		// The difference is passed so the score lands exactly on the requested value.
		Level1.scoreManager.updateScore(score - Level1.scoreManager.getScore());
		List<string> tags = new List<string>();
		for (int i = 0; i < times; i++)
		{
			GameObject[] before = Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).ToArray();
			Engine.Step(1.8f);
			tags.AddRange(Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Except(before).Where(o => o.transform.parent == null && o.tag != "Untagged").Select(o => o.tag).Take(1));
		}
		return tags;
	}

	[Fact]
	public void PlanesAndBallsKillOncePukeKnocksPlanesDownAndBallsBounce()
	{
		run();
		PaperAirplane plane = Object.Instantiate(Level1.plane).GetComponent<PaperAirplane>();
		PaperAirplane knocked = Object.Instantiate(Level1.plane).GetComponent<PaperAirplane>();
		Basketball ball = Object.Instantiate(Level1.basketball).GetComponent<Basketball>();
		Engine.Step();
		AudioSource audio = Level1.audioPlayer.GetComponent<AudioSource>();
		// Two vomit hits knock a plane onto layer 9 with its hit sprite and play the paper-hit
		// clip once; two ground hits on a ball play its bounce once.
		knocked.gameObject.SendMessage("OnParticleCollision", Level1.vomit.gameObject);
		knocked.gameObject.SendMessage("OnParticleCollision", Level1.vomit.gameObject);
		Assert.Equal(9, knocked.gameObject.layer);
		Assert.Equal(knocked.hitSprite, knocked.GetComponent<SpriteRenderer>().sprite);
		Assert.Single(audio.oneShots, Level1.audioPlayer.paperVomitHitPaperAudioClip);
		Collision ground = new Collision { collider = Level1.ground.GetComponent<Collider>() };
		ball.gameObject.SendMessage("OnCollisionEnter", ground);
		ball.gameObject.SendMessage("OnCollisionEnter", ground);
		Assert.Single(audio.oneShots, ball.basketballBounceSound);

		// A knocked plane is harmless, a clean one kills the hero and shows hitCleanSprite, and
		// the ball hit afterward still leaves one posted score.
		Level1.hero.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = knocked.GetComponent<Collider>() });
		Assert.False(Level1.hero.isHeroDead());
		Level1.hero.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = plane.GetComponent<Collider>() });
		Assert.True(Level1.hero.isHeroDead());
		Assert.Equal(plane.hitCleanSprite, plane.GetComponent<SpriteRenderer>().sprite);
		Level1.hero.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = ball.GetComponent<Collider>() });
		Assert.True(ball.hit);
		Assert.Single(Social.scores);
	}

	[Fact]
	public void SceneryRecyclesSpawnsAheadAndTheCameraFollowsOnX()
	{
		// Clouds drift left within a second.
		float camY = Camera.main.transform.position.y, cloudX = Object.FindObjectsOfType<SkyMover>()[0].transform.position.x;
		Engine.Run(1);
		Assert.True(Object.FindObjectsOfType<SkyMover>()[0].transform.position.x < cloudX);
		GameObject bgObject = Object.FindObjectsOfType<GarbageCollector>().Single(g => g.gameObject.layer == LayerMask.NameToLayer("BG")).gameObject;
		// With the hero moved to x 20, two steps put backgrounds and floors at 12, 18 and 24, the
		// camera at 21.5, and the old BG object is replaced by one past 22.
		Level1.hero.transform.position = new Vector3(20, 0);
		Engine.Step();
		Engine.Step();
		Assert.Equal(new[] { 12f, 18f, 24f }, Level1.backgrounds.Select(b => b.transform.position.x).OrderBy(x => x));
		Assert.Equal(new[] { 12f, 18f, 24f }, Level1.floors.Select(b => b.transform.position.x).OrderBy(x => x));
		Assert.Equal(new Vector3(21.5f, camY), Camera.main.transform.position);
		Assert.False(bgObject);
		Assert.True(Object.FindObjectsOfType<GarbageCollector>().Single(g => g.gameObject.layer == LayerMask.NameToLayer("BG")).transform.position.x > 22);

		// Each row is aspect, expected orthographic size and camera y offset from 2; for example
		// 0.75 gives size 4.27 and y 1.11.
		foreach ((float aspect, float size, float shift) in new[] { (0.5625f, 5f, 0f), (0.6f, 5.32f, -0.24f), (0.625f, 5.14f, -0.38f), (0.6667f, 4.85f, -0.54f), (0.75f, 4.27f, -0.89f) })
		{
			Engine.Reset(Application.persistentDataPath);
			Level1.Build();
			Camera.main.aspect = aspect;
			Engine.Step();
			Assert.Equal(size, Camera.main.orthographicSize);
			Assert.Equal(2 + shift, Camera.main.transform.position.y, 4);
		}
	}
}
