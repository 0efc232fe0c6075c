/*
 * Moves this object along x toward 5.5 and reacts to trigger contacts. An object tagged Lapas
 * pushes it back 0.5 units before it resumes. An object tagged Win starts the winning sequence
 * once, using the hasEnded flag on the DragR component of the Script object to claim the round.
 * The sequence plays sounds and a varle animation, fades in the logo and then loads another scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CiuozikasCR : MonoBehaviour {
	public GameObject ciuozikas;
	public GameObject varle;
	public GameObject script;
	public AudioSource[] varleAudio;
	public GameObject logas;
	public AudioState audioScript;
	// Use this for initialization
	public virtual void  Start (){
		varleAudio = varle.GetComponents<AudioSource>();
		audioScript = script.GetComponent<AudioState>();
		logas = GameObject.Find("GameLogo");
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	public virtual void  startMoving (){
		iTween.MoveTo(gameObject, iTween.Hash("name", "ciuozMover", "speed", 0.8f, "x", 5.5f, "easetype", "linear", "oncomplete", "stopAnimation", "oncompletetarget", gameObject));
	}
	
	public virtual void  OnTriggerEnter ( Collider  col  )
	{
		if (col.tag == "Lapas") {
			// Bounce example: a contact at x = 3.0 tweens back to 2.5, then startMoving heads for
			// 5.5 again.
			iTween.MoveTo(gameObject, iTween.Hash("name", "ciuozBouncer", "speed", 1, "x", gameObject.transform.position.x - 0.5f, "easetype", "linear", "oncomplete", "startMoving", "oncompletetarget", gameObject));
		} else if (col.tag == "Win" && !GameObject.Find("Script").GetComponent<DragR>().hasEnded){
			// Because the flag is set before the coroutine starts, a later Win contact fails the
			// check and the sequence runs once.
			GameObject.Find("Script").GetComponent<DragR>().hasEnded = true;
			StartCoroutine( playWin());
		}
	}
	
	public virtual void  stopAnimation (){
		ciuozikas.GetComponent<Animator>().SetTrigger("Stahp");
	}
	
	public virtual IEnumerator  playTut (){
		varle.GetComponent<Animator>().SetTrigger("Tut");
		varleAudio[2].Play();
		yield return new WaitForSeconds(4);
		audioScript.isPlaying = false;
	}
	
	public virtual IEnumerator  playWin (){
		GameObject.Find("FinishSound").audio.Play();
		GameObject.Find("WinSound").audio.Play();
		varle.GetComponent<Animator>().SetTrigger("Win");
		yield return new WaitForSeconds(1);
		// varle needs at least five AudioSources for this index, and this sound starts one second
		// after the Win trigger.
		varleAudio[4].Play();
		yield return new WaitForSeconds(8);
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel(11);
	}
}
