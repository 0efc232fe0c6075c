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
		audioScript = (AudioState) script.GetComponent(typeof(AudioState));
		logas = GameObject.Find("GameLogo");
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	public virtual void  startMoving (){
		var d =0.8f;
		var lastas = gameObject;
		var name = "ciuozMover";
		// Runs toward x = 5.5 at speed 0.8; when the tween completes, stopAnimation fires on this
		// object.
		var xpos = 5.5f;
		var type = "linear";
		var der = "stopAnimation";
		var ob = gameObject;
		
		iTween.MoveTo(lastas,iTween.Hash("name",name,"speed",d,"x",xpos,"easetype",type,"oncomplete",der,"oncompletetarget",ob));
	}
	
	public virtual void  OnTriggerEnter ( Collider  col  )
	{
		var truee = true;
		// A leaf pushes the character back 0.5 on x; when that tween completes, startMoving
		// restarts the run, so the path stays blocked until the leaf is moved away.
		if (col.tag == "Lapas") {
			var LastasList = gameObject;
			var name = "ciuozBouncer";
			var d =1;
			var xpos = gameObject.transform.position.x - 0.5f;
			var type = "linear";
			var der = "startMoving";
			var ob = gameObject;
			
			iTween.MoveTo(LastasList,iTween.Hash("name",name,"speed",d,"x",xpos,"easetype",type,"oncomplete",der,"oncompletetarget",ob));
		} else if (col.tag == "Win" && ((DragR)GameObject.Find("Script").GetComponent(typeof(DragR))).hasEnded != truee){
			((DragR)GameObject.Find("Script").GetComponent(typeof(DragR))).hasEnded = true;
			// Checks and sets DragR.hasEnded so the win cannot run once the countdown loss has
			// begun, and cannot run twice.
			StartCoroutine( playWin());
		}
	}
	
	public virtual void  stopAnimation (){
		((Animator) ciuozikas.GetComponent(typeof(Animator))).SetTrigger("Stahp");
	}
	
	public virtual IEnumerator  playTut (){
		((Animator) varle.GetComponent(typeof(Animator))).SetTrigger("Tut");
		// Index 2 in the frog's AudioSource list, whose order is set by the component order on the
		// object.
		varleAudio[2].Play();
		yield return new WaitForSeconds(4);
		audioScript.isPlaying = false;
	}
	
	public virtual IEnumerator  playWin (){
		GameObject.Find("FinishSound").audio.Play();
		GameObject.Find("WinSound").audio.Play();
		((Animator) varle.GetComponent(typeof(Animator))).SetTrigger("Win");
		yield return new WaitForSeconds(1);
		// Voice clip index 4 starts 1 second after the "Win" trigger; the logo fades at 9 seconds
		// and the scene loads at 11.
		varleAudio[4].Play();
		yield return new WaitForSeconds(8);
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel(11);
	}
}
