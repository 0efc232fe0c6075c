/*
 * Keeps a fish swimming back and forth on x between -2 and 2 with chained iTween moves. It also
 * records the name of the trigger it last entered, which the drag scripts read.
 */
using UnityEngine;

[System.Serializable]
public class FishSwim : MonoBehaviour
{
    public string facing;
    public string collidingWith;
    public int type;

    public FishSwim()
    {
        this.collidingWith = string.Empty;
    }

    public virtual void Start()
    {
        startMove();
    }

    public virtual void Update()
    {
    }
    /// <summary>
    /// Any facing other than "left" starts the fish moving right.
    /// </summary>
    public virtual void startMove()
    {
        if (facing == "left")
            moveLeft();
        else
            moveRight();
    }



    public virtual void moveLeft()
    {
        facing = "left";

        int spawnY = 180;

        Quaternion rot = gameObject.transform.rotation;
        rot.y = spawnY;
        gameObject.transform.rotation = rot;


        // The int overload of Random.Range excludes its upper bound, so each leg takes 6 to 10
        // whole seconds; oncomplete starts the opposite leg, so the loop runs until iTween.Stop
        // halts it.
        iTween.MoveTo(gameObject, iTween.Hash(
       "x", -2,
       "time", Random.Range(6,11),
       "easeType", "easeInOutSine",
       "oncomplete", "moveRight"
      ));
    }

    public virtual void moveRight()
    {
        facing = "right";

        int spawnY = 0;

        Quaternion rot = gameObject.transform.rotation;
        rot.y = spawnY;
        gameObject.transform.rotation = rot;

        iTween.MoveTo(gameObject, iTween.Hash(
       "x", 2,
       "time", Random.Range(6,11),
       "easeType", "easeInOutSine",
       "oncomplete", "moveLeft"
      ));
    }

    public virtual void OnTriggerEnter(Collider col)
    {
        collidingWith = col.gameObject.name;
    }

    public virtual void OnTriggerExit(Collider col)
    {
        collidingWith = string.Empty;
    }
}
