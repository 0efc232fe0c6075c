/*
 * Lets the player drag any object carrying a Contact component and drop it. When that object's
 * trigger reports an overlap, it plays a reaction chosen by Contact.type. clickBlock is set active
 * while a reaction plays and inactive when the clip timings end, and Start holds it through the
 * intro. checkUsed marks which of eight named objects have been dropped with contact. Once all
 * eight have been, playVarleSound starts launchEnding a single time after the current reaction.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Dragger : MonoBehaviour
{

    public GameObject varle;
    public GameObject sraige;
    public GameObject sraigeSounds;
    public GameObject clickBlock;
    public GameObject logas;

    public GameObject Good;
    public GameObject Bad;
    public GameObject VBad;

    public bool isMouseDown;
    public GameObject activeObjectOver;
    public string activeName;
    public Vector3 v3;
    /// <summary>
    /// One slot per name in checkUsed; a slot becomes 1 after a drop with contact and is never
    /// cleared.
    /// </summary>
    public int[] usedCheck = new int[8];

    public AudioSource[] sraigeAudio;
    public AudioSource[] varleAudio;

    public bool hasEnded;
    public bool endingPlayed;
    
    // Use this for initialization
    public IEnumerator Start()
    {
        // The audio arrays are cached before anything indexes them. varleAudio uses 0 for the
        // intro, 1 to 3 for good, 4 and 5 for bad and 6 for the ending.
        logas = GameObject.Find("GameLogo");
        sraigeAudio = sraigeSounds.GetComponents<AudioSource>();
        varleAudio = varle.GetComponents<AudioSource>();
        iTween.FadeTo(logas, 0, 1f);
        

        yield return new WaitForSeconds(2);
        varle.GetComponent<Animator>().SetTrigger("Kalba");
        varleAudio[0].Play();
        
        yield return new WaitForSeconds(16);
        clickBlock.active = false;
    }
    
    public void Update()
    {
        v3 = Input.mousePosition;
        v3 = Camera.main.ScreenToWorldPoint(v3);

        if (Input.GetMouseButtonDown(0)) {
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
                // Only objects with a Contact component can be picked up; other clicks start no
                // drag.
                if (hit.transform.gameObject.GetComponent<Contact>()) {
                    isMouseDown = true;
                    activeObjectOver = hit.transform.gameObject;
                    activeName = activeObjectOver.name;
                    sraige.GetComponent<Animator>().SetTrigger("Wait");
                }
            }
        }
        // Release only counts when a drag started, so a stray mouse-up does nothing.
        if (Input.GetMouseButtonUp(0) && isMouseDown) {
            isMouseDown = false;
            clickBlock.active = true;
            StartCoroutine(simDrop());
        }
        // Only x and y follow the cursor; the dragged object keeps its own z.
        if (isMouseDown)
            activeObjectOver.transform.position = new Vector3(v3.x, v3.y, activeObjectOver.transform.position.z);
    }
    
    /// <summary>
    /// Reads isColliding at the moment of release. A hit waits 9 s for good or 6 s otherwise, then
    /// clears isColliding, while playVarleSound clears clickBlock. A miss plays UnWait and unblocks
    /// after 1 s.
    /// </summary>
    public IEnumerator simDrop() {
        if (activeObjectOver.GetComponent<Contact>().isColliding) {

            checkUsed();
            string activeType = activeObjectOver.GetComponent<Contact>().type;

            if(activeType == "good") {
                sraige.GetComponent<Animator>().SetTrigger("Good");
                playSraigeSound("good");
                StartCoroutine(playVarleSound("good"));
				yield return new WaitForSeconds(9);
            }
            else if(activeType == "bad") {
                sraige.GetComponent<Animator>().SetTrigger("Bad");
                playSraigeSound("bad");
                StartCoroutine(playVarleSound("bad"));
				yield return new WaitForSeconds(6);
            }
            else if (activeType == "verybad") {
                sraige.GetComponent<Animator>().SetTrigger("Bad");
                playSraigeSound("bad");

                StartCoroutine(playVarleSound("bad"));
				yield return new WaitForSeconds(6);
            }
            
            

            activeObjectOver.GetComponent<Contact>().isColliding = false;
        } else {
            sraige.GetComponent<Animator>().SetTrigger("UnWait");
            
            yield return new WaitForSeconds(1);
			clickBlock.active = false;
        }
    }

    /// <summary>
    /// Names not listed leave the array unchanged, and repeats rewrite the same 1. So hasEnded
    /// turns true on the drop that fills the last of the eight slots.
    /// </summary>
    public void checkUsed() {

        switch (activeName) {
            case "Dilgele":
                usedCheck[0] = 1;
                break;
            case "Garstycia":
                usedCheck[1] = 1;
                break;
            case "Kerpe":
                usedCheck[2] = 1;
                break;
            case "Kietis":
                usedCheck[3] = 1;
                break;
            case "Pelynas":
                usedCheck[4] = 1;
                break;
            case "Papartis":
                usedCheck[5] = 1;
                break;
            case "Piene":
                usedCheck[6] = 1;
                break;
            case "Zemuoge":
                usedCheck[7] = 1;
                break;
        }

        if (usedCheck[0] == 1 && usedCheck[1] == 1 && usedCheck[2] == 1 && usedCheck[3] == 1 && usedCheck[4] == 1 && usedCheck[5] == 1 && usedCheck[6] == 1 && usedCheck[7] == 1 && !hasEnded)
            hasEnded = true;
    }

    /// <summary>
    /// Holds clickBlock for 1 + 22 s around the ending clip.
    /// </summary>
    public IEnumerator launchEnding() {
        clickBlock.active = true;
        yield return new WaitForSeconds(1);
        Debug.Log("ALL TRIED");
        varle.GetComponent<Animator>().SetTrigger("Pabaiga");
        varleAudio[6].Play();
        yield return new WaitForSeconds(22);
	    clickBlock.active = false;
    }

    /// <summary>
    /// Good waits 4 + 1.3 s, plays a clip, then waits 5.6 s for clip 1 or 4 s for clips 2 and 3
    /// before unblocking: 10.9 or 9.3 s in all. Bad takes 4 + 1.3 + 3.6 = 8.9 s.
    /// </summary>
    public IEnumerator playVarleSound(string type) {
        yield return new WaitForSeconds(4);

        int nr = 0;

        if (type == "good") {
            // Random.Range with ints excludes the upper bound, so nr is 1, 2 or 3; in the bad
            // branch Range(4, 6) gives 4 or 5.
            nr = Random.Range(1, 4);
            varle.GetComponent<Animator>().SetTrigger("Gerai_"+nr);
            yield return new WaitForSeconds(1.3f);

            varleAudio[nr].Play();

            if(nr == 1)
				yield return new WaitForSeconds(5.6f);
            else if (nr == 2)
				yield return new WaitForSeconds(4f);
			else if(nr == 3)
				yield return new WaitForSeconds(4f);
			clickBlock.active = false;

        } else if (type == "bad") {
            varle.GetComponent<Animator>().SetTrigger("Blogai");
            yield return new WaitForSeconds(1.3f);
            nr = Random.Range(4, 6);   
            varleAudio[nr].Play();
            yield return new WaitForSeconds(3.6f);
			clickBlock.active = false;
        } 

        // Setting endingPlayed right after starting launchEnding keeps later drops from starting
        // it again.
        if (hasEnded && !endingPlayed) {
            StartCoroutine(launchEnding());
            endingPlayed = true;
        }

        

    }

    public void playSraigeSound(string type) {
        int nr = 0;
        if (type == "good") {
            // sraigeAudio uses 0 or 1 for good and 2 or 3 for bad.
            nr = Random.Range(0, 2);
            sraigeAudio[nr].Play();
        } else if (type == "bad") {
            nr = Random.Range(2, 4);
            sraigeAudio[nr].Play();
        }
    }
}
