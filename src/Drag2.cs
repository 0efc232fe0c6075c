/*
 * Lets the player swipe objects tagged Lapas one step of 1.65 units left, right, down or up, and
 * ends the round with a losing sequence after 24 seconds. A mouse press either selects a Lapas
 * object or, on an object tagged Lelija, plays a short varle animation with its sound. The
 * isPlaying flag on AudioState blocks overlapping Lelija clips. shouldListen blocks new moves
 * until the tween's completion callback, resetState, sets it again. stopTween cancels a move in
 * flight by snapping the object back to startPos.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Drag2 : MonoBehaviour {
	public int speed = 1;
	public GameObject varle;
	public bool isMouseDown = false;
	public GameObject lapas;
	public bool shouldListen = true;
	public GameObject logas;
	public Vector3 startPos;
	public Vector3 v3;
	public bool hasEnded = false;
	public AudioSource[] varleAudio;
	public AudioState audioScript;

	public virtual void Start (){
		logas = GameObject.Find("GameLogo");
		varleAudio = varle.GetComponents<AudioSource>();
		audioScript = gameObject.GetComponent<AudioState>();
		StartCoroutine(startSraigeTimer());
	}
	
	public virtual void  Update (){
		v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint(v3);
		
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
				if(hit.transform.gameObject.tag == "Lapas"){
					lapas = hit.transform.gameObject;
					isMouseDown = true;
				} else if(hit.transform.gameObject.tag == "Lelija" && !audioScript.isPlaying){
					audioScript.isPlaying = true;
					StartCoroutine(playLelija());
				}
			}
		}
		if(Input.GetMouseButtonUp(0) && isMouseDown) isMouseDown = false;
		
		if(isMouseDown){
			// The axes give per-frame mouse deltas. A move needs more than 0.2 on one axis, and
			// that axis must outweigh the other, so equal values move nothing. Example: Y = 0.4
			// and X = 0.1 move lapas from y = 1 to 2.65. Clearing both flags stops the later
			// checks in this frame, so each press gives at most one step.
			if(Input.GetAxis("Mouse X") < -0.2f && Mathf.Abs(Input.GetAxis("Mouse X")) > Mathf.Abs(Input.GetAxis("Mouse Y")) && shouldListen){
				startPos = lapas.transform.position; //Neveikia, jei ant plytu reiks nustatyt
				shouldListen = false;
				isMouseDown = false;
				
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "x", lapas.transform.position.x - 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}
			if(Input.GetAxis("Mouse X") > 0.2f && Mathf.Abs(Input.GetAxis("Mouse X")) > Mathf.Abs(Input.GetAxis("Mouse Y")) && shouldListen){
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "x", lapas.transform.position.x + 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}
			if(Input.GetAxis("Mouse Y") < -0.2f && Mathf.Abs(Input.GetAxis("Mouse Y")) > Mathf.Abs(Input.GetAxis("Mouse X")) && shouldListen){
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "y", lapas.transform.position.y - 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}
			if(Input.GetAxis("Mouse Y") > 0.2f && Mathf.Abs(Input.GetAxis("Mouse Y")) > Mathf.Abs(Input.GetAxis("Mouse X")) && shouldListen){
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "y", lapas.transform.position.y + 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}
		}
	}
	
	public virtual IEnumerator  playLelija (){
		varle.GetComponent<Animator>().SetTrigger("Lelija");
		varleAudio[5].Play();
		yield return new WaitForSeconds(2.5f);
		// Once the round has ended, the ending keeps the lily blocked.
		if (!hasEnded) audioScript.isPlaying = false;
	}
	
	public virtual IEnumerator  startSraigeTimer (){
		yield return new WaitForSeconds(24);
		// The flag is read after the wait, so the ending starts only if the round was not already
		// marked as ended.
		if (!hasEnded) {
			hasEnded = true;
			StartCoroutine( playEnding());
		}
	}
	
	public virtual IEnumerator  playEnding (){
		GameObject.Find("FinishSound").audio.Play();
		GameObject.Find("LooseSound").audio.Play();
		// The ending runs six seconds from here: one second before the Lost trigger, four before
		// the logo fade, and one before the scene load.
		audioScript.isPlaying = true;
		yield return new WaitForSeconds(1);
		varle.GetComponent<Animator>().SetTrigger("Lost");
		varleAudio[7].Play();
		yield return new WaitForSeconds(4);
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(1);
		Application.LoadLevel(12);
	}
	
	public virtual void  resetState (){
		shouldListen = true;
	}
	
	public virtual void  stopTween (){
		// This only acts while a move is in flight. Stopping the tween first keeps it from pulling
		// the object away from the restored startPos.
		if (!shouldListen) {
			iTween.Stop(lapas);
			lapas.transform.position = startPos;
			shouldListen = true;
		}
	}
}
