/*
 * Plays the audio on the MouseClickSound object at every left-button press, whatever is under the
 * cursor.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseClick : MonoBehaviour
{
	public MouseClick()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// The object is looked up again on every press.
			GameObject.Find("MouseClickSound").audio.Play();
		}
	}
	public virtual void Main()
	{
	}
}
