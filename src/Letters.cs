/// <summary>
/// Runs the three-word spelling sequence. Each click must hit the letter whose number is one past
/// currentLetter.
/// </summary>
[System.Serializable]
public class Letters : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject varliukasHolder;
    public UnityEngine.GameObject varliukas;
    /// <summary>
    /// The count of correct letters in the current word, reset to 0 between words.
    /// </summary>
    public int currentLetter;
    public UnityEngine.GameObject varpelisSprite;
    public UnityEngine.GameObject metaSprite;
    public UnityEngine.GameObject rugstyneSprite;
    public UnityEngine.GameObject clickBlock;
    public UnityEngine.Vector3 v3;
    public UnityEngine.GameObject varpelis;
    public UnityEngine.GameObject meta;
    public UnityEngine.GameObject rugstyne;
    public UnityEngine.GameObject logas;
    public UnityEngine.AudioSource[] varleAudio;
    public UnityEngine.AudioSource[] varleOp;
    public int currentWord;
    public int lettersNeeded;
    public Letters()
    {
        // The game begins on word 1, which needs 4 letters. nextLevel raises lettersNeeded to 8
        // for word 2.
        currentWord = 1;
        lettersNeeded = 4;
    }
    /// <summary>
    /// Intro sequence. clickBlock stays active until the intro animations and speech have played,
    /// about 24 seconds in all.
    /// </summary>
    public virtual System.Collections.IEnumerator Start()
    {
        logas = UnityEngine.GameObject.Find("GameLogo");
        varleAudio = varliukas.GetComponents<UnityEngine.AudioSource>();
        varleOp = varliukasHolder.GetComponents<UnityEngine.AudioSource>();
        iTween.FadeTo(logas, (float)0, 1f);
        yield return new UnityEngine.WaitForSeconds((float)1);
        ((UnityEngine.Animator)(object)this.varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Intro1");
        varleAudio[0].Play((ulong)0);
        yield return new UnityEngine.WaitForSeconds((float)3);
        ((UnityEngine.Animator)(object)this.metaSprite.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Intro");
        yield return new UnityEngine.WaitForSeconds((float)20);
        clickBlock.active = false;
    }
    public virtual void Update()
    {
        v3 = UnityEngine.Input.mousePosition;
        v3 = UnityEngine.Camera.main.ScreenToWorldPoint(v3);
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            UnityEngine.RaycastHit clickHit = default(UnityEngine.RaycastHit);
            if (UnityEngine.Physics.Raycast(UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition), out clickHit))
            {
                UnityEngine.Debug.Log(clickHit.transform.gameObject.name);
                // Clicks that land on the blocker are ignored, so input is dropped while
                // clickBlock is active.
                if (clickHit.transform.gameObject.name != "ClickBlock")
                {
                    StartCoroutine_Auto(checkHit(clickHit.transform.gameObject.name));
                }
            }
        }
    }
    public virtual System.Collections.IEnumerator checkHit(string target)
    {
        UnityEngine.Debug.Log("target");
        // The clicked object's name must start with a digit giving the letter's order. Otherwise
        // int.Parse throws.
        var s = int.Parse(target.Substring(0, 1));
        UnityEngine.Debug.Log(s);
        if (s == this.currentLetter + 1)
        {
            // Block further clicks until the jump and the word animations finish.
            clickBlock.active = true;
            currentLetter = currentLetter + 1;
            // The integer Range excludes its upper bound, so this gives 0 to 6. varleOp needs at
            // least 7 sources.
            var ss = UnityEngine.Random.Range(0, 7);
            ((UnityEngine.Animator)(object)this.varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Jump");
            varleOp[ss].Play();
            yield return new UnityEngine.WaitForSeconds(0.6f);
            if (this.currentWord == 1)
            {
                ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpM");
                ((TextureChange)(object)this.metaSprite.GetComponent(typeof(TextureChange))).changeSprite(currentLetter);
                ((UnityEngine.Animator)(object)this.meta.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Dip");
                ((UnityEngine.Animator)(object)UnityEngine.GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("MRatilai", currentLetter)).GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Ratilai");
            }
            else
            {
                // Each word has its own holder jump, sprite and "Ratilai" object set. The object
                // name is the prefix plus the letter count, for example "RRatilai3".
                if (this.currentWord == 2)
                {
                    ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpR");
                    ((TextureChange)(object)this.rugstyneSprite.GetComponent(typeof(TextureChange))).changeSprite(currentLetter);
                    ((UnityEngine.Animator)(object)this.rugstyne.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Dip");
                    ((UnityEngine.Animator)(object)UnityEngine.GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("RRatilai", currentLetter)).GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Ratilai");
                }
                else
                {
                    if (this.currentWord == 3)
                    {
                        ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpV");
                        ((TextureChange)(object)this.varpelisSprite.GetComponent(typeof(TextureChange))).changeSprite(currentLetter);
                        ((UnityEngine.Animator)(object)this.varpelis.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Dip");
                        ((UnityEngine.Animator)(object)UnityEngine.GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("VRatilai", currentLetter)).GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Ratilai");
                    }
                }
            }
            // Wait for the letter animation before unblocking and checking for completion.
            yield return new UnityEngine.WaitForSeconds(1.1f);
            clickBlock.active = false;
            // Exact equality ends the word. Only the counter's increment by one per correct pick
            // brings it to this value.
            if (currentLetter == lettersNeeded)
            {
                StartCoroutine_Auto(nextLevel());
            }
        }
        else
        {
            // A wrong pick blocks input for the 3.6 seconds of the wrong-answer reaction.
            clickBlock.active = true;
            ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Wrong");
            varleAudio[1].Play();
            yield return new UnityEngine.WaitForSeconds(3.6f);
            clickBlock.active = false;
        }
    }
    /// <summary>
    /// Plays the word's outro, advances currentWord, then sets up the next word. After word 3 it
    /// loads the end scene.
    /// </summary>
    public virtual System.Collections.IEnumerator nextLevel()
    {
        clickBlock.active = true;
        if (this.currentWord == 1)
        {
            ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Jump");
            varleOp[3].Play();
            yield return new UnityEngine.WaitForSeconds(0.6f);
            ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpM");
            ((UnityEngine.Animator)(object)metaSprite.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Outro");
            yield return new UnityEngine.WaitForSeconds((float)2);
            ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Win1");
            varleAudio[2].Play();
            yield return new UnityEngine.WaitForSeconds((float)8);
        }
        else
        {
            if (this.currentWord == 2)
            {
                ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Jump");
                varleOp[3].Play();
                yield return new UnityEngine.WaitForSeconds(0.6f);
                ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpR");
                ((UnityEngine.Animator)(object)this.rugstyneSprite.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Outro");
                yield return new UnityEngine.WaitForSeconds((float)2);
                ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Win2");
                varleAudio[4].Play();
                yield return new UnityEngine.WaitForSeconds((float)6);
            }
            else
            {
                if (this.currentWord == 3)
                {
                    ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Jump");
                    varleOp[3].Play();
                    yield return new UnityEngine.WaitForSeconds(0.6f);
                    ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpV");
                    ((UnityEngine.Animator)(object)this.varpelisSprite.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Outro");
                    yield return new UnityEngine.WaitForSeconds((float)2);
                    yield return new UnityEngine.WaitForSeconds((float)6);
                }
            }
        }
        // Fade the logo in to cover the scene swap, then fade it out once the next word's objects
        // are active.
        iTween.FadeTo(logas, (float)1, 1f);
        yield return new UnityEngine.WaitForSeconds((float)2);
        // Reset before the next word so the first pick must again be letter 1.
        currentLetter = 0;
        currentWord = currentWord + 1;
        if (currentWord == 2)
        {
            ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpM");
            // Word 3 never reassigns this, so it also needs 8 letters.
            lettersNeeded = 8;
            // Only the current word's objects stay active, so raycasts hit only its letters.
            metaSprite.active = false;
            meta.active = false;
            rugstyneSprite.active = true;
            rugstyne.active = true;
            yield return new UnityEngine.WaitForSeconds((float)1);
            iTween.FadeTo(logas, (float)0, 1f);
            yield return new UnityEngine.WaitForSeconds((float)1);
            ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Intro2");
            varleAudio[3].Play((ulong)0);
            yield return new UnityEngine.WaitForSeconds((float)3);
            ((UnityEngine.Animator)(object)rugstyneSprite.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Intro");
            // Clicks unlock only after the intro for word 2 has played.
            yield return new UnityEngine.WaitForSeconds(19.5f);
            clickBlock.active = false;
        }
        else
        {
            if (this.currentWord == 3)
            {
                ((UnityEngine.Animator)(object)this.varliukasHolder.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("JumpR");
                rugstyneSprite.active = false;
                rugstyne.active = false;
                varpelis.active = true;
                varpelisSprite.active = true;
                yield return new UnityEngine.WaitForSeconds((float)1);
                iTween.FadeTo(logas, (float)0, 1f);
                yield return new UnityEngine.WaitForSeconds((float)1);
                ((UnityEngine.Animator)(object)varliukas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Intro3");
                varleAudio[5].Play((ulong)0);
                yield return new UnityEngine.WaitForSeconds((float)2);
                ((UnityEngine.Animator)(object)varpelisSprite.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Intro");
                yield return new UnityEngine.WaitForSeconds(17.5f);
                clickBlock.active = false;
            }
            else
            {
                // currentWord is 4 here, which is past the last word.
                UnityEngine.Debug.Log("GAME ENDED");
                UnityEngine.Application.LoadLevel(19);
            }
        }
    }
}
