[System.Serializable]
public class VarpeliaiPlayer : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject varpeliai;
    public VarpeliaiPlayer() {}
    public virtual void Start() {}
    public virtual void Update() {}
    /// <summary>
    /// Rings the bells visually and plays the AudioSource attached to varpeliai.
    /// </summary>
    public virtual void playVarpeliai()
    {
        ((UnityEngine.Animator)(object)varpeliai.GetComponent(typeof(UnityEngine.Animator))).SetTrigger("Ring");
        varpeliai.audio.Play();
    }
}
