/*
 * Runs a scene's intro and ending. Start fades out "GameLogo" and plays the intro on vezlys. Ten
 * seconds later it clears isTalking and starts FollowA4 and FollowM2A4. During play, FollowA4
 * starts playBrr on trigger contact, and Timer starts finalFn once the progress bar fills. finalFn
 * stops both followers, tweens buoz off to x 10, fades the logo back in and loads scene index 17.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class A4 : MonoBehaviour
{
    public GameObject vezlys;
    public AudioSource[] vezlysAudio;
    public GameObject buoz;
    public GameObject buozI;
    public bool isTalking;
    public GameObject logas;

    public A4()
    {
        // Starts as true, so playBrr does nothing until Start's intro is over.
        isTalking = true;
    }

    public virtual IEnumerator Start()
    {
        logas = GameObject.Find("GameLogo");
        iTween.FadeTo(logas, 0, 1);
        yield return new WaitForSeconds(1);
        // playBrr and finalFn use entries 1 and 2, so vezlys needs at least three AudioSource
        // components.
        vezlysAudio = vezlys.GetComponents<AudioSource>();
        vezlysAudio[0].Play();
        vezlys.GetComponent<Animator>().SetTrigger("Intro");
        yield return new WaitForSeconds(10);
        isTalking = false;
        buoz.GetComponent<FollowA4>().callFollow();
        buozI.GetComponent<FollowM2A4>().callFollow();
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator finalFn()
    {
        vezlysAudio[2].Play();
        yield return new WaitForSeconds(0.5f);
        vezlys.GetComponent<Animator>().SetTrigger("Win");
        // Both followers write transforms in Update, so they are stopped before the tweens move
        // and rotate them.
        buoz.GetComponent<FollowA4>().isFollowing = false;
        buozI.GetComponent<FollowM2A4>().isFollowing = false;
        iTween.RotateTo(buozI,
            new Hash {{"x", 0}, {"y", 90}, {"z", 0}, {"time", 1f}});
        iTween.MoveTo(buoz,
            new Hash {{"x", 10}, {"y", 2}, {"time", 4f}, {"easetype", "linear"}});
        // This wait matches the 4-second move, so the fade starts when buoz arrives.
        yield return new WaitForSeconds(4);
        iTween.FadeTo(logas, 1, 1);
        yield return new WaitForSeconds(2);
        Application.LoadLevel(17);
    }

    public virtual IEnumerator playBrr()
    {
        Debug.Log(isTalking);
        if (!isTalking)
        {
            // isTalking is set before the yield, so calls made during the next 10 seconds skip
            // this block, and no second "Brr" overlaps.
            isTalking = true;
            vezlysAudio[1].Play();
            vezlys.GetComponent<Animator>().SetTrigger("Brr");
            yield return new WaitForSeconds(10);
            isTalking = false;
        }
    }

    public virtual void Main()
    {
    }
}
