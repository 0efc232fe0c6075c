/*
 * Turns its object to face the mouse without moving it, and destroys anything that enters its
 * trigger. Facing is worked out from the cursor's offset in screen space.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowM2 : MonoBehaviour
{

    public Vector3 mousePosition;
    public float moveSpeed = 0.1f;
    public bool isFollowing = false;

    public Transform food;

	public virtual void Start()
	{
		callFollow();
	}
	public virtual void Update()
	{
		if (isFollowing)
		{
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			
			Vector3 _screenPos = Camera.main.WorldToScreenPoint(transform.position);
			Vector3 _dif = Input.mousePosition - _screenPos;
			// Negated degrees: an offset of (10, 10) gives -45.
			float _angle = Mathf.Atan2(_dif.y, _dif.x) * Mathf.Rad2Deg * -1;
			
			if(_dif.x > 0)
			{
				transform.rotation = Quaternion.AngleAxis(_angle, Vector3.forward);
				Vector3 rotation = transform.eulerAngles;
				rotation.x = 0;
				transform.eulerAngles = rotation;
			}
			// For a cursor to the left, an offset of (-10, 10) gives 135 after negation, and
			// setting x to 180 flips the object over. With an offset x of exactly 0, neither
			// branch runs and the rotation stays as it was.
			if(_dif.x < 0)
			{
				transform.rotation = Quaternion.AngleAxis(_angle * -1, Vector3.forward);
				
				Vector3 rotation = transform.eulerAngles;
				rotation.x = 180;
				transform.eulerAngles = rotation;
			}

		}
	}
	public virtual void callFollow()
	{
		isFollowing = true;
	}
	/// <summary>
	/// Unity sends this only when a collider here or on the other object is a trigger and one of
	/// them has a Rigidbody.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col)
	{
		Destroy(col.gameObject);
	}
	public virtual void Main()
	{
	}
}
