/*
 * Plays the intro when the scene opens and waits for a click on the object named "Svilpukas".
 * startGame then switches on mainScript and sends Go to ciuozikas, sraige and sraigeMover. It also
 * calls startMoving on the CiuozikasCR of ciuozikasHolder and turns this object off.
 * showSvilpukas, if started, triggers Down and Wait after 4 seconds.
 */
using UnityEngine;
using System.Collections;



public class GameStarterR : MonoBehaviour
{
	
	public GameObject varle;
	public GameObject mainScript;
	public GameObject sraige;
	public GameObject sraigeMover;
	public GameObject ciuozikas;
	public GameObject ciuozikasHolder;
	public GameObject svilpukas;
	public GameObject logas;
	
	public AudioSource[] varleAudio;
	
	IEnumerator Start ()
	{
		logas = GameObject.Find ("GameLogo");
		varleAudio = varle.GetComponents<AudioSource> ();
		varle.animation.Play ("Intro");
		varleAudio [0].Play ();
		yield break;
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			
			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
				
				if (hit.transform.gameObject.name == "Svilpukas") {
					
					// Only a hit on an object named exactly "Svilpukas" counts. startGame turns
					// this script off, so only the first such click starts it.
					StartCoroutine (startGame (hit.transform.gameObject));
					
					
				}
			}
			
		}
	}
	
	IEnumerator showSvilpukas ()
	{
		yield return new WaitForSeconds (4);
		
		svilpukas.GetComponent<Animator> ().SetTrigger ("Down");
		sraige.GetComponent<Animator> ().SetTrigger ("Wait");
	}
	
	/// <summary>
	/// The svilpukas parameter hides the field of the same name, so the sound and the Up trigger go
	/// to the object that was clicked.
	/// </summary>
	IEnumerator startGame (GameObject svilpukas)
	{
		// Disabling the script stops Update from handling further clicks, but it does not stop
		// this coroutine. The coroutine runs on until the object is deactivated in its last line.
		this.enabled = false;
		svilpukas.audio.Play ();
		svilpukas.GetComponent<Animator> ().SetTrigger ("Up");
		yield return new WaitForSeconds (1);
		mainScript.SetActive (true);
		ciuozikas.GetComponent<Animator> ().SetTrigger ("Go");
		sraige.GetComponent<Animator> ().SetTrigger ("Go");
		sraigeMover.GetComponent<Animator> ().SetTrigger ("Go");
		ciuozikasHolder.GetComponent<CiuozikasCR> ().startMoving ();
		this.gameObject.SetActive (false);
		
	}
}
