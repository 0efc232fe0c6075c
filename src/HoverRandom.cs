/*
 * Starts the Hover animation at a random normalized time, so that copies animate out of step.
 */
using System;
using UnityEngine;

[Serializable]
public class HoverRandom : MonoBehaviour{
	public HoverRandom(){
	}

	public virtual void Start() {
		base.gameObject.GetComponent<Animator>().Play("Hover", 0, UnityEngine.Random.Range(0f, 1f));
	}
	
	public virtual void Update() {
	}

	public virtual void Main() {
	}
}
