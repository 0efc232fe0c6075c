/*
 * Quits the application when Escape is pressed. Application.Quit has no effect in the editor.
 */
using System;
using UnityEngine;

[Serializable]
public class Escape : MonoBehaviour
{
	public Escape()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	public virtual void Main()
	{
	}
}
