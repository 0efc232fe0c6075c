/*
 * Shrinks the bubble to nothing over 29 seconds and then hands the loss to FollowDusia.airOut.
 * expand tweens it back to the scale noted in Start within one second.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;

[System.Serializable]
public class Shrink : MonoBehaviour
{
    public GameObject mainScript;
    public Vector3 startScale;

    public virtual void Start()
    {
        startScale = gameObject.transform.localScale;
    }

    public virtual void Update()
    {
    }

    public virtual void shrink()
    {
        // oncompletetarget makes iTween call gameLost on this object once the scale reaches zero.
        iTween.ScaleTo(gameObject, (new Hash{
       {"x" , 0.0f},
       {"y" , 0.0f},
       {"z" , 0.0f},
       {"time" , 29.0f},
       {"easetype","linear"},
       {"oncomplete" , "gameLost"},
       {"oncompletetarget" , gameObject}
      }));
    }

    public virtual void expand()
    {
        iTween.ScaleTo(gameObject, (new Hash{
       {"x" , startScale.x},
       {"y" , startScale.y},
       {"z" , startScale.z},
       {"time" , 1.0f},
       {"easetype","linear"}
      }));
    }

    public virtual void gameLost()
    {
        StartCoroutine(mainScript.GetComponent<FollowDusia>().airOut());
    }
}
