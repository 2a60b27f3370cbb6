/*
 * Drives the menu and game-over buttons by sending Unity messages straight to the button objects
 * held by Level1, then checks the scene, captured console output, PlayerPrefs and purchase state.
 * Most tests call gameOver first so the game-over buttons are live, then advance simulated time
 * with Engine.Run or Engine.Step so delayed loads, animations and destroyed objects can take
 * effect. Ads, URL opens and uploads are observed only through the text printed returns.
 */
using System.Linq;
using Soomla;
using Soomla.Store;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ButtonTests : GameTest
{
	/// <summary>
	/// playSound is sent outside the capture, so the returned text holds only what the restart
	/// event prints, such as the interstitial line.
	/// </summary>
	static string retry()
	{
		Level1.retryButton.SendMessage("playSound");
		return printed(() => Level1.retryButton.SendMessage("restartGameAnimationEvent"));
	}

	[Fact]
	public void RetryShowsTheCachedInterstitialThenReloadsAfterTheSound()
	{
		gameOver();
		Hero old = Level1.hero;
		Assert.Contains("interstitial shown", retry());
		// The old hero still exists at 0.4 s and is gone by 0.6 s, so the reload waits for the
		// sound before replacing the hero.
		Engine.Run(0.4f);
		Assert.True(old);
		Engine.Run(0.2f);
		Assert.False(old);
		Assert.False(Level1.hero.isHeroDead());

		// With the chartboost object destroyed, retry prints nothing but the level still reloads
		// within 0.6 s.
		Object.Destroy(Level1.chartboost);
		gameOver();
		old = Level1.hero;
		Assert.Equal("", retry());
		Engine.Run(0.6f);
		Assert.False(old);
	}

	[Fact]
	public void HowToPlayAndAboutPanelsOpenAndGiveTheClicksBack()
	{
		// The raycaster is switched off first so the later assert proves that the back button
		// turns it back on.
		Level1.menuCanvas.GetComponent<GraphicRaycaster>().enabled = false;
		Level1.howToPlayButton.SendMessage("depress");
		Assert.True(Level1.howToPlayCanvas.activeSelf);
		Level1.backButton.SendMessage("depress");
		Assert.False(Level1.howToPlayCanvas.activeSelf);
		Assert.True(Level1.menuCanvas.GetComponent<GraphicRaycaster>().enabled);

		gameOver();
		Level1.aboutButton.SendMessage("depress");
		Assert.True(Level1.aboutCanvas.activeSelf);
		Assert.False(Level1.gameOverCanvas.GetComponent<GraphicRaycaster>().enabled || Level1.menuCanvas.GetComponent<GraphicRaycaster>().enabled);
		Assert.All(Level1.gameOverCanvas.GetComponentsInChildren<Image>(), image => Assert.False(image.enabled));
		// The no-ads button is destroyed and a step run so that closing the about panel must still
		// restore both raycasters and every image without it.
		Object.Destroy(Level1.noAdsButton);
		Engine.Step();
		Level1.ughButton.SendMessage("ughWeGetItAnimationEvent");
		Assert.False(Level1.aboutCanvas.activeSelf);
		Assert.True(Level1.gameOverCanvas.GetComponent<GraphicRaycaster>().enabled && Level1.menuCanvas.GetComponent<GraphicRaycaster>().enabled);
		Assert.All(Level1.gameOverCanvas.GetComponentsInChildren<Image>(), image => Assert.True(image.enabled));
	}

	[Fact]
	public void RateOpensTheStorePageOfThePlatformAndRecordsTheClick()
	{
		Level1.rateButton.SetActive(true);
		// Each pair is a platform and a fragment its output must contain; the Linux pair expects
		// no OpenURL, and its empty fragment makes the Contains check pass trivially.
		foreach ((RuntimePlatform platform, string url) in new[] { (RuntimePlatform.Android, "market://details?id="), (RuntimePlatform.IPhonePlayer, "itunes.apple.com"), (RuntimePlatform.LinuxPlayer, "") })
		{
			Application.platform = platform;
			// Resetting the flag to 0 on each pass means reading back 69 proves the click was
			// recorded on every platform.
			PlayerPrefs.SetInt("ClickedRate", 0);
			string output = printed(() => Level1.rateButton.SendMessage("rateGameAnimationEvent"));
			Assert.Equal(url != "", output.Contains("OpenURL"));
			Assert.Contains(url, output);
			Assert.Equal(69, PlayerPrefs.GetInt("ClickedRate"));
		}
	}

	[Fact]
	public void TweetUploadsTheScoreScreenshotWithBadgesButNotOnAndroid()
	{
		gameOver();
		Level1.scoreManager.updateScore(3);
		// The tweet trigger starts disabled after game over and must be enabled by
		// enableEventTrigger; pressing it disables it again.
		Assert.False(Level1.tweetButton.GetComponent<EventTrigger>().enabled);
		Level1.tweetButton.SendMessage("enableEventTrigger");
		Assert.True(Level1.tweetButton.GetComponent<EventTrigger>().enabled);
		string output = printed(() =>
		{
			Level1.tweetButton.SendMessage("pressTweet");
			// The second of simulated time runs inside the capture so the delayed upload's output
			// is included.
			Engine.Run(1);
		});
		Assert.Contains("I just scored 3 ", output);
		Assert.Contains("HighScoreScreenShot.png (540x960)", output);
		Assert.False(Level1.tweetButton.GetComponent<EventTrigger>().enabled);
		Assert.True(new BadgeReward("loggedIn_Twitter", "Tweetmaster!").Owned && new BadgeReward("uploaded_TwitterScreenshot", "The Dude Award").Owned);

		// Rebuilding on Android must leave the tweet button inactive.
		reset(RuntimePlatform.Android);
		Assert.False(Level1.tweetButton.activeSelf);
	}

	[Fact]
	public void NoAdsUnpaidChangesNothingAndOncePaidRemovesTheAds()
	{
		gameOver();
		Level1.noAdsButton.SendMessage("depress");
		// Without a paid purchase, 2.5 s later the ads, both purchase buttons and the store object
		// are all still present.
		Engine.Run(2.5f);
		Assert.True(Level1.chartboost && Level1.noAdsButton && Level1.restoreButton && GameObject.FindWithTag("SoomlaStore"));

		AppStore.MarkPaid("no_ads");
		Level1.noAdsButton.SendMessage("depress");
		// Two steps after the paid press are enough for all four objects to be gone.
		Engine.Step();
		Engine.Step();
		Assert.False(Level1.chartboost || Level1.noAdsButton || Level1.restoreButton || GameObject.FindWithTag("SoomlaStore"));
		Assert.Equal("", retry());
	}

	[Fact]
	public void RestoreFindsAPaidNoAdsWithinTwoSeconds()
	{
		gameOver();
		// The about panel is opened and a step run before restore is pressed.
		Level1.aboutButton.SendMessage("depress");
		Engine.Step();
		Level1.restoreButton.SendMessage("depress");
		// A restore with nothing paid keeps the ads; after MarkPaid, the same press removes them
		// within 2.5 s.
		Engine.Run(2.5f);
		Assert.True(Level1.chartboost);
		AppStore.MarkPaid("no_ads");
		Level1.restoreButton.SendMessage("depress");
		Engine.Run(2.5f);
		Assert.False(Level1.chartboost || Level1.noAdsButton);
	}
}
