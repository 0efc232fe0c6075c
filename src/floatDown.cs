/*
 * Start sends the object down to y -5 at 1 to 1.5 units per second; on arrival iTween calls
 * killIt, which destroys it.
 */
using UnityEngine;

[System.Serializable]
public class floatDown : MonoBehaviour
{
public float randNr;
public void Start () {
randNr=Random.Range(1f,1.5f);
iTween.MoveTo(gameObject, 
		iTween.Hash(
		"name", "dropFood",	
		"speed", randNr,
		"y", -5,
		"easetype", iTween.EaseType.linear,
		"oncomplete", "killIt",
		"oncompletetarget", gameObject
		));
}

public void Update () {

}
public void killIt () {
Destroy(gameObject);
}
public void Main () {

}
}
