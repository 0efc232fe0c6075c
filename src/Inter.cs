/*
 * Turns clicks into one of four tool modes, chosen by icon objects tagged Ikona: play an object's
 * sound, show its matching table under Lenteles, or grow or shrink it. changeAction keeps at most
 * one mode on and updates the icon sprites. checkHit applies the active mode to any other clicked
 * object. Start picks an intro from which marker object exists and destroys that marker, and
 * clicks are ignored while clickBlock is active.
 */
using UnityEngine;

[System.Serializable]
public partial class Inter : MonoBehaviour
{

    public Vector3 v3;
    public bool sound;
    public bool write;
    public bool expand;
    public bool shrink;
    public GameObject activeObject;

    public GameObject activeAnimal;


    /// <summary>
    /// Found lazily by hideTables and cast to GameObject there and in checkHit. Start calls
    /// hideTables, so it is set before any write click.
    /// </summary>
    public object lenteles;
    /// <summary>
    /// Each expand or shrink changes scale by one eighth of its current value. So 1 becomes 1.125
    /// or 0.875, and expand then shrink gives 0.984375, not 1.
    /// </summary>
    public int divider;
    public GameObject varle;
    public AudioSource[] varleAudio;
    public AudioSource[] allAudioSources;
    public GameObject clickBlock;

    public GameObject logas;

    public System.Collections.IEnumerator Start() {
        logas = GameObject.Find("GameLogo");
        // A snapshot taken once; StopAllAudio only stops the sources found here.
        allAudioSources = GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        sound = false;
        write = false;
        expand = false;
        shrink = false;
        divider = 8;
        hideTables();
        varleAudio = varle.GetComponents<AudioSource>();
        iTween.FadeTo(logas, 0, 1f);
		yield return new WaitForSeconds(1);
        // AUGINIMASSTATE is checked first, so when it exists AUGINIMASQUIT is neither checked nor
        // destroyed. Each branch clears clickBlock after its clip: 15 s, at once, or 21 s.
        if (checkAuginimas()) {
            Debug.Log("AFTER AUGINIMAS");
            varle.GetComponent<Animator>().SetTrigger("Intro2");
            varleAudio[0].Play();
			yield return new WaitForSeconds(15);
			clickBlock.active = false;
        }
        else if (checkAuginimasQuit()) {
            Debug.Log("AFTER AUGINIMAS QUIT");
            clickBlock.active = false;
        }
        else {
            Debug.Log("NO AUGINIMAS");
            varle.GetComponent<Animator>().SetTrigger("Intro1");
            varleAudio[1].Play();
			yield return new WaitForSeconds(21);
			clickBlock.active = false;
        }
	}

	public void  Update () {
        v3 = Input.mousePosition;
        v3 = Camera.main.ScreenToWorldPoint(v3);


        if (Input.GetMouseButtonDown(0) && !clickBlock.active) {
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {

                // Clicking a Lentele closes all tables, and an icon also closes them and switches
                // mode. Anything else is handled by name in checkHit.
                if (hit.transform.gameObject.tag == "Lentele") {
                    hideTables();
                }
                else if (hit.transform.gameObject.tag == "Ikona") {
                    hideTables();
                    changeAction(hit.transform.gameObject.name);
                }
                else {
                    checkHit(hit.transform.gameObject.name);
                }
                	
            }
        }


	}

    /// <summary>
    /// Clicking the active mode's icon turns it off without sound. Turning sound or write on stops
    /// all audio first, then plays its cue and animator trigger, and every other mode is cleared.
    /// An unknown name changes no flag, but the four icon sprites are still refreshed, with index 1
    /// for on and 0 for off.
    /// </summary>
    public void changeAction(string name) {
        switch (name) {
            case "sound":
                if (sound)
                    sound = false;
                else {
                    StopAllAudio();
                    GameObject.Find("SoundSound").audio.Play();
                    varle.GetComponent<Animator>().SetTrigger("Sound");
                    sound = true;
                }
                write = false;
                expand = false;
                shrink = false;
                break;
            case "write":
                sound = false;
                if (write)
                    write = false;
                else {
                    StopAllAudio();
                    GameObject.Find("WriteSound").audio.Play();
                    varle.GetComponent<Animator>().SetTrigger("Write");
                    write = true;
                }
                expand = false;
                shrink = false;
                break;
            case "expand":
                sound = false;
                write = false;
                if (expand)
                    expand = false;
                else
                    expand = true;
                shrink = false;
                break;
            case "shrink":
                sound = false;
                write = false;
                expand = false;
                if (shrink)
                    shrink = false;
                else
                    shrink = true;
                break;
        }

        GameObject.Find("sound").GetComponent<TextureChange>().changeSprite((sound) ? 1 : 0);
        GameObject.Find("write").GetComponent<TextureChange>().changeSprite((write) ? 1 : 0);
        GameObject.Find("expand").GetComponent<TextureChange>().changeSprite((expand) ? 1 : 0);
        GameObject.Find("shrink").GetComponent<TextureChange>().changeSprite((shrink) ? 1 : 0);
    }

    public bool checkAuginimas() {

        // Destroying the marker makes the intro choice a one-time effect for that object.
        if(GameObject.Find("AUGINIMASSTATE")) {
            GameObject.Destroy(GameObject.Find("AUGINIMASSTATE"));
            return true;
        } else {
            return false;
        }
    }

    public bool checkAuginimasQuit() {
        if (GameObject.Find("AUGINIMASQUIT")) {
            GameObject.Destroy(GameObject.Find("AUGINIMASQUIT"));
            return true;
        } else {
            return false;
        }
    }

    // stops music when sound plays
    public void StopAllAudio() {
        foreach (AudioSource audioSource in allAudioSources)
            audioSource.Stop();
    }

    /// <summary>
    /// Deactivates every direct child, leaving the Lenteles parent itself active.
    /// </summary>
    public void hideTables() {
        if (lenteles == null)
            lenteles = GameObject.Find("Lenteles");
        Transform t = ((GameObject) lenteles).transform;
        for (int i = 0; i < t.childCount; i++)
            t.GetChild(i).gameObject.active = false;
    }

    /// <summary>
    /// Modes are checked in the order sound, write, expand, shrink. With none on, the click only
    /// records activeObject.
    /// </summary>
    public void checkHit(string name) {
        activeObject = GameObject.Find(name);
        Vector3 s = activeObject.transform.localScale;
        if (sound) {
            StopAllAudio();
            activeObject.audio.Play();
        }
        else if (write) {
            // Shows every table whose name equals the clicked object's name; other tables keep
            // their state.
            Transform t = ((GameObject) lenteles).transform;
            for (int i = 0; i < t.childCount; i++)
                if (t.GetChild(i).gameObject.name == name)
                    t.GetChild(i).gameObject.active = true;
        }
        else if (expand)
            activeObject.transform.localScale = s + new Vector3(s.x / divider, s.y / divider, s.z / divider);
        else if (shrink)
            activeObject.transform.localScale = s - new Vector3(s.x / divider, s.y / divider, s.z / divider);
    }
}
