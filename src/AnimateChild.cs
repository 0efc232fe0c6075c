[System.Serializable]
public class AnimateChild : UnityEngine.MonoBehaviour
{
    public AnimateChild() {}
    public virtual void Start() {}
    public virtual void Update() {}
    /// <summary>
    /// Fires the "Ratilai" trigger on every direct child. Each child needs an Animator.
    /// </summary>
    public virtual void ratilai()
    {
        System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(this.transform);
        while (enumerator.MoveNext())
        {
            UnityEngine.Transform child = ((UnityEngine.Transform)enumerator.Current);
            ((UnityEngine.Animator)(object)child.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Ratilai");
            // Writes the child back to the enumerator, as UnityScript iteration requires.
            UnityScript.Lang.UnityRuntimeServices.Update(enumerator, child);
        }
    }
}
