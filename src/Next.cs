/*
 * Moves the scene from its first stage to the interactive one on the first click. It resets the
 * cursor and tool, ends the cover stage, swaps the dropdowns and borders, updates the label and
 * starts the rain.
 */
using System;
using UnityEngine;

[Serializable]
public class Next : MonoBehaviour
{
	public int levelState = 1;
	public GameObject dropdown1;
	public GameObject dropdown2;
	public GameObject borders1;
	public GameObject borders2;
	public GameObject snow;
	public GameObject rain;
	public GameObject LevelNotice;
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void OnMouseDown()
	{
		// Restores the system cursor, since ToolClick may have set a tool cursor.
		Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
		if (levelState == 1)
		{
			// Covers is hidden, so not found, when CamZoomer has already run AllDone.
			if (GameObject.Find("Covers"))
				GameObject.Find("Covers").GetComponent<CoversControll>().AllDone();
			GameObject.Find("ToolController").GetComponent<ToolController>().tool = "none";
			borders1.active = false;
			dropdown1.active = false;
			borders2.active = false;
			dropdown2.active = true;
			// After the increment levelState is 2, so any later click does nothing.
			levelState++;
			LevelNotice.guiText.text = "Interaktyvus lygis";
			rain.active = true;
			// Hides the object named Next, so the button cannot be used again.
			GameObject.Find("Next").active = false;
		}
	}
	public virtual void Main()
	{
	}
}
