/*
 * Ends the cover stage when CamZoomer sees nine plays or Next is clicked. It clears the tool,
 * hides this object and Borders, shows DropDown1 and sets the level label.
 */
using System;
using UnityEngine;

[Serializable]
public class CoversControll : MonoBehaviour
{
	public GameObject Borders;
	public GameObject DropDown1;
	public GameObject Next;
	public GameObject Lapas;
	public GameObject Emiter;
	public GameObject LevelNote;
	public int usedCount;
	public CoversControll()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void AllDone()
	{
		Debug.Log("BYE BYE");
		GameObject.Find("ToolController").GetComponent<ToolController>().tool = "none";
		// Once inactive, GameObject.Find no longer returns Covers, which is how Next avoids a
		// second call.
		active = false;
		Borders.active = false;
		DropDown1.active = true;
		LevelNote.guiText.text = "2 Lygis";
	}
	public virtual void Main()
	{
	}
}
