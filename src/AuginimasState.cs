/*
 * Component holding one public bool, uzaugintas, with empty lifecycle methods.
 */
using System;
using UnityEngine;

[Serializable]
public class AuginimasState : MonoBehaviour{
	
	public bool uzaugintas;

	public AuginimasState(){
	}

	public virtual void Start() {
	}
	
	public virtual void Update() {
	}

	public virtual void Main() {
	}
}
