/*
 * Cross-fades three renderer materials by alpha: index 0 for the normal look, 1 for dry, 2 for
 * wet. Each fade-in coroutine waits two seconds, raises one material's alpha from 0 toward 1, then
 * starts a fade-out of the other layer. lastState records which overlay was faded in, so
 * LeafOthersFadeOut knows whether to fade index 1 or 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LeafStates : MonoBehaviour{

	public int lastState;

	
	public virtual void Start () {
	
	}

	
	public virtual void Update () {
	
	}

	public virtual IEnumerator LeafNormalFadeOut(){
		float timer = 1;
		while(timer > 0){
			Color color = renderer.materials[0].color;
			color.a = timer;
			renderer.materials[0].color = color;
			// Alpha drops by frame time, so the loop lasts about one second at any frame rate; the
			// last alpha set can be a small positive value rather than exactly 0.
			timer -= Time.deltaTime;
			yield return null;
		}
	}

	public virtual IEnumerator LeafOthersFadeOut(){
		float timer = 1;
		while(timer > 0){
			if(lastState == (int)LeafState.dry){
				Color color = renderer.materials[1].color;
				color.a = timer;
				renderer.materials[1].color = color;
			}
			else if(lastState == (int)LeafState.wet){
				Color color = renderer.materials[2].color;
				color.a = timer;
				renderer.materials[2].color = color;
			}
			timer -= Time.deltaTime;
			yield return null;
		}
		// lastState is reset only after the loop, so it still names the overlay for the whole
		// fade.
		lastState = (int)LeafState.normal;
	}

	public virtual IEnumerator LeafDryFadeIn(){
		lastState = (int)LeafState.dry;
		yield return new WaitForSeconds(2);
		float timer = 0;
		while(timer < 1){
			Color color = renderer.materials[1].color;
			color.a = timer;
			renderer.materials[1].color = color;
			timer += Time.deltaTime;
			yield return null;
		}
		StartCoroutine(LeafNormalFadeOut());
	}


	public virtual IEnumerator LeafWetFadeIn(){
		lastState = (int)LeafState.wet;
		yield return new WaitForSeconds(2);
		float timer = 0;
		while(timer < 1){
			Color color = renderer.materials[2].color;
			color.a = timer;
			renderer.materials[2].color = color;
			timer += Time.deltaTime;
			yield return null;
		}
		StartCoroutine(LeafNormalFadeOut());
	}

	public virtual IEnumerator LeafNormalFadeIn(){
		yield return new WaitForSeconds(2);
		float timer = 0;
		while(timer < 1){
			Color color = renderer.materials[0].color;
			color.a = timer;
			renderer.materials[0].color = color;
			timer += Time.deltaTime;
			yield return null;
		}
		StartCoroutine(LeafOthersFadeOut());
	}
}

enum LeafState { normal, dry, wet }
