/*
 * Lets the player drag swimming fish onto one of two target triggers and reacts to the choice.
 * Update grabs a "Zuvis"-tagged object under the pointer on press, keeps it under the pointer
 * while held and starts dropObj on release. dropObj compares the trigger named by the fish's
 * FishSwim with the fish's type. A match plays good feedback, reports the fish's name to
 * Lenteles.checkClick and hides the fish. A mismatch runs badFish and returns the fish, and a drop
 * on neither trigger just returns it. clickBlock is turned on during feedback and off afterwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DragFish : MonoBehaviour
{
    public GameObject varle;
    public GameObject lenteles;
    public GameObject dragObj;
    public int fishes1;
    public int fishes2;
    public GameObject clickBlock;
  
    public bool isMouseDown = false;
    public Vector3 startPos;
    public Vector3 v3;
    public GameObject logas;
    /// <summary>
    /// Indices 0, 1 and 2 are played, so varle needs at least three AudioSource components.
    /// </summary>
    public AudioSource[] varleAudio;


    /// <summary>
    /// clickBlock is cleared only after the one-second pause for the logo fade and the 14.5-second
    /// intro.
    /// </summary>
    public virtual IEnumerator Start()
    {
        logas = GameObject.Find("GameLogo");
        varleAudio = varle.GetComponents<AudioSource>();

        iTween.FadeTo(logas, 0, 1.0f);

        yield return new WaitForSeconds(1);

        (varle.GetComponent("Animator") as Animator).SetTrigger("Intro");

        varleAudio[0].Play();

        yield return new WaitForSeconds(14.5f);

        clickBlock.active = false;

    }

    // Update is called once per frame
    public virtual void Update()
    {

        //If I am holding down the Mouse

        v3 = Input.mousePosition;
        v3 = Camera.main.ScreenToWorldPoint(v3);

        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit = default(RaycastHit);
            if ((Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) && (hit.transform.gameObject.tag == "Zuvis"))
            {
                isMouseDown = true;
                dragObj = hit.transform.gameObject;
                startPos = dragObj.transform.position;
                // Halts the fish's iTween swim so the tween does not keep moving it while it is
                // held.
                iTween.Stop(dragObj);
            }
        }

        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            StartCoroutine(this.dropObj());
            isMouseDown = false;
        }

        if (isMouseDown)
            dragObj.transform.position = new Vector3(v3.x, v3.y, -3);
    }


    public virtual IEnumerator dropObj()
    {
        // The dropped fish and its start, kept for the waits below while another fish may be grabbed.
        GameObject dragObj = this.dragObj;
        Vector3 startPos = this.startPos;
        string collidingWith = dragObj.GetComponent<FishSwim>().collidingWith;
        int type = dragObj.GetComponent<FishSwim>().type;

        // Zuvis1Alpha accepts type 0 and Zuvis2Alpha accepts type 1; a fish of any other type
        // dropped on either trigger stays where it was released.
        if (collidingWith == "Zuvis1Alpha")
        {
            if (type == 0)
            {
                yield return new WaitForSeconds(1);
                GameObject.Find("GoodSound").audio.Play();
                clickBlock.active = true;
                (varle.GetComponent("Animator") as Animator).SetTrigger("Correct");
                yield return new WaitForSeconds(1);
                varleAudio[1].Play();
                yield return new WaitForSeconds(3);
                clickBlock.active = false;
                // The fish's name is handled as a clicked score object's name would be, so it
                // counts only if it matches a name that checkClick handles.
                lenteles.GetComponent<Lenteles>().checkClick(dragObj.name);
                dragObj.active = false;
            }
            else if (type == 1)
            {
                yield return new WaitForSeconds(1);
                StartCoroutine(badFish());
                dragObj.transform.position = startPos;
            }
        }
        else
        {
            if (collidingWith == "Zuvis2Alpha")
            {
                if (type == 1)
                {
                    yield return new WaitForSeconds(1);
                    GameObject.Find("GoodSound").audio.Play();
                    clickBlock.active = true;
                    (varle.GetComponent("Animator") as Animator).SetTrigger("Correct");
                    // In this branch the name is reported before the waits, not after clickBlock
                    // is cleared.
                    lenteles.GetComponent<Lenteles>().checkClick(dragObj.name);
                    yield return new WaitForSeconds(1);
                    varleAudio[1].Play();
                    yield return new WaitForSeconds(3);
                    clickBlock.active = false;
                    dragObj.active = false;
                }
                else
                {
                    if (type == 0)
                    {
                        yield return new WaitForSeconds(1);
                        StartCoroutine(this.badFish());
                        dragObj.transform.position = startPos;
                    }
                }
            }
            else
            {
                // Away from both triggers the fish snaps back at once with no sound.
                dragObj.transform.position = startPos;
            }
        }
    }


    /// <summary>
    /// The fail feedback keeps clickBlock on for about four seconds.
    /// </summary>
    public virtual IEnumerator badFish()
    {
        GameObject.Find("BadSound").audio.Play();
        clickBlock.active = true;
        (varle.GetComponent("Animator") as Animator).SetTrigger("Fail");
        yield return new WaitForSeconds(1);
        varleAudio[2].Play();
        yield return new WaitForSeconds(3);
        clickBlock.active = false;
    }

}
