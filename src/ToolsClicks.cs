/*
 * Runs a click-driven scene as a state machine. Update raycasts each left click and, unless the
 * ray lands on clickBlocker, checkHit passes the clicked object's name to checkGameState. There
 * the switch on currentState picks the response to that name: it starts animation, sound and
 * movement coroutines, and it may move currentState on. clickBlocker is the shared lock.
 * checkGameState turns it on, and the started sound coroutines turn it off when their lines end,
 * so the next click waits for them. Caterpillar clicks also reach removeViksras, and the berry
 * drag in UogaDrag ends the scene through totalFinish.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ToolsClicks : MonoBehaviour {
	
	public GameObject varle;
	public GameObject vezlys;
	public GameObject zemuoge;
	public GameObject logas;
	
	public GameObject uoga1;
	public GameObject uoga2;
	public GameObject uoga3;
	
	/// <summary>
	/// oras and gyviai are moved in steps of plus or minus 2 on y. Each target is the object's y at
	/// the moment of the call, not a fixed height, so a move is relative to wherever the object is
	/// then.
	/// </summary>
	public GameObject oras;
	public GameObject gyviai;
	/// <summary>
	/// While active, a ray that hits it first is dropped by Update. Most coroutines below end by
	/// setting it false, which is what lets the next click through.
	/// </summary>
	public GameObject clickBlocker;
	
	public GameObject viksrai;
	public GameObject bite;
	public GameObject drugelis;
	public GameObject saule;
	public GameObject lietus;
	
	public Vector3 v3;
	/// <summary>
	/// Filled in Start from the components on varle and vezlys, in their component order. The
	/// coroutines index varleAudio up to 14 and vezlysAudio up to 11, so varle needs at least 15
	/// AudioSources and vezlys at least 12.
	/// </summary>
	public AudioSource[] varleAudio;
	public AudioSource[] vezlysAudio;
	
	/// <summary>
	/// Starts at 0 unless set in the Inspector; in this class only checkGameState and removeViksras
	/// change it.
	/// </summary>
	public int currentState;
	/// <summary>
	/// Caterpillars left to click. removeViksras counts it down and acts only at exactly 0, so with
	/// the default 4 the fourth caterpillar removed ends that step.
	/// </summary>
	public int viksruSk = 4;
	/// <summary>
	/// Counts sun or rain clicks accepted in state 41; the values 1, 2 and 3 pick playFinal1,
	/// playFinal2 and playFinish.
	/// </summary>
	public int timesGrown;
	
	
	//gameStates
	//00-wrongSun
	//01-wrongWater
	//10-goodWet
	//11-goodSun-bad wet
	//20-goodDry-goodSun
	//21-goodSun-goodWet
	//30-zydi pasodes
	//31-zydi + gyviai
	//40-zydi + viksrai
	//41-zydi + viksrai + gyviai
	//51-DONE
	
	
	
	// Use this for initialization
	IEnumerator Start () {
		// GameLogo is looked up by name, so it replaces any Inspector value of logas. The logo
		// fades to alpha 0 over 1 s, and the intro starts once that second has passed.
		logas = GameObject.Find("GameLogo");
		varleAudio = varle.GetComponents<AudioSource>();
		vezlysAudio = vezlys.GetComponents<AudioSource>();
		iTween.FadeTo(logas, 0, 1);
		yield return new WaitForSeconds(1);
		StartCoroutine( soundsIntro() );
	}
	
	// Update is called once per frame
	void Update () {	
		v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint(v3);
		
		if (Input.GetMouseButtonDown(0)){
			
			RaycastHit clickHit;
			// A click caught by clickBlocker itself is no game click.
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out clickHit) && clickHit.transform.gameObject != clickBlocker){
					StartCoroutine( checkHit(clickHit.transform.gameObject) );
			}
			}
		
	}
	
	/// <summary>
	/// Yields once, so the work runs in a coroutine step after Update. checkGameState runs before
	/// the broadcast so the click is judged in the state it was made in. The broadcast reaches
	/// ViksrasSound.destroyOtherScripts on a caterpillar, which calls removeViksras and can move 30
	/// to 31 or 40 to 41.
	/// </summary>
	IEnumerator checkHit(GameObject obj){
		yield return new WaitForSeconds(0);
		checkGameState( obj.name );
		obj.transform.BroadcastMessage("destroyOtherScripts");
	}
	
	
	
	/// <summary>
	/// Each branch that accepts a click leaves clickBlocker on and starts a coroutine that turns it
	/// off later. Example: in state 11 a click on Saule triggers Good on zemuoge after 2.5 s, sets
	/// state 21, and soundPaaugo clears the blocker 4 + 3.5 = 7.5 s later. If currentState matches
	/// no case, nothing here clears the blocker.
	/// </summary>
	public void checkGameState(string objName){
		// Set before the switch; a click that no branch takes puts it back as it was, so clicks
		// do not stay blocked.
		bool wasBlocked = clickBlocker.active;
		clickBlocker.active = true;
		switch (currentState){
		
		//______________________________________________________________________________________
		
		case 0: 
				// From 0 only rain is right, and any other name plays soundBad. The Lietus branch
				// goes to 11, and soundPaaugo is the coroutine that clears the blocker, not
				// soundGood.
				if (objName == "Lietus")
				{
					StartCoroutine (manageZemuoge(1, 2));
					currentState = 11;
					StartCoroutine(soundGood());
					StartCoroutine( soundPaaugo() );
				}
				else{
					StartCoroutine(soundBad());
				}
				break;
			
		//______________________________________________________________________________________
		
		
		case 10: 
				// Sun undoes the wet state: zemuoge gets Good after 2.5 s, and the leaves fade
				// back to normal through BroadcastMessage to this object and its children.
				if (objName == "Saule")
				{
					StartCoroutine(manageZemuoge(1, 2.5f));
					BroadcastMessage("LeafNormalFadeIn");
					currentState = 11;
					StartCoroutine(soundGoodSolo());
				}
				else if (objName == "Lietus")
				{
					StartCoroutine(soundBad());
				}
				else clickBlocker.active = wasBlocked;
				
				break;
		
		//______________________________________________________________________________________
		
		case 11: 
				// Rain again in 11 sends Bad to zemuoge and returns to 10; sun moves on to 21.
				if (objName == "Lietus")
				{
					StartCoroutine (manageZemuoge(-1, 2));
					BroadcastMessage("LeafWetFadeIn");
					currentState = 10;
					StartCoroutine( soundPuva() );
				}
				else if (objName == "Saule")
				{
					StartCoroutine(manageZemuoge(1, 2.5f));
					currentState = 21;
					StartCoroutine(soundGood());
					StartCoroutine( soundPaaugo() );
				}
				else clickBlocker.active = wasBlocked;
				
				break;
		
		//______________________________________________________________________________________
		
		case 20:
			// State 20 mirrors 10 with sun and rain swapped: rain brings it to 21, and a second
			// sun is wrong.
			if (objName == "Lietus")
				{
					StartCoroutine(manageZemuoge(1, 2));
					BroadcastMessage("LeafNormalFadeIn");
					currentState = 21;
					StartCoroutine(soundGoodSolo());
				}
				else if (objName == "Saule")
				{
					StartCoroutine(soundBad());
				}
				else clickBlocker.active = wasBlocked;
				break;
		
		//______________________________________________________________________________________
		
		case 21:
			// Rain in 21 leads to state 30 and lifts oras by 2 over 3 s. Sun dries the leaves and
			// drops back to 20.
			if (objName == "Lietus")
				{
					StartCoroutine (manageZemuoge(1, 2));
					currentState = 30;
					StartCoroutine(soundGood());
					StartCoroutine( soundZiedai() );
					iTween.MoveTo( oras, new Hashtable { { "time", 3 }, { "y", (oras.transform.position.y + 2) }, { "easetype", "easeInOutCubic" } } );
				}
				else if (objName == "Saule")
				{
					StartCoroutine(manageZemuoge(-1, 2.5f));
					BroadcastMessage("LeafDryFadeIn");
					currentState = 20;
					StartCoroutine( soundDziusta() );
				}
				else clickBlocker.active = wasBlocked;
			break;
			
			//______________________________________________________________________________________
			
		case 30:
			// Drugelis does not change the state here; 30 moves to 31 only when all caterpillars
			// are gone in removeViksras. Once the caterpillars are out, Drugelis is ignored.
			if (objName == "Drugelis" && !viksrai.active)
				{
					// viksraiGo shows the caterpillars after 10 s, while soundViksrai holds the
					// blocker for 3 + 8 + 5 + 10 = 26 s, so they appear while clicks are still
					// blocked.
					drugelis.GetComponent<Animator>().SetTrigger("Demo");
					StartCoroutine(viksraiGo());
					StartCoroutine( soundViksrai() );
				}
				else if (objName == "Bite")
				{
					// Bite moves 30 to 40 whether or not the caterpillars were shown. zemuoge gets
					// Good after 10 s, and soundBee clears the blocker after 1 + 6 + 7 + 5 + 5 =
					// 24 s.
					bite.GetComponent<Animator>().SetTrigger("Demo");
					StartCoroutine (manageZemuoge(1, 10));
					currentState = 40;
					StartCoroutine( soundBee() );
				}
				else clickBlocker.active = wasBlocked;
			break;
			
			//______________________________________________________________________________________
			
			case 31:
			if (objName == "Bite")
				{
					// The step from 31 to 41 lowers oras and raises gyviai by 2 at the same time.
					bite.GetComponent<Animator>().SetTrigger("Demo");
					StartCoroutine( soundBee() );
					StartCoroutine (manageZemuoge(1, 10));
					currentState = 41;
					iTween.MoveTo( oras, new Hashtable { { "time", 3 }, { "y", (oras.transform.position.y - 2) }, { "easetype", "easeInOutCubic" } } );
					iTween.MoveTo( gyviai, new Hashtable { { "time", 3 }, { "y", (gyviai.transform.position.y +2) }, { "easetype", "easeInOutCubic" } } );
				}
			else
				{
					// Any other click, a repeated Drugelis too, is ignored, so the blocker is
					// put back here directly.
					clickBlocker.active = wasBlocked;
				}
			break;
			
			
			//______________________________________________________________________________________
			
		case 40:
			// In 40 the only accepted click is Drugelis; the move to 41 happens in removeViksras
			// after the last caterpillar.
			if (objName == "Drugelis" && !viksrai.active)
				{
					drugelis.GetComponent<Animator>().SetTrigger("Demo");
					StartCoroutine(viksraiGo());
					StartCoroutine( soundViksrai() );
				}
				else
				{
					clickBlocker.active = wasBlocked;
				}
			break;
			
			//______________________________________________________________________________________
			
			case 41:
			// Sun and rain both grow the berries here, and each accepted click falls through to
			// the counter below.
			if (objName == "Lietus")
				{
					StartCoroutine (manageZemuoge(1, 2));
					BroadcastMessage("BerryFadeIn");
				}
			else if (objName == "Saule")
				{
					StartCoroutine (manageZemuoge(1, 2.5f));
					BroadcastMessage("BerryFadeIn");
				}
			else
				{
					// Only sun or rain grows the berries.
					clickBlocker.active = wasBlocked;
					break;
				}
				
				// Example: the third accepted click makes timesGrown 3, sets state 51 and starts
				// playFinish; the first two only play the final lines.
				timesGrown++;
			
				if (timesGrown == 1)
					StartCoroutine( playFinal1() );
				else if (timesGrown == 2)
					StartCoroutine( playFinal2() );
				else if (timesGrown == 3){
					currentState = 51;
					StartCoroutine( playFinish() );
				}
				
			break;
			
			
			
			// Once in 51 a click only puts the blocker back; playFinish clears it and shows the
			// berries.
			case 51: Debug.Log("THAT IS ALL FOLKS!");
				clickBlocker.active = wasBlocked;
			break;
			
		}
	}
	
	/// <summary>
	/// Waits t seconds, then triggers Good on zemuoge's Animator for a = 1 or Bad for a = -1; any
	/// other a only waits. Several calls can run at once, each on its own timer.
	/// </summary>
	public IEnumerator manageZemuoge(int a, float t){
		yield return new WaitForSeconds(t);
		if (a == 1)
			zemuoge.GetComponent<Animator>().SetTrigger("Good");
		else if (a == -1)
			zemuoge.GetComponent<Animator>().SetTrigger("Bad");
	}
	
	public void badComment(){
		Debug.Log("BLOGAI");
	}
	
	//__________________________________________________________________________________
	
	public IEnumerator stopTimerSaule(string objName){
			// Stops saule's ParticleSystem 2 s after the coroutine starts.
			yield return new WaitForSeconds(2);
			saule.GetComponent<ParticleSystem>().Stop();
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator stopTimerLietus(string objName){
			// Stops lietus's ParticleSystem 2 s after the coroutine starts.
			yield return new WaitForSeconds(2);
			lietus.GetComponent<ParticleSystem>().Stop();
	}
	
	//______________________________________________________________________________
	
	
	
	public IEnumerator viksraiGo(){
			// gyviai rises by 2 at once, and the caterpillars are switched on and shown 10 s
			// later. Once viksrai is active, the Drugelis checks in states 30 and 40 fail.
			iTween.MoveTo( gyviai, new Hashtable { { "time", 3 }, { "y", (gyviai.transform.position.y + 2) }, { "easetype", "easeInOutCubic" } } );
			
			yield return new WaitForSeconds(10);
			viksrai.active = true;
			viksrai.GetComponent<Animator>().SetTrigger("Show");
	}
		//___________________________________________________________________________________
	
	
	public void removeViksras(){
			// Called once per caterpillar removed. With viksruSk at 4, the fourth call reaches 0,
			// destroys viksrai and turns the blocker on. Any later call takes the count below 0
			// and does nothing more.
			viksruSk--;
			if (viksruSk == 0){
				Destroy(viksrai);
				clickBlocker.active = true;
				
				// In 30 this step ends in 31. soundWhat clears the blocker after 9 s, because
				// soundSaunu leaves it as it is.
				if (currentState == 30){
					StartCoroutine( soundSaunu() );
					Debug.Log("30");
					currentState = 31;
					iTween.MoveTo( gyviai, new Hashtable { { "time", 3 }, { "y", (gyviai.transform.position.y -2) }, { "easetype", "easeInOutCubic" } } );
					StartCoroutine( soundWhat() );
				}
				
				
				else if (currentState == 40){
					// In 40 it ends in 41, and soundSaunu2 clears the blocker after 2 s. In any
					// other state the count still reaches 0 and the blocker stays on.
					StartCoroutine( soundSaunu2() );
					Debug.Log("40");
					currentState = 41;
					iTween.MoveTo( oras, new Hashtable { { "time", 3 }, { "y", (oras.transform.position.y -2) }, { "easetype", "easeInOutCubic" } } );
				}
				
				
			}
	}
	
//__________________________________________________________________________________

	public IEnumerator soundsIntro(){
		// The timed lines take 4.5 + 12 + 5.6 + 8 + 7 = 37.1 s, after which clicks are released
		// for the first time.
		varle.GetComponent<Animator>().SetTrigger("T1");
		varleAudio[0].Play();
		yield return new WaitForSeconds(4.5f);
		vezlys.GetComponent<Animator>().SetTrigger("T2");
		vezlysAudio[0].Play();
		yield return new WaitForSeconds(12f);
		GameObject.Find("ZemLap").GetComponent<Animator>().SetTrigger("Pulse");
		yield return new WaitForSeconds(5.6f);
		varle.GetComponent<Animator>().SetTrigger("T3");
		varleAudio[1].Play();
		yield return new WaitForSeconds(8f);
		iTween.MoveTo( oras, new Hashtable { { "time", 3 }, { "y", (oras.transform.position.y -2) }, { "easetype", "easeInOutCubic" } } );
		vezlys.GetComponent<Animator>().SetTrigger("Look");
		yield return new WaitForSeconds(7f);
		clickBlocker.active = false;
	}
	
	//---------------------------------------------------------------------------------
	
	public IEnumerator soundBad(){
		// varle plays its Bad trigger and clip 11, and clicks come back 4 s later.
		varle.GetComponent<Animator>().SetTrigger("Bad");
		varleAudio[11].Play();
		yield return new WaitForSeconds(4f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundGood(){
		// Does not touch the blocker; every caller also starts soundPaaugo or soundZiedai, which
		// clears it.
		yield return new WaitForSeconds(2);
		varle.GetComponent<Animator>().SetTrigger("Good");
		varleAudio[10].Play();
		yield return new WaitForSeconds(2);
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundGoodSolo(){
		// Started where a click only undoes a bad state; it alone clears the blocker, after 5 s.
		vezlys.GetComponent<Animator>().SetTrigger("Look");
		yield return new WaitForSeconds(2);
		varle.GetComponent<Animator>().SetTrigger("Good");
		varleAudio[10].Play();
		yield return new WaitForSeconds(3);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundPaaugo(){
		yield return new WaitForSeconds(4);
		vezlys.GetComponent<Animator>().SetTrigger("T8");
		vezlysAudio[3].Play();
		yield return new WaitForSeconds(3.5f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundPuva(){
		yield return new WaitForSeconds(3);
		vezlys.GetComponent<Animator>().SetTrigger("T4");
		vezlysAudio[1].Play();
		yield return new WaitForSeconds(6);
		varle.GetComponent<Animator>().SetTrigger("T5");
		varleAudio[2].Play();
		yield return new WaitForSeconds(8f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundDziusta(){
		yield return new WaitForSeconds(3);
		vezlys.GetComponent<Animator>().SetTrigger("T6");
		vezlysAudio[2].Play();
		yield return new WaitForSeconds(8.5f);
		varle.GetComponent<Animator>().SetTrigger("T7");
		varleAudio[3].Play();
		yield return new WaitForSeconds(3f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundZiedai(){
		yield return new WaitForSeconds(4);
		vezlys.GetComponent<Animator>().SetTrigger("Look");
		varle.GetComponent<Animator>().SetTrigger("Idle");
		yield return new WaitForSeconds(2);
		varle.GetComponent<Animator>().SetTrigger("T16");
		varleAudio[7].Play();
		yield return new WaitForSeconds(7f);
		// gyviai comes down by 2, and clicks are released 3 s later.
		iTween.MoveTo( gyviai, new Hashtable { { "time", 3 }, { "y", (gyviai.transform.position.y -2) }, { "easetype", "easeInOutCubic" } } );
		yield return new WaitForSeconds(3);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundBee(){
		yield return new WaitForSeconds(1);
		varle.GetComponent<Animator>().SetTrigger("Tx");
		varleAudio[5].Play();
		yield return new WaitForSeconds(6);
		vezlys.GetComponent<Animator>().SetTrigger("Look");
		yield return new WaitForSeconds(7);
		vezlys.GetComponent<Animator>().SetTrigger("T9");
		vezlysAudio[4].Play();
		yield return new WaitForSeconds(5);
		varle.GetComponent<Animator>().SetTrigger("T10");
		varleAudio[4].Play();
		yield return new WaitForSeconds(5f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundWhat(){
		// Sets the blocker again itself, then clears it 4 + 5 = 9 s later.
		clickBlocker.active = true;
		yield return new WaitForSeconds(4);
		varle.GetComponent<Animator>().SetTrigger("Ty");
		varleAudio[8].Play();
		yield return new WaitForSeconds(5);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundViksrai(){
		yield return new WaitForSeconds(3);
		vezlys.GetComponent<Animator>().SetTrigger("T13");
		vezlysAudio[6].Play();
		yield return new WaitForSeconds(8);
		vezlys.GetComponent<Animator>().SetTrigger("T14");
		vezlysAudio[7].Play();
		yield return new WaitForSeconds(5);
		varle.GetComponent<Animator>().SetTrigger("T15");
		varleAudio[6].Play();
		yield return new WaitForSeconds(10f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundSaunu(){
		// Leaves the blocker as it is; removeViksras pairs it with soundWhat, which clears it.
		varle.GetComponent<Animator>().SetTrigger("Paploja");
		varleAudio[12].Play();
		yield return new WaitForSeconds(2f);
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator soundSaunu2(){
		varle.GetComponent<Animator>().SetTrigger("Paploja");
		varleAudio[12].Play();
		yield return new WaitForSeconds(2f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator playFinal1(){
		// Clicks are released 3 + 4 + 4.6 = 11.6 s after the first sun or rain in state 41.
		yield return new WaitForSeconds(3f);
		vezlys.GetComponent<Animator>().SetTrigger("Finish1");
		vezlysAudio[9].Play();
		yield return new WaitForSeconds(4f);
		varle.GetComponent<Animator>().SetTrigger("Finish1");
		varleAudio[13].Play();
		yield return new WaitForSeconds(4.6f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator playFinal2(){
		// Clicks are released 3 + 2 + 1.6 = 6.6 s after the second sun or rain.
		yield return new WaitForSeconds(3f);
		vezlys.GetComponent<Animator>().SetTrigger("Finish2");
		vezlysAudio[10].Play();
		yield return new WaitForSeconds(2f);
		varle.GetComponent<Animator>().SetTrigger("Finish2");
		varleAudio[14].Play();
		yield return new WaitForSeconds(1.6f);
		clickBlocker.active = false;
	}
	
	//-----------------------------------------------------------------------------------

	public IEnumerator playFinish(){
		// oras goes up by 2 first. After 3 + 2 + 9 = 14 s, clicks are released and uoga1, uoga2
		// and uoga3 are turned on.
		iTween.MoveTo( oras, new Hashtable { { "time", 3 }, { "y", (oras.transform.position.y +2) }, { "easetype", "easeInOutCubic" } } );
		yield return new WaitForSeconds(3f);
		vezlys.GetComponent<Animator>().SetTrigger("Finish3");
		vezlysAudio[11].Play();
		yield return new WaitForSeconds(2f);
		varle.GetComponent<Animator>().SetTrigger("Finish3");
		varleAudio[9].Play();
		yield return new WaitForSeconds(9f);
		clickBlocker.active = false;
		uoga1.active = true;
		uoga2.active = true;
		uoga3.active = true;
	}
	
	//-----------------------------------------------------------------------------------
	
	public IEnumerator totalFinish(){
		// Started from UogaDrag.dropObject. The blocker goes on and is not cleared again, the logo
		// fades back in over 1 s, and level 19 loads 10.5 s after the start.
		clickBlocker.active = true;
		vezlys.GetComponent<Animator>().SetTrigger("FINISH");
		yield return new WaitForSeconds(0.5f);
		vezlysAudio[8].Play();
		yield return new WaitForSeconds(8f);
		iTween.FadeTo(logas, 1, 1);
		yield return new WaitForSeconds(2);
		Application.LoadLevel(19);
		Debug.Log("BYE");
	}
		
	
	
}
