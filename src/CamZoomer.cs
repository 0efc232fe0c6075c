/*
 * Drives the camera on the cover-selection scene. Start adds iTween's camera fade overlay, then
 * handleLoad reads the persisted Stats: when nothing has been played yet it fades in and plays
 * this object's audio, otherwise it zooms out from the last played cover and marks used covers. A
 * cover click runs rezoom with mode 1, which zooms in, fades out and loads the scene named by the
 * cover. Mode 2 runs the reverse, and iTween drives UpdateSize by name to animate the orthographic
 * size.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CamZoomer : MonoBehaviour
{
	public GameObject GameStats;
	public CamZoomer()
	{
	}
	public virtual void Start()
	{
		GameStats = GameObject.Find("GameStats");
		// The overlay must exist before the CameraFadeFrom and CameraFadeTo calls that handleLoad
		// and rezoom make later.
		iTween.CameraFadeAdd();
		handleLoad();
	}
	public virtual void Update()
	{
	}
	public virtual void handleLoad()
	{
		int _totalCount = GameStats.GetComponent<Stats>().totalPlayed;
		int _lastPlayed = GameStats.GetComponent<Stats>().lastPlayed;
		int[] _states = GameStats.GetComponent<Stats>().states;
		GameObject go = null;
		if (_totalCount == 0)
		{
			StartCoroutine(startingGame());
		}
		else
		{
			// Covers are children of Covers named by number, so lastPlayed 3 finds Covers/3.
			go = GameObject.Find("Covers/" + _lastPlayed);
			Debug.Log(go.name);
			StartCoroutine(rezoom(go, 2));
			checkStates(_states, _totalCount);
		}
	}
	public virtual  IEnumerator  startingGame()
	{
		iTween.CameraFadeFrom(iTween.Hash("amount", 1, "time", 0.25f));
		yield return new WaitForSeconds(0.5f);
		gameObject.GetComponent<AudioSource>().Play();
	}
	public virtual void checkStates(UnityScript.Lang.Array states, int count)
	{
		// Only indices 1 to 9 are read, so states needs at least ten entries and index 0 is
		// ignored.
		for (int i = 1; i < 10; i++)
		{
			if (RuntimeServices.EqualityOperator(states[i], 1))
			{
				GameObject.Find("Covers/" + i).GetComponent<CoversClick>().setAsUsed();
			}
		}
		if (count == 9)
		{
			GameObject.Find("Covers").GetComponent<CoversControll>().AllDone();
		}
	}
	public virtual  IEnumerator  rezoom(GameObject obj, int inORout)
	{
		Debug.Log("REZOOM | Got: " + obj.name + " & " + inORout);
		if (inORout == 1)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", obj.transform.position.x, "y", obj.transform.position.y, "easeType", "easeInOutSine"));
			iTween.RotateTo(gameObject, iTween.Hash("x", 0f, "easeType", "easeInOutSine"));
			// Tweens the size from 7.6 to 2.5 over one second; UpdateSize must keep this public
			// name because iTween calls it by name on each step.
			iTween.ValueTo(gameObject, iTween.Hash("from", 7.6f, "to", 2.5f, "time", 1, "onUpdate", "UpdateSize", "easeType", "easeInOutSine"));
			iTween.CameraFadeTo(iTween.Hash("amount", 1f, "time", 0.5f, "delay", 0.5f));
			yield return new WaitForSeconds(1);
			DontDestroyOnLoad(GameStats);
			Debug.Log(obj.name);
        	// The cover's name is parsed as the build index, so a cover named 4 loads scene 4.
        	Application.LoadLevel(System.Int32.Parse(obj.name));
		}
		else
		{
			// Any mode other than 1 or 2 does nothing.
			if (inORout == 2)
			{
				iTween.MoveFrom(gameObject, iTween.Hash("x", obj.transform.position.x, "y", obj.transform.position.y, "easeType", "easeInOutSine"));
				iTween.RotateFrom(gameObject, iTween.Hash("x", 0f, "easeType", "easeInOutSine"));
				iTween.ValueTo(gameObject, iTween.Hash("from", 2.5f, "to", 7.6f, "time", 1, "onUpdate", "UpdateSize", "easeType", "easeInOutSine"));
				iTween.CameraFadeFrom(iTween.Hash("amount", 1, "time", 0.5f));
			}
		}
	}
	public virtual void UpdateSize(float size)
	{
		this.camera.orthographicSize = size;
	}
	public virtual void Main()
	{
	}
}
