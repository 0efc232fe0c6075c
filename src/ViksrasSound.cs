using UnityEngine;

[System.Serializable]
public class ViksrasSound : MonoBehaviour {
	public GameObject mainScript;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void playSound(){
		// Uses the AudioSource on this object; it is played from outside, for example by an
		// animation event.
		audio.Play();
	}
	
	public void destroyOtherScripts(){
		mainScript.GetComponent<ToolsClicks>().removeViksras();
		Destroy(gameObject);
	}
}
