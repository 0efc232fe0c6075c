/*
 * Moves buoz toward the mouse once starter runs. Each second a countdown tick is counted, and
 * after 35 ticks it calls A3.finishGame. Over the same span, burbuls shrinks to nothing and
 * slides. Entering a trigger while addSpeed is set calls A3.boo, raises moveSpeed by moveSpeedUp
 * and starts speedUp ticks. addSpeed stays false until the boost is undone, so boosts never stack.
 * triggered records whether the object is currently inside a trigger.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class FollowA3 : MonoBehaviour
{
    public Vector3 mousePosition;
    public float moveSpeed;
    public GameObject burbuls;
    public bool isFollowing;
    public float moveSpeedUp;
    public int speedTimer;
    public bool addSpeed;
    public bool triggered;
    public int timer;
    public GameObject mainScript;
    public GameObject dusiaaa;

    public FollowA3()
    {
        moveSpeed = 0.1f;
        moveSpeedUp = 0.1f;
        addSpeed = true;
    }

    public virtual void Start()
    {
    }

    public virtual void starter()
    {
        callFollow();
        InvokeRepeating("countdown", 1, 1);
        // The 35-second shrink matches the 35 countdown ticks.
        iTween.ScaleTo(burbuls, new Hash {{"x", 0}, {"y", 0}, {"z", 0}, {"time", 35}, {"easetype", "linear"}});
        iTween.MoveTo(burbuls,
            new Hash {{"x", 1.4f}, {"time", 33}, {"easetype", "linear"}, {"islocal", true}});
    }

    /// <summary>
    /// Checks every third tick. The first check that finds the object outside a trigger undoes the
    /// boost. A check inside a trigger restarts the count, so the boost lasts another three ticks.
    /// </summary>
    public virtual void speedUp()
    {
        if (speedTimer < 2)
            speedTimer++;
        else if (!triggered)
        {
            CancelInvoke("speedUp");
            speedTimer = 0;
            // With the defaults, speed returns from 0.2 to 0.1 here.
            moveSpeed = moveSpeed - moveSpeedUp;
            addSpeed = true;
        }
        else
            speedTimer = 0;
    }

    public virtual void Update()
    {
        if (isFollowing)
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            // The start z is rebuilt as -2.5 each frame, so z never drifts more than one frame's
            // step toward -0.05.
            transform.position =
                Vector3.MoveTowards(
                    new Vector3(transform.position.x, transform.position.y, -2.5f),
                    new Vector3(mousePosition.x, mousePosition.y, -0.05f), Time.deltaTime * moveSpeed);
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
            Vector3 currentPos = Input.mousePosition - screenPos;
        }
    }

    public virtual void callFollow()
    {
        isFollowing = true;
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        if (!triggered)
            triggered = true;
        if (addSpeed)
        {
            mainScript.GetComponent<A3>().boo();
            addSpeed = false;
            moveSpeed = moveSpeed + moveSpeedUp;
            InvokeRepeating("speedUp", 1, 1);
        }
    }

    public virtual void OnTriggerExit(Collider col)
    {
        if (triggered)
            triggered = false;
    }

    public virtual void countdown()
    {
        timer++;
        // Ticks start one second after starter, so finishGame fires about 35 seconds after it.
        if (timer == 35)
        {
            CancelInvoke("countdown");
            mainScript.GetComponent<A3>().finishGame();
        }
    }

    public virtual void Main()
    {
    }
}
