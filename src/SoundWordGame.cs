/*
 * Runs a drag game in which the player drags the garsazodis card, shown as overis following the
 * mouse, onto numbered zones. dropObject checks the zone number from Overis against targetNr and
 * either advances targetNr with bird and frog feedback or, at 5, starts the duck ending.
 * clickBlock is activated during each reaction and deactivated afterwards.
 */
using UnityEngine;
using System.Collections;



public class SoundWordGame : MonoBehaviour
{
	
	public GameObject varle;
	public GameObject antis;
	public GameObject antisInner;
	public GameObject anciukasHolder;
	public GameObject anciukas;
	public GameObject logas;
	public GameObject overis;
	public GameObject garsazodis;
	public GameObject paukstis;
	public GameObject clickBlock;
	public int targetNr;
	
	public AudioSource[] varleAudio;
	public AudioSource[] overAudio;
	public AudioSource[] paukstisAudio;
	
	public bool hasEnded;
	
	private bool isMouseDown;
	private Vector3 v3;
	
	/// <summary>
	/// Fades the logo out over one second, hides the duck, plays frog clip 0, and deactivates
	/// clickBlock only after the 44-second intro.
	/// </summary>
	public virtual IEnumerator Start()
	{
		logas = GameObject.Find("GameLogo");
		antis.active = false;
		
		varleAudio = varle.GetComponents<AudioSource>();
		overAudio = overis.GetComponents<AudioSource>();
		paukstisAudio = paukstis.GetComponents<AudioSource>();
		
		iTween.FadeTo(logas, 0, 1f);
		
		yield return new WaitForSeconds(1);
		
		varle.GetComponent<Animator>().SetTrigger("Kalba");
		
		varleAudio[0].Play();
		
		yield return new WaitForSeconds(44);
		
		clickBlock.active = false;
	}
	
	public virtual void Update()
	{
		v3 = Input.mousePosition;
		v3 = Camera.main.ScreenToWorldPoint(v3);
		
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
			{
				// A drag starts only when the ray hits an object named like garsazodis; the card
				// is hidden while overis follows the mouse.
				if (hit.transform.gameObject.name == garsazodis.name)
				{
					isMouseDown = true;
					garsazodis.active = false;
				}
			}
		}
		
		// A release counts only if the press started on the card, so other clicks never reach
		// dropObject.
		if (Input.GetMouseButtonUp(0) && isMouseDown)
			StartCoroutine_Auto(dropObject());
		
		if (isMouseDown)
			overis.transform.position = new Vector3(v3.x, v3.y, overis.transform.position.z);
	}
	
	public virtual IEnumerator dropObject()
	{
		Debug.Log("DROPPED");
		isMouseDown = false;
		string dropStr = overis.GetComponent<Overis>().activeCollision;

		if (dropStr != string.Empty)
		{
			
			// The zone's first character must be a digit, or Int32.Parse throws.
			int dropNr = System.Int32.Parse(dropStr);
			overis.GetComponent<Overis>().activeCollision = string.Empty;
			
			if (dropNr == targetNr)
			{
				Debug.Log("CORRECT!");
				
				// Example: with targetNr 2, bird material and clip 2 play, targetNr becomes 3, the
				// card shows material 3, and frog clip 5 (3 + 2) plays.
				if (targetNr != 5)
				{
					clickBlock.active = true;
					
					paukstis.GetComponent<Pauksciai>().changeMaterial(targetNr);
					paukstis.GetComponent<Animator>().SetTrigger("Drop");
					
					paukstisAudio[targetNr].Play();
					
					varle.GetComponent<Animator>().SetTrigger("Good");
					
					targetNr++;
					
					garsazodis.GetComponent<Garsazodis>().changeMaterial(targetNr);
					
					yield return new WaitForSeconds(2);
					
					varleAudio[targetNr + 2].Play();
					
					
					yield return new WaitForSeconds(4);
					
					garsazodis.active = true;
					
					clickBlock.active = false;
					
				}
				else
				{
					
					
					// Final target: the duck enters, momIsHere is set on AnciukasStop, and
					// clickBlock stays active for 19.5 seconds.
					clickBlock.active = true;
					
					hasEnded = true;
					Debug.Log("Last target");
					antis.active = true;
					antis.GetComponent<Animator>().SetTrigger("Enter");
					garsazodis.active = false;
					
					paukstisAudio[5].Play();
					
					varle.GetComponent<Animator>().SetTrigger("End");
					
					
					
					yield return new WaitForSeconds(2);
					
					anciukasHolder.GetComponent<AnciukasStop>().momIsHere = true;
					
					
					varleAudio[2].Play();
					
					
					
					yield return new WaitForSeconds(17.5f);
					clickBlock.active = false;
					
				}
				
				
				
				
				
			}
			else
			{
				// Wrong zone: the card reappears, frog clip 1 plays, and clickBlock stays active
				// for 4 seconds.
				clickBlock.active = true;
				
				varle.GetComponent<Animator>().SetTrigger("No");
				
				varleAudio[1].Play();
				
				garsazodis.active = true;
				
				yield return new WaitForSeconds(4);
				
				clickBlock.active = false;
			}



		}
		else
		{
			// Dropped outside every zone: the card reappears with no feedback.
			garsazodis.active = true;
		}
		
		
		
	}
}
