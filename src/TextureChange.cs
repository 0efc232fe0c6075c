using UnityEngine;

[System.Serializable]
public class TextureChange : MonoBehaviour
{
    public Sprite[] mySprites;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Index n must be within mySprites bounds; the object must have a SpriteRenderer or this
    /// throws.
    /// </summary>
    public virtual void changeSprite(int n) => GetComponent<SpriteRenderer>().sprite = mySprites[n];

    public virtual void Main()
    {
    }
}
