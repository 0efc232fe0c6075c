/*
 * A menu cover for one level. It shows its used material when GAMESTATS already records that
 * level, and swaps materials on hover. On click it records the play, keeps GAMESTATS alive and
 * fades the logo in before loading the level's scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CoversNew : MonoBehaviour
{
    /// <summary>
    /// One-based, and it must be from 1 to 9: gamesPlayed uses index levelNr - 1, and the same
    /// value is the scene index.
    /// </summary>
    public int levelNr;
	public GameObject gameStates;
	/// <summary>
	/// Index 0 is normal, 1 hover and 2 used.
	/// </summary>
	public Material[] myMaterials;
	public bool iWasUsed = false;
	public GameObject logas;
	public GameObject clickBlock;
	public virtual void Start()
	{	
		logas = GameObject.Find("GameLogo");
		gameStates = GameObject.Find("GAMESTATS");
		if(gameStates.GetComponent<GameStats>().gamesPlayed[levelNr-1] == 1)
        {
			iWasUsed = true;
			gameObject.renderer.material = myMaterials[2];
        }
        
		
	}
	public virtual void Update()
	{
	}
	public virtual IEnumerator OnMouseDown()
	{
		// Shows the blocker so no second click starts during the one-second wait.
		clickBlock.active = true;
		DontDestroyOnLoad(gameStates);
		gameStates.GetComponent<GameStats>().gamesPlayed[levelNr-1] = 1;
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(1);
		Application.LoadLevel(levelNr);
	}
	public virtual void OnMouseEnter()
	{
		gameObject.renderer.material = myMaterials[1];
	}
	public virtual void OnMouseExit()
	{
		if(iWasUsed) gameObject.renderer.material = myMaterials[2];
		else gameObject.renderer.material = myMaterials[0];
	}
	public virtual void Main()
	{
	}
}
