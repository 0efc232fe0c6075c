/*
 * Runs a drag-and-feed round. After a timed intro, the player drags objects tagged "Muse" and
 * releases them; if the released object's Muse component still reports the collider named "Varle",
 * the object is eaten, counted and varle grows, otherwise it snaps back. Seven feeds start the win
 * sequence and load scene index 18. Zirgz runs a rival catch loop started from Start and calls
 * zirgzLaim on loss; both classes share hasEnded so that only one ending plays.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class A5 : MonoBehaviour{
	public GameObject varle;
	public GameObject vezlys;
	public AudioSource[] vezlysAudio;
	public GameObject laumzirgis;
	public GameObject clickBlock;
	public GameObject points;
	public Vector3 startPos;
	public GameObject activeObject;
	
	/// <summary>
	/// Mouse position in world space, refreshed every frame but applied only while dragging.
	/// </summary>
	Vector3 v3;
	public bool isMouseDown;
	public GameObject auginimasState;
	
	public int museCount;
	/// <summary>
	/// Name of the held object before the "O" prefix is added; Zirgz.waitAndCatch skips names
	/// starting with "O", and a failed drop restores this name.
	/// </summary>
	public string oldName = "";
	public bool hasEnded;
	public GameObject logas;
	
	/// <summary>
	/// Captured in Start so that zirgzLaim can undo all growth from feeding.
	/// </summary>
	public Vector3 startScale;
	
	
	public A5(){
		oldName = string.Empty;
	}

	/// <summary>
	/// Timeline: fade the logo out over 1s, wait 1s, cache references, wait 1s, play the intro,
	/// then wait 37s before unblocking clicks and starting the catch loop.
	/// </summary>
	public virtual IEnumerator Start() {
logas = GameObject.Find("GameLogo");
		iTween.FadeTo(logas, 0, 1f);
		yield return new WaitForSeconds(1);
		auginimasState = GameObject.Find("AUGINIMASSTATE");
		// Index 0 plays on intro, 1 on loss and 2 on win, in the component order on vezlys.
		vezlysAudio = vezlys.GetComponents<AudioSource>();
		startScale = varle.transform.localScale;
		yield return new WaitForSeconds(1);
		vezlys.GetComponent<Animator>().SetTrigger("Intro");
		vezlysAudio[0].Play();		
		
		yield return new WaitForSeconds(37);
		clickBlock.active = false;
		StartCoroutine(laumzirgis.GetComponent<Zirgz>().catchFly());
	}
	
	public virtual void Update() {
v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint(v3);
		
		if(Input.GetMouseButtonDown(0)) {
			Debug.Log("CLICK");
			RaycastHit hit = new RaycastHit();
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
				if(hit.transform.gameObject.tag == "Muse") {
					isMouseDown = true;
					startPos = hit.transform.gameObject.transform.position;
					activeObject = hit.transform.gameObject;
					oldName = activeObject.name;
					activeObject.name = "O" + activeObject.name;
				}
			}
		}
		// A release only counts if a "Muse" object was grabbed on the press.
		if(Input.GetMouseButtonUp(0)  && isMouseDown) {
			isMouseDown = false;
			StartCoroutine(dropObject());
		}
		// z is pinned to -7.5, the depth at which Zirgz re-creates the muses group.
		if(isMouseDown)	activeObject.transform.position = new Vector3(v3.x,v3.y,-7.5f);
	}
	
	public virtual IEnumerator dropObject() {
if(activeObject.GetComponent<Muse>().collidingWith == "Varle") {
			GameObject.Find("VarlEatSound").audio.Play();
			UnityEngine.Object.Destroy(activeObject);
			varle.GetComponent<Animator>().SetTrigger("Eat");
			museCount++;
			points.GetComponent<TextureChange>().changeSprite(museCount);
			
			// Each feed adds 0.025 per axis, so seven feeds from a scale of 1 give 1.175.
			varle.transform.localScale = varle.transform.localScale + new Vector3(0.025f, 0.025f, 0.025f);
			// hasEnded stops a win once Zirgz has claimed the ending, and stops the win from
			// repeating.
			if(museCount >= 7 && !hasEnded) {
				clickBlock.active = true;
				vezlysAudio[2].Play();
				vezlys.GetComponent<Animator>().SetTrigger("Win");
				hasEnded = true;
				yield return new WaitForSeconds(4);
				UnityEngine.Object.DontDestroyOnLoad(auginimasState);
				iTween.FadeTo(logas, 1, 1f);
				yield return new WaitForSeconds(2);
				Application.LoadLevel(18);
			}
		}
		else {
			// A missed drop returns the object to where it was grabbed and removes the "O" mark.
			activeObject.transform.position = startPos;
			activeObject.name = oldName;
			oldName = string.Empty;
		}
	}
	
	/// <summary>
	/// Called from Zirgz.checkCount; clicks stay blocked until Zirgz unblocks them after the reset.
	/// </summary>
	public virtual void zirgzLaim() {
		clickBlock.active = true;
		vezlys.GetComponent<Animator>().SetTrigger("Bad");
		vezlysAudio[1].Play();
		museCount = 0;
		points.GetComponent<TextureChange>().changeSprite(museCount);
		varle.transform.localScale = startScale;
	}

	public virtual void Main() {
	}
}
