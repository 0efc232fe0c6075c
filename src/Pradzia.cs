/*
 * Runs the opening sequence from Start as a coroutine. It waits five seconds, fades the logo out
 * over one second, plays the frog's audio and Intro animation, and after 33 more seconds removes
 * ClickBlock so input can reach the scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Pradzia : MonoBehaviour
{
	public GameObject varle;
	public GameObject logas;
	public Pradzia()
	{
	}
	public virtual  IEnumerator  Start()
	{
		yield return new WaitForSeconds(5);
		iTween.FadeTo(logas, 0, 1);
		yield return new WaitForSeconds(1);
		varle.audio.Play();
		varle.GetComponent<Animator>().SetTrigger("Intro");
		yield return new WaitForSeconds(33);
		GameObject.Find("ClickBlock").active = false;
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
