/*
 * Resets the Stats on the GameStats object, keeps that object alive across loads and then loads
 * the scene named Home.
 */
using System;
using UnityEngine;

[Serializable]
public class Starter : MonoBehaviour
{
	public Starter()
	{
	}
	public virtual void Start()
	{
		Stats _stats = GameObject.Find("GameStats").GetComponent<Stats>();
		_stats.totalPlayed = 0;
		_stats.lastPlayed = 0;
		// Indices 1 to 9 are cleared; index 0 is left untouched.
		for (int i = 1; i < 10; i++)
		{
			_stats.states[i] = 0;
		}
		DontDestroyOnLoad(GameObject.Find("GameStats"));
		Application.LoadLevel("Home");
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
