/*
 * Lets a berry be dragged with the mouse. A left press whose ray hits an object with this object's
 * name hides targetUoga, shows innerUoga and makes this object follow the cursor at z = -8. On
 * release, dropObject starts ToolsClicks.totalFinish if a trigger overlap was recorded, or else
 * puts the berry and targetUoga back.
 */
using UnityEngine;

[System.Serializable]
public class UogaDrag : MonoBehaviour {
	
	 public  string myName;
    public  Vector3 startPos;
    public  bool isColliding;
    public GameObject innerUoga;
	public GameObject targetUoga;
	
	 public GameObject mainScript;
	
	
    private bool isMouseDown;   
    private Vector3 v3;
	
	// Use this for initialization
	void Start () {
		myName = gameObject.name;
		startPos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint(v3);	
		
		Debug.Log("HI");
		
		if (Input.GetMouseButtonDown(0)){
			Debug.Log("MouseDown");
			RaycastHit clickHit;
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out clickHit)){
				Debug.Log("Smth hit");
				// Matching is by name, so any object sharing this name starts the drag.
				if (clickHit.transform.gameObject.name == myName){
					Debug.Log("Dat was berry!");
					targetUoga.active = false;
					isMouseDown = true;
					innerUoga.active = true;
				}
			}
			}
			
		if (Input.GetMouseButtonUp(0) && isMouseDown){
				isMouseDown = false;
				dropObject();
			}
		
		if (isMouseDown)
			gameObject.transform.position = new Vector3(v3.x, v3.y, -8);
	}
	
	public void dropObject(){
		innerUoga.active = false;
		// isColliding holds whatever the trigger callbacks set last.
		if (isColliding){
			StartCoroutine( mainScript.GetComponent<ToolsClicks>().totalFinish() );
		}
		else{
			targetUoga.active = true;
			gameObject.transform.position = startPos;
		}
	}
	
	void OnTriggerEnter (Collider col) {
      	Debug.Log("COLLISION");
      	isColliding = true;
      }
	 
     void OnTriggerExit (Collider col) {
       	Debug.Log("COLLISION LEFT");
       	isColliding = false;
       }
	 
     /// <summary>
     /// Sets the flag again each physics step, so it comes back on after Exit if another collider
     /// still overlaps.
     /// </summary>
     void OnTriggerStay (Collider col) {
      	Debug.Log("COLLISION STAY");
      	isColliding = true;
      }

	 
}
