/*
 * Spawns food copies at random intervals of 0.2 to 1.5 seconds while generate stays true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dropsGenerator : MonoBehaviour
{
public Transform food;

public bool generate = true;
public IEnumerator Start () {
 while(generate==true) {
yield return new WaitForSeconds(Random.Range(0.2f,1.5f));
 // The integer Range excludes 5, so x is a whole number from -4 to 4.
 Instantiate(food, new Vector3 (Random.Range(-4,5), 5, -2), Quaternion.identity);
	}

}

public void Update () {

}

public void Main () {

}
}
