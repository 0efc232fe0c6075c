/*
 * Runs a drag-and-drop sorting round. Update grabs a "Zuvis"-tagged object on press, keeps it
 * under the pointer while held and starts dropObj on release. dropObj checks the trigger reported
 * by the fish's FishSwim against the fish's type. A match moves one from one counter to the other,
 * plays good feedback, shows one of lentLeft and lentRight while hiding the other, and hides the
 * fish. A mismatch runs badFish and sends the fish back. clickBlock is held on during each
 * feedback and cleared afterwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DragFish2 : MonoBehaviour
{
    public GameObject varle;
    public GameObject lentLeft;
    public GameObject lentRight;
    public GameObject clickBlock;
    public GameObject script3;
    public GameObject dragObj;
    public int fishes1;
    public int fishes2;

    public bool isMouseDown = false;
    public Vector3 startPos;
    public Vector3 v3;
    /// <summary>
    /// Indices 4, 5 and 6 are played, so varle needs at least seven AudioSource components.
    /// </summary>
    public AudioSource[] varleAudio;


    public virtual IEnumerator Start()
    {
        varleAudio = varle.GetComponents<AudioSource>();

        // Start overrides any inspector values. Each correct drop moves one between the counters,
        // so their sum stays 17: from 9 and 8, a right drop on Zuvis1Alpha gives 10 and 7.
        fishes1 = 9;
        fishes2 = 8;

        yield return new WaitForSeconds(2);

        (varle.GetComponent("Animator") as Animator).SetTrigger("Intro2");
        varleAudio[4].Play();

        yield return new WaitForSeconds(17.5f);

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
                // Stops the iTween swim so it does not keep moving the held fish.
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

        if (collidingWith == "Zuvis1Alpha")
        {
            if (type == 0)
            {
                // The counts change before the first wait, so a second drop made during this
                // feedback already sees the new values.
                fishes1 += 1;
                fishes2 -= 1;
                yield return new WaitForSeconds(1);
                GameObject.Find("GoodSound").audio.Play();
                clickBlock.active = true;
                (varle.GetComponent("Animator") as Animator).SetTrigger("Correct");
                yield return new WaitForSeconds(1);
                varleAudio[6].Play();
                yield return new WaitForSeconds(3);
                // After a Zuvis1Alpha match lentRight stays showing; the Zuvis2Alpha branch below
                // does the reverse.
                lentLeft.active = false;
                lentRight.active = true;
                dragObj.active = false;
                clickBlock.active = false;
            }
            else if (type == 1)
            {
                yield return new WaitForSeconds(1);
                StartCoroutine(this.badFish());
                dragObj.transform.position = startPos;
            }
        }
        else
        {
            if (collidingWith == "Zuvis2Alpha")
            {
                if (type == 1)
                {
                    fishes2 += 1;
                    fishes1 -= 1;
                    yield return new WaitForSeconds(1);
                    GameObject.Find("GoodSound").audio.Play();
                    clickBlock.active = true;
                    (varle.GetComponent("Animator") as Animator).SetTrigger("Correct");
                    yield return new WaitForSeconds(1);
                    varleAudio[6].Play();
                    yield return new WaitForSeconds(3);
                    lentLeft.active = true;
                    lentRight.active = false;
                    dragObj.active = false;
                    clickBlock.active = false;
                }
                else if (type == 0)
                {
                    yield return new WaitForSeconds(1);
                    StartCoroutine(this.badFish());
                    dragObj.transform.position = startPos;
                }

            }
            else
            {
                // Away from both triggers the fish returns at once, with no feedback and no count
                // change.
                dragObj.transform.position = startPos;
            }
        }

    }


    /// <summary>
    /// Failure feedback for this round uses the "Fail2" trigger and clip 5, and keeps clickBlock on
    /// for about 6.6 seconds.
    /// </summary>
    public virtual IEnumerator badFish()
    {
        GameObject.Find("BadSound").audio.Play();
        clickBlock.active = true;
        (varle.GetComponent("Animator") as Animator).SetTrigger("Fail2");
        yield return new WaitForSeconds(1);
        varleAudio[5].Play();
        yield return new WaitForSeconds(5.6f);
        clickBlock.active = false;
    }

}
