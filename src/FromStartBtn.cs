/*
 * On click, fades the GameLogo object in over one second and waits two seconds. It then destroys
 * the persisted GAMESTATS object, so recorded plays are dropped, and loads scene 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FromStartBtn : MonoBehaviour
{
	public GameObject logas;
	public FromStartBtn()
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
		Destroy(GameObject.Find("GAMESTATS"));
		Application.LoadLevel(0);
	}
	public virtual void Main()
	{
	}
}
