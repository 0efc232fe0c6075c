using UnityEngine;

public class LegendaAudio : MonoBehaviour {
	public AudioSource[] datAudio;
	// Use this for initialization
	void Start () {
		datAudio = this.gameObject.GetComponents<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sound slots depend on component order: index 0 is eat and index 1 is cut. The object needs
	/// at least two AudioSources.
	/// </summary>
	public void playEatSound()
	{
		
		datAudio[0].Play();
		
	}
	
	public void playCutSound()
	{
		
		datAudio[1].Play();
		
	}
}
