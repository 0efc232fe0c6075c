using UnityEngine;

[System.Serializable]
public class Size : MonoBehaviour
{

	/// <summary>
	/// Set to 1 on start; nothing shown changes it.
	/// </summary>
	public int size;
	public object x, y, z;
	// Use this for initialization
	public void  Start () {
        size = 1;
	}

	// Update is called once per frame
	public void  Update () {
		
	}
}
