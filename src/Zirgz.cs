/*
 * Moves a catcher through objects named Muse1 to Muse14 in turn. catchFly turns laumI, moves
 * there, and iTween calls waitAndCatch on arrival, which destroys the target unless it is held
 * ("O" prefix) or is Muse13 or Muse14. Six catches run checkCount, which ends the round for A5,
 * then rebuilds the muses and restarts.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Zirgz : MonoBehaviour{
	public GameObject laumI;
	public GameObject mainScript;
	public GameObject muses;
	public Transform musesPrefab;
	public int caught;
	public int catchWhich = 1;
	
	public GameObject whoCatch;
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual IEnumerator catchFly() {
		// An absent index is skipped at once; the name is looked up again after the wait because
		// the object may be eaten or picked up meanwhile.
		if(GameObject.Find("Muse" + catchWhich)) {
			yield return new WaitForSeconds(2f);
		}
		else {
			skipCatch();
			yield break;
		}
		
		if(GameObject.Find("Muse" + catchWhich)) {
			whoCatch = GameObject.Find("Muse" + catchWhich);
			// Faces laumI toward whichever side the target lies on.
			if(whoCatch.transform.position.x < gameObject.transform.position.x) {
				iTween.RotateTo(laumI, new Hash {{"time", 0.5f},{"x", 5},{"y", 290},{"z", 20},{"easetype", "linear"},{"islocal", true}});
			}
			else {
				iTween.RotateTo(laumI, new Hash {{"time", 0.5f},{"x", 5},{"y", 80},{"z", -20},{"easetype", "linear"},{"islocal", true}});
			}
			iTween.MoveTo(gameObject, new Hash {{"speed", 7},{"x", whoCatch.transform.position.x},{"y", whoCatch.transform.position.y},{"easetype", "linear"},{"oncomplete", "waitAndCatch"},{"oncompletetarget", gameObject}});
		}
		else skipCatch();
	}
	
	public virtual void waitAndCatch() {
		if(whoCatch && whoCatch.name.Substring(0, 1) != "O") {
			Debug.Log(whoCatch.name);
			if(whoCatch.name != "Muse13" && whoCatch.name != "Muse14") {
				GameObject.Find("LaumEatSound").audio.Play();
				UnityEngine.Object.Destroy(whoCatch);
				caught++;
				if(caught >= 6)	StartCoroutine(checkCount());
				else skipCatch();
			}
			else skipCatch();
		}
		else skipCatch();
	}
	
	public virtual void skipCatch() {
		catchWhich++;
		// Past 14, the loop wraps only while muses still has children; otherwise catching stops.
		if(catchWhich > 14) {
			if(muses.transform.childCount > 0) {
				catchWhich = 0;
				StartCoroutine(catchFly());
			}
			else return;
		}
		else StartCoroutine(catchFly());
	}
	
	public virtual IEnumerator checkCount() {
		// Claiming hasEnded first keeps a player win from also playing this loss.
		if(!mainScript.GetComponent<A5>().hasEnded) {
			mainScript.GetComponent<A5>().hasEnded = true;
			yield return new WaitForSeconds(1);
			mainScript.GetComponent<A5>().zirgzLaim();
			if(gameObject.transform.position.x > 4.47f) {
				iTween.RotateTo(laumI, new Hash {{"time", 0.5f},{"x", 5},{"y", 290},{"z", 20},{"easetype", "linear"},{"islocal", true}});
			}
			else {
				iTween.RotateTo(laumI, new Hash {{"time", 0.5f},{"x", 5},{"y", 80},{"z", -20},{"easetype", "linear"},{"islocal", true}});
			}
			iTween.MoveTo(gameObject, new Hash {{"speed", 7},{"x", 4.47f},{"y", 1.13f},{"easetype", "linear"}});
			yield return new WaitForSeconds(9);
			caught = 0;
			catchWhich = 1;
			UnityEngine.Object.Destroy(muses);
			UnityEngine.Object.Instantiate(musesPrefab, new Vector3(0, 0, -7.5f), Quaternion.Euler(new Vector3(0, 90, 0)));
			yield return new WaitForSeconds(0.1f);
			// The 0.1s wait comes before the clone is found by name.
			muses = GameObject.Find("Muses(Clone)");
			mainScript.GetComponent<A5>().hasEnded = false;
			GameObject.Find("ClickBlock").active = false;
			StartCoroutine(catchFly());
		}
	}

	public virtual void Main() {
	}
}
