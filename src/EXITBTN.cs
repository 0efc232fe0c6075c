/*
 * On click, fades the GameLogo object in over one second, waits two seconds and loads scene 19.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EXITBTN : MonoBehaviour
{
	public GameObject logas;
	public EXITBTN()
	{
	}
	public virtual void Start()
	{
		logas = GameObject.Find("GameLogo");
	}
	public virtual void Update()
	{
	}
	public virtual  IEnumerator  OnMouseDown()
	{
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel(19);
	}
	public virtual void Main()
	{
	}
}
