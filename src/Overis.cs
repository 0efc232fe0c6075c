/*
 * Keeps in activeCollision the first character of the name of the trigger zone this object
 * overlaps, clearing it on exit; SoundWordGame parses that character as a zone number.
 */
using UnityEngine;


public class Overis : MonoBehaviour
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
		activeCollision = col.transform.gameObject.name.Substring(0, 1);
	}
	
	public virtual void OnTriggerExit( Collider col )
	{
		Debug.Log("COLLISION LEFT");
		activeCollision = string.Empty;
	}
	
	public virtual void OnTriggerStay( Collider col )
	{
		Debug.Log("COLLISION STAY");
		activeCollision = col.transform.gameObject.name.Substring(0, 1);
	}
}
