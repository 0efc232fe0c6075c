using UnityEngine;

public class LapaiCollR : MonoBehaviour
{
	public GameObject mainScript;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Any of the listed tag or names stops the DragR tween. Other colliders are only logged.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		Debug.Log (col.gameObject.name);
		if (col.gameObject.tag == "Lapas" || col.gameObject.name == "CiuozikasHolder" || col.gameObject.name == "Border" || col.gameObject.name == "Sikna")
			mainScript.GetComponent<DragR> ().stopTween ();
	}
}
