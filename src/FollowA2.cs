/*
 * After callFollow, Update drags the object toward the cursor. Each trigger that enters counts as
 * eaten: its object is destroyed, the count is shown through TextureChange, and scale grows by
 * 0.02 per axis. The tenth eat resets the display to 0 and starts A2.firstStage.
 */
using UnityEngine;

[System.Serializable]
public class FollowA2 : MonoBehaviour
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

                                            // z restarts at -2 every frame, so part of each
                                            // Time.deltaTime * moveSpeed step goes toward z -0.05.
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
		gameObject.transform.localScale=scale;
		if (eaten==10){
			points.GetComponent<TextureChange>().changeSprite(0);
			StartCoroutine(mainScript.GetComponent<A2>().firstStage());
			}
	
}
public void Main () {

}
}
