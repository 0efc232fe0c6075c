/*
 * Runs a timed scene. Start fades out "GameLogo", plays an intro animation and sound, and enables
 * ikras. It then schedules Countdown once a second. Each tick advances the "ProgressBar" Timer and
 * releases the zuvis objects through MoveToIkras.startMove, and tick 30 starts winThis. Update
 * turns a click on a "Zuvis"-tagged collider into a scare sound and a MoveToIkras.reverseMove.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class A1 : MonoBehaviour
{
public GameObject vezlys;
 public AudioSource[] vezlysAudio;
public GameObject ikras;
public GameObject zuvis1;
public GameObject zuvis2;
public GameObject zuvis3;
public GameObject zuvis4;

public GameObject ikraiAnim;
public GameObject buozgalvis;

public bool dead;
public int timer;

public GameObject logas;
public IEnumerator Start () {
		logas = GameObject.Find("GameLogo");
		 iTween.FadeTo(logas, 0, 1);
		yield return new WaitForSeconds (1);
		// Fills vezlysAudio from every AudioSource on vezlys; the Play below needs at least one to
		// exist.
		vezlysAudio = vezlys.GetComponents<AudioSource>();
		yield return new WaitForSeconds (5);
		ikraiAnim.GetComponent<Animator>().SetTrigger("Show");
		vezlysAudio[0].Play();
		yield return new WaitForSeconds(0.5f);

		vezlys.GetComponent<Animator>().SetTrigger("Intro");
		yield return new WaitForSeconds (2);

		ikras.active=true;
		yield return new WaitForSeconds (18);
		// The first call comes one second later and then one each second, so tick n lands n
		// seconds after this line.
		InvokeRepeating("Countdown",1,1);
}

public void Update () {
	if(Input.GetMouseButtonDown(0)){
		RaycastHit hit;
		if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
	        Debug.Log(hit.transform.gameObject.name);
		        if(hit.transform.gameObject.tag=="Zuvis"){
		 	        GameObject.Find("ScareSound").audio.Play();
		 	        hit.transform.gameObject.GetComponent<MoveToIkras>().reverseMove();
		        }
		}

	}

}

public void Countdown () {
	timer++;
	GameObject.Find("ProgressBar").GetComponent<Timer>().increase();
	// Tick 1 releases two objects, ticks 10 and 20 release one each, and tick 30 ends the scene;
	// other ticks only move the progress bar.
	if(timer==1){
		Debug.Log("fish1&2");
		zuvis1.GetComponent<MoveToIkras>().startMove();
		zuvis2.GetComponent<MoveToIkras>().startMove();
	}else if(timer==10){
		Debug.Log("fish3");
		zuvis3.GetComponent<MoveToIkras>().startMove();
	}else if(timer==20){
		Debug.Log("fish4");
		zuvis4.GetComponent<MoveToIkras>().startMove();
	} else if (timer==30){
		CancelInvoke("Countdown");
		StartCoroutine(winThis());
	}


}
public IEnumerator ikrasCatch () {
yield return new WaitForSeconds(3);
}
public IEnumerator winThis () {
	yield return new WaitForSeconds (5);
	iTween.FadeTo(logas, 1, 1);
	yield return new WaitForSeconds (2);
	Application.LoadLevel(14);
}

public void Main () {

}
}
