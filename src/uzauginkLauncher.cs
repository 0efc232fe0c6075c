using UnityEngine;

[System.Serializable]
public class uzauginkLauncher : MonoBehaviour
{

	

	// Use this for initialization
	public void  Start () {
		
	}
	
	// Update is called once per frame
	public void  Update () {
		
	}

    /// <summary>
    /// Clicking this object loads scene index 13 by build order.
    /// </summary>
    public void  OnMouseDown() {
        Application.LoadLevel(13);
    }
}
