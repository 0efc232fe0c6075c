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
	/// <summary>
	/// The creature faces the mouse; the X euler angle is set to 0 or 180 so it flips for the left
	/// and right sides.
	/// </summary>
	public virtual void Update()
	{
		if (isFollowing)
		{
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			
			Vector3 _screenPos = Camera.main.WorldToScreenPoint((Vector3)transform.position);
			Vector3 _dif = (Vector3)(Input.mousePosition - _screenPos);
			// The angle is negated and in degrees; on the left side it is negated again before
			// use.
			float _angle = (float)(Mathf.Atan2((float) _dif.y, (float) _dif.x) * 57.29578f * -1);
			
			// When _dif.x is exactly 0 the rotation is left unchanged.
			if(_dif.x > 0)
			{
				transform.rotation = Quaternion.AngleAxis(_angle, Vector3.forward);
				int xAngle = (int) (0);
				Vector3 rez0 = ((Vector3) (transform.eulerAngles));
				float _as0 = rez0.x = xAngle;
				Vector3 rez1 = ((Vector3) (transform.eulerAngles = rez0));
			}
			if(_dif.x < 0)
			{
				transform.rotation = Quaternion.AngleAxis(_angle * -1, Vector3.forward);
				
				int xAngle = (int) (180);
				Vector3 rez0 = ((Vector3) (transform.eulerAngles));
				float _as0 = rez0.x = xAngle;
				Vector3 rez1 = ((Vector3) (transform.eulerAngles = rez0));
			}

		}
	}
	public virtual void callFollow()
	{
		isFollowing = true;
	}
	public virtual void OnTriggerEnter(Collider col)
	{
		// Destroys whatever enters the trigger, not only food.
		Destroy((UnityEngine.Object) col.gameObject);
	}
	public virtual void Main()
	{
	}
}
