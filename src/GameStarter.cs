/*
 * Fades GameLogo out, then plays varle's intro and, after 17.5 seconds, lowers the object held in
 * svilpukas. A tap on an object named "Svilpukas" starts the race. It activates mainScript,
 * triggers "Go" on the racers, calls CiuozikasC.startMoving, and then deactivates this starter.
 */
using UnityEngine;
using System.Collections;

public class GameStarter : MonoBehaviour {
	public GameObject varle;
	public GameObject mainScript;
	public GameObject sraige;
	public GameObject sraigeMover;
	public GameObject ciuozikas;
	public GameObject ciuozikasHolder;
	public GameObject svilpukas;
	public GameObject logas;
	/// <summary>
	/// varle needs at least one AudioSource for index 0.
	/// </summary>
	public AudioSource[] varleAudio;

	// Use this for initialization
	public IEnumerator Start () {
		logas = GameObject.Find("GameLogo");
		varleAudio = varle.GetComponents<AudioSource>();
		iTween.FadeTo(logas, 0, 1);
		yield return new WaitForSeconds(1);
		varle.GetComponent<Animator>().SetTrigger("Intro");
		varleAudio[0].Play();
		StartCoroutine(showSvilpukas());
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.GetMouseButtonDown(0)){
			RaycastHit hit =new RaycastHit();
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){			
				// Matched by name, not tag; startGame turns this script off, so repeated taps
				// during the one second wait do not start it again.
				if (hit.transform.gameObject.name == "Svilpukas")
					StartCoroutine(startGame(hit.transform.gameObject));	
			}
		}
	}

	public IEnumerator showSvilpukas(){
		yield return new WaitForSeconds(17.5f);
		svilpukas.GetComponent<Animator>().SetTrigger("Down");
		sraige.GetComponent<Animator>().SetTrigger("Wait");
	}
	
	public IEnumerator startGame(GameObject svilpukas){
		// Disabling the script stops Update handling taps, but this coroutine keeps running; in
		// Unity only deactivating the GameObject stops coroutines.
		enabled = false;
		svilpukas.audio.Play();
		svilpukas.GetComponent<Animator>().SetTrigger("Up");
		yield return new WaitForSeconds(1);
		// This activates the GameObject held in mainScript.
		mainScript.active = true;
		ciuozikas.GetComponent<Animator>().SetTrigger("Go");
		sraige.GetComponent<Animator>().SetTrigger("Go");
		sraigeMover.GetComponent<Animator>().SetTrigger("Go");
		ciuozikasHolder.GetComponent<CiuozikasC>().startMoving();
		// Deactivating this GameObject also stops showSvilpukas if its 17.5 second wait has not
		// finished.
		gameObject.active = false;
	}
}
