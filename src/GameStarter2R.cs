/*
 * Plays the intro when the scene opens and waits for a click on the object named "Svilpukas".
 * startGame then starts the Go animations, switches on mainScript and calls startMoving on the
 * CiuozikasC2R of ciuozikasHolder. Finally it turns this object off. showSvilpukas, if started,
 * triggers Down on svilpukas after 4 seconds.
 */
using UnityEngine;
using System.Collections;



public class GameStarter2R : MonoBehaviour
{

	public GameObject varle;
	public GameObject mainScript;
	public GameObject vezlys;
	public GameObject vezlysHolder;
	public GameObject ciuozikas;
	public GameObject ciuozikasHolder;
	public GameObject svilpukas;
	public GameObject logas;

	public AudioSource[] varleAudio;

	IEnumerator Start ()
	{
		logas = GameObject.Find ("GameLogo");
		varleAudio = varle.GetComponents<AudioSource> ();
		// This uses the legacy Animation clip named "Intro". yield break then ends the coroutine
		// at once.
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
					
								// A click that lands on "Svilpukas" is the only thing that starts
								// the scene. startGame turns this script off, so only the first
								// such click starts it.
								StartCoroutine (startGame (hit.transform.gameObject));


						}
				}

		}
	}
	
	IEnumerator showSvilpukas ()
	{
		yield return new WaitForSeconds (4);

		svilpukas.GetComponent<Animator> ().SetTrigger ("Down");
	}

	IEnumerator startGame (GameObject svilpukas)
	{
		// Disabling the script stops Update from handling further clicks, but it does not stop
		// this coroutine. The coroutine keeps running until the object is deactivated at the end.
		this.enabled = false;
		svilpukas.audio.Play ();
		svilpukas.GetComponent<Animator> ().SetTrigger ("Up");
		yield return new WaitForSeconds (1);
		mainScript.SetActive (true);
		vezlys.GetComponent<Animator> ().SetTrigger ("Go");
		vezlysHolder.GetComponent<Animator> ().SetTrigger ("Go");
		ciuozikas.GetComponent<Animator> ().SetTrigger ("Go");
		ciuozikasHolder.GetComponent<CiuozikasC2R> ().startMoving ();
		this.gameObject.SetActive (false);

	}
}
