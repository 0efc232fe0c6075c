/*
 * Runs a timed scene. Start fades out the "GameLogo" object, slides buoz in, plays the intro sound
 * and animation on vezlys, tweens dusia into place, and after 38 seconds of waits (1 + 2 + 10 +
 * 25) hands control to FollowA3, FollowM2A3 and Fol. While the player is moving, FollowA3 calls
 * boo on each boost and calls finishGame when its countdown ends. finishGame chains iTween moves
 * through oncomplete callbacks, first to swimToSide and then to doneTween, which fades the logo
 * back in and loads scene index 16.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class A3 : MonoBehaviour
{
    public GameObject vezlys;
    public AudioSource[] vezlysAudio;
    public GameObject buoz;
    public GameObject buozI;
    public GameObject dusia;
    public GameObject dusiaI;
    public GameObject logas;

    public virtual IEnumerator Start()
    {
        logas = GameObject.Find("GameLogo");
        iTween.FadeTo(logas, 0, 1);
        // MoveFrom places buoz at x 9 and tweens it back to its scene position over 20 seconds.
        iTween.MoveFrom(buoz, new Hash {{"x", 9}, {"time", 20}, {"easetype", "linear"}});
        yield return new WaitForSeconds(1);
        // boo and finishGame index entries 1 and 2, so vezlys needs at least three AudioSource
        // components.
        vezlysAudio = vezlys.GetComponents<AudioSource>();
        yield return new WaitForSeconds(2);
        vezlysAudio[0].Play();
        vezlys.GetComponent<Animator>().SetTrigger("Intro");
        yield return new WaitForSeconds(10);
        iTween.MoveTo(dusia, new Hash {{"x", 3.44f}, {"time", 15}, {"easetype", "linear"}});
        yield return new WaitForSeconds(25);
        buoz.GetComponent<FollowA3>().starter();
        buozI.GetComponent<FollowM2A3>().callFollow();
        // callFollow is an iterator, so calling it without StartCoroutine would run none of its
        // body.
        StartCoroutine(dusia.GetComponent<Fol>().callFollow());
    }

    public virtual void Update()
    {
    }

    public virtual void boo()
    {
        vezlysAudio[1].Play();
        vezlys.GetComponent<Animator>().SetTrigger("Boo");
    }

    public virtual void finishGame()
    {
        vezlysAudio[2].Play();
        vezlys.GetComponent<Animator>().SetTrigger("Win");
        dusiaI.transform.localEulerAngles = new Vector3(0, 270, 30);
        // Fol.Update sets dusia's position and rotation while following, so following is stopped
        // before the tweens take over.
        dusia.GetComponent<Fol>().isFollowing = false;
        iTween.RotateTo(dusia,
            new Hash
                {{"x", 0}, {"y", 240}, {"z", 90}, {"time", 0.5f}, {"easetype", "linear"}});
        // When the rise to y 3.75 at speed 3 finishes, iTween calls swimToSide on this object.
        iTween.MoveTo(dusia,
            new Hash
            {
                {"y", 3.75f}, {"speed", 3}, {"easetype", "linear"}, {"oncomplete", "swimToSide"},
                {"oncompletetarget", gameObject}
            });
    }

    public virtual void swimToSide()
    {
        iTween.RotateTo(dusia,
            new Hash
                {{"x", 60}, {"y", 180}, {"z", 0}, {"time", 0.5f}, {"easetype", "linear"}});
        iTween.MoveTo(dusia,
            new Hash
            {
                {"x", -10}, {"speed", 3}, {"easetype", "linear"}, {"oncomplete", "doneTween"},
                {"oncompletetarget", gameObject}
            });
    }

    public virtual IEnumerator doneTween()
    {
        Debug.Log("GG");
        iTween.FadeTo(logas, 1, 1);
        yield return new WaitForSeconds(2);
        // The 2-second wait covers the 1-second logo fade before the scene at build index 16
        // loads.
        Application.LoadLevel(16);
    }

    public virtual void Main()
    {
    }
}
