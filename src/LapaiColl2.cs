using UnityEngine;

public class LapaiColl2 : MonoBehaviour
{
	public GameObject mainScript;
	// Use this for initialization
	void  Start ()
	{
		
	}
	
	// Update is called once per frame
	void  Update ()
	{
		
	}
	
	/// <summary>
	/// This uses the same collision filter as LapaiColl but targets Drag2. mainScript must carry a
	/// Drag2 component.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		Debug.Log (col.gameObject.name);
		if (col.gameObject.tag == "Lapas" || col.gameObject.name == "CiuozikasHolder" || col.gameObject.name == "Border" || col.gameObject.name == "Sikna")
			mainScript.GetComponent<Drag2> ().stopTween ();
	}
}
