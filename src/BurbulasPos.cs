/*
 * Each frame, pins this object to sikna1 (sk 1) or sikna2 (sk 2) plus that target's offset. Any
 * other sk leaves it in place.
 */
using System;
using UnityEngine;

[Serializable]
public class BurbulasPos : MonoBehaviour
{
    public GameObject sikna1;
    public GameObject sikna2;
    public Vector3 off1;
    public Vector3 off2;
    public int sk;

    public BurbulasPos()
    {
        sk = 1;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (sk == 1)
        {
            // Only the offset's x and y are used, and z is always fixed at -2.5.
            gameObject.transform.position = new Vector3(sikna1.transform.position.x + off1.x,
                sikna1.transform.position.y + off1.y, -2.5f);
        }

        if (sk == 2)
        {
            gameObject.transform.position = new Vector3(sikna2.transform.position.x + off2.x,
                sikna2.transform.position.y + off2.y, -2.5f);
        }
    }

    public virtual void Main()
    {
    }
}
