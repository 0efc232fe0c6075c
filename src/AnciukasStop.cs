/*
 * When momIsHere is true, checkForMom stops this object's animation and hides the ripple, triggers
 * Hug on anciukas one second later, then Sleep on antis two seconds after that.
 */
using UnityEngine;
using System.Collections;


public class AnciukasStop : MonoBehaviour
{
	
	public bool momIsHere;
	
	public GameObject anciukas;
	public GameObject antis;
	public GameObject ripple;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator checkForMom()
	{
		if (momIsHere)
		{
			gameObject.GetComponent<Animator>().SetTrigger("Stahp");
			ripple.active = false;
			
			yield return new WaitForSeconds(1);
			
			anciukas.GetComponent<Animator>().SetTrigger("Hug");
			
			yield return new WaitForSeconds(2);
			
			antis.GetComponent<Animator>().SetTrigger("Sleep");
		}
	}
}
