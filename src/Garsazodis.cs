/*
 * Swaps this object's renderer material to the myMaterials entry chosen by changeMaterial, keeping
 * that index in whichOne.
 */
using UnityEngine;
using System.Collections;


public class Garsazodis : MonoBehaviour
{
	
	public int whichOne;
	public Material[] myMaterials;
	
	public virtual IEnumerator Start()
	{
		yield break;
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
