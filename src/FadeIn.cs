/*
 * Adds iTween's camera fade overlay, then fades from fully opaque to clear over a quarter second
 * when the scene starts.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeIn : MonoBehaviour
{
	public FadeIn()
	{
	}
	public virtual void Start()
	{
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(iTween.Hash("amount", 1, "time", 0.25f));
	}
	public virtual void Update()
	{
	}
	public virtual void checkStats()
	{
	}
	public virtual void moveVarliukas()
	{
	}
	public virtual void Main()
	{
	}
}
