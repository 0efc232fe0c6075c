/*
 * Moves this object along x with iTween and reacts to trigger hits. startMoving and stopAnimation
 * run as iTween oncomplete callbacks, so a "Lapas" hit runs bouncer, then mover, then the "Stahp"
 * trigger once x 5.5 is reached. A "Win" hit sets hasEnded on the Drag component of the "Script"
 * object, which is shared state that keeps the win sequence from running twice, then plays it and
 * loads scene 11.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class CiuozikasC : MonoBehaviour
{
    public GameObject ciuozikas;
    public GameObject varle;
    public GameObject script;
    public AudioSource[] varleAudio;
    public GameObject logas;
    public AudioState audioScript;
    public CiuozikasC() {}
    public virtual void Start()
    {
        // Sources are used by index: playTut plays source 2 and playWin plays source 4, so varle
        // needs at least five AudioSources in that order.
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
            // Example: a hit at x 3 eases back to x 2.5, then startMoving heads for 5.5 again.
            iTween.MoveTo(gameObject, new Hash() { {"name", "ciuozBouncer"}, {"speed", 1}, {"x", this.gameObject.transform.position.x - 0.5f}, {"easetype", "linear"}, {"oncomplete", "startMoving"}, {"oncompletetarget", gameObject}});
        }
        else
        {
            if (col.tag == "Win" && !GameObject.Find("Script").GetComponent<Drag>().hasEnded)
            {
                GameObject.Find("Script").GetComponent<Drag>().hasEnded = true;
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
        audioScript.isPlaying = false;
    }
    public virtual IEnumerator playWin()
    {
        GameObject.Find("FinishSound").audio.Play();
        GameObject.Find("WinSound").audio.Play();
        varle.GetComponent<Animator>().SetTrigger("Win");
        yield return new WaitForSeconds(1);
        varleAudio[4].Play();
        yield return new WaitForSeconds(8);
        iTween.FadeTo(logas, 1, 1f);
        yield return new WaitForSeconds(1);
        Application.LoadLevel(11);
    }
}
