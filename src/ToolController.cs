/*
 * Holds the selected tool name that the click scripts read; "none" means no tool.
 */
using System;
using UnityEngine;

[Serializable]
public class ToolController : MonoBehaviour
{
	public string tool = "none";
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
}
