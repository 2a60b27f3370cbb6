/*
 * Opens the Social leaderboard UI and plays the shared bleep; nothing in this class calls either
 * method.
 */
using UnityEngine;

public class LeaderboardsButton : MonoBehaviour {
  void showLeaderboardsAnimationEvent(){
    Social.ShowLeaderboardUI();
  }
  void playBleep(){
    GameObject.FindWithTag("AudioPlayer").GetComponent<AudioPlayer>().playBleep();
  }
}
