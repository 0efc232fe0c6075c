/*
 * Runs a chase round. After the intro, the bubble starts shrinking and this object steers toward
 * the pointer each frame. sliekas ends the round as a win and loads a fixed level. airOut, which
 * Shrink calls when the bubble is gone, makes the object swim off, then the current level reloads.
 * hasEnded lets only the first of the two endings run.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class FollowDusia : MonoBehaviour
{
    public GameObject logas;
    public GameObject burbulas;
    public GameObject varle;
    public GameObject worm;
    public GameObject dusiaI;
    public bool hasEnded;
    public Vector3 mousePosition;
    public float moveSpeed;
    public bool isFollowing;
    public AudioSource[] varleAudio;



    public FollowDusia()
    {
        // In units per second for MoveTowards: at 0.1, a gap of 1 unit takes 10 seconds to close.
        this.moveSpeed = 0.1f;
    }

    public virtual IEnumerator Start()
    {
        logas = GameObject.Find("GameLogo");

        iTween.FadeTo(logas, 0, 1.0f);

        yield return new WaitForSeconds(1);

        varleAudio = varle.GetComponents<AudioSource>();
        (varle.GetComponent("Animator") as Animator).SetTrigger("Intro");

        varleAudio[0].Play();

        // Following and the 29-second bubble shrink start together after this 23-second wait.
        yield return new WaitForSeconds(23);

        (burbulas.GetComponent("Shrink") as Shrink).shrink();
        this.callFollow();

    }


    public virtual void Update()
    {
        if (isFollowing)
        {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);

            // Each frame the current z is replaced by -0.42 before stepping toward the pointer's x
            // and y at z -0.05, with the step capped at deltaTime * moveSpeed.
            transform.position = Vector3.MoveTowards(new Vector3(transform.position.x, transform.position.y, -0.42f), new Vector3(mousePosition.x, mousePosition.y, -0.05f), Time.deltaTime * moveSpeed);

            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);

            Vector3 dir = Input.mousePosition - screenPos;

            // Points the object at the pointer in screen space: a pointer straight above gives
            // atan2(positive, 0), which is 90 degrees.
            float angle2 = Mathf.Atan2(dir.y, dir.x);
            angle2 = angle2 * Mathf.Rad2Deg;

            transform.rotation = Quaternion.AngleAxis(angle2, Vector3.forward);
        }
    }

    public virtual void callFollow()
    {
        isFollowing = true;
    }

    public virtual IEnumerator sliekas()
    {
        Debug.Log("Sliekas");
        if (!hasEnded)
        {
            // Made kinematic so physics no longer moves the body while the tweens place it.
            gameObject.rigidbody.isKinematic = true;

            iTween.RotateTo(gameObject, (new Hash{
				{"time",0.2f},
				{"x",0},
				{"y",0},
				{"z",180},
				{"easetype","linear"}
				}));
            iTween.MoveTo(gameObject, (new Hash{
				{"time",0},
				{"x",2.2f},
				{"y",-2.7f},
				{"easetype","linear"}
				}));
            hasEnded = true;
            gameObject.audio.Play();
            (dusiaI.GetComponent("Animator") as Animator).SetTrigger("Slow");
            Debug.Log("Sliekas");
            isFollowing = false;
            (varle.GetComponent("Animator") as Animator).SetTrigger("Win");
            // Index 3 is played, so varle needs at least four AudioSource components.
            varleAudio[3].Play();

            yield return new WaitForSeconds(7);
            iTween.FadeTo(logas, 1, 1.0f);
            yield return new WaitForSeconds(2);
            Application.LoadLevel(19);
        }
    }

    public virtual IEnumerator airOut()
    {
        // Ends the game as a win does: the fish is no longer steered and the worm no longer wins,
        // and once the worm has won the bubble running out does nothing.
        if (!hasEnded)
        {
            hasEnded = true;
            isFollowing = false;
            this.swimToSide();
        }
        yield return new WaitForSeconds(2);
    }

    public virtual void swimToSide()
    {
        Debug.Log("SwimToSide");

        iTween.RotateTo(gameObject, (new Hash{
            {"time",0.5f},
            {"x",0},
            {"y",0},
            {"z",180},
            {"easetype","linear"}
            }));
        // Moves at 3 units per second to x -4.617, and then iTween calls restartGame on this
        // object.
        iTween.MoveTo(gameObject, (new Hash{
            {"speed",3},
			{"x",-4.617f},
			{"easetype","linear"},
            {"oncomplete","restartGame"},
            {"oncompletetarget",gameObject}
            }));
    }

    public virtual IEnumerator restartGame()
    {
        iTween.FadeTo(logas, 1, 1.0f);
        yield return new WaitForSeconds(2);
        Application.LoadLevel(Application.loadedLevel);
    }
}
