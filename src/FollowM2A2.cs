/*
 * After callFollow, Update turns the object each frame to face the cursor without moving it. The
 * angle is the negated Atan2 of the screen-space offset. The object is then mirrored with a
 * 180-degree Euler flip, chosen by which side of it the cursor is on.
 */
using UnityEngine;

[System.Serializable]
public class FollowM2A2 : MonoBehaviour
{

public Vector3 mousePosition;
public float moveSpeed = 0.10f;
public bool isFollowing = false;

public void Start () {

}

public void Update () {
if(isFollowing==true){
    mousePosition = Input.mousePosition;
	mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
	
          
            
                                  Vector3 objectPosition = Camera.main.WorldToScreenPoint(transform.position);
                                  Vector3 Diferance = Input.mousePosition - objectPosition;
                             // A cursor 100 px right of and 100 px above the object gives Atan2 of
                             // 45, so rot is -45.
                             float rot=Mathf.Atan2(Diferance.y, Diferance.x) * Mathf.Rad2Deg*-1;
                              
                              if(Diferance.x>0){
                              		 transform.rotation=Quaternion.AngleAxis(rot, Vector3.forward);
                              		 Vector3 angles = transform.eulerAngles;
                              		 angles.y=180;
                              		 transform.eulerAngles=angles;
                              		 
                              		 }else if (Diferance.x<0){
                              		 // A cursor 100 px left of and 100 px above the object gives
                              		 // rot -135, which is applied here as 135 before the x flip.
                              		 // With an offset x of exactly 0, neither branch runs and the
                              		 // rotation holds.
                              		 transform.rotation=Quaternion.AngleAxis(rot*-1, Vector3.forward);
                              		 
                              		 Vector3 flipped = transform.eulerAngles;
                              		 flipped.x=180;
                              		 transform.eulerAngles=flipped;
                              		
                              		  Vector3 turned = transform.eulerAngles;
                              		  turned.y=0;
                              		  transform.eulerAngles=turned;
                              		 }
	
}


}
public void callFollow () {
isFollowing=true;
}
public void Main () {

}
}
