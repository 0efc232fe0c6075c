/*
 * Moves its object toward the mouse in world space, starting half a second after Start. Each frame
 * it converts the cursor to world coordinates and steps toward the cursor at moveSpeed units per
 * second.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FollowM : MonoBehaviour
{

    public Vector3 mousePosition;
    public float moveSpeed = 0.1f;
    public bool isFollowing = false;

	public virtual void Start()
	{
		StartCoroutine(callFollow());
	}
	public virtual void Update()
	{
		if (isFollowing)
		{
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			
			// The start point's z is forced to -0.42 and the target's to -0.05, so z also changes
			// while x and y follow the cursor.
			transform.position = Vector3.MoveTowards(new Vector3(transform.position.x, transform.position.y, -0.42f), new Vector3(mousePosition.x, mousePosition.y, -0.05f), Time.deltaTime * moveSpeed);
			
			Vector3 _screenPos = Camera.main.WorldToScreenPoint(transform.position);
			Vector3 _dif = Input.mousePosition - _screenPos;

		}
	}
	public virtual  IEnumerator  callFollow()
	{
		yield return new WaitForSeconds(0.5f);
		isFollowing = true;
	}
	public virtual void Main()
	{
	}
}
