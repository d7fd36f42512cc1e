using UnityEngine;

public class finaltesting : MonoBehaviour {

	private GameObject player;
	public GameObject cam;
	public int speed = 10;
	public int pos = 1;
	public float minMovement = 20f;
	public bool sendUpMessage = true;
	public bool sendDownMessage = true;
	public bool sendLeftMessage = true;
	public bool sendRightMessage = true;
	public GameObject MessageTarget;
	public bool dead;

	private Vector2 StartPos;
	private int SwipeID = -1;
	
	
	// Use this for initialization
	void Start () {
	pos = 1;
	
		player = GameObject.FindWithTag("Player");

		
	}
	
	// Update is called once per frame
	void Update () {
		// While dead is set, neither keys nor touches are read; PlayerRestart clears it.
		if (dead == false){
			if (Input.GetKeyDown(KeyCode.UpArrow)) {
				player.gameObject.SendMessage("SwipeLeft");
			}
			if (Input.GetKeyDown(KeyCode.DownArrow)) {
				player.gameObject.SendMessage("SwipeDown");
			}
			if (Input.GetKeyDown(KeyCode.LeftArrow)) {
				TurnLeft();
			}
			if (Input.GetKeyDown(KeyCode.RightArrow)) {
				TurnRight();
			}
			
			if(MessageTarget == null)
				MessageTarget = gameObject;
			
			foreach(Touch t in Input.touches) {
				Vector2 TouchPos = t.position;
				
				// Should we detect a new swipe?
				if(t.phase == TouchPhase.Began && SwipeID == -1) {
					SwipeID = t.fingerId;
					StartPos = TouchPos;
				}
				
				// Check whether the tracked finger has moved far enough to count as a swipe
				else if(t.fingerId == SwipeID) {
					
					if(t.phase == TouchPhase.Moved && (TouchPos - StartPos).magnitude > minMovement) {
						// Clearing the ID here makes each touch fire at most one swipe, even if it
						// keeps moving.
						SwipeID = -1;

						// The larger axis decides the direction; an equal x and y counts as
						// vertical.
						if(Mathf.Abs((TouchPos - StartPos).x) > Mathf.Abs((TouchPos - StartPos).y)) {
							if(sendRightMessage && (TouchPos - StartPos).x > 0.0f) {
								TurnRight();
							}
							
							else if(sendLeftMessage && (TouchPos - StartPos).x < 0.0f) {
								TurnLeft();
							}
						}
						
						else {
							if(sendUpMessage && (TouchPos - StartPos).y > 0.0f) {
								player.gameObject.SendMessage("SwipeLeft");
							}
							
							else if(sendDownMessage && (TouchPos - StartPos).y < 0.0f) {
								player.gameObject.SendMessage("SwipeDown");
							}
						}
					}

					// If the finger was lifted, remove it as the swipe
					else if(t.phase == TouchPhase.Canceled || t.phase == TouchPhase.Ended) {
						SwipeID = -1;
					}
				}
			}
		

		}	
	}
	

	/// <summary>
	/// pos 1, 2 and 3 map to z angles 0, -90 and 90. TurnLeft steps 1 to 2 or 3 to 1; from 2 it only
	/// sends the message.
	/// </summary>
	void TurnLeft(){
		
		player.gameObject.SendMessage("SwipeLeft");
		
		if (pos ==1){
			pos = 2;
			iTween.RotateTo(gameObject,iTween.Hash("z", -90, "easeType", iTween.EaseType.easeOutCubic));
		}
		
		// This must come after the pos 1 branch, so a pos just set to 2 does not also match here.
		if (pos ==3){
			pos = 1;
			iTween.RotateTo(gameObject,iTween.Hash("z", 0, "easeType", iTween.EaseType.easeOutCubic));
		}
		
		
	}	
	
	/// <summary>
	/// Steps 1 to 3 or 2 to 1; from 3 it only sends the message.
	/// </summary>
	void TurnRight(){
		
		player.gameObject.SendMessage("SwipeLeft");
		
		if (pos == 1){
			pos = 3;
			iTween.RotateTo(gameObject,iTween.Hash("z", 90, "easeType", iTween.EaseType.easeOutCubic));
		}
		
		if (pos == 2){
		iTween.RotateTo(gameObject,iTween.Hash("z", 0, "easeType", iTween.EaseType.easeOutCubic));
			pos = 1;
		}
	}
	
	void DeadCheck(){
		dead =true;
	}
	
	void PlayerCheck(){
		player = GameObject.FindWithTag("Player");
	}
	
	/// <summary>
	/// Resets to angle state 1 without rotating the object back.
	/// </summary>
	void PlayerRestart(){
		pos = 1;
		dead = false;
	}
}
