using UnityEngine;

public class LapaiColl2R : MonoBehaviour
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
	/// This uses the same name and tag filter, but calls stopTween on Drag2R. mainScript must hold
	/// that component.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		Debug.Log (col.gameObject.name);
		if (col.gameObject.tag == "Lapas" || col.gameObject.name == "CiuozikasHolder" || col.gameObject.name == "Border" || col.gameObject.name == "Sikna")
			mainScript.GetComponent<Drag2R> ().stopTween ();
	}
}
