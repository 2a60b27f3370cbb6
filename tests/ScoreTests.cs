/*
 * Covers scoring through ScoreManager: saving and reloading the top score, reporting achievements,
 * and what a death does to the generators, buttons, music and leaderboard. updateScore adds its
 * argument to the score; 0 adds nothing yet still counts as a call. Social.progress and
 * Social.scores record what was reported, so the tests count entries to check nothing is reported
 * twice.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScoreTests : GameTest
{
	[Fact]
	public void BeatingTheTopScoreSavesItAndTheNextStartLoadsIt()
	{
		ScoreManager score = Level1.scoreManager;
		Assert.Equal("0", score.topScoreText.text);
		score.updateScore(3);
		Assert.Equal("3", score.GetComponent<Text>().text);
		Assert.Equal("3", score.topScoreText.text);
		Assert.True(score.greenTopScoreImage.activeSelf);
		// Reloading Level1 and stepping twice reads the saved top score of 3 back from persistent
		// data.
		Application.LoadLevel("Level1");
		Engine.Step();
		Engine.Step();
		Assert.Equal("3", Level1.scoreManager.topScoreText.text);
		// A lower score of 2 leaves the top at 3 and hides the green top-score image.
		Level1.scoreManager.updateScore(2);
		Assert.Equal("3", Level1.scoreManager.topScoreText.text);
		Assert.False(Level1.scoreManager.greenTopScoreImage.activeSelf);
	}

	[Fact]
	public void AchievementsAreReportedOnceAndOneACall()
	{
		ScoreManager score = Level1.scoreManager;
		// Reaching 100 in one call reports only hit_25; each later call reports at most one more,
		// in order, none twice, all at 100 percent.
		score.updateScore(100);
		Assert.Equal(new[] { GPIDConstants.achievement_hit_25 }, Social.progress.Select(p => p.Key));
		for (int i = 0; i < 4; i++) score.updateScore(0);
		score.updateScore(200);
		score.updateScore(0);
		Assert.Equal(new[] { GPIDConstants.achievement_hit_25, GPIDConstants.achievement_hit_50, GPIDConstants.achievement_hit_75, GPIDConstants.achievement_hit_100, GPIDConstants.achievement_hit_300 },
			Social.progress.Select(p => p.Key));
		Assert.All(Social.progress, p => Assert.Equal(100.0, p.Value));
	}

	[Fact]
	public void DeathPostsTheScoreOnceAndBringsUpTheGameOverButtons()
	{
		run();
		// Passing the scoreboard trigger switches on all three generators.
		Level1.scoreBoardTrigger.SendMessage("OnTriggerEnter", Level1.hero.GetComponent<Collider>());
		Assert.True(Level1.hamburgerGenerator.activeSelf && Level1.kiddieGenerator.activeSelf && Level1.enemyGenerator.activeSelf);
		Level1.scoreManager.updateScore(4);
		// A second kill changes nothing; death stops the hamburger and kid generators and snaps
		// the hero to ground height.
		Level1.hero.kill();
		Level1.hero.kill();
		Assert.False(Level1.hamburgerGenerator.activeSelf || Level1.kiddieGenerator.activeSelf);
		Assert.Equal(Level1.ground.transform.position.y, Level1.hero.transform.position.y);
		// The game-over buttons are still hidden at 0.9 s and all shown by 1.2 s.
		Engine.Run(0.9f);
		Assert.False(Level1.retryButton.activeSelf);
		Engine.Run(0.3f);
		Assert.All(new[] { Level1.retryButton, Level1.leaderboardsButton, Level1.rateButton, Level1.aboutButton, Level1.noAdsButton }, b => Assert.True(b.activeSelf));
		Assert.True(Level1.hero.tweetButton.GetCurrentAnimatorStateInfo(0).IsName("SlideIn"));
		Assert.Equal(Level1.hero.deathSong, Level1.hero.GetComponent<AudioSource>().clip);
		Assert.True(Level1.hero.GetComponent<AudioSource>().isPlaying);
		// Even a third kill leaves exactly one leaderboard post, with score 4.
		Level1.hero.kill();
		Assert.Equal(new KeyValuePair<string, long>(GPIDConstants.leaderboard_most_points, 4), Assert.Single(Social.scores));
		Assert.Contains(GPIDConstants.leaderboard_most_points + ": 4", printed(() => Level1.leaderboardsButton.SendMessage("showLeaderboardsAnimationEvent")));
	}
}
