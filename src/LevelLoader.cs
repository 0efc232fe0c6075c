/*
 * Switches scenes from the keyboard. Keypad keys 0 to 9 load scenes 0 to 9, A loads scene 10 and S
 * loads scene 11.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelLoader : MonoBehaviour
{
	public LevelLoader()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		// Each key is tested on its own, so pressing several keys in one frame issues several load
		// requests.
		if (Input.GetKeyDown(KeyCode.Keypad0))
		{
			Application.LoadLevel(0);
		}
		if (Input.GetKeyDown(KeyCode.Keypad1))
		{
			Application.LoadLevel(1);
		}
		if (Input.GetKeyDown(KeyCode.Keypad2))
		{
			Application.LoadLevel(2);
		}
		if (Input.GetKeyDown(KeyCode.Keypad3))
		{
			Application.LoadLevel(3);
		}
		if (Input.GetKeyDown(KeyCode.Keypad4))
		{
			Application.LoadLevel(4);
		}
		if (Input.GetKeyDown(KeyCode.Keypad5))
		{
			Application.LoadLevel(5);
		}
		if (Input.GetKeyDown(KeyCode.Keypad6))
		{
			Application.LoadLevel(6);
		}
		if (Input.GetKeyDown(KeyCode.Keypad7))
		{
			Application.LoadLevel(7);
		}
		if (Input.GetKeyDown(KeyCode.Keypad8))
		{
			Application.LoadLevel(8);
		}
		if (Input.GetKeyDown(KeyCode.Keypad9))
		{
			Application.LoadLevel(9);
		}
		if (Input.GetKeyDown(KeyCode.A))
		{
			Application.LoadLevel(10);
		}
		if (Input.GetKeyDown(KeyCode.S))
		{
			Application.LoadLevel(11);
		}
	}
	public virtual void Main()
	{
	}
}
