using UnityEngine;

[System.Serializable]
public class SliekasList : MonoBehaviour
{
/// <summary>
/// The fish: a trigger entering the worm starts its FollowDusia.sliekas.
/// </summary>
public GameObject mainScript;
public void Start () {

}

public void Update () {

}
public void OnTriggerEnter (Collider col) {
	FollowDusia followDusia = mainScript.GetComponent<FollowDusia>();
	followDusia.StartCoroutine_Auto(followDusia.sliekas());
}
public void Main () {

}
}
