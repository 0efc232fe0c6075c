/*
 * Fires the "Ratilai" animator trigger on each direct child of this object when ratilai is called;
 * Start and Update do nothing.
 */
using UnityEngine;
using UnityScript.Lang;
using System.Collections;

[System.Serializable]
public class AnimateChild : MonoBehaviour
{
    public AnimateChild() {}
    public virtual void Start() {}
    public virtual void Update() {}
    /// <summary>
    /// Every direct child must carry an Animator for the trigger to reach it.
    /// </summary>
    public virtual void ratilai()
    {
        IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
        while (enumerator.MoveNext())
        {
            Transform child = (Transform)enumerator.Current;
            child.GetComponent<Animator>().SetTrigger("Ratilai");
            UnityRuntimeServices.Update(enumerator, child);
        }
    }
}
