using UnityEngine;

public class Bubbles : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The B key replays this object's particle system. It needs a ParticleSystem component.
		if(Input.GetKeyDown(KeyCode.B))
		{
			gameObject.GetComponent<ParticleSystem>().Play();
		}
	
	}
}
