/*
 * Lets the player swipe objects tagged Lapas one step of 1.65 units left, right, down or up, and
 * ends the round with a losing sequence after 31 seconds. A mouse press picks the object under the
 * cursor. Update then turns the first clear mouse movement into one iTween move. shouldListen
 * blocks new moves until the tween's completion callback, resetState, sets it again. stopTween
 * cancels a move in flight by snapping the object back to startPos.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Drag : MonoBehaviour {
    public GameObject logas;
	public int speed = 1;
	public GameObject varle;
	public bool isMouseDown = false;
	public GameObject lapas;
	public bool shouldListen = true;
	public Vector3 startPos;
	public Vector3 v3;
	public Vector3 startv3;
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
			startv3 = Input.mousePosition;
			startv3 = Camera.main.ScreenToWorldPoint(startv3);
			RaycastHit hit;
			// Only a press on a collider tagged Lapas selects it; other presses leave lapas
			// unchanged and start no drag.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
				if(hit.transform.gameObject.tag == "Lapas"){
					lapas = hit.transform.gameObject;
					isMouseDown = true;
				}
			}
		}
		if(Input.GetMouseButtonUp(0) && isMouseDown) isMouseDown = false;
		
		if(isMouseDown){
			// The axes give per-frame mouse deltas. A move needs more than 0.2 on one axis, and
			// that axis must outweigh the other, so equal X and Y move nothing. Example: X = -0.5
			// and Y = 0.1 move lapas from x = 2 to 0.35. Clearing isMouseDown and shouldListen
			// makes the later checks fail in this frame and limits each press to one step.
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
		audioScript.isPlaying = false;
	}
	
	public virtual IEnumerator  startSraigeTimer (){
		yield return new WaitForSeconds(31);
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
		Application.LoadLevel(10);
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
