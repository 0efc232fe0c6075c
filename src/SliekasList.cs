using UnityEngine;

[System.Serializable]
public class SliekasList : MonoBehaviour
{
/// <summary>
/// Holds a reference only; every lifecycle method here is empty.
/// </summary>
public GameObject mainScript;
public void Start () {

}

public void Update () {

}
public void Main () {

}
}
