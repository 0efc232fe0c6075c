using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Scene script for the win sequence and the contact sound.
/// </summary>
[Serializable]
public class A4 : MonoBehaviour
{
    public UnityEngine.GameObject vezlys;
    public UnityEngine.AudioSource[] vezlysAudio;
    public UnityEngine.GameObject buoz;
    public UnityEngine.GameObject buozI;
    public bool isTalking;
    public UnityEngine.GameObject logas;

    public A4()
    {
        // Starts as true, so playBrr does nothing until Start's intro is over.
        isTalking = true;
    }

    public virtual System.Collections.IEnumerator Start()
    {
        logas = UnityEngine.GameObject.Find("GameLogo");
        iTween.FadeTo(logas, (float) 0, (float) 1);
        yield return new WaitForSeconds((float) 1);
        vezlysAudio = vezlys.GetComponents<UnityEngine.AudioSource>();
        vezlysAudio[0].Play();
        ((Animator) vezlys.GetComponent(typeof (Animator))).SetTrigger("Intro");
        yield return new WaitForSeconds((float) 10);
        isTalking = false;
        ((FollowA4) buoz.GetComponent(typeof (FollowA4))).callFollow();
        ((FollowM2A4) buozI.GetComponent(typeof (FollowM2A4))).callFollow();
    }

    public virtual void Update()
    {
    }

    public virtual System.Collections.IEnumerator finalFn()
    {
        // Win sound is at index 2 and Brr at index 1 of vezlysAudio.
        vezlysAudio[2].Play();
        yield return new WaitForSeconds((float) 0.5);
        ((Animator) vezlys.GetComponent(typeof (Animator))).SetTrigger("Win");
        ((FollowA4) buoz.GetComponent(typeof (FollowA4))).isFollowing = false;
        ((FollowM2A4) buozI.GetComponent(typeof (FollowM2A4))).isFollowing = false;
        iTween.RotateTo(buozI,
            new Hash {{"x", (int) 0}, {"y", (int) 90}, {"z", (int) 0}, {"time", 1f}});
        iTween.MoveTo(buoz,
            new Hash {{"x", (int) 10}, {"y", (int) 2}, {"time", 4f}, {"easetype", "linear"}});
        // Waits for the 4-second move to end before fading the logo.
        yield return new WaitForSeconds((float) 4);
        iTween.FadeTo(logas, (float) 1, (float) 1);
        yield return new WaitForSeconds((float) 2);
        // Loads by build index, so the build order fixes the next level.
        Application.LoadLevel((int) 17);
    }

    public virtual System.Collections.IEnumerator playBrr()
    {
        Debug.Log(isTalking);
        // Stops Brr from overlapping itself; a new one can start only 10 seconds after the last.
        if (!isTalking)
        {
            isTalking = true;
            vezlysAudio[1].Play();
            ((Animator) vezlys.GetComponent(typeof (Animator))).SetTrigger("Brr");
            yield return new WaitForSeconds((float) 10);
            isTalking = false;
        }
    }

    public virtual void Main()
    {
    }
}
