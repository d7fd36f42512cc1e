/*
 * Runs the title screen. Start finds the GUITexture buttons and scene objects by name, caches the
 * intro camera's rotation, shows only the first player model and slides the main buttons in. Each
 * click is hit-tested against every button. PLAY swaps the main buttons for the upgrade panel, the
 * upgrade buttons choose one of three player models, and uplay switches to the main camera.
 * WhilePlayerMoving then starts the run through SendMessage to the player, holder and score
 * handler. RestartPlayer1 replays the intro camera and restarts the run. All slides are iTween
 * moves on viewport coordinates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Menu : MonoBehaviour {
	/// <summary>
	/// Switched on by RestartPlayer1 once the main camera takes over again.
	/// </summary>
	public GameObject t6;
	/// <summary>
	/// Clip that PlayAudio plays for every button tap.
	/// </summary>
	public AudioClip t1;
	
	private  GameObject scorehandler;
	
	/// <summary>
	/// While true, Update ignores all clicks.
	/// </summary>
	public bool destroyed;
	
	/// <summary>
	/// Rotation of the intro camera cached in Start and restored by RestartPlayer1 before its
	/// animation replays.
	/// </summary>
	private  Quaternion camera1rot;
	
	private  Vector3 cameramainpos;
	private  Transform cameramaintrans;	
	
	public GameObject particles;
	
	public GameObject upgrade;
	
	public GameObject holder;
	
	private  GameObject startingbase;
	
	private  GameObject player;
	
	
	private  GameObject cameramain;
	
	private  GameObject camera1;
	
	
	
	
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	
	
	private  GUITexture PLAY;
	
	private  GUITexture more;
	
	private  GUITexture SETTINGS;
	
	
	
	
	private  GUITexture upgrade1;
	
	private  GUITexture upgrade2;
	
	private  GUITexture upgrade3;
	
	private  GUITexture uplay;
	
	
	
	
	
	private  GUITexture achvmnt;
	
	
	
	private  GUITexture leader;
	
	
	//*****************  Settings
	
	private  GUITexture settingsbg;
	
	private  GUITexture soundoff;
	
	private  GUITexture fb;
	
	private  GUITexture smore;
	
	private  GUITexture close;
	
	public Texture off;
	
	public Texture on;
	
	/// <summary>
	/// Starts false; the first tap on soundoff turns it true and shows the on texture.
	/// </summary>
	private bool sounds;
	
	
	
	
	
	void Start ()
	{
		
		// Each name must match a GUITexture object in the scene. The button fields must be filled
		// before MoveIn runs at the end of Start, since MoveIn tweens them.
		settingsbg = GUIUtils.FindAndFit("settingsbg");
		soundoff = GUIUtils.FindAndFit("off");
		fb = GUIUtils.FindAndFit("fb");
		smore = GUIUtils.FindAndFit("smore");
		close = GUIUtils.FindAndFit("close");
		
		scorehandler = GameObject.Find("ScoreHandler");
		
		
		startingbase = GameObject.Find("Startingbase");
		
		cameramain = GameObject.Find("Main Camera");
		
		camera1 = GameObject.Find("Camera");
		
		cameramainpos = cameramain.transform.position;
		
		camera1rot = camera1.transform.rotation;
		
		cameramaintrans = cameramain.transform;
		
		
		// Only one model is active at a time, which matters because the PlayerCheck in newholder
		// uses FindWithTag, and that only returns active objects.
		player1.gameObject.active = true;
		player2.gameObject.active = false;
		player3.gameObject.active = false;
		
		
		
		PLAY = GUIUtils.FindAndFit("PLAY");
		
		more = GUIUtils.FindAndFit("more games");
		
		SETTINGS = GUIUtils.FindAndFit("options");
		
		achvmnt =  GUIUtils.FindAndFit("achvmnt");
		
		leader = GUIUtils.FindAndFit("leader");
		
		//upgrade buttons
		upgrade1 = GUIUtils.FindAndFit("upgrade1");
		upgrade2 = GUIUtils.FindAndFit("upgrade2");
		upgrade3 = GUIUtils.FindAndFit("upgrade3");
		
		uplay =  GUIUtils.FindAndFit("uplay");
		
		
		
		
		
		MoveIn();
	}
	
	
	void Update ()
	{
		
		
		
		if (!destroyed)
		{
			
			
			if (Input.GetMouseButtonDown(0))
			{
				
				// GUITexture screen rects and Input.mousePosition are both in pixels from the
				// bottom-left, so they compare directly. The branches are not exclusive, so one
				// click runs every button whose rect contains it.
				if (PLAY.GetScreenRect().Contains(Input.mousePosition))
				{
					
					PlayAudio();
					
					MoveBack();
					
					UpgradeFadeIn();
					
					print("play");
					
				}
				
				
				
				if (more.GetScreenRect().Contains(Input.mousePosition))
				{
					
					
					PlayAudio();
					
					MoveBack();
					
					print("more");
					
				}
				
				
				//settings
				
				if (SETTINGS.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayAudio();
					
					MoveBack();
					
					// Runs after MoveBack: the settings panel enters with 0.8 to 1.1 s delays,
					// after the main buttons have started leaving at 0.1 to 0.5 s.
					SettingsIn();
					
					print("options");
					
				}
				
				if (upgrade1.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayAudio();
					
					player1.gameObject.SetActive(true);
					player2.gameObject.SetActive(false);
					player3.gameObject.SetActive(false);
					
					
					// Tells newholder to look up the newly active model, so its swipe messages
					// reach it.
					holder.gameObject.SendMessage("PlayerCheck");
					
				}
				
				if (upgrade2.GetScreenRect().Contains(Input.mousePosition))
				{
					
					
					PlayAudio();
					
					player1.gameObject.SetActive(false);
					player2.gameObject.SetActive(true);
					player3.gameObject.SetActive(false);
					
					
					holder.gameObject.SendMessage("PlayerCheck");
					
				}
				
				if (upgrade3.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayAudio();
					
					player1.gameObject.SetActive(false);
					player2.gameObject.SetActive(false);
					player3.gameObject.SetActive(true);
					
					holder.gameObject.SendMessage("PlayerCheck");
					
				}
				
				if (uplay.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayAudio();
					
					UpgradeFadeOut();
					
					
					
					// Hands over from the intro camera to the main camera with SmoothFollow on;
					// WhilePlayerMoving turns SmoothFollow off a second later.
					cameramain.camera.enabled = true;
					camera1.camera.enabled = false;
					
					cameramain.GetComponent<SmoothFollow>().enabled = true;
					
					
					
					// Cached for WhilePlayerMoving and RestartPlayer1; it must run after any
					// upgrade choice to pick up the model that is active now.
					player = GameObject.FindWithTag("Player");
					
					StartCoroutine("WhilePlayerMoving");
					
					
				}
				
				
				//sounds off
				if (soundoff.GetScreenRect().Contains(Input.mousePosition))
				{
					
					PlayAudio();
					
					// Only swaps the button texture here; the flag itself is not read elsewhere in
					// this class.
					sounds = !sounds;
					
					if(sounds)
						soundoff.guiTexture.texture = on;
					
					if(!sounds)
						soundoff.guiTexture.texture = off;
					
					
					
				}
				
				if (fb.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayAudio();
					
					print("fb");
					
				}
				
				
				if (smore.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayAudio();
					
					print("smore");
					
				}
				
				
				if (close.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayAudio();
					
					// Settings slide out at once, but MoveIn's buttons wait 2.2 to 2.6 s before
					// returning.
					SettingsBack();
					
					MoveIn();
					
				}
	
	
	
	
			}
			
			
			
			
			
			
		}
		
		
		
		
	}
	

	
	
	
	/// <summary>
	/// GUITexture positions are in viewport units of 0..1, so x 0.58 is on screen. The delays
	/// stagger the buttons PLAY, SETTINGS, more, achvmnt, leader at 2.2, 2.3, 2.4, 2.5 and 2.6 s.
	/// </summary>
	void MoveIn()
	{
	
		iTween.MoveTo(PLAY.gameObject, iTween.Hash("x",.58f,"delay",2.2f,"easeType", iTween.EaseType.easeOutBack));
		
		
		iTween.MoveTo(more.gameObject, iTween.Hash("x",.58f,"delay",2.4f,"easeType", iTween.EaseType.easeOutBack));
		

		
		iTween.MoveTo(SETTINGS.gameObject, iTween.Hash("x",.58f,"delay",2.3f,"easeType", iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(achvmnt.gameObject, iTween.Hash("y",.35f,"delay",2.5f,"easeType", iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(leader.gameObject, iTween.Hash("y",.35f,"delay",2.6f,"easeType", iTween.EaseType.easeOutBack));
			
	}
	
	
	
	
	/// <summary>
	/// Sends the settings panel back off screen: the close button and background to x -1, the three
	/// buttons below the bottom edge at y -0.5.
	/// </summary>
	void SettingsBack()
	{
		
		iTween.MoveTo(close.gameObject, iTween.Hash("x",-1f,"easeType", iTween.EaseType.easeInBack));
		iTween.MoveTo(settingsbg.gameObject, iTween.Hash("x",-1f,"easeType", iTween.EaseType.easeInBack));
	
		
		iTween.MoveTo(soundoff.gameObject, iTween.Hash("y",-0.5f,"delay",.1f,"easeType", iTween.EaseType.easeInBack));
		

		iTween.MoveTo(fb.gameObject, iTween.Hash("y",-0.5f,"delay",.2f,"easeType", iTween.EaseType.easeInBack));
		iTween.MoveTo(smore.gameObject, iTween.Hash("y",-0.5f,"delay",.3f,"easeType", iTween.EaseType.easeInBack));
		
		
	}
	
	void SettingsIn()
	{
		iTween.MoveTo(close.gameObject, iTween.Hash("x",0.84f,"delay",.8f,"easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(settingsbg.gameObject, iTween.Hash("x",.01f,"delay",.8f,"easeType", iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(soundoff.gameObject, iTween.Hash("y",.29f,"delay",.9f,"easeType", iTween.EaseType.easeOutBack));
		
		
		iTween.MoveTo(fb.gameObject, iTween.Hash("y",.3f,"delay",1f,"easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(smore.gameObject, iTween.Hash("y",.29f,"delay",1.1f,"easeType", iTween.EaseType.easeOutBack));
		
		
		
	}
	
	
	
	
	
	/// <summary>
	/// Pushes the main buttons past the right edge (x 1.5) and the two bottom buttons below the
	/// screen (y -0.5), each 0.1 s after the one before.
	/// </summary>
	void MoveBack()
	{
		
		
		iTween.MoveTo(PLAY.gameObject, iTween.Hash("x",1.5f,"delay",.1f,"easeType", iTween.EaseType.easeInOutBack));
		
		
		iTween.MoveTo(more.gameObject, iTween.Hash("x",1.5f,"delay",.2f,"easeType", iTween.EaseType.easeInOutBack));
		
		
		iTween.MoveTo(SETTINGS.gameObject, iTween.Hash("x",1.5f,"delay",.3f,"easeType", iTween.EaseType.easeInOutBack));
		
		iTween.MoveTo(achvmnt.gameObject, iTween.Hash("y",-0.5f,"delay",.4f,"easeType", iTween.EaseType.easeInBack));
		
		iTween.MoveTo(leader.gameObject, iTween.Hash("y",-0.5f,"delay",.5f,"easeType", iTween.EaseType.easeInBack));
			
	}

	
	/// <summary>
	/// Brings the three upgrade choices to x 0.7 from 1.0 to 1.2 s and uplay to x 0.58 at 1.3 s,
	/// after MoveBack has cleared the screen.
	/// </summary>
	void UpgradeFadeIn()
	{
		
		
		iTween.MoveTo(upgrade1.gameObject, iTween.Hash("x",.7f,"delay",1f,"easeType", iTween.EaseType.easeOutBack));
		
		
		iTween.MoveTo(upgrade2.gameObject, iTween.Hash("x",.7f,"delay",1.1f,"easeType", iTween.EaseType.easeOutBack));
		
		
		iTween.MoveTo(upgrade3.gameObject, iTween.Hash("x",.7f,"delay",1.2f,"easeType", iTween.EaseType.easeOutBack));
		
		
		iTween.MoveTo(uplay.gameObject, iTween.Hash("x",.58f,"delay",1.3f,"easeType", iTween.EaseType.easeInBack));
			
		
		
		
	}
	
	
	/// <summary>
	/// Sends the upgrade panel off past the left edge at x -1.5.
	/// </summary>
	void UpgradeFadeOut()
	{
		
		
		iTween.MoveTo(upgrade1.gameObject, iTween.Hash("x",-1.5f,"delay",.1f,"easeType", iTween.EaseType.easeInBack));
		
		
		iTween.MoveTo(upgrade2.gameObject, iTween.Hash("x",-1.5f,"delay",.2f,"easeType", iTween.EaseType.easeInBack));
		
		
		iTween.MoveTo(upgrade3.gameObject, iTween.Hash("x",-1.5f,"delay",.3f,"easeType", iTween.EaseType.easeInBack));
		
		
		iTween.MoveTo(uplay.gameObject, iTween.Hash("x",-1.5f,"delay",.4f,"easeType", iTween.EaseType.easeInOutBack));
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Timeline from the uplay tap. At 0 s the particles are destroyed. At 1 s SmoothFollow is
	/// switched off and the player, holder and score handler are told to start, with holder
	/// activated. At 3 s SmoothChanged is switched on, and at 5 s the starting base is hidden.
	/// </summary>
	IEnumerator WhilePlayerMoving()
	{
		
		
		
		// Destroys the object itself, so a second run of this coroutine would find particles gone.
		Destroy(particles.gameObject);
		
		yield return new WaitForSeconds(1f);
		
		
		
		
		cameramain.GetComponent<SmoothFollow>().enabled = false;
		
		
		player.gameObject.SendMessage("PlayerMove");
		
		holder.gameObject.SendMessage("NotDead");
		
		scorehandler.gameObject.SendMessage("ShowInGame");
		
		holder.gameObject.active = true;
		
		
		yield return new WaitForSeconds(2f);
		
		
		cameramain.GetComponent<SmoothChanged>().enabled = true;
		
		
		yield return new WaitForSeconds(2f);
		
		
		startingbase.gameObject.SetActive(false);
		
		
		
	}
	
	
	/// <summary>
	/// Timeline after a restart. At 0 s the starting base returns, SmoothChanged is switched off
	/// and the intro camera animation plays from a fixed position. At 4 s the main camera takes
	/// over with SmoothFollow. At 5 s the run restarts, and at 6 s SmoothChanged is back on.
	/// </summary>
	IEnumerator RestartPlayer1()
	{
	
	
	startingbase.gameObject.active = true;
	// Its velocity is zeroed before it is switched off; it stays off until the last step of this
	// coroutine.
	cameramain.GetComponent<SmoothChanged>().velocity = Vector3.zero;
	
	cameramain.GetComponent<SmoothChanged>().enabled = false;
		
		
		// Clears the dead flag on newholder before the intro plays again.
		holder.GetComponent<newholder>().dead = false;
		
		
		camera1.camera.enabled = true;
		
		cameramain.camera.enabled = false;
		
		
		camera1.transform.position =  new Vector3(2.72f, 6.62f,133.4f);
		camera1.transform.rotation = camera1rot;
		
		camera1.animation.Play();
		
		yield return new WaitForSeconds(4f);
		
		
		
		// Fixed start position for the main camera; it takes the intro camera's final rotation so
		// the switch shows no jump.
		cameramain.transform.position = new Vector3(4.28426f,6.983899f,136.8491f);
		
		cameramain.transform.rotation = camera1.transform.rotation;
		
		camera1.camera.enabled = false;
		
		cameramain.camera.enabled = true;
		
		cameramain.GetComponent<SmoothFollow>().enabled = true;
		
		t6.gameObject.SetActive(true);
		
		
		yield return new WaitForSeconds(1f);
		
		
		cameramain.GetComponent<SmoothFollow>().enabled = false;
		
		// Uses the player cached by an earlier uplay tap.
		player.gameObject.SendMessage("PlayerMove");
		
		scorehandler.gameObject.SendMessage("ShowInGame");
		
		
		yield return new WaitForSeconds(1f);
		
		
		cameramain.GetComponent<SmoothChanged>().enabled = true;
		
		
		
		
	}
	
	
	/// <summary>
	/// Sets the clip again and restarts it, so a tap during playback cuts the previous sound off.
	/// </summary>
	void PlayAudio()
	{
		
		audio.clip = t1;
		audio.Play();
		
	}
	
	
	

		
		
}
