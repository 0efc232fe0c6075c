using UnityEngine;

[System.Serializable]
public class Contact : MonoBehaviour
{

    public string type;
    /// <summary>
    /// True while any trigger overlaps; one exit clears it even if another collider still overlaps.
    /// </summary>
    public bool isColliding;
 
    // Use this for initialization
    public void Start()
    {
        
    }

	// Update is called once per frame
    public void Update()
    {

    }
 
    public void OnTriggerEnter(Collider col)
    {
        Debug.Log("COLLISION");
        isColliding = true;
    }

     public void OnTriggerExit(Collider col) {
         Debug.Log("COLLISION LEFT");
         isColliding = false;
     }
}
