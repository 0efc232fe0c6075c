/*
 * Makes its object chase target in the XY plane after a three-second delay, turning so that its
 * local x axis points at the target.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FollowFish : MonoBehaviour
{
	public GameObject target;
	/// <summary>
	/// Movement per frame is speed times the frame time, so 0.1 covers 0.1 units in one second.
	/// </summary>
	public float speed = 0.1f;
	public bool isFollowing = false;

	public virtual void Start()
	{
		StartCoroutine(callFollow());
	}
	public virtual void Update()
	{
		if (isFollowing)
		{
			// The speed is in world units per second; z becomes 0 because MoveTowards works on
			// Vector2.
			transform.position = (Vector3)Vector2.MoveTowards((Vector2)transform.position, (Vector2) target.transform.position, speed * Time.deltaTime);
			// The direction is measured after the move; once the fish reaches the target the
			// difference is zero, and Atan2(0, 0) gives an angle of 0, so it faces along +x.
			Vector3 diff = target.transform.position - transform.position;
			float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
			transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
	}
	public virtual  IEnumerator  callFollow()
	{
		yield return new WaitForSeconds(3);
		isFollowing = true;
	}
	public virtual void Main()
	{
	}
}
