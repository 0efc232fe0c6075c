/*
 * Swipe round in which a press on an object tagged "Lapas", followed by a drag, moves it 1.65
 * units along the dominant drag axis through iTween. A 31 second timer started in Start runs the
 * losing ending and then loads scene 10. Update handles only "Lapas" presses and never starts
 * playLelija. shouldListen locks input while a move runs, until iTween's completion callback
 * resetState clears it. stopTween can also cancel a running move and restore startPos.
 */
using UnityEngine;
using System.Collections;

public class DragR : MonoBehaviour {
	public GameObject logas;
	public int speed = 1;
	public GameObject varle;
	public bool isMouseDown = false;
	public GameObject lapas;
	public bool shouldListen = true;
	public Vector3 startPos;
	public Vector3 v3;
	/// <summary>
	/// Set when the timer starts the ending, so the timer does not start it again.
	/// </summary>
	public bool hasEnded = false;
	
	public AudioSource[] varleAudio;
	/// <summary>
	/// AudioState on this GameObject; playLelija clears its isPlaying flag, and playEnding sets it.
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
			// Only the first collider under the cursor is considered, and only the "Lapas" tag
			// selects a target.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)){
				if (hit.transform.gameObject.tag == "Lapas"){				
					lapas = hit.transform.gameObject;
					isMouseDown = true;
				}
			}
		}

		if (Input.GetMouseButtonUp(0)){
			if (isMouseDown){
				isMouseDown = false;
			}
		}
		
		// A drag counts only while the button stays down after a press on the selected object.
		if (isMouseDown){
			//Mouse Left	
			if (Input.GetAxis ("Mouse X") < -0.2f && Mathf.Abs(Input.GetAxis ("Mouse X")) > Mathf.Abs(Input.GetAxis ("Mouse Y")) && shouldListen){
				// The four checks need a delta above 0.2 on the larger axis; for example, Mouse Y
				// 0.4 with Mouse X 0.1 moves up. Whichever check fires first clears shouldListen,
				// so the rest skip this frame.
				startPos = lapas.transform.position;
				shouldListen = false;
				isMouseDown = false;
				// Target is 1.65 units left; on completion iTween sends resetState to this
				// GameObject.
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
		varle.GetComponent<Animator>().SetTrigger("Lelija");
		// varle needs at least six AudioSources for index 5. The flag clears after 2.5 seconds.
		varleAudio[5].Play();
		yield return new WaitForSeconds(2.5f);
		audioScript.isPlaying = false;
	}

	public IEnumerator startSraigeTimer(){
		// Runs once from Start and waits 31 seconds before the loss.
		yield return new WaitForSeconds(31);	
		if (!hasEnded){
			hasEnded = true;
			StartCoroutine(playEnding());
		}
	}
	
	public IEnumerator playEnding(){
		GameObject.Find("FinishSound").audio.Play();
		GameObject.Find("LooseSound").audio.Play();
		// Keeps isPlaying set for the whole ending.
		audioScript.isPlaying = true;
		yield return new WaitForSeconds(1);
		varle.GetComponent<Animator>().SetTrigger("Lost");
		// varle needs at least eight AudioSources for index 7.
		varleAudio[7].Play();
		yield return new WaitForSeconds(4);
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(1);
		// Loads the scene at build index 10 after the logo fades in.
		Application.LoadLevel(10);
	}

	public void resetState(){
		shouldListen = true;
	}

	public void stopTween(){
		// Acts only mid-move: it stops iTween on the object, restores startPos and reopens input.
		if (!shouldListen){
			iTween.Stop(lapas);
			lapas.transform.position = startPos;
			shouldListen = true;
		}
	}
}
