/*
 * Starts the game on the first tap that misses the how-to-play button while that panel is closed.
 * It fades the button out and removes the start objects one second later.
 */
using UnityEngine;

public class TapToStartGame : MonoBehaviour {

	public GameObject howToPlayButton;
	public GameObject howToPlayCanvas;
	public Hero hero;
	
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			bool clickingOnHowToPlayButton = RectTransformUtility.RectangleContainsScreenPoint(howToPlayButton.GetComponent<RectTransform>(), Input.mousePosition, Camera.main);
			// tappedToStart blocks later taps during that second from scheduling another fade and
			// removal.
			if(!clickingOnHowToPlayButton && !howToPlayCanvas.activeSelf && !hero.tappedToStart)
			{
				hero.tappedToStart = true;
				howToPlayButton.GetComponent<Animator>().SetTrigger("FadeOut");
				Invoke("destroyAllStartGameObjects", 1f);
			}
			
		}
		
	}

	void destroyAllStartGameObjects(){
		Destroy(howToPlayCanvas);
		Destroy(this.gameObject);
		Destroy(howToPlayButton);
	}
}
