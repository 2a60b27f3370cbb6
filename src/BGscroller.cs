/*
 * Recycles background tiles around the hero. Each frame, a tile whose center falls more than 10
 * units behind the hero jumps forward by three of its own widths, and one beyond that window jumps
 * back.
 */
using UnityEngine;

public class BGscroller : MonoBehaviour
{
	public GameObject hero;
	public GameObject[] bgs;

	// Update is called once per frame
	void Update()
	{
		foreach (GameObject bg in bgs)
		{
			if (bg.GetComponent<Collider2D>().bounds.center.x < hero.transform.position.x - 10f)
			{
				bg.transform.position += new Vector3(bg.GetComponent<Collider2D>().bounds.size.x* 3, 0f);
			}
			else if (bg.GetComponent<Collider2D>().bounds.center.x > hero.transform.position.x - 10f + bg.GetComponent<Collider2D>().bounds.size.x* 3)
			{
				bg.transform.position -= new Vector3(bg.GetComponent<Collider2D>().bounds.size.x* 3, 0f);
			}
		}
	}
}
