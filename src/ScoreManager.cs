/*
 * Tracks the running score, shows it on the attached Text, unlocks score achievements and saves a
 * new best score. updateScore is the entry point. When the score passes the saved best, it calls
 * updateTopScore, which saves and displays the new best. Start must load the saved best first.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {
	
	public SaveLoadManager saveLoadManager;
	public GameCenter gameCenter;

	int topScore = 0;
	bool hasHit25, hasHit50, hasHit75, hasHit100, hasHit300;

	int theScore = 0;
	public Text topScoreText;
	public bool newHighScore = false;
	public GameObject greenTopScoreImage;


	// Use this for initialization
	void Start () {
		topScore = saveLoadManager.loadScore();
		topScoreText.text = topScore.ToString();
	}
	
	public void updateScore(int amountToAdd){
		theScore +=amountToAdd;
		GetComponent<Text>().text = theScore.ToString();

		// The else-if chain unlocks at most one achievement per call. A jump from 20 to 60 unlocks
		// 25 now and 50 on the next call. While the gameCenter object is inactive, no flag is set,
		// so those achievements stay pending.
		if(!hasHit25 && theScore >= 25 && gameCenter.gameObject.activeSelf)
		{
			hasHit25 = true;
			gameCenter.hit25Achievement();
		}
		else if(!hasHit50 && theScore >= 50 && gameCenter.gameObject.activeSelf)
		{
			hasHit50 = true;
			gameCenter.hit50Achievement();
		}
		else if(!hasHit75 && theScore >= 75 && gameCenter.gameObject.activeSelf)
		{
			hasHit75 = true;
			gameCenter.hit75Achievement();
		}
		else if(!hasHit100 && theScore >= 100 && gameCenter.gameObject.activeSelf)
		{
			hasHit100 = true;
			gameCenter.hit100Achievement();
		}
		else if(!hasHit300 && theScore >= 300 && gameCenter.gameObject.activeSelf)
		{
			hasHit300 = true;
			gameCenter.hit300Achievement();
		}

		// Once the best is beaten, every further increase saves again, because topScore keeps
		// following theScore.
		if(theScore > topScore)
		{
			this.newHighScore = true;
			greenTopScoreImage.SetActive(true);
			updateTopScore(theScore);
		}
	}

	public void updateTopScore(int theTopScore)
	{
		saveLoadManager.saveScore(theTopScore);
		topScore = theTopScore;
		topScoreText.text = theTopScore.ToString();
	}

	public int getScore(){
		return theScore;
	}
	
}
