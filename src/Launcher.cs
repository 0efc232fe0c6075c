using UnityEngine;

/// <summary>
/// This class has empty Start and Update, so attaching it adds no behaviour.
/// </summary>
public class Launcher : MonoBehaviour
{

		// Use this for initialization
		void  Start ()
		{
		}
	
		// Update is called once per frame
		void  Update ()
		{
			
		}
}
