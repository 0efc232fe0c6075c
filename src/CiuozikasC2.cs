/*
 * Works like CiuozikasC with different end data. iTween callbacks chain startMoving, the "Lapas"
 * knock-back and stopAnimation. The first "Win" hit sets hasEnded on the Drag2 component of
 * "Script", so the win runs only once. The win uses the "Win2" trigger and source 6, then loads
 * scene 19.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class CiuozikasC2 : MonoBehaviour
{
    public GameObject ciuozikas;
    public GameObject varle;
    public GameObject script;
    public AudioSource[] varleAudio;
    public GameObject logas;
    public AudioState audioScript;
    public CiuozikasC2() {}
    public virtual void Start()
    {
        // playTut uses source 2 and playWin source 6, so varle needs at least seven AudioSources
        // in order.
        varleAudio = varle.GetComponents<AudioSource>();
        audioScript = this.script.GetComponent<AudioState>();
        logas = GameObject.Find("GameLogo");
    }
    public virtual void Update() {}
    public virtual void startMoving()
    {
        iTween.MoveTo(gameObject, new Hash() { {"name", "ciuozMover"}, {"speed", 0.8f}, {"x", 5.5f}, {"easetype", "linear"}, {"oncomplete", "stopAnimation"}, {"oncompletetarget", gameObject}});
    }
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Lapas")
        {
            iTween.MoveTo(gameObject, new Hash() { {"name", "ciuozBouncer"}, {"speed", 1}, {"x", this.gameObject.transform.position.x - 0.5f}, {"easetype", "linear"}, {"oncomplete", "startMoving"}, {"oncompletetarget", gameObject}});
        }
        else
        {
            if (col.tag == "Win" && !GameObject.Find("Script").GetComponent<Drag2>().hasEnded)
            {
                GameObject.Find("Script").GetComponent<Drag2>().hasEnded = true;
                StartCoroutine_Auto(playWin());
            }
        }
    }
    public virtual void stopAnimation()
    {
        this.ciuozikas.GetComponent<Animator>().SetTrigger("Stahp");
    }
    public virtual IEnumerator playTut()
    {
        this.varle.GetComponent<Animator>().SetTrigger("Tut");
        varleAudio[2].Play();
        yield return new WaitForSeconds(4);
        // Clearing the flag 4 seconds after the trigger marks the tutorial clip as finished.
        audioScript.isPlaying = false;
    }
    public virtual IEnumerator playWin()
    {
        GameObject.Find("FinishSound").audio.Play();
        GameObject.Find("WinSound").audio.Play();
        varle.GetComponent<Animator>().SetTrigger("Win2");
        varleAudio[6].Play();
        // The win clip starts at once, and the logo fade comes 9 seconds later.
        yield return new WaitForSeconds(9);
        iTween.FadeTo(logas, 1, 1f);
        yield return new WaitForSeconds(1);
        Application.LoadLevel(19);
    }
}
