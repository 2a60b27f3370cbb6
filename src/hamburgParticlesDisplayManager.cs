using UnityEngine;

public class hamburgParticlesDisplayManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Every child particle renderer goes to Ground at order -4.
		ParticleRenderer[] children = this.GetComponentsInChildren<ParticleRenderer>();
		foreach(ParticleRenderer child in children)
		{
			child.sortingLayerName = "Ground";
			child.sortingOrder = -4;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
