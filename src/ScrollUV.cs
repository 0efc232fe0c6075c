/*
 * Scrolls the attached renderer's main texture by an offset that grows with elapsed game time.
 */
using UnityEngine;

public class ScrollUV : MonoBehaviour {
	
	public float scrollSpeed_X;
	public float scrollSpeed_Y;
	
	public ScrollUV () {
		scrollSpeed_X = 0.5f;
		scrollSpeed_Y = 0.5f;
	}
	
	// Update is called once per frame
	public void Update () {
		// At a speed of 0.5, the offset reaches 1 after 2 seconds.
		var offset_X = Time.time * scrollSpeed_X;
		var offset_Y = Time.time * scrollSpeed_Y;
		renderer.material.mainTextureOffset = new Vector2(offset_X, offset_Y);
	}
}
