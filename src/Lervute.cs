/*
 * Waits a random 0.1 to 2 seconds after start, then fires the Wiggle trigger once, so instances
 * wiggle out of step.
 */
using UnityEngine;
using System.Collections;



public class Lervute : MonoBehaviour
{
	
	public virtual void Start()
	{
		StartCoroutine_Auto(randomMovement());
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator randomMovement()
	{
		float randNr = Random.Range(0.1f, 2f);
		yield return new WaitForSeconds(randNr);
		gameObject.GetComponent<Animator>().SetTrigger("Wiggle");
	}
}
