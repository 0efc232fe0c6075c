/*
 * Follows the cursor and eats the same way as FollowA2, but the tenth eat starts A2.finalStage
 * directly and leaves the display at 10.
 */
using UnityEngine;

[System.Serializable]
public class FollowA22 : MonoBehaviour
{
public GameObject mainScript;
public GameObject points;
public Vector3 mousePosition;
public float moveSpeed = 0.10f;
public int eaten;
public bool isFollowing = false;
public Transform food;
public void Start () {

}

public void Update () {
if(isFollowing==true){
    mousePosition = Input.mousePosition;
	mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

                                            transform.position = Vector3.MoveTowards(new Vector3(transform.position.x, transform.position.y, -2), new Vector3(mousePosition.x, mousePosition.y, -0.05f),  Time.deltaTime * moveSpeed);
	
}


}
public void callFollow () {
isFollowing=true;
}
public void OnTriggerEnter(Collider col) {
		GameObject.Find("EatSound").audio.Play();
	eaten+=1;
	points.GetComponent<TextureChange>().changeSprite(eaten);
		Destroy(col.gameObject);
		Vector3 scale = gameObject.transform.localScale;
		scale.x=scale.x+0.02f;
		scale.y=scale.y+0.02f;
		scale.z=scale.z+0.02f;
		// Starting from scale 1, ten eats give a scale of 1.2.
		gameObject.transform.localScale=scale;
		// The equality test fires once; later eats pass 10 without restarting it. The coroutine
		// runs on this component, so it stops if this object is disabled or destroyed.
		if (eaten==10){
			StartCoroutine(mainScript.GetComponent<A2>().finalStage());
			}
	
}
public void Main () {

}
}
