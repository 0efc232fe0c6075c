/*
 * Declares Unity callbacks and a reposition method that CoversClick calls, all with empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class FrogMover : MonoBehaviour
{
	public FrogMover()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void reposition(string obj, int inORout)
	{
	}
	public virtual void Main()
	{
	}
}
