/*
 * Pins this object to x 5 and y 7.5 each frame while easing its z toward the object named
 * "target", which Start finds once. velocity.z carries SmoothDamp's speed from one frame to the
 * next.
 */
using UnityEngine;
public class SmoothChanged : MonoBehaviour {
 public GameObject cameraTarget;     
 public GameObject player;
 public Vector3 velocity;
 public float smoothTime = 0.1f;
 public bool cameraFollowX = true;
 public bool cameraFollowY = true;
 public bool cameraFollowHeight = true;
 public float cameraHeight = 2.5f;
  private Transform thisTransform;
			
    void Start(){
 	thisTransform = transform;
	 cameraTarget = GameObject.Find("target");
 } 
     
 void Update(){
     thisTransform.position =
          new Vector3(
 			5.0f,
			 7.5f,
             Mathf.SmoothDamp(thisTransform.position.z, cameraTarget.transform.position.z, ref velocity.z, smoothTime)
			 );

   }
}
