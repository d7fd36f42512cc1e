/*
 * Turns arrow keys and touch swipes into lane changes and jumps for a runner. Left and right
 * rotate this holder about z with iTween between three lanes: 1 at 0, 2 at -90 and 3 at 90. Each
 * turn also sends SwipeLeft to the Player-tagged object. Up sends SwipeLeft and down sends
 * SwipeDown. Input is ignored while dead, which Start sets and NotDead or PlayerRestart clear.
 * Other objects change the mode by message: OnTunnel allows rotation, SideAngle only forwards the
 * jump, and OnAir turns both off and moves the second camera.
 */
using UnityEngine;

public class holderwithwater : MonoBehaviour {

	public GameObject secondcamera;

	public bool tunnel = true;
	public int speed = 10;
	public int pos = 1;
	public bool onair, sideangle;
	public bool dead;
	private GameObject player;
	public GameObject MessageTarget;
	private Vector2 StartPos;
	public float minMovement = 20;  //Minimum movement in pixels before a swipe is recognized
	public bool sendUpMessage = true;
	public bool sendDownMessage = true;
	public bool sendLeftMessage = true;
	public bool sendRightMessage = true;
	/// <summary>
	/// Finger id of the touch being followed as a swipe, where -1 means none, so only one finger is
	/// tracked at a time.
	/// </summary>
	private int SwipeID = -1;
	void Start(){
		dead = true;
		pos = 1;
		PlayerCheck();
	}
	void Update(){
		
		if(dead == false){
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			player.gameObject.SendMessage("SwipeLeft");
		}
		if(Input.GetKeyDown(KeyCode.DownArrow)){
			player.gameObject.SendMessage("SwipeDown");
		}
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			TurnLeft();
		}
		if(Input.GetKeyDown(KeyCode.RightArrow)){
			TurnRight();
		}
					if (MessageTarget == null)	MessageTarget = gameObject;
	
	   //Loop through all Touches, and look for swipes
	foreach (Touch touch in Input.touches){
		// This local hides the lane field pos and holds the touch position in pixels.
		Vector2 pos = touch.position;

	      if(touch.phase == TouchPhase.Began && SwipeID == -1){  //New swipe
                SwipeID = touch.fingerId;
                StartPos = pos;
            }
            else if (touch.fingerId == SwipeID) {  //This is an ongoing swipe
                Vector2 PosDelta = pos - StartPos;

                    //The user swiped
                if (touch.phase == TouchPhase.Moved && PosDelta.magnitude > minMovement){
                    // Clearing the id before acting makes one drag fire once. Another swipe needs
                    // a new touch to begin.
                    SwipeID = -1;

                    if (Mathf.Abs(PosDelta.x) > Mathf.Abs(PosDelta.y)){   //Horizontal swipe
                        if (sendRightMessage && PosDelta.x > 0)
                            TurnRight();
                        else if (sendLeftMessage && PosDelta.x < 0)
                            TurnLeft();
                    }
                    else{      //Vertical swipe
                        if (sendUpMessage && PosDelta.y > 0)
                            player.gameObject.SendMessage("SwipeLeft");
                        else if (sendDownMessage && PosDelta.y < 0)
                            player.gameObject.SendMessage("SwipeDown");
                    }
                }
                    //No movement, finger lifted
                else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended){
                    SwipeID = -1;
               }

           }
	}		
		}
	
	}
	void TurnLeft(){
		if(tunnel == true){
			player.gameObject.SendMessage("SwipeLeft");
			if(pos == 1){
				pos = 2;
				iTween.RotateTo(gameObject, iTween.Hash("z", -90,"easeType", iTween.EaseType.easeOutCubic));
			}
			// These checks run one after the other without else. This only works because lane 1
			// goes to 2 and never to 3, so the second test cannot also fire on the same call.
			if(pos == 3){
				pos = 1;
				iTween.RotateTo(gameObject, iTween.Hash("z", 0,"easeType", iTween.EaseType.easeOutCubic));
			}
		}
		if(sideangle == true){

			player.gameObject.SendMessage("SwipeLeft");
		}
	}
	/// <summary>
	/// Mirror of TurnLeft. pos 1 goes to 3 (z 90), and pos 2 goes to 1.
	/// </summary>
	void TurnRight(){
		if(tunnel == true){
			player.gameObject.SendMessage("SwipeLeft");
			if(pos == 1){
				pos = 3;
				iTween.RotateTo(gameObject, iTween.Hash("z", 90,"easeType", iTween.EaseType.easeOutCubic));
			}
			// The lane 1 branch sets pos to 3, so this test cannot follow it in the same call.
			if(pos == 2){
				iTween.RotateTo(gameObject, iTween.Hash("z", 0,"easeType", iTween.EaseType.easeOutCubic));
				pos = 1;
			}
		}
		if(sideangle == true){

			player.gameObject.SendMessage("SwipeLeft");
		}
	}
	void DeadCheck(){
		dead = true;
	}
	void NotDead(){
		dead = false;
		pos = 1;
		// Unlike PlayerRestart, this also has gameConfigs run the actions of its in-game page.
		gameConfigs.mee.runActions(gameConfigs.INGAME_page);
	}
	void PlayerCheck(){
		player = GameObject.FindWithTag("Player");
	}
	void PlayerRestart(){
		pos = 1;
		dead = false;
	}
	void SideAngle(){
		tunnel = false;
		sideangle = true;
		onair = false;
	}
	void OnTunnel(){
		tunnel = true;
		sideangle = false;
		onair = false;
	}
	void OnAir(){
	// The lane resets here without rotating the holder. SetHolderRotation is what tweens z back to
	// 0.
	pos = 1;
	iTween.MoveTo(secondcamera, iTween.Hash( "y", 5f,"easeType",iTween.EaseType.easeOutSine));
	// The 0.5 s delay lets the drop to y 5 play first, then this tween raises the camera to 8.68.
	iTween.MoveTo(secondcamera, iTween.Hash( "y", 8.68f,"delay" , 0.5f,"easeType",iTween.EaseType.easeOutSine));

	tunnel = false;
	sideangle = false;
	onair = true;
	}
	void SetHolderRotation(){
		iTween.RotateTo(gameObject, iTween.Hash("z", 0,"easeType", iTween.EaseType.easeOutCubic));
	}
}
