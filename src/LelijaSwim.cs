/*
 * Loops this object across the screen with iTween. The lelija string picks the first pass:
 * "center" and "right" travel from the current position to x 12 over 24 and 12 seconds, and any
 * other value starts the full loop at once. Each loop method jumps to x -12, moves to x 12 over 40
 * seconds, and names itself as oncomplete, so the crossing repeats with no end.
 */
using System;
using UnityEngine;

[Serializable]
public class LelijaSwim : MonoBehaviour
{
    public string lelija;

    public virtual void Start()
    {
        startMove();
    }

    public virtual void Update()
    {
    }

    public virtual void startMove()
    {
        // The comparisons are exact and case-sensitive, so null, empty or other values all fall
        // through to moveLeft.
        if (lelija == "center")
            moveCenterStart();
        else if (lelija == "right")
            moveRightStart();
        else
            moveLeft();
    }

    public virtual void moveLeft()
    {
        Vector3 position = gameObject.transform.position;
        position.x = -12;
        gameObject.transform.position = position;
        // With no oncompletetarget, iTween calls the oncomplete method on this same GameObject.
        iTween.MoveTo(gameObject,
            iTween.Hash("x", 12, "time", 40, "easeType", "Linear", "oncomplete", "moveLeft"));
    }

    public virtual void moveCenter()
    {
        Vector3 position = gameObject.transform.position;
        position.x = -12;
        gameObject.transform.position = position;
        iTween.MoveTo(gameObject,
            iTween.Hash("x", 12, "time", 40, "easeType", "Linear", "oncomplete", "moveCenter"));
    }

    public virtual void moveRight()
    {
        Vector3 position = gameObject.transform.position;
        position.x = -12;
        gameObject.transform.position = position;
        iTween.MoveTo(gameObject,
            iTween.Hash("x", 12, "time", 40, "easeType", "Linear", "oncomplete", "moveRight"));
    }

    public virtual void moveCenterStart()
    {
        // This pass keeps the object's current x, so it moves from its placed position without
        // jumping to -12.
        iTween.MoveTo(gameObject,
            iTween.Hash("x", 12, "time", 24, "easeType", "Linear", "oncomplete", "moveCenter"));
    }

    public virtual void moveRightStart()
    {
        iTween.MoveTo(gameObject,
            iTween.Hash("x", 12, "time", 12, "easeType", "Linear", "oncomplete", "moveRight"));
    }

    public virtual void Main()
    {
    }
}
