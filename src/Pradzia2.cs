/*
 * On Start, if all nine levels are recorded as played it loads scene 18 at once. Otherwise it
 * fades the logo out, waits two seconds, removes the click blocker and starts the frog's intro.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Pradzia2 : MonoBehaviour
{
	public GameObject varle;
	public GameObject logas;
	public GameObject clickBlock;
	public Pradzia2()
	{
	}
	public virtual  IEnumerator  Start()
	{
		if(checkGames())
		{
			Application.LoadLevel(18);
		}
		else
		{
			iTween.FadeTo(logas, 0, 1);
			yield return new WaitForSeconds(2);
			clickBlock.active = false;
			varle.audio.Play();
			varle.GetComponent<Animator>().SetTrigger("Intro");
		}
	}
	public virtual void Update()
	{
	}
	public virtual bool checkGames()
	{
		int games = 0;
		// Counts flags equal to 1 over indices 0 to 8, so eight played levels return false and
		// only nine return true.
		for (int i = 0; i < 9; i++)
		{
			if(GameObject.Find("GAMESTATS").GetComponent<GameStats>().gamesPlayed[i] == 1) games++;
			print("COUNT");
		}
		return games == 9;
	}
	public virtual void Main()
	{
	}
}
