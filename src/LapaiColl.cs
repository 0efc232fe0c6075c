using UnityEngine;

public class LapaiColl : MonoBehaviour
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
	/// On a trigger entry from a "Lapas"-tagged object or one named CiuozikasHolder, Border or
	/// Sikna, this halts the Drag tween on mainScript.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
				Debug.Log (col.gameObject.name);
				if (col.gameObject.tag == "Lapas" || col.gameObject.name == "CiuozikasHolder" || col.gameObject.name == "Border" || col.gameObject.name == "Sikna")
						mainScript.GetComponent<Drag> ().stopTween ();
		}
}
