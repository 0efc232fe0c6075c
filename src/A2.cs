/*
 * Runs a scripted scene. Start fades out "GameLogo2" and fades two sprites in. It moves vezlys up
 * and both buoz objects down, then enables buozI, buozI2 and finally buozNew. FollowA2 and
 * FollowA22 start firstStage and finalStage after ten eats, and finalStage loads build index 2.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class A2 : MonoBehaviour
{
public GameObject vezlys;
public AudioSource[] vezlysAudio;
public GameObject buoz;
public GameObject buozI;
public GameObject buoz2;
public GameObject buozI2;
public GameObject buozNew;
public GameObject sprite1;
public GameObject sprite2;

public GameObject logas;
public IEnumerator Start () {
logas = GameObject.Find("GameLogo2");
		 iTween.FadeTo(logas, 0, 1);
yield return new WaitForSeconds(2);
iTween.FadeTo(sprite1, 1, 5);
iTween.FadeTo(sprite2, 1, 5);
yield return new WaitForSeconds(3);
// firstStage indexes up to 3, so vezlys needs four AudioSources, and Start must reach this line
// before firstStage runs.
vezlysAudio = vezlys.GetComponents<AudioSource>();
vezlys.GetComponent<Animator>().SetTrigger("idle");
iTween.MoveBy(vezlys, iTween.Hash("name", "vezlying", "y", 3, "speed", 1, "easetype", iTween.EaseType.linear));
vezlysAudio[0].Play();
yield return new WaitForSeconds (1);
// With "speed", iTween's duration is distance over speed: 3 / 0.2 gives 15 seconds here, and 3.5 /
// 0.2 gives 17.5 for buoz2.
iTween.MoveBy(buoz, iTween.Hash("name", "vezlying", "y", -3, "speed", 0.2f, "easetype", iTween.EaseType.linear));
iTween.MoveBy(buoz2, iTween.Hash("name", "vezlying", "y", -3.5f, "speed", 0.2f, "easetype", iTween.EaseType.linear));
yield return new WaitForSeconds (5);
vezlysAudio[0].Stop();
vezlys.GetComponent<Animator>().SetTrigger("open");
vezlysAudio[1].Play();
buozI.active=true;
buozI2.active=true;
yield return new WaitForSeconds (2);

buozNew.active=true;

}

public void Update () {

}
public IEnumerator firstStage () {
yield return new WaitForSeconds(2);
vezlysAudio[1].Stop();
vezlysAudio[2].Play();
vezlysAudio[3].Play();
// The completion message goes to buoz2, not to this object.
iTween.MoveBy(buoz2, iTween.Hash("name", "pabego", "y", -11.5f, "speed", 0.5f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "finalStage", "oncompletetarget", buoz2));
iTween.MoveBy(buoz, iTween.Hash("name", "pabego", "y", -12.5f, "speed", 0.5f, "easetype", iTween.EaseType.easeInQuad));
}
public IEnumerator finalStage () {
yield return new WaitForSeconds(2);
Application.LoadLevel (2);
}

public void Main () {

}
}
