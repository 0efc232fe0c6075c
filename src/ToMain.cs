/*
 * On click, records this choice in the Stats object kept across scene loads, fades the camera out,
 * then loads the Home scene.
 */
using UnityEngine;
using System.Collections;

public class ToMain : MonoBehaviour {
	public int whichAmI;
	public GameObject stats;
	
	// Use this for initialization
	public void Start () {
		stats = GameObject.Find("GameStats");
	}
	
	// Update is called once per frame
	public void Update () {
		
	}
	
	public IEnumerator OnMouseDown () {
		DontDestroyOnLoad(GameObject.Find("GameStats"));
		// Each whichAmI is counted once in totalPlayed, because its state is set to 1 right after.
		if (stats.GetComponent<Stats>().states[whichAmI] != 1)
			stats.GetComponent<Stats>().totalPlayed = stats.GetComponent<Stats>().totalPlayed + 1;
		stats.GetComponent<Stats>().lastPlayed = whichAmI;
		stats.GetComponent<Stats>().states[whichAmI] = 1;
		
		
		iTween.CameraFadeTo(iTween.Hash("amount", 1f, "time", .5f));
		// Waits for the half-second fade to finish before switching scenes.
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel("Home");
	}
}
