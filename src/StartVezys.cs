/*
 * Plays the opening sequence. It fades the logo out over 1 second, then starts the intro. 17
 * seconds later it switches level1 on, and 11 seconds after that it turns clickBlock off, 29
 * seconds in all.
 */
using UnityEngine;
using System.Collections;

public class StartVezys : MonoBehaviour
{
		public GameObject level1;
		public GameObject logas;
	public GameObject varle;
	public GameObject clickBlock;

	public AudioSource[] varleAudio;
	
		IEnumerator Start ()
		{
		clickBlock = GameObject.Find("ClickBlock");
				logas = GameObject.Find ("GameLogo");
		varleAudio = varle.GetComponents<AudioSource> ();

				iTween.FadeTo (logas, 0, 1);
				yield return new WaitForSeconds (1);
				varle.GetComponent<Animator> ().SetTrigger ("Intro");
		varleAudio[0].Play();
				yield return new WaitForSeconds (17);
				level1.SetActive (true);
		yield return new WaitForSeconds(11);
		clickBlock.SetActive(false);
		}
	
		// Update is called once per frame
		void  Update ()
		{
	
	}
}
