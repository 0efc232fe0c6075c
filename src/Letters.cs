/*
 * Runs a three-word letter game. Update raycasts each click, and checkHit accepts only the letter
 * numbered one past currentLetter, animating varliukasHolder and the active word's sprite for it.
 * When currentLetter reaches lettersNeeded, nextLevel plays that word's finish, swaps in the next
 * word's objects and intro, and loads scene 19 after the third word. clickBlock is the shared
 * input lock: each coroutine activates it while animations and audio play and deactivates it
 * afterward, so its timing decides when clicks count.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Letters : MonoBehaviour
{
    public GameObject varliukasHolder;
    public GameObject varliukas;
    public int currentLetter;
    public GameObject varpelisSprite;
    public GameObject metaSprite;
    public GameObject rugstyneSprite;
    public GameObject clickBlock;
    public Vector3 v3;
    public GameObject varpelis;
    public GameObject meta;
    public GameObject rugstyne;
    public GameObject logas;
    public AudioSource[] varleAudio;
    public AudioSource[] varleOp;
    public int currentWord;
    public int lettersNeeded;
    /// <summary>
    /// Play starts on word 1, which needs 4 correct letters.
    /// </summary>
    public Letters()
    {
        currentWord = 1;
        lettersNeeded = 4;
    }
    /// <summary>
    /// Unity runs this Start as a coroutine: it fades the logo out, plays intro 1 and hides
    /// clickBlock about 24 seconds later (1 + 3 + 20), so clicks only count after the intro.
    /// </summary>
    public virtual IEnumerator Start()
    {
        logas = GameObject.Find("GameLogo");
        varleAudio = varliukas.GetComponents<AudioSource>();
        varleOp = varliukasHolder.GetComponents<AudioSource>();
        iTween.FadeTo(logas, 0, 1f);
        yield return new WaitForSeconds(1);
        this.varliukas.GetComponent<Animator>().SetTrigger("Intro1");
        varleAudio[0].Play(0);
        yield return new WaitForSeconds(3);
        this.metaSprite.GetComponent<Animator>().SetTrigger("Intro");
        yield return new WaitForSeconds(20);
        clickBlock.active = false;
    }
    public virtual void Update()
    {
        v3 = Input.mousePosition;
        v3 = Camera.main.ScreenToWorldPoint(v3);
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit clickHit = default(RaycastHit);
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out clickHit))
            {
                Debug.Log(clickHit.transform.gameObject.name);
                // A hit on ClickBlock starts no checkHit, so while it is active it swallows clicks
                // that land on it.
                if (clickHit.transform.gameObject.name != "ClickBlock")
                {
                    StartCoroutine_Auto(checkHit(clickHit.transform.gameObject.name));
                }
            }
        }
    }
    /// <summary>
    /// The clicked object's name must begin with a digit that gives the letter's order. Example:
    /// with currentLetter 2, an object named "3…" is accepted and currentLetter becomes 3, while
    /// any other number plays the wrong reaction.
    /// </summary>
    public virtual IEnumerator checkHit(string target)
    {
        Debug.Log("target");
        var letterNr = int.Parse(target.Substring(0, 1));
        Debug.Log(letterNr);
        if (letterNr == this.currentLetter + 1)
        {
            clickBlock.active = true;
            currentLetter = currentLetter + 1;
            // Integer Range excludes its upper bound, so soundNr is 0 to 6 and varleOp needs at
            // least seven sources.
            var soundNr = Random.Range(0, 7);
            this.varliukas.GetComponent<Animator>().SetTrigger("Jump");
            varleOp[soundNr].Play();
            yield return new WaitForSeconds(0.6f);
            // currentWord chooses which word's sprite, "Dip" animation and ratilai object get the
            // new count; the object name is a prefix plus the count, e.g. "MRatilai3" on word 1.
            if (this.currentWord == 1)
            {
                this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpM");
                this.metaSprite.GetComponent<TextureChange>().changeSprite(currentLetter);
                this.meta.GetComponent<Animator>().SetTrigger("Dip");
                GameObject.Find("MRatilai" + currentLetter).GetComponent<Animator>().SetTrigger("Ratilai");
            }
            else
            {
                if (this.currentWord == 2)
                {
                    this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpR");
                    this.rugstyneSprite.GetComponent<TextureChange>().changeSprite(currentLetter);
                    this.rugstyne.GetComponent<Animator>().SetTrigger("Dip");
                    GameObject.Find("RRatilai" + currentLetter).GetComponent<Animator>().SetTrigger("Ratilai");
                }
                else
                {
                    if (this.currentWord == 3)
                    {
                        this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpV");
                        this.varpelisSprite.GetComponent<TextureChange>().changeSprite(currentLetter);
                        this.varpelis.GetComponent<Animator>().SetTrigger("Dip");
                        GameObject.Find("VRatilai" + currentLetter).GetComponent<Animator>().SetTrigger("Ratilai");
                    }
                }
            }
            // A correct hit keeps input locked about 1.7 seconds in all, and only the word's last
            // letter then starts nextLevel.
            yield return new WaitForSeconds(1.1f);
            clickBlock.active = false;
            if (currentLetter == lettersNeeded)
            {
                StartCoroutine_Auto(nextLevel());
            }
        }
        else
        {
            // A wrong hit locks input for 3.6 seconds while the "Wrong" animation and clip play;
            // currentLetter is left unchanged.
            clickBlock.active = true;
            varliukas.GetComponent<Animator>().SetTrigger("Wrong");
            varleAudio[1].Play();
            yield return new WaitForSeconds(3.6f);
            clickBlock.active = false;
        }
    }
    /// <summary>
    /// clickBlock stays active through the finish and is hidden again only at the end of the next
    /// word's intro. Word 1 ends with Win1 and clip 2, word 2 with Win2 and clip 4.
    /// </summary>
    public virtual IEnumerator nextLevel()
    {
        clickBlock.active = true;
        if (this.currentWord == 1)
        {
            varliukas.GetComponent<Animator>().SetTrigger("Jump");
            varleOp[3].Play();
            yield return new WaitForSeconds(0.6f);
            this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpM");
            metaSprite.GetComponent<Animator>().SetTrigger("Outro");
            yield return new WaitForSeconds(2);
            varliukas.GetComponent<Animator>().SetTrigger("Win1");
            varleAudio[2].Play();
            yield return new WaitForSeconds(8);
        }
        else
        {
            if (this.currentWord == 2)
            {
                varliukas.GetComponent<Animator>().SetTrigger("Jump");
                varleOp[3].Play();
                yield return new WaitForSeconds(0.6f);
                this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpR");
                this.rugstyneSprite.GetComponent<Animator>().SetTrigger("Outro");
                yield return new WaitForSeconds(2);
                varliukas.GetComponent<Animator>().SetTrigger("Win2");
                varleAudio[4].Play();
                yield return new WaitForSeconds(6);
            }
            else
            {
                if (this.currentWord == 3)
                {
                    varliukas.GetComponent<Animator>().SetTrigger("Jump");
                    varleOp[3].Play();
                    yield return new WaitForSeconds(0.6f);
                    this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpV");
                    this.varpelisSprite.GetComponent<Animator>().SetTrigger("Outro");
                    yield return new WaitForSeconds(2);
                    // Word 3 plays no win clip and waits the same 8 seconds in two steps.
                    yield return new WaitForSeconds(6);
                }
            }
        }
        iTween.FadeTo(logas, 1, 1f);
        yield return new WaitForSeconds(2);
        // Resetting before the next word makes checkHit expect letter 1 again.
        currentLetter = 0;
        currentWord = currentWord + 1;
        if (currentWord == 2)
        {
            this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpM");
            // Word 3 keeps this 8, since nothing changes lettersNeeded after this.
            lettersNeeded = 8;
            // Only the current word's objects stay active, so hits and animations reach just that
            // word.
            metaSprite.active = false;
            meta.active = false;
            rugstyneSprite.active = true;
            rugstyne.active = true;
            yield return new WaitForSeconds(1);
            iTween.FadeTo(logas, 0, 1f);
            yield return new WaitForSeconds(1);
            varliukas.GetComponent<Animator>().SetTrigger("Intro2");
            varleAudio[3].Play(0);
            yield return new WaitForSeconds(3);
            rugstyneSprite.GetComponent<Animator>().SetTrigger("Intro");
            yield return new WaitForSeconds(19.5f);
            clickBlock.active = false;
        }
        else
        {
            if (this.currentWord == 3)
            {
                this.varliukasHolder.GetComponent<Animator>().SetTrigger("JumpR");
                rugstyneSprite.active = false;
                rugstyne.active = false;
                varpelis.active = true;
                varpelisSprite.active = true;
                yield return new WaitForSeconds(1);
                iTween.FadeTo(logas, 0, 1f);
                yield return new WaitForSeconds(1);
                varliukas.GetComponent<Animator>().SetTrigger("Intro3");
                varleAudio[5].Play(0);
                yield return new WaitForSeconds(2);
                varpelisSprite.GetComponent<Animator>().SetTrigger("Intro");
                yield return new WaitForSeconds(17.5f);
                clickBlock.active = false;
            }
            else
            {
                // currentWord is 4 here, after the third word's finish.
                Debug.Log("GAME ENDED");
                Application.LoadLevel(19);
            }
        }
    }
}
