/*
 * Records the name of the trigger this object overlaps, which A5.dropObject compares with "Varle"
 * on release.
 */
using System;
using UnityEngine;

[Serializable]
public class Muse : MonoBehaviour{
	public string collidingWith;
	
	public Muse(){
		collidingWith = string.Empty;
	}

	public virtual void Start() {
	}
	
	public virtual void Update() {
	}
	
	public virtual void OnTriggerEnter(Collider col) {
		collidingWith = col.gameObject.transform.name;
	}
	
	/// <summary>
	/// Exit clears the name even if another trigger still overlaps, until OnTriggerStay writes it
	/// again.
	/// </summary>
	public virtual void OnTriggerExit(Collider col) {
		collidingWith = string.Empty;
	}
	
	public virtual void OnTriggerStay(Collider col) {
		collidingWith = col.gameObject.transform.name;
	}

	public virtual void Main() {
	}
}
