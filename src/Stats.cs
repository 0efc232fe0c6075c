/*
 * Holds how many covers were played, the number of the last one, and used flags at states 1 to 9.
 */
using System;
using UnityEngine;

[Serializable]
public class Stats : MonoBehaviour
{
	public int totalPlayed;
	public int lastPlayed;
	public int[] states;
	public Stats()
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
