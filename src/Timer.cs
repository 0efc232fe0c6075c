/*
 * Fills a progress bar by scaling slide on x from 0 to 1. FollowA4's countdown calls increase once
 * per second, each adding one step over a one-second tween. finish tweens x to exactly 1 and then
 * calls finished, which starts A4.finalFn.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
    public GameObject slide;
    public float full;
    public float step;
    public GameObject mainScript;

    public virtual void Start()
    {
        slide.transform.localScale = new Vector3(0, 1, 1);
        // Example: full 20 gives a step of 0.05, so 20 increases reach 1. A full of 0 gives an
        // infinite step.
        step = 1f / full;
    }

    public virtual void increase()
    {
        Debug.Log("inc");
        iTween.ScaleTo(slide,
            iTween.Hash("scale", new Vector3(slide.transform.localScale.x + step, slide.transform.localScale.y, slide.transform.localScale.z), "time", 1, "easetype", "linear"));
    }

    public virtual void Update()
    {
    }

    public virtual void reset()
    {
        slide.transform.localScale = new Vector3(0, 1, 1);
    }

    public virtual void finish()
    {
        // oncompletetarget sends the finished callback to this Timer's object, not to slide.
        iTween.ScaleTo(slide,
            iTween.Hash(
                "scale", new Vector3(1, slide.transform.localScale.y, slide.transform.localScale.z), "time", 1,
                "easetype", "linear", "oncomplete", "finished", "oncompletetarget", gameObject
            ));
    }

    public virtual void finished()
    {
        StartCoroutine(mainScript.GetComponent<A4>().finalFn());
    }

    public virtual void Main()
    {
    }
}
