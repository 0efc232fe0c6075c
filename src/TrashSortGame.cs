/*
 * Runs a trash-sorting drag game: items tagged Elementas are dragged onto the PL, ST or PO
 * containers or an OK zone, and clicking a container plays its sound. dropObject compares the zone
 * code from the item's ItemState with the first two letters of the item's name, then starts
 * container and frog reactions as coroutines that deactivate clickBlock when done. objTotal counts
 * down on each correct drop, and at zero manageFinish plays the win sequence and loads level 19.
 */
using UnityEngine;
using System.Collections;


public class TrashSortGame : MonoBehaviour
{
	
	public GameObject varle;
	public GameObject lervos;
	public GameObject logas;
	
	public int targetNr;
	
	public GameObject PLCont;
	public GameObject STCont;
	public GameObject POCont;
	
	public GameObject clickBlock;
	public int objTotal;
	
	
	private bool isMouseDown;
	private Vector3 v3;
	public GameObject activeObject;
	public Vector3 activeStart;
	
	public AudioSource[] varleAudio;
	public AudioSource[] lervosAudio;
	public AudioSource[] PL_Audio;
	public AudioSource[] ST_Audio;
	public AudioSource[] PO_Audio;
	
	
	public bool firstBad;
	
	public bool firstGood;
	
	/// <summary>
	/// Serialized inspector values override these defaults; firstBad and firstGood select the
	/// longer first-time frog reactions.
	/// </summary>
	public TrashSortGame()
	{
		objTotal = 16;
		firstBad = true;
		firstGood = true;
	}
	
	public virtual IEnumerator Start()
	{
		logas = GameObject.Find("GameLogo");
		
		
		varleAudio = varle.GetComponents<AudioSource>();
		lervosAudio = lervos.GetComponents<AudioSource>();
		
		PL_Audio = PLCont.GetComponents<AudioSource>();
		ST_Audio = STCont.GetComponents<AudioSource>();
		PO_Audio = POCont.GetComponents<AudioSource>();
		
		iTween.FadeTo(logas, 0, 1f);
		
		yield return new WaitForSeconds(1);
		
		varle.GetComponent<Animator>().SetTrigger("Kalba");
		
		varleAudio[0].Play();
		
		yield return new WaitForSeconds(33);
		
		clickBlock.active = false;
	}
	
	public virtual void Update()
	{
		v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint(v3);
		
		if (Input.GetMouseButtonDown(0))
		{
			Debug.Log("CLICK");
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				// Elementas starts a drag; Konteineris plays that container's sound and keeps
				// clickBlock active for 3 seconds via manageClicker.
				if (hit.transform.gameObject.tag == "Elementas")
				{
					isMouseDown = true;
					handleClick(hit.transform.gameObject.name);
				}
				else
				{
					if (hit.transform.gameObject.tag == "Konteineris")
					{
						varle.GetComponent<Animator>().SetTrigger("Konteineris");
						hit.transform.gameObject.audio.Play();
						clickBlock.active = true;
						StartCoroutine_Auto(manageClicker());
					}
				}
			}
		}
		
		if (Input.GetMouseButtonUp(0) && isMouseDown)
		{
			isMouseDown = false;
			dropObject();
		}
		
