using UnityEngine;
using System.Collections;

/// <summary>
/// Runner controller: jumps, slides and touch swipes for the player, and spawning and removal of
/// track sections under Holder once PlayerMove starts it.
/// </summary>
public class newplayermove : MonoBehaviour {
	public GameObject[] t2;
	public int time;
	private GameObject desclone;
	public Transform objtransform;
	public GameObject[] t1;
	public bool rigidactive = true;
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	private bool holdermove;
	private GameObject holder;
	private Vector3 moveDirection = Vector3.zero;
	public bool inair;
	public GameObject MessageTarget;
	private Vector2 StartPos;
	public float minMovement = 20;  //Minimum movement in pixels before a swipe is recognized
	public bool sendUpMessage = true;
	public bool sendDownMessage = true;
	public bool sendLeftMessage = true;
	public bool sendRightMessage = true;
	private int SwipeID = -1;
	
	void Start(){

		holder = GameObject.Find("Holder");
	}
	
	void Update(){
		if(holdermove){
			holder.transform.Translate(0, 0, speed * Time.deltaTime);
		}
		// While grounded, AddRigidbody first restores the Rigidbody that RigidbodyDisable
		// destroyed, so the jump force below has a body to act on.
		if(inair == false){
			AddRigidbody();
			if(rigidactive == true){
				gravity = 20.0f;
				moveDirection = new Vector3(0, 0, 0);
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed;
				if(Input.GetKeyDown(KeyCode.LeftArrow)){
					SwipeLeft();
				}
				if(Input.GetKeyDown(KeyCode.RightArrow)){
					SwipeLeft();
				}
				if(Input.GetKeyDown(KeyCode.DownArrow)){
					SwipeDown();
				}
				
			}
		}
		if(inair){
			animation.CrossFade("idle");
			moveDirection = new Vector3(Input.GetAxis("Horizontal"),0,0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			transform.Translate(Input.GetAxis("Horizontal") * speed * Time.deltaTime,0,0);
			// This is started every airborne frame, but RigidbodyDisable clears rigidactive before
			// waiting, so only the first start does anything until AddRigidbody sets it again.
			StartCoroutine("RigidbodyDisable");
		}

	if (MessageTarget == null)	MessageTarget = gameObject;
	
	   //Loop through all Touches, and look for swipes
	foreach (Touch touch in Input.touches){
		Vector2 pos = touch.position;

	      // Only one finger is tracked at a time. SwipeID -1 means no finger is tracked.
	      if(touch.phase == TouchPhase.Began && SwipeID == -1){  //New swipe
                SwipeID = touch.fingerId;
                StartPos = pos;
            }
            else if (touch.fingerId == SwipeID) {  //This is an ongoing swipe
                Vector2 PosDelta = pos - StartPos;

                    //The user swiped
                if (touch.phase == TouchPhase.Moved && PosDelta.magnitude > minMovement){
                    // Clearing SwipeID means one drag fires at most one swipe. Later moves of that
                    // finger are ignored until a new touch begins.
                    SwipeID = -1;

                    // A diagonal with equal x and y counts as vertical.
                    if (Mathf.Abs(PosDelta.x) > Mathf.Abs(PosDelta.y)){   //Horizontal swipe
                        if (sendRightMessage && PosDelta.x > 0)
                            MessageTarget.SendMessage("OnSwipeRight", SendMessageOptions.DontRequireReceiver);
                        else if (sendLeftMessage && PosDelta.x < 0)
                            MessageTarget.SendMessage("OnSwipeLeft", SendMessageOptions.DontRequireReceiver);
                    }
                    else{      //Vertical swipe
                        if (sendUpMessage && PosDelta.y > 0)
                            MessageTarget.SendMessage("OnSwipeUp", SendMessageOptions.DontRequireReceiver);
                        else if (sendDownMessage && PosDelta.y < 0)
                            MessageTarget.SendMessage("OnSwipeDown", SendMessageOptions.DontRequireReceiver);
                    }
                }
                    //No movement, finger lifted
                else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended){
                    SwipeID = -1;
                    // Reached only if the finger lifts before moving more than minMovement pixels.
                    MessageTarget.SendMessage("OnTap", SendMessageOptions.DontRequireReceiver);
                }

           }
	}		
	}
/// <summary>
/// Gravity is switched off at once, and the body is destroyed 2 s later unless AddRigidbody stops this
/// on landing.
/// </summary>
IEnumerator RigidbodyDisable(){
	if(rigidactive == true){
	rigidactive = false;
	rigidbody.useGravity = false;
	yield return new WaitForSeconds(2.0f);
	Destroy(rigidbody);
	}
}
/// <summary>
/// rigidactive is set true straight after adding, so at most one Rigidbody is added per removal.
/// A body that RigidbodyDisable has not destroyed yet is kept, with its gravity back on.
/// </summary>
void AddRigidbody(){
	if(rigidactive == false){
		StopCoroutine("RigidbodyDisable");
		if(rigidbody == null)
			gameObject.AddComponent<Rigidbody>();
		rigidactive = true;
		rigidbody.useGravity = true;
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		rigidbody.freezeRotation = true;
		rigidbody.constraints |= RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
	}
}
/// <summary>
/// The jump of the left and right keys, also sent by the holder on up and on each lane change.
/// </summary>
void SwipeLeft(){
	if(inair == false && rigidactive == true){
		animation.CrossFade("Robot_jump");
		animation.CrossFadeQueued("Robot_run");
		rigidbody.AddForce(Vector3.up * 250);
	}
}
void SwipeDown(){
	if(inair == false && rigidactive == true){
		// Slide shrinks the capsule to height 1. Resetheight restores height 2.5 and
		// centre 1.03 after 0.9 s.
		gameObject.GetComponent<CapsuleCollider>().height = 1.0f;
		gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0,0.28f,0);
		animation.CrossFade("Robot_skid");
		StartCoroutine("Resetheight");
	}
}
IEnumerator Resetheight(){
	yield return new WaitForSeconds(0.9f);
	animation.CrossFadeQueued("Robot_run");
	gameObject.GetComponent<CapsuleCollider>().height = 2.5f;
	gameObject.GetComponent<CapsuleCollider>().center = new Vector3(0,1.03f,0);
}
void PlayerMove(){
	animation.CrossFade("Robot_run");
	holdermove = true;
	// Timer first fires after 1 s and then every second, so time counts whole seconds of running.
	InvokeRepeating("Timer",1.0f,1.0f);

}
/// <summary>
/// Run again: the run stops here, and Menu's PlayerMove starts it once more.
/// </summary>
void RestartPlayer1(){
	holdermove = false;
	CancelInvoke("Timer");
}
/// <summary>
/// true: a life was spent and the run goes on; false: the countdown ran out and the game is over.
/// </summary>
void LivesCheck(bool spent){
	if(spent)
		holder.SendMessage("PlayerRestart");
	else
		GameObject.Find("ScoreHandler").SendMessage("ShowHighScore");
}

