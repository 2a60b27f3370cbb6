/*
 * Keeps the top score in PlayerPrefs under TopScore, giving 0 when none is saved.
 */
using UnityEngine;

public class SaveLoadManager : MonoBehaviour {

	public int loadScore(){
		return PlayerPrefs.GetInt("TopScore", 0);
	}

	public void saveScore(int score){
		PlayerPrefs.SetInt("TopScore", score);
	}
}
