/*
 * Handles the scoring step. A click on a "Score"-tagged object, or a fish name passed in by
 * DragFish, goes to checkClick. checkClick plays fail feedback for the fail names and counts the
 * win names. After two wins it activates nextFishes and nextScript, turns clickBlock on and
 * deactivates its own object, which also stops its Update and its coroutines.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lenteles : MonoBehaviour
{
    public GameObject varle;
    public GameObject lenteles2;
    public GameObject nextScript;
    public GameObject nextFishes;
    public GameObject clickBlock;
    public int wonCount;
    public Vector3 v3;
    /// <summary>
    /// Index 8 is played, so varle needs at least nine AudioSource components.
    /// </summary>
    public AudioSource[] varleAudio;


    public virtual IEnumerator Start()
    {
        lenteles2.active = true;
        varleAudio = varle.GetComponents<AudioSource>();

        yield return new WaitForSeconds(1);

        (varle.GetComponent("Animator") as Animator).SetTrigger("Suskaiciuok");
        varleAudio[1].Play();

        yield return new WaitForSeconds(11);

        clickBlock.active = false;

    }

    public virtual void Update()
    {
        v3 = Input.mousePosition;
        v3 = Camera.main.ScreenToWorldPoint(v3);

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit = default(RaycastHit);


            if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (hit.transform.gameObject.tag == "Score"))
            {
                checkClick(hit.transform.gameObject.name);
            }
        }
    }

    public virtual void checkClick(string name)
    {
        if (name == "LeftFail" || name == "RightFail")
        {
            Debug.Log("FAIL");
            StartCoroutine(this.failCount());
        }
        else
        {
            if (name == "LeftWin")
            {
                // Each win also hides its sign, which is found by its path under "Lenteles".
                wonCount += 1;
                (varle.GetComponent("Animator") as Animator).SetTrigger("Good");
                varleAudio[8].Play();

                GameObject.Find("Lenteles/Left").active = false;
            }
            else
            {
                if (name == "RightWin")
                {
                    wonCount += 1;
                    (varle.GetComponent("Animator") as Animator).SetTrigger("Good");
                    varleAudio[8].Play();
                    GameObject.Find("Lenteles/Right").active = false;
                }
            }
        }

        // The check needs exactly 2: LeftWin then RightWin reaches it. It runs after every call,
        // fail names included.
        if (wonCount == 2)
        {
            nextFishes.active = true;
            nextScript.active = true;
            clickBlock.active = true;
            gameObject.active = false;
        }
    }
    public virtual IEnumerator failCount()
    {
        // Fail feedback keeps clickBlock on for 4.5 seconds.
        clickBlock.active = true;
        (varle.GetComponent("Animator") as Animator).SetTrigger("Fail");
        yield return new WaitForSeconds(1);
        varleAudio[3].Play();
        yield return new WaitForSeconds(3.5f);
        clickBlock.active = false;
    }

}
