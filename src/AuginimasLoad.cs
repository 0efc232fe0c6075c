/*
 * Loads scene index 13 when this object's collider is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class AuginimasLoad : MonoBehaviour{
	public AuginimasLoad(){
	}

	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnMouseDown() {
		Application.LoadLevel(13);
	}
	
	public virtual void Main() {
	}
}
