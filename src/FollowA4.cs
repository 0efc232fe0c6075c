/*
 * Moves buoz toward the mouse while isFollowing and advances the progress bar once per second.
 * callFollow starts both. Entering a trigger pauses the countdown and starts A4.playBrr, and
 * leaving it resumes the countdown. Each tick finds the "ProgressBar" object's Timer, grows it one
 * step, and calls finish when timer equals full, which leads to A4.finalFn.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowA4 : MonoBehaviour
{
    public Vector3 mousePosition;
    public float moveSpeed;
    public GameObject mainScript;
    public bool isFollowing;
    public int timer;

    public FollowA4()
    {
        moveSpeed = 0.1f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (isFollowing)
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            // At y 1 or above, the move starts from y 1, so the object can rise at most one
            // frame's step past 1.
            if (transform.position.y < 1)
                transform.position = Vector3.MoveTowards(
                    new Vector3(transform.position.x, transform.position.y, -1),
                    new Vector3(mousePosition.x, mousePosition.y, -1), Time.deltaTime * moveSpeed);
            else
                transform.position =
                    Vector3.MoveTowards(
                        new Vector3(transform.position.x, 1, -1),
                        new Vector3(mousePosition.x, mousePosition.y, -1),
                        Time.deltaTime * moveSpeed);
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
            Vector3 currentPos = Input.mousePosition - screenPos;
        }
    }

    public virtual void callFollow()
    {
        Debug.Log("GOT CALL");
        isFollowing = true;
        InvokeRepeating("countdown", 1, 1);
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        Debug.Log("GOT ENTER");
        if (isFollowing)
        {
            StartCoroutine(mainScript.GetComponent<A4>().playBrr());
            CancelInvoke("countdown");
        }
    }

    public virtual void OnTriggerExit(Collider col)
    {
        Debug.Log("GOT EXIT");
        // The resumed countdown's first tick comes one second after leaving the trigger.
        if (isFollowing)
            InvokeRepeating("countdown", 1, 1);
    }

    public virtual void countdown()
    {
        timer++;
        Timer progressBar = GameObject.Find("ProgressBar").GetComponent<Timer>();
        progressBar.increase();
        // The comparison is exact between an int and a float, so full must be a whole number for
        // the bar to finish.
        if (timer == progressBar.full)
        {
            CancelInvoke("countdown");
            progressBar.finish();
        }
    }

    public virtual void Main()
    {
    }
}
