/*
 * Talks to the platform's social service through Unity's Social API: signs the local user in on
 * Start, posts highScoreInt to the most-points leaderboard in setGameOver, so it must be set
 * first, and reports achievements at 100 percent; every callback ignores success.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour {

	public int highScoreInt;

	void Start () {
		Social.localUser.Authenticate(success => {});
	}

	public void setGameOver(){
		Social.ReportScore(highScoreInt, GPIDConstants.leaderboard_most_points, success => {});
	}

	public void hit25Achievement(){
		reportAchievement(GPIDConstants.achievement_hit_25);
	}

	public void hit50Achievement(){
		reportAchievement(GPIDConstants.achievement_hit_50);
	}

	public void hit75Achievement(){
		reportAchievement(GPIDConstants.achievement_hit_75);
	}

	public void hit100Achievement(){
		reportAchievement(GPIDConstants.achievement_hit_100);
	}

	public void hit300Achievement(){
		reportAchievement(GPIDConstants.achievement_hit_300);
	}

	void reportAchievement(string achievementID){
		Social.ReportProgress(achievementID, 100.0, success => {});
	}
}
