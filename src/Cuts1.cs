/*
 * Runs one click-to-cut round. Update turns each left click into a camera raycast. A hit on an
 * object named "Good" shows line and starts callCut. A hit on one named "Bad" starts badClick,
 * which drops a badLine copy under xes and turns clickBlock off again after 3 seconds. callCut
 * clears xes and plays the cut animations. Then it switches on level2 and turns this object off,
 * 9.5 seconds after the good click.
 */
using UnityEngine;
using System.Collections;



public class Cuts1 : MonoBehaviour
{
		public GameObject xes;
		public Transform badLine;
		public GameObject line;
		public GameObject level2;
		public GameObject clickBlock;
		private Vector3 v3;
	public GameObject varle;
	public AudioSource[] varleAudio;
	public GameObject vezys;

		// Use this for initialization
		void  Start ()
		{
		varleAudio = varle.GetComponents<AudioSource> ();
		clickBlock = GameObject.Find("ClickBlock");
		}
	
		// Update is called once per frame
		void  Update ()
		{
			v3 = Input.mousePosition;
			v3 = Camera.main.ScreenToWorldPoint (v3);
		
			if (Input.GetMouseButtonDown (0)) {
				Debug.Log ("CLICK");

				RaycastHit hit = new RaycastHit ();
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {

						if (hit.transform.gameObject.name == "Good") {
				
								Debug.Log ("GOOD CLICK");
								line.SetActive (true);
				
								goodClick ();
								StartCoroutine ("callCut");
						}
						if (hit.transform.gameObject.name == "Bad") {
				
								Debug.Log ("BAD CLICK");
				
								StartCoroutine ("badClick");

						}

			}

			}
		}

	IEnumerator badClick ()
	{
		clickBlock.SetActive (true);
				// This runs before the first yield, so it uses the v3 from the click's own frame.
				// Parenting the marker under xes lets callCut remove it later.
				Transform bL = (Transform)Instantiate (badLine, new Vector3 (v3.x, 0.29f, -6), Quaternion.identity);
				bL.transform.parent = xes.transform;

		varle.GetComponent<Animator>().SetTrigger("Bad");
		varleAudio[6].Play();
		
		yield return new WaitForSeconds(3);

		clickBlock.SetActive(false);
	}

	public void goodClick ()
	{
		clickBlock.SetActive (true);
		varle.GetComponent<Animator>().SetTrigger("Good");
		varleAudio[8].Play();
			
	}

	IEnumerator callCut ()
	{
		clickBlock.SetActive (true);
		// The loop counts down from the last child, so every marker under xes is destroyed.
		for (int i = xes.transform.childCount-1; i>=0; i--)
		{
			Destroy(xes.transform.GetChild(i).gameObject);
		}
				yield return new WaitForSeconds (2);
		vezys.GetComponent<Animator>().SetTrigger("Cut1");
				this.GetComponent<Animator> ().SetTrigger ("Eat");
		
		
				yield return new WaitForSeconds (2);
		line.SetActive(false);
		varle.GetComponent<Animator>().SetTrigger("Finish");
		varleAudio[2].Play();
		
		
				yield return new WaitForSeconds (5.5f);
				level2.SetActive (true);
		
				// Deactivating the object also stops the coroutines running on it, so this must
				// stay the last step.
				this.gameObject.SetActive (false);
	}
}
