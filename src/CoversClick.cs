using System;
using UnityEngine;

[Serializable]
public class CoversClick : MonoBehaviour
{
	/// <summary>
	/// A clickable level cover that zooms the camera in and tells the frog where to go.
	/// </summary>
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
		Debug.Log((object)(@"CLICKED: "
			+ name));
		// Runs the coroutine on this cover, so the zoom stops if the cover is destroyed.
		StartCoroutine(((CamZoomer) mainCamera.GetComponent(typeof(CamZoomer))).rezoom(gameObject, (int)1));
		((FrogMover) varle.GetComponent(typeof(FrogMover))).reposition((string)name, (int)1);
	}
	public virtual void setAsUsed()
	{
		this.renderer.material = MaterialON;
	}
	public virtual void Main()
	{
	}
}