		if (isMouseDown)
		{
			activeObject.transform.position = new Vector3(v3.x, v3.y, -2.3f);
		}
	}
	
	public virtual void handleClick( string target )
	{
		// GameObject.Find looks the item up again by name, so items need distinct names to be
		// picked correctly.
		activeObject = GameObject.Find(target);
		activeStart = activeObject.transform.position;
		
		waitTrash();
	}
	
	public virtual void dropObject()
	{
		Debug.Log("DROPPED");
		isMouseDown = false;
		string str = null;
		string tgt = null;
		
		// The name prefix is the expected zone code: an item whose name starts with ST is correct
		// only in the zone reporting ST.
		tgt = activeObject.transform.gameObject.name.Substring(0, 2);
		
		str = activeObject.GetComponent<ItemState>().activeCollision;
		// Dropped outside any zone: the item snaps back to activeStart with no penalty.
		if (str == string.Empty)
		{
			Debug.Log("EMPTY");
			activeObject.transform.position = activeStart;
			waitTrash();
		}
		else
		{
			clickBlock.active = true;
			if (str != tgt)
			{
				Debug.Log("BAD ZONE");
				activeObject.transform.position = activeStart;
				varle.GetComponent<Animator>().SetTrigger("No");
				if (str == "PL")
				{
					PL_Audio[1].Play();
					PLCont.GetComponent<Animator>().SetTrigger("Bad");
					STCont.GetComponent<Animator>().SetTrigger("Wait");
					POCont.GetComponent<Animator>().SetTrigger("Wait");
					
					// Items meant for a container get the long reproach (clip 4, 5 s); others get
					// the short one (clip 3, 3 s).
					if (tgt == "PL" || tgt == "ST" || tgt == "PO")
						StartCoroutine_Auto(handleBad(4));
					else
						StartCoroutine_Auto(handleBad(3));
				}
				else
				{
					if (str == "ST")
					{
						ST_Audio[1].Play();
						STCont.GetComponent<Animator>().SetTrigger("Bad");
						PLCont.GetComponent<Animator>().SetTrigger("Wait");
						POCont.GetComponent<Animator>().SetTrigger("Wait");
						if (tgt == "PL" || tgt == "ST" || tgt == "PO")
							StartCoroutine_Auto(handleBad(4));
						else
							StartCoroutine_Auto(handleBad(3));
					}
					else
					{
						if (str == "PO")
						{
							PO_Audio[1].Play();
							POCont.GetComponent<Animator>().SetTrigger("Bad");
							PLCont.GetComponent<Animator>().SetTrigger("Wait");
							STCont.GetComponent<Animator>().SetTrigger("Wait");
							
							if (tgt == "PL" || tgt == "ST" || tgt == "PO")
								StartCoroutine_Auto(handleBad(4));
							else
								StartCoroutine_Auto(handleBad(3));
						}
						else
						{
							// An item meant for a container dropped on the OK zone: the first such
							// mistake gets the 23-second explanation.
							if (str == "OK")
							{
								lervosAudio[0].Play();
								
								if (firstBad)
									StartCoroutine_Auto(handleFirstBad());
								else
									StartCoroutine_Auto(handleBad(3));
								
								waitTrash();
							}
						}
					}
				}
			}
			else
			{
				if (str == tgt)
				{
					Destroy(activeObject);
					if (str == "PL")
					{
						PL_Audio[1].Play();
						PLCont.GetComponent<Animator>().SetTrigger("Good");
						STCont.GetComponent<Animator>().SetTrigger("Wait");
						POCont.GetComponent<Animator>().SetTrigger("Wait");
						StartCoroutine_Auto(handleGood());
					}
					else
					{
						if (str == "ST")
						{
							ST_Audio[1].Play();
							STCont.GetComponent<Animator>().SetTrigger("Good");
							PLCont.GetComponent<Animator>().SetTrigger("Wait");
							POCont.GetComponent<Animator>().SetTrigger("Wait");
							StartCoroutine_Auto(handleGood());
						}
						else
						{
							if (str == "PO")
							{
								PO_Audio[1].Play();
								POCont.GetComponent<Animator>().SetTrigger("Good");
								PLCont.GetComponent<Animator>().SetTrigger("Wait");
								STCont.GetComponent<Animator>().SetTrigger("Wait");
								StartCoroutine_Auto(handleGood());
							}
							else
							{
								if (str == "OK")
								{
									lervosGood();
									
									if (firstGood)
										StartCoroutine_Auto(handleFirstGood());
									else
										StartCoroutine_Auto(handleGood());
									
									waitTrash();
								}
							}
						}
					}
					// The reaction coroutines wait at least one second before checking objTotal,
					// so this decrement is seen by them.
					objTotal--;
				}
			}
		}
	}
	
	public virtual void waitTrash()
	{
		PLCont.GetComponent<Animator>().SetTrigger("Wait");
		STCont.GetComponent<Animator>().SetTrigger("Wait");
		POCont.GetComponent<Animator>().SetTrigger("Wait");
	}
	
	/// <summary>
	/// Frog clip 1 plays two seconds after the drop; clickBlock is deactivated 25 seconds after the
	/// start.
	/// </summary>
	public virtual IEnumerator handleFirstBad()
	{
		yield return new WaitForSeconds(2);
		
		varle.GetComponent<Animator>().SetTrigger("FirstBad");
		varleAudio[1].Play();
		
		firstBad = false;
		
		yield return new WaitForSeconds(23);
		clickBlock.active = false;
	}
	
	/// <summary>
	/// nr picks both the frog clip and the hold: 3 gives BadShort and 3 seconds, 4 gives BadLong
	/// and 5 seconds, each after an initial 2 seconds.
	/// </summary>
	public virtual IEnumerator handleBad( int nr )
	{
		yield return new WaitForSeconds(2);
		
		if (nr == 3)
			varle.GetComponent<Animator>().SetTrigger("BadShort");
		else
		{
			if (nr == 4)
				varle.GetComponent<Animator>().SetTrigger("BadLong");
		}
		
		varleAudio[nr].Play();
		// Clearing firstBad here means any later OK-zone mistake skips the long explanation.
		firstBad = false;
		
		if (nr == 3)
			yield return new WaitForSeconds(3);
		else
		{
			if (nr == 4)
				yield return new WaitForSeconds(5);
		}
		
		clickBlock.active = false;
	}
	
	public virtual IEnumerator handleFirstGood()
	{
		yield return new WaitForSeconds(1);
		
		varle.GetComponent<Animator>().SetTrigger("FirstGood");
		varleAudio[2].Play();
		firstGood = false;
		
		// Together with the first wait, the finish check comes 8.5 seconds after the drop.
		yield return new WaitForSeconds(7.5f);
		if (objTotal == 0)
			StartCoroutine_Auto(manageFinish());
		else
			clickBlock.active = false;
	}
	
	public virtual IEnumerator handleGood()
	{
		yield return new WaitForSeconds(1);
		
		// The integer Random.Range excludes its upper bound, so frog clip 6, 7 or 8 plays.
		int nr = Random.Range(6, 9);
		
		varle.GetComponent<Animator>().SetTrigger("Good");
		varleAudio[nr].Play();
		
		yield return new WaitForSeconds(1.5f);
		
		if (objTotal == 0)
			StartCoroutine_Auto(manageFinish());
		else
			clickBlock.active = false;
	}
	
	public virtual void lervosGood()
	{
		// Picks one of lervos clips 1 to 4; the upper bound 5 is excluded.
		int clipNr = Random.Range(1, 5);
		lervosAudio[clipNr].Play();
	}
	
	public virtual IEnumerator manageClicker()
	{
		yield return new WaitForSeconds(3);
		
		clickBlock.active = false;
	}
	
	/// <summary>
	/// Frog clip 5 plays, the logo fades back in after 8 seconds, and scene 19 loads 2 seconds
	/// later.
	/// </summary>
	public virtual IEnumerator manageFinish()
	{
		varle.GetComponent<Animator>().SetTrigger("Win");
		varleAudio[5].Play();
		
		yield return new WaitForSeconds(8);
		
		clickBlock.active = false;
		
		iTween.FadeTo(logas, 1, 1f);
		
		yield return new WaitForSeconds(2);
		
		Application.LoadLevel(19);
	}
}
