/*
 * Runs the second cut round, which needs three good cuts. The Start coroutine plays the intro and
 * grows vezys3 and vezys4 from zero scale over 2 seconds. It turns clickBlock off after 12
 * seconds. Update raycasts each left click. Every "Good" object that is hit is hidden, so it
 * counts once, and totalCuts decides which line to show. The third cut starts callCut, while
 * earlier cuts run goodClick2. "Bad" hits run badClick. callCut ends by switching on level3 and
 * turning this object off.
 */
using UnityEngine;
using System.Collections;



public class Cuts2 : MonoBehaviour
{
		public GameObject xes;
		public Transform badLine;
		public GameObject vezys;
		public GameObject clickBlock;
		private Vector3 v3;
		public GameObject line1;
		public GameObject line2;
		public GameObject line3;
		public GameObject vezys3;
		public GameObject vezys4;
		public GameObject level3;
		public GameObject varle;
	public AudioSource[] varleAudio;
	/// <summary>
	/// This is the cut counter. As a public field, it starts from the value saved in the scene.
	/// </summary>
	public int totalCuts;



		IEnumerator Start ()
		{
		clickBlock = GameObject.Find("ClickBlock");
		varleAudio = varle.GetComponents<AudioSource> ();
		varle.GetComponent<Animator>().SetTrigger("Intro2");
		varleAudio[3].Play();
		vezys3.SetActive(true);
		vezys4.SetActive(true);
		iTween.ScaleFrom(vezys3, iTween.Hash( "x", 0, "y",0, "z",0, "time", 2, "easetype", "linear"));
		iTween.ScaleFrom(vezys4, iTween.Hash("x", 0, "y",0, "z",0, "time", 2, "easetype", "linear"));
				yield return new WaitForSeconds (12.0f);
				clickBlock.SetActive (false);
		}
	
		void  Update ()
		{
			v3 = Input.mousePosition;
			v3 = Camera.main.ScreenToWorldPoint (v3);
		
			if (Input.GetMouseButtonDown (0)) {
				RaycastHit hit = new RaycastHit ();
				if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
						if (hit.transform.gameObject.name == "Good") {
								hit.transform.gameObject.SetActive (false);
								totalCuts++;
								// Example: the first hit makes totalCuts 1 and shows line1, the
								// second shows line2, and the third or any later hit shows line3.
								if (totalCuts == 1)
										line1.SetActive (true);
								else if (totalCuts == 2)
										line2.SetActive (true);
								else
										line3.SetActive (true);
								if (totalCuts == 3) {
										goodClick ();
										StartCoroutine ("callCut");
								} else
										StartCoroutine ("goodClick2");
						}
						if (hit.transform.gameObject.name == "Bad")
								StartCoroutine ("badClick");
				}
			}
		}


		IEnumerator badClick ()
		{
		clickBlock.SetActive (true);
		// This runs before the first yield, so it uses this frame's v3 x. Because the marker sits
		// under xes, callCut removes it.
		Transform bL = (Transform)Instantiate (badLine, new Vector3 (v3.x, 0.29f, -6), Quaternion.identity);
		bL.transform.parent = xes.transform;
		
		varle.GetComponent<Animator>().SetTrigger("Bad");
		varleAudio[6].Play();

		yield return new WaitForSeconds(3);

		clickBlock.SetActive(false);
	}

	public void goodClick ()
	{

		varle.GetComponent<Animator>().SetTrigger("Good");
		varleAudio[8].Play();
	}

	IEnumerator goodClick2 ()
	{	clickBlock.SetActive(true);
		varle.GetComponent<Animator>().SetTrigger("Good");
		varleAudio[8].Play();
		yield return new WaitForSeconds(1.5f);
		clickBlock.SetActive(false);
	}
	
	IEnumerator callCut ()
	{
		clickBlock.SetActive (true);

		for (int i = xes.transform.childCount-1; i>=0; i--)
		{
			Destroy(xes.transform.GetChild(i).gameObject);
		}
				yield return new WaitForSeconds (2);
		vezys.GetComponent<Animator>().SetTrigger("Cut2");
				this.GetComponent<Animator> ().SetTrigger ("Eat");
		
		
				yield return new WaitForSeconds (2);
		line1.SetActive(false);
		line2.SetActive(false);
		line3.SetActive(false);

		yield return new WaitForSeconds(2);
		varle.GetComponent<Animator>().SetTrigger("Finish");
		varleAudio[2].Play();
		
		
		// With the earlier waits, level3 appears 2 + 2 + 2 + 7.5 = 13.5 seconds after the last
		// cut.
		yield return new WaitForSeconds (7.5f);
		level3.SetActive(true);
		this.gameObject.SetActive (false);
	}
}
