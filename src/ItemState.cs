/*
 * Keeps in activeCollision the first two characters of the name of the trigger zone this item
 * overlaps, clearing it on exit, and grows the item slightly while the mouse hovers over it.
 */
using UnityEngine;


public class ItemState : MonoBehaviour
{
	
	public string activeCollision = string.Empty;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter( Collider col )
	{
		Debug.Log("COLLISION");
		// Substring(0, 2) throws if the zone's name is shorter than two characters.
		activeCollision = col.transform.gameObject.name.Substring(0, 2);
	}
	
	public virtual void OnTriggerExit( Collider col )
	{
		Debug.Log("COLLISION LEFT");
		activeCollision = string.Empty;
	}
	
	public virtual void OnTriggerStay( Collider col )
	{
		Debug.Log("COLLISION STAYING");
		activeCollision = col.transform.gameObject.name.Substring(0, 2);
	}
	
	public virtual void OnMouseEnter()
	{
		gameObject.transform.localScale = gameObject.transform.localScale + (new Vector3(0.01f,0.01f,0.01f));
	}
	
	public virtual void OnMouseExit()
	{
		gameObject.transform.localScale = gameObject.transform.localScale - (new Vector3(0.01f,0.01f,0.01f));
	}
}
