/*
 * Handles a click on one cover by starting the camera's zoom-in toward it and passing its name to
 * FrogMover. It also swaps in the used material when CamZoomer marks it.
 */
using System;
using UnityEngine;

[Serializable]
public class CoversClick : MonoBehaviour
{
	public GameObject CoversController;
	public GameObject mainCamera;
	public GameObject varle;
	public Material MaterialOFF;
	public Material MaterialON;
	public CoversClick()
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
		Debug.Log("CLICKED: " + name);
		// The coroutine is started on this component, so it stops if this object is disabled or
		// destroyed before the scene loads.
		StartCoroutine(mainCamera.GetComponent<CamZoomer>().rezoom(gameObject, 1));
		varle.GetComponent<FrogMover>().reposition(name, 1);
	}
	public virtual void setAsUsed()
	{
		this.renderer.material = MaterialON;
	}
	public virtual void Main()
	{
	}
}
