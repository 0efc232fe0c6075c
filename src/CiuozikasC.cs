[System.Serializable]
public class CiuozikasC : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject ciuozikas;
    public UnityEngine.GameObject varle;
    public UnityEngine.GameObject script;
    public UnityEngine.AudioSource[] varleAudio;
    public UnityEngine.GameObject logas;
    public AudioState audioScript;
    public CiuozikasC() {}
    public virtual void Start()
    {
        varleAudio = varle.GetComponents<UnityEngine.AudioSource>();
        audioScript = (AudioState)((AudioState)this.script.GetComponent(typeof(AudioState)));
        logas = UnityEngine.GameObject.Find("GameLogo");
    }
    public virtual void Update() {}
    public virtual void startMoving()
    {
        // A linear move to x 5.5 at speed 0.8. When it completes, stopAnimation ends the sliding
        // animation.
        iTween.MoveTo(gameObject, new Boo.Lang.Hash() { {"name", "ciuozMover"}, {"speed", 0.8f}, {"x", 5.5f}, {"easetype", "linear"}, {"oncomplete", "stopAnimation"}, {"oncompletetarget", gameObject}});
    }
    public virtual void OnTriggerEnter(UnityEngine.Collider col)
    {
        // Holds true, so the check below passes only while Drag.hasEnded is still false.
        bool notYet = true;
        if (col.tag == "Lapas")
        {
            // A "Lapas" obstacle knocks the slider back 0.5 in x. startMoving then resumes the run
            // toward 5.5.
            iTween.MoveTo(gameObject, new Boo.Lang.Hash() { {"name", "ciuozBouncer"}, {"speed", 1}, {"x", this.gameObject.transform.position.x - 0.5f}, {"easetype", "linear"}, {"oncomplete", "startMoving"}, {"oncompletetarget", gameObject}});
        }
        else
        {
            // The hasEnded flag makes the win run once even if the finish trigger fires again.
            if (col.tag == "Win" && ((Drag)UnityEngine.GameObject.Find("Script").GetComponent(typeof(Drag))).hasEnded != notYet)
            {
                ((Drag)UnityEngine.GameObject.Find("Script").GetComponent(typeof(Drag))).hasEnded = true;
                StartCoroutine_Auto(playWin());
            }
        }
    }
    public virtual void stopAnimation()
    {
        ((UnityEngine.Animator)(object)this.ciuozikas.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Stahp");
    }
    public virtual System.Collections.IEnumerator playTut()
    {
        ((UnityEngine.Animator)(object)this.varle.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Tut");
        varleAudio[2].Play();
        yield return new UnityEngine.WaitForSeconds((float)4);
        audioScript.isPlaying = false;
    }
    /// <summary>
    /// Plays the finish sounds and the win reaction, fades the logo in, then loads scene 11 after
    /// about 10 seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator playWin()
    {
        UnityEngine.GameObject.Find("FinishSound").audio.Play();
        UnityEngine.GameObject.Find("WinSound").audio.Play();
        ((UnityEngine.Animator)(object)varle.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Win");
        yield return new UnityEngine.WaitForSeconds((float)1);
        // varleAudio needs at least 5 sources for this index.
        varleAudio[4].Play();
        yield return new UnityEngine.WaitForSeconds((float)8);
        iTween.FadeTo(logas, (float)1, 1f);
        yield return new UnityEngine.WaitForSeconds((float)1);
        UnityEngine.Application.LoadLevel(11);
    }
}
