/*
 * Runs the opening of a swipe round and its timed loss. A press on an object tagged "Lapas",
 * followed by a drag, moves it 1.65 units left, right, down or up with iTween. A tap on an object
 * tagged "Lelija" plays a reaction on varle. Start reads the shared AudioState flag and starts a
 * 24 second timer that plays the losing ending and then loads scene 12. shouldListen blocks new
 * swipes while a move runs; iTween's completion callback resetState clears the block, and
 * stopTween can cancel a move.
 */
using UnityEngine;
using System.Collections;

public class Drag2R : MonoBehaviour {
	public int speed = 1;
	public GameObject varle;
	public bool isMouseDown = false;
	public GameObject lapas;
	public bool shouldListen = true;
	public GameObject logas;
	public Vector3 startPos;
	public Vector3 v3;
	/// <summary>
	/// Set once the timer starts the ending, so the ending is not started a second time and
	/// playLelija does not release the audio lock.
	/// </summary>
	public bool hasEnded = false;

	public AudioSource[] varleAudio;
	/// <summary>
	/// AudioState on this same GameObject; its isPlaying flag blocks lily taps while a reaction or
	/// the ending plays.
	/// </summary>
	public AudioState audioScript;

	// Use this for initialization
	public void Start () {
		logas = GameObject.Find("GameLogo");
		varleAudio = varle.GetComponents<AudioSource>();
		audioScript = gameObject.GetComponent<AudioState>();	
		StartCoroutine(startSraigeTimer());
	}
	
	// Update is called once per frame
	public void Update () {
		v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint(v3);
		
		if (Input.GetMouseButtonDown(0)){
			RaycastHit hit =new RaycastHit();
			// Only the first collider under the cursor counts: a "Lapas" hit selects that object,
			// and a "Lelija" hit plays the reaction unless isPlaying is already set.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
				if (hit.transform.gameObject.tag == "Lapas"){				
					lapas = hit.transform.gameObject;
					isMouseDown = true;
				}else if (hit.transform.gameObject.tag == "Lelija" && !audioScript.isPlaying){
					audioScript.isPlaying = true;
					StartCoroutine(this.playLelija());
				}
			}
		}

		if (Input.GetMouseButtonUp(0)){
			if (isMouseDown){
				isMouseDown = false;
			}
		}
		
		// Mouse deltas beyond 0.2 on the larger axis pick a direction; for example, Mouse X -0.5
		// with Mouse Y 0.1 moves left, and equal magnitudes match no branch. The first matching
		// branch clears shouldListen and isMouseDown, so later branches in the same frame do
		// nothing. A new swipe then needs the tween to finish and a fresh press.
		if (isMouseDown){
			//Mouse Left	
			if (Input.GetAxis ("Mouse X") < -0.2f && Mathf.Abs(Input.GetAxis ("Mouse X")) > Mathf.Abs(Input.GetAxis ("Mouse Y")) && shouldListen){
				// Kept so stopTween can return the object to where this move began.
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				// iTween calls resetState on this GameObject when the move ends, so swipes are
				// accepted again.
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "x", lapas.transform.position.x - 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}		
			
			//Mouse Right		
			if (Input.GetAxis ("Mouse X") > 0.2f && Mathf.Abs(Input.GetAxis ("Mouse X")) > Mathf.Abs(Input.GetAxis ("Mouse Y")) && shouldListen){
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "x", lapas.transform.position.x + 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}	


			//Mouse Down	
			if (Input.GetAxis ("Mouse Y") < -0.2f && Mathf.Abs(Input.GetAxis ("Mouse Y")) > Mathf.Abs(Input.GetAxis ("Mouse X")) && shouldListen){
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "y", lapas.transform.position.y - 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}		
			
			//Mouse Up		
			if (Input.GetAxis ("Mouse Y") > 0.2f && Mathf.Abs(Input.GetAxis ("Mouse Y")) > Mathf.Abs(Input.GetAxis ("Mouse X")) && shouldListen){
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				iTween.MoveTo(lapas, iTween.Hash("speed", speed, "y", lapas.transform.position.y + 1.65f, "EaseType", "easeInOutQuad", "oncomplete", "resetState", "oncompletetarget", gameObject));
			}		
		}
	}

	public IEnumerator playLelija(){
		// varle needs at least six AudioSources for index 5. isPlaying stays set for the 2.5
		// second wait.
		varle.GetComponent<Animator>().SetTrigger("Lelija");
		varleAudio[5].Play();
		yield return new WaitForSeconds(2.5f);
		// Once the round has ended, the ending keeps the lily blocked.
		if (!hasEnded) audioScript.isPlaying = false;
	}

	public IEnumerator startSraigeTimer(){
		yield return new WaitForSeconds(24);	
		if (!hasEnded){
			hasEnded = true;
			StartCoroutine(playEnding());
		}
	}
	
	public IEnumerator playEnding(){
		// Both sounds are found by object name each time the ending runs.
		GameObject.Find("FinishSound").audio.Play();
		GameObject.Find("LooseSound").audio.Play();
		audioScript.isPlaying = true;
		yield return new WaitForSeconds(1);
		varle.GetComponent<Animator>().SetTrigger("Lost");
		// varle needs at least eight AudioSources for index 7.
		varleAudio[7].Play();
		yield return new WaitForSeconds(4);
		// Brings GameLogo to full opacity over one second, then the scene at build index 12 loads.
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(1);
		Application.LoadLevel(12);
	}

	public void resetState(){
		shouldListen = true;
	}

	public void stopTween(){
		// Acts only while a move is running: it halts the tween, snaps the object back to startPos
		// and accepts swipes again.
		if (!shouldListen){
			iTween.Stop(lapas);
			lapas.transform.position = startPos;
			shouldListen = true;
		}
	}
}
