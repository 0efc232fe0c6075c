using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Scene script that runs a timed intro, then hands control to the followers; boo and finishGame
/// are called from other scripts.
/// </summary>
[Serializable]
public class A3 : MonoBehaviour
{
    public UnityEngine.GameObject vezlys;
    public UnityEngine.AudioSource[] vezlysAudio;
    public UnityEngine.GameObject buoz;
    public UnityEngine.GameObject buozI;
    public UnityEngine.GameObject dusia;
    public UnityEngine.GameObject dusiaI;
    public UnityEngine.GameObject logas;

    public virtual System.Collections.IEnumerator Start()
    {
        // Must run before any fade, since doneTween later fades this same object back in.
        logas = UnityEngine.GameObject.Find("GameLogo");
        iTween.FadeTo(logas, (float) 0, (float) 1);
        // MoveFrom starts buoz at x = 9 and brings it back to its placed position over 20 seconds.
        iTween.MoveFrom(buoz, new Hash {{"x", (int) 9}, {"time", (int) 20}, {"easetype", "linear"}});
        yield return new WaitForSeconds((float) 1);
        // Index order of the AudioSource components matters: 0 is the intro, 1 is boo, 2 is the
        // win sound.
        vezlysAudio = vezlys.GetComponents<UnityEngine.AudioSource>();
        yield return new WaitForSeconds((float) 2);
        vezlysAudio[0].Play();
        ((Animator) vezlys.GetComponent(typeof (Animator))).SetTrigger("Intro");
        yield return new WaitForSeconds((float) 10);
        iTween.MoveTo(dusia, new Hash {{"x", 3.44f}, {"time", (int) 15}, {"easetype", "linear"}});
        // Total delay before followers start is 1 + 2 + 10 + 25 = 38 seconds.
        yield return new WaitForSeconds((float) 25);
        ((FollowA3) buoz.GetComponent(typeof (FollowA3))).starter();
        ((FollowM2A3) buozI.GetComponent(typeof (FollowM2A3))).callFollow();
        // callFollow is a coroutine, so it has to go through StartCoroutine or isFollowing would
        // never be set.
        StartCoroutine(((Fol) dusia.GetComponent(typeof (Fol))).callFollow());
    }

    public virtual void Update()
    {
    }

    public virtual void boo()
    {
        // Throws if boo is called before Start has filled vezlysAudio, within the first second.
        vezlysAudio[1].Play();
        ((Animator) vezlys.GetComponent(typeof (Animator))).SetTrigger("Boo");
    }

    public virtual void finishGame()
    {
        vezlysAudio[2].Play();
        ((Animator) vezlys.GetComponent(typeof (Animator))).SetTrigger("Win");
        dusiaI.transform.localEulerAngles = new UnityEngine.Vector3((float) 0, (float) 270, (float) 30);
        ((Fol) dusia.GetComponent(typeof (Fol))).isFollowing = false;
        iTween.RotateTo(dusia,
            new Hash
                {{"x", (int) 0}, {"y", (int) 240}, {"z", (int) 90}, {"time", 0.5f}, {"easetype", "linear"}});
        // The oncomplete name is looked up on this object by iTween, so renaming swimToSide breaks
        // the chain.
        iTween.MoveTo(dusia,
            new Hash
            {
                {"y", 3.75f}, {"speed", (int) 3}, {"easetype", "linear"}, {"oncomplete", "swimToSide"},
                {"oncompletetarget", gameObject}
            });
    }

    public virtual void swimToSide()
    {
        iTween.RotateTo(dusia,
            new Hash
                {{"x", (int) 60}, {"y", (int) 180}, {"z", (int) 0}, {"time", 0.5f}, {"easetype", "linear"}});
        iTween.MoveTo(dusia,
            new Hash
            {
                {"x", (int) -10}, {"speed", (int) 3}, {"easetype", "linear"}, {"oncomplete", "doneTween"},
                {"oncompletetarget", gameObject}
            });
    }

    public virtual System.Collections.IEnumerator doneTween()
    {
        Debug.Log("GG");
        iTween.FadeTo(logas, (float) 1, (float) 1);
        yield return new WaitForSeconds((float) 2);
        // Scene loaded by build index, so reordering the build list changes which level follows.
        Application.LoadLevel((int) 16);
    }

    public virtual void Main()
    {
    }
}
