/*
 * Clicking this object loads scene 18 directly, with no fade.
 */
using System;
using UnityEngine;

[Serializable]
public class ILoad : MonoBehaviour
{
	public ILoad()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void OnMouseDown()
	{
		Application.LoadLevel(18);
	}
	public virtual void Main()
	{
	}
}
