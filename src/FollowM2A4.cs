/*
 * Aims this object at the mouse cursor like FollowM2A3. The rotation it builds is equal, because a
 * negated angle about Vector3.right is the same turn as the angle about Vector3.left. Unlike
 * FollowM2A3, it zeroes z every following frame, on both sides.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowM2A4 : MonoBehaviour
{
    public Vector3 mousePosition;
    public float moveSpeed;
    public bool isFollowing;

    public FollowM2A4()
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
            // Example: a cursor 50 px right and 50 px down gives atan2 -45°, negated to 45. That
            // yields a 45° turn about +x, and then y is forced to 90.
            float angle = Mathf.Atan2(currentPos.y, currentPos.x) * Mathf.Rad2Deg * -1;
            if (currentPos.x > 0)
            {
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.right);
                Vector3 rightAngles = transform.eulerAngles;
                rightAngles.y = 90;
                transform.eulerAngles = rightAngles;
            } else if (currentPos.x < 0)
            {
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.right);
                Vector3 leftAngles = transform.eulerAngles;
                leftAngles.y = 270;
                transform.eulerAngles = leftAngles;
            }

            // This runs even when currentPos.x is 0, so z is cleared even when the cursor is
            // exactly above or below.
            Vector3 flatAngles = transform.eulerAngles;
            flatAngles.z = 0;
            transform.eulerAngles = flatAngles;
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
