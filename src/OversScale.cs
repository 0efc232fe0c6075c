/*
 * Grows the object by sc on each axis when the mouse enters its collider and takes the same amount
 * off on exit.
 */
using UnityEngine;

[System.Serializable]
public class OversScale : MonoBehaviour{

	public float sc = 0;

	
	public virtual void Start () {
	
	}

	
	public virtual void Update () {
	
	}

	public virtual void OnMouseEnter () {
		gameObject.transform.localScale = gameObject.transform.localScale + new Vector3(sc, sc, sc);
	}

	public virtual void OnMouseExit () {
		gameObject.transform.localScale = gameObject.transform.localScale - new Vector3(sc, sc, sc);
	}
}
