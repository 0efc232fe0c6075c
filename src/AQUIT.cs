/*
 * On click, keeps the AUGINIMASQUIT object across the scene change, fades GameLogo in, and loads
 * scene index 18 two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AQUIT : MonoBehaviour{
	public GameObject logas;

	public virtual void Start() {
logas = GameObject.Find("GameLogo");
	}
	
	public virtual void Update() {
	}

	public virtual IEnumerator OnMouseDown() {
		UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("AUGINIMASQUIT"));
		iTween.FadeTo(logas, 1, 1f);
		yield return new WaitForSeconds(2);
		Application.LoadLevel(18);
	}
	
	public virtual void Main() {
	}
}
