/*
 * Shows the myMaterials entry at index whichOne on start and whenever changeMaterial picks a new
 * index, which must lie within the array.
 */
using UnityEngine;



public class Pauksciai : MonoBehaviour
{
	
	public int whichOne;
	public Material[] myMaterials;
	
	public virtual void Start()
	{
		Debug.Log("HEY!");
		gameObject.renderer.material = myMaterials[whichOne];
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void changeMaterial( int nr )
	{
		whichOne = nr;
		gameObject.renderer.material = myMaterials[whichOne];
	}
}
