/*
 * Keeps this sprite beside anciukas, choosing the offset by anciukas's yaw. A yaw of 87–92 degrees
 * uses the L offsets and turns the sprite to y 0, and 267–272 uses the R offsets and turns it to y
 * 180. At any other yaw only z is pinned to -6.1, so x, y and rotation stay as they were.
 */
using UnityEngine;

[System.Serializable]
public class SpriteFollow : MonoBehaviour
{
    public double offsetXL;
    public double offsetXR;
    public double offsetYL;
    public double offsetYR;
    public double offsetXN;
    public double offsetYN;
    public GameObject anciukas;
    public SpriteFollow() {}
    public virtual void Start() {}
    public virtual void Update()
    {
        // eulerAngles reports y from 0 to 360, so a yaw of -90 reads as 270 and falls in the
        // second band.
        if (this.anciukas.transform.rotation.eulerAngles.y >= 87 && this.anciukas.transform.rotation.eulerAngles.y <= 92)
        {
            {
                var objectPosition = gameObject.transform.position;
                // Example: anciukas at x 2 with offsetXL 0.5 puts the sprite at x 2.5; the double
                // sum is cast to float for the Vector3.
                objectPosition.x = (float)(anciukas.transform.position.x + offsetXL);
                gameObject.transform.position = objectPosition;
            }
            {
                var objectPosition = gameObject.transform.position;
                objectPosition.y = (float)(anciukas.transform.position.y + offsetYL);
                gameObject.transform.position = objectPosition;
            }
            {
                var objectPosition = gameObject.transform.position;
                objectPosition.z = -6.1f;
                gameObject.transform.position = objectPosition;
            }
            {
                // Quaternion and Vector3 are structs, so the angles are edited on copies and
                // written back; only y is replaced.
                var objectRotation = gameObject.transform.rotation;
                var objectAngles = objectRotation.eulerAngles;
                objectAngles.y = 0;
                objectRotation.eulerAngles = objectAngles;
                gameObject.transform.rotation = objectRotation;
            }
            return;
        }
        if (this.anciukas.transform.rotation.eulerAngles.y >= 267 && this.anciukas.transform.rotation.eulerAngles.y <= 272)
        {
            {
                var objectPosition = gameObject.transform.position;
                objectPosition.x = (float)(anciukas.transform.position.x + offsetXR);
                gameObject.transform.position = objectPosition;
            }
            {
                var objectPosition = gameObject.transform.position;
                objectPosition.y = (float)(anciukas.transform.position.y + offsetYR);
                gameObject.transform.position = objectPosition;
            }
            {
                var objectPosition = gameObject.transform.position;
                objectPosition.z = -6.1f;
                gameObject.transform.position = objectPosition;
            }
            {
                var objectRotation = gameObject.transform.rotation;
                var objectAngles = objectRotation.eulerAngles;
                objectAngles.y = 180;
                objectRotation.eulerAngles = objectAngles;
                gameObject.transform.rotation = objectRotation;
            }
            return;
        }
        {
            var objectPosition = gameObject.transform.position;
            objectPosition.z = -6.1f;
            gameObject.transform.position = objectPosition;
        }
    }
}
