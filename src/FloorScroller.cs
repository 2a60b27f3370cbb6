/*
 * Recycles floor pieces the same way as the background. Each frame, a piece more than 10 units
 * behind the hero moves forward three of its widths, and one beyond that window moves back.
 */
using UnityEngine;

public class FloorScroller : MonoBehaviour
{
	public GameObject hero;
	public GameObject[] floors;

	// Update is called once per frame
	void Update()
	{
		
		foreach (GameObject floor in floors)
		{
			if (floor.GetComponent<Collider2D>().bounds.center.x < hero.transform.position.x - 10f)
			{
				floor.transform.position += new Vector3(floor.GetComponent<Collider2D>().bounds.size.x* 3, 0f);
			}
			else if (floor.GetComponent<Collider2D>().bounds.center.x > hero.transform.position.x - 10f + floor.GetComponent<Collider2D>().bounds.size.x* 3)
			{
				floor.transform.position -= new Vector3(floor.GetComponent<Collider2D>().bounds.size.x* 3, 0f);
			}
		}
	}
}
