/*
 * Points this object toward the mouse cursor while isFollowing, without moving it. It takes the
 * cursor's screen offset from the object, turns it into an angle about the x axis, and then forces
 * the y Euler angle to 90 when the cursor is to the right or 270 when it is to the left.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowM2A3 : MonoBehaviour
{
    public Vector3 mousePosition;
    public float moveSpeed;
    public bool isFollowing;

    public FollowM2A3()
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
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
            Vector3 currentPos = Input.mousePosition - screenPos;
            // Example: a cursor 100 px right and 100 px up gives atan2 45°, negated to -45. The
            // next line negates it back and rotates 45° about Vector3.left.
            float angle = Mathf.Atan2(currentPos.y, currentPos.x) * Mathf.Rad2Deg * -1;
            // When the cursor is exactly above or below, neither branch runs and the rotation is
            // left unchanged.
            if (currentPos.x > 0)
            {
                transform.rotation = Quaternion.AngleAxis(angle* -1, Vector3.left);
                Vector3 rightAngles = transform.eulerAngles;
                rightAngles.y = 90;
                transform.eulerAngles = rightAngles;
            } else if (currentPos.x < 0)
            {
                transform.rotation = Quaternion.AngleAxis(angle * -1, Vector3.left);
                Vector3 leftAngles = transform.eulerAngles;
                leftAngles.y = 270;
                transform.eulerAngles = leftAngles;
                // z is zeroed only on the left-hand branch.
                Vector3 flatAngles = transform.eulerAngles;
                flatAngles.z = 0;
                transform.eulerAngles = flatAngles;
            }
        }
    }

    public virtual void callFollow()
    {
        isFollowing = true;
    }

    public virtual void Main()
    {
    }
}
