/*
 * Fades GameLogo out, plays varle's intro and lowers the object held in svilpukas after 17
 * seconds. A tap on the object named "Svilpukas" starts the race. It activates mainScript,
 * triggers "Go" on vezlys, vezlysHolder and ciuozikas, calls CiuozikasC2.startMoving, and then
 * deactivates this starter.
 */
using UnityEngine;
using System.Collections;

public class GameStarter2 : MonoBehaviour {
	public GameObject varle;
	public GameObject mainScript;
	public GameObject vezlys;
	public GameObject vezlysHolder;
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
				// Any tap on the object named "Svilpukas" starts the race; startGame turns this
				// script off, so repeated taps start it only once.
				if (hit.transform.gameObject.name == "Svilpukas")
					StartCoroutine(startGame(hit.transform.gameObject));	
			}
		}
	}
	

	public IEnumerator showSvilpukas(){
		yield return new WaitForSeconds(17);
		svilpukas.GetComponent<Animator>().SetTrigger("Down");
	}

	
	public IEnumerator startGame(GameObject svilpukas){
		// Disabling stops further taps through Update; the coroutine itself keeps running because
		// only deactivating the GameObject stops it.
		enabled = false;
		svilpukas.audio.Play();
		svilpukas.GetComponent<Animator>().SetTrigger("Up");
		yield return new WaitForSeconds(1);
		// This activates the GameObject held in mainScript.
		mainScript.active = true;
		vezlys.GetComponent<Animator>().SetTrigger("Go");
		vezlysHolder.GetComponent<Animator>().SetTrigger("Go");
		ciuozikas.GetComponent<Animator>().SetTrigger("Go");
		ciuozikasHolder.GetComponent<CiuozikasC2>().startMoving();
		// Deactivation also stops showSvilpukas if its 17 second wait is still pending.
		gameObject.active = false;
	}
}
