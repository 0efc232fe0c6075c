using UnityEngine;

[System.Serializable]
public class ZemuogeTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	// Keys G and B fire the same triggers as manageZemuoge, for testing the animator by hand.
	if (Input.GetKeyDown(KeyCode.G))
			gameObject.GetComponent<Animator>().SetTrigger("Good");
		if (Input.GetKeyDown(KeyCode.B))
			gameObject.GetComponent<Animator>().SetTrigger("Bad");
	}
}
