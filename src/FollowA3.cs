using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Mouse follower whose speed rises on contact and drops back later.
/// </summary>
[Serializable]
public class FollowA3 : MonoBehaviour
{
    public UnityEngine.Vector3 mousePosition;
    public float moveSpeed;
    public UnityEngine.GameObject burbuls;
    public bool isFollowing;
    public float moveSpeedUp;
    public int speedTimer;
    public bool addSpeed;
    public bool triggered;
    public int timer;
    public UnityEngine.GameObject mainScript;
    public UnityEngine.GameObject dusiaaa;

    public FollowA3()
    {
        moveSpeed = (float) 0.1;
        moveSpeedUp = (float) 0.1;
        addSpeed = true;
    }

    public virtual void Start()
    {
    }

    public virtual void starter()
    {
        callFollow();
        // Starts a repeating call to countdown, which must exist on this object or the call fails
        // each second.
        InvokeRepeating("countdown", (float) 1, (float) 1);
        iTween.ScaleTo(burbuls, new Hash {{"x", (int) 0}, {"y", (int) 0}, {"z", (int) 0}, {"time", (int) 35}, {"easetype", "linear"}});
        iTween.MoveTo(burbuls,
            new Hash {{"x", 1.4f}, {"time", (int) 33}, {"easetype", "linear"}, {"islocal", true}});
    }

    public virtual void speedUp()
    {
        // speedUp runs every second; after about three ticks with no contact the extra speed is
        // removed.
        if (speedTimer < 2)
            speedTimer++;
        else if (!triggered)
        {
            CancelInvoke("speedUp");
            speedTimer = (int) 0;
            // Undoes the boost from OnTriggerEnter, so with defaults the speed returns from 0.2 to
            // 0.1.
            moveSpeed = moveSpeed - moveSpeedUp;
            addSpeed = true;
        }
        else
            speedTimer = (int) 0;
    }

    public virtual void Update()
    {
        if (isFollowing)
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position =
                Vector3.MoveTowards(
                    new UnityEngine.Vector3(transform.position.x, transform.position.y, (float) -2.5),
                    new UnityEngine.Vector3(mousePosition.x, mousePosition.y, (float) -0.05), Time.deltaTime * moveSpeed);
            UnityEngine.Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
            UnityEngine.Vector3 currentPos = Input.mousePosition - screenPos;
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
        // addSpeed gates the boost so overlapping contacts do not stack speed or repeat invokes.
        if (addSpeed)
        {
            ((A3) mainScript.GetComponent(typeof (A3))).boo();
            addSpeed = false;
            moveSpeed = moveSpeed + moveSpeedUp;
            InvokeRepeating("speedUp", (float) 1, (float) 1);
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
        if (timer == 35)
        {
            CancelInvoke("countdown");
            ((A3) mainScript.GetComponent(typeof (A3))).finishGame();
        }
    }

    public virtual void Main()
    {
    }
}
