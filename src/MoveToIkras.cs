/*
 * Moves this object with iTween under the tween name "fishMover" and faces it by side. startMove
 * heads to (0, 2). reverseMove stops its tweens, retreats outward, and resumes startMove through
 * iTween's oncomplete. resetPos returns to the position recorded in Start. A trigger entering the
 * object plays its audio and starts A1.ikrasCatch on mainScript.
 */
using UnityEngine;
[System.Serializable]
public class MoveToIkras : MonoBehaviour
{
public GameObject mainScript;
public string side;
public Vector3 startPos;
public void Start () {
startPos=gameObject.transform.position;
}

public void Update () {

}
public void startMove() {
// Speed is in units per second, so a 4-unit trip takes 2 seconds at 2 and about 6.7 seconds at
// 0.6.
float speedRate = Random.Range (0.6f, 2f);
	if(side=="left"){
	Vector3 angles = gameObject.transform.rotation.eulerAngles;
	angles.y=0;
	gameObject.transform.rotation=Quaternion.Euler(angles);
	}else if (side=="right"){
	Vector3 angles = gameObject.transform.rotation.eulerAngles;
	angles.y=180;
	gameObject.transform.rotation=Quaternion.Euler(angles);
	}

	// Only x and y are set, so z is kept; a side other than "left" or "right" still moves,
	// unrotated.
	iTween.MoveTo(gameObject, 
		iTween.Hash(
		"name", "fishMover",	
		"speed", speedRate,
		"x", 0,
		"y", 2,
		"easetype", iTween.EaseType.linear		
		));
}
public void reverseMove() {
// Stops every iTween on the object so the retreat does not run alongside the approach.
iTween.Stop(gameObject);
	if(side=="left"){	
	Vector3 angles = gameObject.transform.rotation.eulerAngles;
	angles.y=180;
	gameObject.transform.rotation=Quaternion.Euler(angles);
	iTween.MoveTo(gameObject, 
		iTween.Hash(
		"name", "fishMover",	
		"speed", 2,
		"x", gameObject.transform.position.x-Random.Range(1f,3f),
		"y", gameObject.transform.position.y-Random.Range(-2f,2f),
		"easetype", iTween.EaseType.easeOutQuad,
		"oncomplete", "startMove",
		"oncompletetarget", gameObject
		));
	
	}else if (side=="right"){
	Vector3 angles = gameObject.transform.rotation.eulerAngles;
	angles.y=0;
	gameObject.transform.rotation=Quaternion.Euler(angles);
		iTween.MoveTo(gameObject, 
		iTween.Hash(
		"name", "fishMover",	
		"speed", 2,
	    "x", gameObject.transform.position.x+Random.Range(1f,3f),
		"y", gameObject.transform.position.y-Random.Range(-2f,2f),
		"easetype", iTween.EaseType.easeOutQuad,
		"oncomplete", "startMove",
		"oncompletetarget", gameObject
		));
	}




}
public void resetPos() {
	if(side=="left"){	
	Vector3 angles = gameObject.transform.rotation.eulerAngles;
	angles.y=180;
	gameObject.transform.rotation=Quaternion.Euler(angles);
	
	// There is no oncomplete, so the object stays at startPos once it arrives.
	iTween.MoveTo(gameObject, 
		iTween.Hash(
		"name", "fishMover",	
		"speed", 2,
		"x", startPos.x,
		"y", startPos.y,
		"easetype", iTween.EaseType.easeOutQuad
		));

	}else if (side=="right"){
	Vector3 angles = gameObject.transform.rotation.eulerAngles;
	angles.y=0;
	gameObject.transform.rotation=Quaternion.Euler(angles);
	
		iTween.MoveTo(gameObject, 
		iTween.Hash(
		"name", "fishMover",	
		"speed", 2,
	    "x", startPos.x,
		"y", startPos.y,
		"easetype", iTween.EaseType.easeOutQuad
		));

	}


}
public void OnTriggerEnter(Collider col) {
	gameObject.audio.Play();
	StartCoroutine(mainScript.GetComponent<A1>().ikrasCatch());
	
}

public void Main () {

}
}