void OnTriggerEnter(Collider other){
	if(other.collider.tag == "levelend"){
		// Random.Range with ints excludes its maximum, so i is 0 to 2 and t1 and t2 each need at
		// least three entries.
		if(time <= 20){
		Debug.Log ("triggereed");
		int i = Random.Range(0,3);
		// The new section sits 69 units lower in Z than the parent of the trigger. Parenting it to
		// holder makes it move with the track.
		GameObject clone = (GameObject)Instantiate(t1[i].gameObject,other.transform.parent.position - new Vector3(0,0,69),other.transform.parent.rotation);
		clone.transform.parent = holder.transform;
		}
		// Timer wraps at 40, so this band only sees 21 to 39.
		if(time >20 && time <= 40){
		Debug.Log ("triggereed");
		int i = Random.Range(0,3);
		GameObject clone = (GameObject)Instantiate(t2[i].gameObject,other.transform.parent.position - new Vector3(0,0,69),other.transform.parent.rotation);
		clone.transform.parent = holder.transform;
		}
	}
	if(other.collider.tag == "exit"){
	// Only one pending section is held. A second exit within 0.5 s replaces it before the first is
	// destroyed.
	desclone = other.transform.parent.gameObject;
	StartCoroutine("DestroyClone");
	}
	
	if(other.collider.tag == "coin"){
		Destroy(other.gameObject);
		GameObject.Find("ScoreHandler").SendMessage("AddScore");
	}

}

IEnumerator DestroyClone(){
	yield return new WaitForSeconds(0.5f);
	Destroy(desclone);
}
void Timer(){
time += 1;
// Wrapping at 40 makes the t1 and t2 spawn bands repeat every 40 s.
if(time >= 40){
time = 0;
}
}
}
