/*
 * Sorts fish between a left and a right set of slots, with no right or wrong answer. leftFishes
 * and rightFishes mark each slot 1 when it is filled and 0 when it is free. On release, dropObj
 * works out from the fish's start position which slot it came from and frees that slot. It then
 * updates fishes1, fishes2 and both LentelesDuo counters, plays a count clip and puts the fish in
 * the lowest free slot on the other side. Zuvis1Alpha accepts only fish that started at x >= 0,
 * and Zuvis2Alpha only those that started at x <= 0.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;


[System.Serializable]
public class DragFish3 : MonoBehaviour
{
    public GameObject varle;
    public GameObject lentLeft;
    public GameObject lentRight;
    public GameObject clickBlock;
    public GameObject dragObj;
    public object dragObjStart;
    public int fishes1;
    public int fishes2;
    public bool isMouseDown = false;
    public Vector3 startPos;
    public GameObject script3;
    public Vector3 v3;
    public GameObject logas;
    public GameObject skAudioHolder;
    public AudioSource[] skAudio;
    public AudioSource[] varleAudio;
    public Array leftFishes;
    public Array rightFishes;


    /// <summary>
    /// Both counters start at 10, matching the ten filled slots per side that setArrays marks.
    /// </summary>
    public DragFish3()
    {
        this.fishes1 = 10;
        this.fishes2 = 10;
        this.leftFishes = new Array();
        this.rightFishes = new Array();
    }

    public virtual IEnumerator Start()
    {
        this.setArrays();

        // Slot 10 on the left holds a fish, as setArrays set it.
        leftFishes[9] = 1;

        logas = GameObject.Find("GameLogo");
        varleAudio = varle.GetComponents<AudioSource>();
        // skAudio is indexed by a side's new count, so a move that leaves a side with n fish plays
        // skAudio[n - 1]; the holder needs a source for every count reached.
        skAudio = skAudioHolder.GetComponents<AudioSource>();

        iTween.FadeTo(logas, 0, 1.0f);

        yield return new WaitForSeconds(1);

        (varle.GetComponent("Animator") as Animator).SetTrigger("Intro2");

        varleAudio[4].Play();

        yield return new WaitForSeconds(17.5f);

        clickBlock.active = false;

    }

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
                iTween.Stop(dragObj);
            }
        }

        if (Input.GetMouseButtonUp(0) && isMouseDown)
        {
            dropObj();
            isMouseDown = false;
        }

        if (isMouseDown)
            dragObj.transform.position = new Vector3(v3.x, v3.y, -3);
    }

    public virtual void dropObj()
    {
        string collidingWith = dragObj.GetComponent<FishSwim>().collidingWith;
        int type = dragObj.GetComponent<FishSwim>().type;

        int placement = 0;

        // Inverts the layout used below. A slot p of 10 or less sits at y = 2.8 - 0.45p, so for p
        // = 3, y = 1.45, and (-7.3 + 1.45) / 0.45 = -13, which negated is 13, minus 10 gives 3.
        // This recovers the 1-based slot of a fish placed by that layout.
        int pos = (int)Mathf.Round((-7.3f + startPos.y) / 0.45f * -1 - 10);

        // The columns at x = ±3 hold slots 11 to 20, whose y restarts from the top, so 10 is
        // added; the exact comparison matches the x values the placement code writes.
        if (startPos.x == 3 || startPos.x == -3)
        {
            pos += 10;
        }

        if (collidingWith == string.Empty)
        {
            //aplinkui tuscia
            dragObj.transform.position = startPos;
        }
        else
        {
            if (collidingWith == "Zuvis1Alpha")
            {
                if (startPos.x >= 0)
                {
                    // pos - 1 turns the 1-based slot into the array index of the slot being left.
                    rightFishes[pos - 1] = 0;
                    Debug.Log(rightFishes);
                    //aplinkui zuvis1
                    fishes1 += 1;
                    fishes2 -= 1;

                    (lentLeft.GetComponent("LentelesDuo") as LentelesDuo).addOne();
                    (lentRight.GetComponent("LentelesDuo") as LentelesDuo).removeOne();

                    (skAudio[fishes1 - 1]).Play();

                    int spawnY = 0;
                    Vector3 rotation = dragObj.transform.eulerAngles;
                    rotation.y = spawnY;
                    dragObj.transform.eulerAngles = rotation;


                    // Scans for the lowest free slot on the left; placement is 1-based, so index i
                    // maps to slot i + 1.
                    for (var i = 0; i <= 20; i++)
                    {
                        if (object.Equals(leftFishes[i], 0))
                        {
                            placement = i + 1;
                            Debug.Log("Placement nr: " + placement);
                            break;
                        }
                    }

                    Debug.Log("Placement nr: " + placement);

                    leftFishes[placement - 1] = 1;

                    // Slots 1 to 10 go in the column at x = -4 and slots 11 to 20 in the one at x
                    // = -3, each slot 0.45 lower than the last: slot 11 lands at (-3, 2.35, -3),
                    // level with slot 1.
                    if (placement > 10)
                        dragObj.transform.position = new Vector3(-3, 2.8f - ((placement - 10) * 0.45f), -3);
                    else
                        dragObj.transform.position = new Vector3(-4, 2.8f - (placement * 0.45f), -3);
                }
                else
                    //negalima atsiskaityti
                    dragObj.transform.position = startPos;
            }
            else
            {
                if (collidingWith == "Zuvis2Alpha")
                {
                    // Mirrors the Zuvis1Alpha branch: only fish that started at x <= 0 move, and
                    // they are turned to Euler y 180 and placed at x = 4 or 3.
                    if (startPos.x <= 0)
                    {

                        leftFishes[pos - 1] = 0;
                        Debug.Log(leftFishes);

                        //aplinkui zuvis2
                        fishes2 += 1;
                        fishes1 -= 1;

                        (lentRight.GetComponent("LentelesDuo") as LentelesDuo).addOne();
                        (lentLeft.GetComponent("LentelesDuo") as LentelesDuo).removeOne();

                        //audio
                        (skAudio[fishes2 - 1]).Play();

                        int spawnY = 180;

                        Vector3 rotation = dragObj.transform.eulerAngles;
                        rotation.y = spawnY;
                        dragObj.transform.eulerAngles = rotation;

                        for (var i = 0; i <= 20; i++)
                        {
                            if (object.Equals(rightFishes[i], 0))
                            {
                                placement = i + 1;
                                Debug.Log("Placement nr: " + placement);
                                break;
                            }
                        }

                        Debug.Log("Placement nr: " + placement);

                        rightFishes[placement - 1] = 1;

                        if (placement > 10)
                            dragObj.transform.position = new Vector3(3, 2.8f - ((placement - 10) * 0.45f), -3);
                        else
                            dragObj.transform.position = new Vector3(4, 2.8f - (placement * 0.45f), -3);

                    }
                    else
                        //negalima atsiskaityti
                        dragObj.transform.position = startPos;
                }
            }
        }
    }


    /// <summary>
    /// Marks indices 0 to 9 filled and 10 to 19 free on both sides, giving each side twenty slots
    /// with the first ten occupied.
    /// </summary>
    public virtual void setArrays()
    {
        for (var i = 0; i < 10; i++)
        {
            leftFishes[i] = 1;
            rightFishes[i] = 1;
        }

        for (var i = 10; i < 20; i++)
        {
            leftFishes[i] = 0;
            rightFishes[i] = 0;
        }
    }

}
