/*
 * Each click toggles the weather between rain and snow. Any value of temp other than "normal" or
 * "cold" makes clicks do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Temp : MonoBehaviour
{
	public GameObject snow;
	public GameObject rain;
	public GameObject rainP1;
	public GameObject rainP2;
	public string temp = "normal";
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void OnMouseDown()
	{
		// Normal becomes cold: both rain emitters stop and snow starts.
		if (temp == "normal")
		{
			rainP1.particleEmitter.emit = false;
			rainP2.particleEmitter.emit = false;
			snow.particleEmitter.emit = true;
			temp = "cold";
		}
		else
		{
			// Cold goes back to normal, with rain on again and snow off.
			if (temp == "cold")
			{
				rainP1.particleEmitter.emit = true;
				rainP2.particleEmitter.emit = true;
				snow.particleEmitter.emit = false;
				temp = "normal";
			}
		}
	}
	public virtual void Main()
	{
	}
}
