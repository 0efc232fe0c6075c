/*
 * A tool button that selects its toolName in the shared ToolController and sets the matching
 * cursor. Clicking the selected tool again clears the tool to "none" and restores the system
 * cursor.
 */
using System;
using UnityEngine;

[Serializable]
public class ToolClick : MonoBehaviour
{
	public string toolName = string.Empty;
	public GameObject toolController;
	public Texture2D cursorTextureSay;
	public Texture2D cursorTextureWrite;
	public Texture2D cursorTextureScaleUp;
	public Texture2D cursorTextureScaleDown;
	public CursorMode cursorMode = CursorMode.Auto;
	public Vector2 hotSpot = Vector2.zero;
	public virtual void Start()
	{
		toolController = GameObject.Find("ToolController");
	}
	public virtual void Update()
	{
	}
	public virtual void OnMouseDown()
	{
		Debug.Log("Clicked: " + gameObject.name);
		// Choosing a different tool simply replaces the current one, so only one tool is active at
		// a time.
		if (toolController.GetComponent<ToolController>().tool != toolName)
		{
			toolController.GetComponent<ToolController>().tool = toolName;
			// The four known names each map to their own cursor; any other name still becomes the
			// tool but leaves the cursor unchanged.
			string _toolName = toolName;
			if (_toolName == "sayTool")
			{
				Cursor.SetCursor(cursorTextureSay, hotSpot, cursorMode);
			}
			else
			{
				if (_toolName == "writeTool")
				{
					Cursor.SetCursor(cursorTextureWrite, hotSpot, cursorMode);
				}
				else
				{
					if (_toolName == "scaleUpTool")
					{
						Cursor.SetCursor(cursorTextureScaleUp, hotSpot, cursorMode);
					}
					else
					{
						if (_toolName == "scaleDownTool")
						{
							Cursor.SetCursor(cursorTextureScaleDown, hotSpot, cursorMode);
						}
					}
				}
			}
		}
		else
		{
			// Resets both the tool and the cursor so later clicks on scene objects act as with no
			// tool.
			toolController.GetComponent<ToolController>().tool = "none";
			Cursor.SetCursor(null, Vector2.zero, cursorMode);
		}
	}
	public virtual void Main()
	{
	}
}
