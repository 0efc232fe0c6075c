/*
 * Walks this object along the iTween path antPath in a loop: after delayTime seconds it starts a
 * 20-second linear move, and iTween's oncomplete message calls restartAnt, which snaps back to the
 * start position and walks again.
 */
using UnityEngine;
using System.Collections;


public class Skruzde : MonoBehaviour
{
	
	public float delayTime;
	public Vector3 startPos;
	
	public virtual void Start()
	{
		startPos = gameObject.transform.position;
		StartCoroutine_Auto(delayStart());
	}
	
	public virtual void Update()
	{
	}
	
	public virtual IEnumerator delayStart()
	{
		yield return new WaitForSeconds(delayTime);
		walkAnt();
	}
	
	public virtual void walkAnt()
	{
		Hashtable hash = new Hashtable();
		hash["path"] = iTweenPath.GetPath("antPath");
		hash["time"] = 20;
		hash["orienttopath"] = true;
		hash["EaseType"] = "linear";
		hash["oncomplete"] = "restartAnt";
		iTween.MoveTo(gameObject, hash);
	}
	
	public virtual void restartAnt()
	{
		gameObject.transform.position = startPos;
		walkAnt();
	}
}
