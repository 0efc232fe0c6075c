/*
 * While isFollowing, moves this object toward target at speed units per second, turns it to face
 * the target, and sets dusia2's local z angle to 30 or 150 depending on which side the target is
 * on. callFollow enables this after one second.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Fol : MonoBehaviour
{
    public GameObject target;
    public float speed;
    public GameObject bubble;
    public GameObject dusia2;
    public bool isFollowing;

    public Fol()
    {
        speed = 0.1f;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (isFollowing)
        {
            // Vector2.MoveTowards drops z, so the position written back has z 0.
            transform.position = Vector2.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
            Vector3 dir = target.transform.position - transform.position;
            float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // When dir.x is exactly 0, neither branch runs and the previous rotation stays.
            if (dir.x > 0)
            {
                gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                dusia2.transform.localEulerAngles = new Vector3(0, 270, 30);
            } else if (dir.x < 0)
            {
                gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                dusia2.transform.localEulerAngles = new Vector3(0, 270, 150);
            }

            // Resets bubble's world rotation every frame so it stays unrotated whatever this
            // object's rotation is.
            bubble.transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    public virtual IEnumerator callFollow()
    {
        yield return new WaitForSeconds(1);
        isFollowing = true;
    }

    public virtual void Main()
    {
    }
}
