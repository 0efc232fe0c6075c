/*
 * Plays this object's AudioSource whenever playCyp is called.
 */
using UnityEngine;



public class PlayCyp : MonoBehaviour
{
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void playCyp()
	{
		Debug.Log("PLAY");
		gameObject.audio.Play();
	}
}
