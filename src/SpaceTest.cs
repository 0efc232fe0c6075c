/*
 * Triggers the Clap animation on this object's Animator each time Space is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class SpaceTest : MonoBehaviour
{
	public SpaceTest()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			GetComponent<Animator>().SetTrigger("Clap");
		}
	}
	public virtual void Main()
	{
	}
}
