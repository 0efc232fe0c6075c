/*
 * Scales its object on click according to the shared ToolController tool. For example, scaleUpTool
 * turns a scale of (1,1,1) into (1.1,1.1,1.1), and scaleDownTool reverses it; with "none" it only
 * logs.
 */
using System;
using UnityEngine;

[Serializable]
public class EnlargeObject : MonoBehaviour
{
	public EnlargeObject()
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
		Debug.Log("Clicked: " + gameObject.name);
		string _tool = GameObject.Find("ToolController").GetComponent<ToolController>().tool;
		if (_tool == "none")
		{
			Debug.Log("Animate");
		}
		else
		{
			if (_tool == "scaleUpTool")
			{
				transform.localScale = transform.localScale + new Vector3(0.1f, 0.1f, 0.1f);
			}
			else
			{
				if (_tool == "scaleDownTool")
				{
					transform.localScale = transform.localScale - new Vector3(0.1f, 0.1f, 0.1f);
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}
