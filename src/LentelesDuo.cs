/*
 * Shows count as two digit sprites and changes it by one on request.
 */
using UnityEngine;

[System.Serializable]
public class LentelesDuo : MonoBehaviour
{
    public int count;
    public GameObject nrL;
    public GameObject nrR;
    public Sprite[] nrSprites;

    public virtual void Start()
    {
        this.changeNumber(count);
    }

    public virtual void Update()
    {
    }

    public virtual void addOne()
    {
        count += 1;
        this.changeNumber(count);
    }

    public virtual void removeOne()
    {
        count -= 1;
        this.changeNumber(count);
    }

    /// <summary>
    /// Splits nr into tens and units, so 14 shows sprites 1 and 4. Below 10 the tens place shows
    /// nrSprites[10], so the array needs eleven entries.
    /// </summary>
    public virtual void changeNumber(int nr)
    {
        var nrLeft = (int)Mathf.Floor(nr / 10);
        var nrRight = (int)nr % 10;

        (nrR.GetComponent("SpriteRenderer") as SpriteRenderer).sprite = nrSprites[nrRight];

        if (nrLeft != 0)
            (nrL.GetComponent("SpriteRenderer") as SpriteRenderer).sprite = nrSprites[nrLeft];
        else
            (nrL.GetComponent("SpriteRenderer") as SpriteRenderer).sprite = nrSprites[10];

    }


}
