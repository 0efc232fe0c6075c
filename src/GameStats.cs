/*
 * Holds nine played flags, where 1 marks a played level at index levelNr - 1.
 */
using System;
using UnityEngine;

[Serializable]
public class GameStats : MonoBehaviour
{
	public int[] gamesPlayed = new int[9];
	public GameStats()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
