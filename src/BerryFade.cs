/*
 * Fades a renderer's stacked materials in turn, using stage as a cursor. BerryFadeIn waits two
 * seconds, raises the alpha of materials[stage] from 0 to 1, then starts BerryFadeOut, which
 * lowers materials[stage - 1] from 1 to 0 and increments stage. With stage 1, the chain shows
 * materials[1], hides materials[0] and leaves stage at 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BerryFade : MonoBehaviour
{
    public int stage = 1;

    // Use this for initialization
    public void Start()
    {
    }

    // Update is called once per frame
    public void Update()
    {
    }

    /// <summary>
    /// Alpha follows the remaining time, so the fade lasts about one second at any frame rate. For
    /// a stage outside 1 to 3 no material changes, but stage still increments.
    /// </summary>
    public IEnumerator BerryFadeOut()
    {
        float timer = 1.0f;
        while (timer > 0.0f)
        {
            if (stage == 1) {
                Color color = renderer.materials[0].color;
                color.a = timer;
                renderer.materials[0].color = color;
            } else if (stage == 2) {
                Color color = renderer.materials[1].color;
                color.a = timer;
                renderer.materials[1].color = color;
            } else if(stage == 3) {
                Color color = renderer.materials[2].color;
                color.a = timer;
                renderer.materials[2].color = color;
            }
            
            timer -= Time.deltaTime;
            yield return null;
        }
        stage++;
    }

    public IEnumerator BerryFadeIn()
    {
        yield return new WaitForSeconds(2);
        float timer = 0.0f;
        while (timer < 1.0f)
        {
            if (stage == 1) {
                Color color = renderer.materials[1].color;
                color.a = timer;
                renderer.materials[1].color = color;
            }
            else if (stage == 2) {
                Color color = renderer.materials[2].color;
                color.a = timer;
                renderer.materials[2].color = color;
            }
            else if (stage == 3) {
                Color color = renderer.materials[3].color;
                color.a = timer;
                renderer.materials[3].color = color;
            }
            timer += Time.deltaTime;
            yield return null;
        }
        StartCoroutine(BerryFadeOut());
    }
}
