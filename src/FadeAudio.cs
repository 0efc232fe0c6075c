/*
 * Collects every AudioSource present at Start into allAudioSources. FadeAllAudio loops over that
 * array without acting on it, and FadeMusic has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class FadeAudio : MonoBehaviour
{
	public AudioSource[] allAudioSources;
	public FadeAudio()
	{
	}
	public virtual void Start()
	{
		// Only sources existing at Start are captured; sources created later are missing from the
		// array.
		allAudioSources = (AudioSource[]) FindObjectsOfType(typeof(AudioSource));
	}
	public virtual void Update()
	{
	}
	public virtual void FadeAllAudio()
	{
		foreach (AudioSource uaa in allAudioSources)
		{
		}
	}
	public virtual void FadeMusic(float seconds, AudioSource audio)
	{
	}
	public virtual void Main()
	{
	}
}
