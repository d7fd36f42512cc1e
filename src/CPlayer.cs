/*
 * Drives the player's CharacterController and the track object it runs in. Once PlayerMove has set
 * holdermove, Update pushes holder forward along its own z, lets the grounded player jump on the
 * left or right arrow, and applies gravity. PlayerMove also starts a one-second Timer that counts
 * time from 0 to 39 and then wraps. At each levelend trigger, OnTriggerEnter reads that count to
 * pick a random piece from t1 or t2 and attaches it to holder. It also removes an exit piece half
 * a second after it is hit and destroys coins on contact.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CPlayer : MonoBehaviour
{
	
	
	/// <summary>
	/// Pieces spawned while time is 21 to 39; indexed 0 to 2, so it needs at least three entries,
	/// like t1.
	/// </summary>
	public GameObject[] t2;
	
	/// <summary>
	/// Seconds counted by Timer; stays in 0..39 because reaching 40 resets it to 0.
	/// </summary>
	public int time;
	
	/// <summary>
	/// Holds only the latest exit's parent; DestroyClone destroys whatever it holds when its wait
	/// ends.
	/// </summary>
	private GameObject desclone;
	
	
	
	public Transform objtransform;
	
	public GameObject[] t1;
	
	public GameObject holder;
	
	/// <summary>
	/// Off until PlayerMove; while on, holder moves every frame. Example: speed 6 at 60 fps is 0.1
	/// units per frame.
	/// </summary>
	private bool holdermove;
	
	
	public bool ontunnel;
	
	public GameObject MessageTarget;

	private Vector2 StartPos;
      
	public float speed = 6.0f;
	public float jumpSpeed = 8.0f;
	public float gravity = 20.0f;
	
	private Vector3 moveDirection = Vector3.zero;
	
	
	

	
	public float minMovement = 20;
	
	public bool sendUpMessage = true;
	public bool sendDownMessage = true;
	public bool sendLeftMessage = true;
	public bool sendRightMessage = true;
	
	private int SwipeID = -1;
	
	
	void Start()
	{
		ontunnel = true;
	}
	
	
	void Update()
	{
		
		if(holdermove)
			holder.transform.Translate(0, 0, speed * Time.deltaTime);
		
		
		CharacterController controller = GetComponent<CharacterController>();
		
		if (controller.isGrounded)
		{
			
			
			
			// The horizontal part is rebuilt as zero each grounded frame, so forward travel comes
			// only from moving holder, not from the controller.
			if(ontunnel)
			{
				moveDirection = new Vector3(0, 0, 0);
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= speed;
				
				// Either arrow sets an upward speed that the gravity step below then eats away:
				// with jumpSpeed 8 and gravity 20 the rise lasts about 0.4 s.
				if (Input.GetKeyDown(KeyCode.LeftArrow)) 
				{
					moveDirection.y = jumpSpeed;
				}
				
				if (Input.GetKeyDown(KeyCode.RightArrow)) 
				{
					moveDirection.y = jumpSpeed;
				}
				
				
			
				
				
				
			}
			
			
		}
		
		// Gravity and Move run every frame, so a jump rises and falls back in the air.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
		
			
	}
	
	
	/// <summary>
	/// Reached by SendMessage from the menu; starts the run animation, holder movement and the
	/// clock together.
	/// </summary>
	void PlayerMove()
	{
		
		animation.CrossFade("Robot_run");	
		
		holdermove = true;
		
		
		// A second PlayerMove restarts the one Timer rather than stacking another.
		CancelInvoke("Timer");
		// First tick comes one second after the call, then one every second.
		InvokeRepeating("Timer", 1, 1);
		
			
			
	}
	
	
	
	void OnTriggerEnter(Collider other) {
		
		
		if(other.collider.tag == "levelend")
		{
			
			Debug.Log("triggereed");
			
			// time <= 20 and the next range 21..40 do not overlap, so at most one piece is spawned
			// per trigger.
			if(time <= 20)
			{
				
				Debug.Log("triggereed");
				
				
				// The int overload excludes the upper bound, so i is 0, 1 or 2.
				int i = UnityEngine.Random.Range(0,3);
				
				// The new piece is placed 69 units behind the trigger's parent along world z, with
				// the same rotation. Parenting it under holder makes it move with holder from then
				// on.
				GameObject 	clone = Instantiate(t1[i].gameObject, other.transform.parent.position-new Vector3(0,0,69), other.transform.parent.rotation) as GameObject;
				
				clone.transform.parent = holder.transform;
		
		
			}
			
			
			if((time > 20) && (time <= 40))		
			{
				
				Debug.Log("triggereed");
				
				int i = UnityEngine.Random.Range(0,3);
				
				GameObject 	clone = Instantiate(t2[i].gameObject, other.transform.parent.position-new Vector3(0,0,69), other.transform.parent.rotation) as GameObject;
				
				clone.transform.parent = holder.transform;
		
				
				
				
			}
			
			
			
			
		}

		if(other.collider.tag == "exit") 
		{
				desclone = other.transform.parent.gameObject;
				

				// The 0.5 s delay lets the player clear the piece before it is destroyed.
				StartCoroutine("DestroyClone");
		}
		
		if(other.collider.tag == "coin") 
		{
				
				Destroy(other.gameObject);
				
		}
		
		
	}
	
	
		IEnumerator DestroyClone()
	{
		
		
		yield return new WaitForSeconds(.5f);
		
		Destroy(desclone);
		
	}
	
	
	
	void Timer()
	{
		// Adds first and then compares, so 39 becomes 40 and is stored as 0; time never reads 40
		// between ticks.
		if((time += 1) >=40)
			time = 0;
		
	}
	
	

	
	

        
        
}
