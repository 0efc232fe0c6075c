/*
 * Starts playback of the object's AudioSource, or pauses it, when playSound or stopSound is
 * called.
 */
using UnityEngine;

[System.Serializable]
public class PlayStopSounds : MonoBehaviour{

	
	public virtual void Start () {
	
	}

	
	public virtual void Update () {
	
	}

	public virtual void playSound(){
		gameObject.GetComponent<AudioSource>().audio.Play();
	}

	public virtual void stopSound(){
		gameObject.GetComponent<AudioSource>().audio.Pause();
	}
}
