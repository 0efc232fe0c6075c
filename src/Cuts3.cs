/*
 * Runs the final cut round, which needs four good cuts, and then leaves the scene. Start plays the
 * third intro and grows vezys5 from zero scale over 2 seconds. It turns clickBlock off after 12
 * seconds. Update works as in the earlier rounds: each "Good" hit is hidden and counted, totalCuts
 * picks a line from line1 to line4, the fourth cut starts callCut and earlier cuts run goodClick2.
 * "Bad" hits run badClick. callCut clears the markers, plays the cut and finish, fades the logo in
 * and loads another scene.
 */
using UnityEngine;
using System.Collections;



public class Cuts3 : MonoBehaviour
{
	public GameObject xes;
	public Transform badLine;
	public GameObject vezys;
	private Vector3 v3;
	public GameObject line1;
	public GameObject line2;
	public GameObject line3;
	public GameObject line4;
	public GameObject logas;
	public GameObject clickBlock;
	public GameObject vezys5;
	public int totalCuts;
	public GameObject varle;
	public AudioSource[] varleAudio;




	IEnumerator Start ()
	{
		clickBlock = GameObject.Find("ClickBlock");
		logas = GameObject.Find("GameLogo");
		varleAudio = varle.GetComponents<AudioSource> ();
		varle.GetComponent<Animator>().SetTrigger("Intro3");
		varleAudio[4].Play();
		vezys5.SetActive(true);

		iTween.ScaleFrom(vezys5, iTween.Hash("x", 0, "y",0, "z",0, "time", 2, "easetype", "linear"));
		yield return new WaitForSeconds (12.0f);
		clickBlock.SetActive (false);
	}
	
	void Update ()
	{
		v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint (v3);
		
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit = new RaycastHit ();
			if (Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
				if (hit.transform.gameObject.name == "Good") {
					hit.transform.gameObject.SetActive (false);
					totalCuts++;
					// For example, the fourth hit sets totalCuts to 4, shows line4 and then starts
					// callCut below.
					if (totalCuts == 1)
						line1.SetActive (true);
					else if (totalCuts == 2)
						line2.SetActive (true);
					else if (totalCuts == 3)
						line3.SetActive (true);
					else
						line4.SetActive (true);
					if (totalCuts == 4) {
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
		// This runs before the first yield, so the marker uses this frame's v3 x. It sits under
		// xes so that callCut destroys it.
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
		
		for (int i = xes.transform.childCount-1; i>=0; i--)
		{
			Destroy(xes.transform.GetChild(i).gameObject);
		}
		yield return new WaitForSeconds (2);
		vezys.GetComponent<Animator>().SetTrigger("Cut3");
		this.GetComponent<Animator> ().SetTrigger ("Eat");
		
		
		yield return new WaitForSeconds (2);
		line1.SetActive(false);
		line2.SetActive(false);
		line3.SetActive(false);
		line4.SetActive(false);
		varle.GetComponent<Animator>().SetTrigger("Finish");
		varleAudio[5].Play();
		
		
		yield return new WaitForSeconds (8.5f);
		// iTween.FadeTo raises the logo's alpha to 1 over 1 second. The 2-second wait lets the
		// fade finish before the scene changes.
		iTween.FadeTo(logas,1,1);
		yield return new WaitForSeconds (2);
		// The scene at build index 19 loads 2 + 2 + 8.5 + 2 = 14.5 seconds after the last cut.
		Application.LoadLevel(19);
	}
}
