/*
 * Holds a public isPlaying flag, which playTut in CiuozikasC clears.
 */
using UnityEngine;

[System.Serializable]
public class AudioState : MonoBehaviour
{
    public bool isPlaying;
    public AudioState() {}
    public virtual void Start() {}
    public virtual void Update() {}
}
