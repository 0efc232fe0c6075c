using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FollowFish : MonoBehaviour
{
	public GameObject target;
	public float speed = 0.1f;
	public bool isFollowing = false;

	/// <summary>
	/// The fish waits 3 seconds, then moves toward the target in the XY plane.
	/// </summary>
	public virtual void Start()
	{
		StartCoroutine(callFollow());
	}
	public virtual void Update()
	{
		if (isFollowing)
		{
			// The speed is in world units per second; Z is kept because MoveTowards works on
			// Vector2.
			transform.position = (Vector3)Vector2.MoveTowards((Vector2)transform.position, (Vector2) target.transform.position, (float)(speed * Time.deltaTime));
			Vector3 _diff = (Vector3)(target.transform.position - transform.position);
			// Converts radians to degrees so the fish faces the target.
			float _angle = (float)(Mathf.Atan2((float) _diff.y, (float) _diff.x) * 57.29578f);
			transform.rotation = Quaternion.AngleAxis((float) _angle, Vector3.forward);
		}
	}
	public virtual  IEnumerator  callFollow()
	{
		yield return (object) new WaitForSeconds((float)3);
		isFollowing = true;
	}
	public virtual void Main()
	{
	}
}
