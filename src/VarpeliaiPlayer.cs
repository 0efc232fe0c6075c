/*
 * playVarpeliai fires the "Ring" trigger and plays the AudioSource on varpeliai together.
 */
using UnityEngine;

[System.Serializable]
public class VarpeliaiPlayer : MonoBehaviour
{
    public GameObject varpeliai;
    public VarpeliaiPlayer() {}
    public virtual void Start() {}
    public virtual void Update() {}
    public virtual void playVarpeliai()
    {
        varpeliai.GetComponent<Animator>().SetTrigger("Ring");
        varpeliai.audio.Play();
    }
}
