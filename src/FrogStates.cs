/*
 * Responds to clicks on the frog according to the shared tool. With "none" it plays the jump,
 * triggers Lapas's animation and emits Emiter's particles; sayTool plays its audio; writeTool
 * logs; the scale tools change size by 0.1 per axis. Any other tool name does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class FrogStates : MonoBehaviour
{
	public GameObject Lapas;
	public GameObject Emiter;
	public FrogStates()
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
			GetComponent<Animator>().SetTrigger("PlayJump");
			Lapas.GetComponent<Animator>().SetTrigger("Play");
			// Emit with no argument fires a single burst from the legacy particle emitter.
			Emiter.particleEmitter.Emit();
		}
		else
		{
			if (_tool == "sayTool")
			{
				GetComponent<AudioSource>().Play();
			}
			else
			{
				if (_tool == "writeTool")
				{
					Debug.Log("WRITE: V-A-R-L-Ė");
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
		}
	}
	public virtual void Main()
	{
	}
}
