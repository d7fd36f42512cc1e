/*
 * Runs the in-game HUD, the pause menu, the end-of-run score panel and a "save me" countdown. It
 * shows and hides GUITexture and GUIText objects by sliding them with iTween between on-screen
 * positions and parked positions such as 1.5 or -0.5. Start looks up every GUI object by name, so
 * all of them must exist in the scene before this component starts. Update polls left-clicks
 * against each button's screen rect. Several private methods have no caller here and are reachable
 * only through Unity's name-based messaging or Invoke strings, so renaming them cuts those links
 * without a compile error. Lives, best score and accumulated total persist in PlayerPrefs under
 * "TotalLives", "Highscore" and "TotalScore".
 */
using UnityEngine;
using System;
using System.Collections;

public class ScoreHandler : MonoBehaviour {
	/// <summary>
	/// Fallback lives count used only when PlayerPrefs has no "TotalLives" entry; Start overwrites
	/// it with the saved value.
	/// </summary>
	public int lives = 3;
	
	private GUITexture tilt;
	private GUITexture scorebbb;
	
	public GameObject gameplayaudio;
	
	private GUITexture saveme;
	/// <summary>
	/// True only while the save-me tap is being handled, so the SaveBack inside that handler
	/// broadcasts true to the player and the countdown's timeout path broadcasts false.
	/// </summary>
	public bool livecheck;
	public GUIText timecount;
	public GUIText livescount;
	
	private GUITexture bgi;
	private GUITexture pausei;
	private GUITexture scorei;
	private GUITexture timei;
	private GUITexture sboxi;
	private GUITexture tboxi;
	private GUIText tscorei;
	private GUIText ttimei;
	/// <summary>
	/// Elapsed seconds of the current run, advanced once per second by Timer and turned into the
	/// time bonus by CheckScore.
	/// </summary>
	public int ttime;
	public AudioClip a1;
	
	private GUITexture timebox;
	private GUITexture tscorebox;
	private GUITexture coinbox;
	private GUITexture totbox;
	
	
	private GUITexture ingamepause;
	private GUITexture pausebg;
	private GUITexture pmore;
	private GUITexture resume;
	private GUITexture phome;
	
	private GUITexture share;
	private GUITexture scmore;
	private GUITexture runagain;
	private GUITexture shome;
	private GUITexture sleader;
	private GUITexture sachvmt;
	private GUITexture fbshare;
	private GUITexture scorebg;
	
	private GUIText tscore;
	private GUIText totscore;
	private GUIText hscore;
	private GUIText coinscore;
	private GUIText timebonus;
	
	
	public GUISkin gskin;
		
	/// <summary>
	/// While true, Update rewrites the score text every frame, so score changes show without any
	/// explicit refresh.
	/// </summary>
	private bool shownormalscore;
	/// <summary>
	/// OnGUI draws the highscore label only while this is true.
	/// </summary>
	private bool showhighscore;
	public bool dead;
	
	public GameObject player;
	private bool starting;
	
	public string item2;
	public string item3;
	
	public string item2buyed= "false";
	public string item3buyed= "false";
	
	public int item2value;
	public int item3value;
	
	private GameObject Menu;
	
	public int score;
	public int highscore;
	/// <summary>
	/// Static, so every ScoreHandler shares it and reloading the scene does not reset it; only the
	/// run-again path and RestartPlayer write a new value.
	/// </summary>
	public static int coins;
	/// <summary>
	/// Static like coins, but Start sets it back to 0 on every scene load.
	/// </summary>
	public static int totalscore = 0;
	public int timescore;
	
	/// <summary>
	/// Guards SaveBack so its body runs once per SaveMe; SaveMe clears it and SaveBack sets it.
	/// </summary>
	public bool check1;
	/// <summary>
	/// Seconds left on the save-me countdown; reset to 3 whenever the countdown starts, ends or is
	/// used.
	/// </summary>
	public int time = 3;

	private void Start()
	{
		tilt = GUIUtils.FindAndFit("tilt");
		scorebbb = GUIUtils.FindAndFit("scorebbb");
		
		saveme = GUIUtils.FindAndFit("saveme");
		timecount = GameObject.Find("timecount").guiText;
		livescount = GameObject.Find("lives").guiText;
		
		bgi = GUIUtils.FindAndFit("bgi");
		pausei = GUIUtils.FindAndFit("pausei");
		scorei = GUIUtils.FindAndFit("scorei");
		timei = GUIUtils.FindAndFit("timei");
		sboxi = GUIUtils.FindAndFit("sboxi");
		tboxi = GUIUtils.FindAndFit("tboxi");
		tscorei = GameObject.Find("tscorei").guiText;
		ttimei = GameObject.Find("ttimei").guiText;
		scorebg = GameObject.Find("scorebg").guiTexture;
		// Stretches the score background to the full screen, centred on its transform; on an
		// 800x480 screen the inset is (-400, -240, 800, 480).
		scorebg.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
		
		totalscore = 0;
		
		tscore = GameObject.Find("tscore").guiText;
		totscore = GameObject.Find("totalscore").guiText;
		hscore = GameObject.Find("hscore").guiText;
		coinscore = GameObject.Find("coins").guiText;
		timebonus = GameObject.Find("timebonus").guiText;
		fbshare = GUIUtils.FindAndFit("fbshare");
		sachvmt = GUIUtils.FindAndFit("sach");
		sleader = GUIUtils.FindAndFit("sleader");
		shome = GUIUtils.FindAndFit("shome");
		runagain = GUIUtils.FindAndFit("runagain");
		scmore = GUIUtils.FindAndFit("scmore");
		
		ingamepause = GUIUtils.FindAndFit("inpause");
		tscorebox = GUIUtils.FindAndFit("tscorebox");
		coinbox = GUIUtils.FindAndFit("coinbox");
		totbox  = GUIUtils.FindAndFit("totbox");
		timebox  = GUIUtils.FindAndFit("timebox");
		pausebg  = GUIUtils.FindAndFit("pausebg");
		pmore = GUIUtils.FindAndFit("pmore");
		resume = GUIUtils.FindAndFit("resume");
		phome  = GUIUtils.FindAndFit("phome");
		share = GUIUtils.FindAndFit("share");
		
		Menu = GameObject.Find("Menu");
		
		
		// The field value is passed as the default, so a first run starts with 3 lives and later
		// runs use the stored count.
		lives = PlayerPrefs.GetInt("TotalLives", lives);
		livescount.guiText.text = lives.ToString();
		// Text size scales with screen height, e.g. 480 / 20 = 24 pixels.
		livescount.guiText.fontSize = Screen.height/20;
		
		
		Debug.Log(PlayerPrefs.GetInt("TotalScore", totalscore));
		Debug.Log(PlayerPrefs.GetInt("TotalLives", lives));
	}
	
	/// <summary>
	/// Buttons are never disabled, only moved; a parked button sits outside the visible area, so
	/// its rect cannot contain the mouse and its branch stays idle until it is slid back in.
	/// </summary>
	private void Update() 
	{	
			if (shownormalscore == true)
			{	
				tscorei.guiText.text = score.ToString();
			}
			
			 if (Input.GetMouseButtonDown(0))
			{
			if (pmore.GetScreenRect().Contains(Input.mousePosition))
			{
			print ("pausedmore");
			gameConfigs.moreGames();
			}
			}
			
			if (Input.GetMouseButtonDown(0))
			{
			if (scmore.GetScreenRect().Contains(Input.mousePosition))
			{
			print ("pausedmore");
			gameConfigs.moreGames();
			}
			}
			
			
			
			// Every button below is ignored while the more-games overlay is showing; the two
			// more-games checks above are not gated this way.
			if (Input.GetMouseButtonDown(0) && gameConfigs.ismoreGamesShowing == false)
			{
			
			if (saveme.GetScreenRect().Contains(Input.mousePosition))
			{
				// Reads the saved count, not the field, to decide whether a life can be spent.
				if (PlayerPrefs.GetInt("TotalLives", lives)> 0)
				{
				
				// The order matters: livecheck must be true before SaveBack so the player receives
				// true, and CancelInvoke stops the countdown so its timeout cannot call SaveBack
				// again.
				livecheck = true;
				lives -= 1;
				PlayerPrefs.SetInt("TotalLives", lives);
				livescount.guiText.text = lives.ToString();
				livescount.guiText.fontSize = Screen.height/20;
				SaveBack();
				time = 3;
				CancelInvoke("CheckTimer");
				livecheck = false;
				
				}
			
			}
			
			// Pausing hides the HUD, slides the pause panel in and moves the pause-toggle button
			// up off screen after a one-second delay.
			if (pausei.GetScreenRect().Contains(Input.mousePosition))
			{
				DummyBackInGame();
				// Slides the pause menu in over 0.1 s. FreezeTime then stops time once it has arrived.
				iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", 0.12, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 0.27, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(resume.gameObject, iTween.Hash("x", 0.27, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(phome.gameObject, iTween.Hash("x", 0.27, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
				
				iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 1.5, "delay",1.0, "easeType", iTween.EaseType.easeOutBack));
				StartCoroutine("FreezeTime");
			}
			
			// Restarts a run in place without reloading: switches the gameConfigs page, restarts
			// gameplay audio, hides the score panel, asks the Menu and the player object to
			// restart, then resets dead, coins and score.
			if (runagain.GetScreenRect().Contains(Input.mousePosition))
			{
				gameConfigs.mee.runActions(gameConfigs.INGAME_page);
				
				gameplayaudio.audio.enabled = true;
				gameplayaudio.gameObject.SendMessage("GamePlayAudio");
				
				
				ScoreGoBack();
				// The player is looked up by tag on every restart rather than reusing the cached
				// reference.
				player = GameObject.FindWithTag("Player");
				Menu.gameObject.SendMessage("UpgradeFadeIn");
				Menu.gameObject.SendMessage("RestartPlayer1");
				
				player.gameObject.SendMessage("RestartPlayer1");
				
				dead = false;
				coins = 0;
				score = 0;
				// Only parks the HUD; shownormalscore and the Timer are left as they are.
				DummyBackInGame();
			}
			
			// Reloading the scene rebuilds every non-static field; coins keeps its value, while
			// totalscore is zeroed again by Start.
			if (shome.GetScreenRect().Contains(Input.mousePosition))
			{
			Application.LoadLevel(Application.loadedLevel);
			}
			
			
			// Opens the same pause panel as the pause button but leaves the HUD where it is.
			if (ingamepause.GetScreenRect().Contains(Input.mousePosition))
			{
			
			iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", 0.12, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
			iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 0.27, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
			iTween.MoveTo(resume.gameObject, iTween.Hash("x", 0.27, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
			iTween.MoveTo(phome.gameObject, iTween.Hash("x", 0.27, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
			iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 1.5, "delay",1.0, "easeType", iTween.EaseType.easeOutBack));
			StartCoroutine("FreezeTime");
			
			}
			
			// timeScale must return to 1 before the tweens below, because iTween moves by scaled
			// time and would not advance while time is frozen.
			if (resume.GetScreenRect().Contains(Input.mousePosition))
			{
			Time.timeScale = 1;
				DummyShowInGame();
				iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", -1.5, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(resume.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(phome.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
			}
			
			if (phome.GetScreenRect().Contains(Input.mousePosition))
			{
			// Time.timeScale is global and survives LoadLevel, so without this line the reloaded
			// scene would start frozen.
			Time.timeScale = 1;
				iTween.MoveTo(pausebg.gameObject, iTween.Hash("x", -1.5, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(pmore.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(resume.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(phome.gameObject, iTween.Hash("x", 1.5, "easeType", iTween.EaseType.easeOutBack));
				iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 1.5, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
				Application.LoadLevel(Application.loadedLevel);
			}
			
			if (share.GetScreenRect().Contains(Input.mousePosition))
			{
			
			RateMeListener.shareNew("https://images.example/2320gravitytransformer.jpg", "Gravity Transformer -New Running game.", "I am Playing Gravity Transformer 3D");
			
			}
			
			if (sachvmt.GetScreenRect().Contains(Input.mousePosition))
			{
			
			// When the user is not signed in, a tap only starts authentication; a second tap is
			// needed to open the achievements view.
			if (!PlayGameServices.isSignedIn())
            	PlayGameServices.authenticate();
			else
                PlayGameServices.showAchievements();
			
			}
			
			if (sleader.GetScreenRect().Contains(Input.mousePosition))
			{
			
			// Same sign-in-first pattern as achievements, opening the all-time view of the
			// leaderboard named by GSConfig.LB_1.
			if (!PlayGameServices.isSignedIn())
            	PlayGameServices.authenticate();
			else
                PlayGameServices.showLeaderboard( GSConfig.LB_1, GPGLeaderboardTimeScope.AllTime );
			
			}
			}
			
	}
	
	
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so this must start while timeScale is non-zero; the 0.1 s
	/// wait matches the pause panel's slide time.
	/// </summary>
	private IEnumerator FreezeTime()
	{
	yield return new WaitForSeconds(0.1f);
	Time.timeScale = 0;
	}
	
	
	/// <summary>
	/// Integer Random.Range excludes its upper bound, so each call adds 10 to 49 points and one
	/// coin.
	/// </summary>
	private void AddScore()
	{
		score += UnityEngine.Random.Range(10, 50);
		coins += 1;
	}
	
	private void OnGUI()
	{
   		if (showhighscore == true)
   		{
		GUI.skin = gskin;
   			// Reads the saved best on every GUI event, so it reflects SubmitHighscore at once.
   			GUI.Label(new Rect(Screen.width / 3, Screen.height / 4, Screen.width, 100), "highscore " + PlayerPrefs.GetInt("Highscore", highscore));
   		}
   	}
	
	/// <summary>
	/// Writes and submits only on a strict improvement over the saved best: with 500 saved, a score
	/// of 500 does nothing and 501 is stored and sent, so repeated calls in one run are harmless.
	/// </summary>
	private void SubmitHighscore()
	{
   		if (score > PlayerPrefs.GetInt("Highscore", highscore))
   		{
   			highscore = score;
   			PlayerPrefs.SetInt("Highscore", highscore);
			PlayGameServices.submitScore( GSConfig.LB_1, highscore );
   		}
   	}
	
	/// <summary>
	/// Slides the HUD down into view, with every element after the background delayed 0.5 s, then
	/// restarts the run clock from 0 with its first tick one second later; GoBackInGame and TimeOFF
	/// cancel that repetition.
	/// </summary>
	private void ShowInGame()
	{
		shownormalscore = true;
		iTween.MoveTo(bgi.gameObject, iTween.Hash("y",0.89, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(pausei.gameObject, iTween.Hash("y",0.88, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(scorei.gameObject, iTween.Hash("y",0.96, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(timei.gameObject, iTween.Hash("y",0.96, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(sboxi.gameObject, iTween.Hash("y",0.89, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(tboxi.gameObject, iTween.Hash("y",0.89, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		
		iTween.MoveTo(tscorei.gameObject, iTween.Hash("y",0.92, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(ttimei.gameObject, iTween.Hash("y",0.94, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		
		
		tscorei.guiText.text = score.ToString();
		tscorei.guiText.fontSize = Screen.height /25;
		ttimei.guiText.fontSize = Screen.height /25;
		ttime = 0;
		InvokeRepeating("Timer", 1.0f, 1.0f);
	}
	
	/// <summary>
	/// Same layout as ShowInGame, but the background stops at 0.88 instead of 0.89 and ttime and
	/// the Timer repetition are left untouched, so the run clock resumes instead of restarting.
	/// </summary>
	private void DummyShowInGame()
	{
		shownormalscore = true;
		iTween.MoveTo(bgi.gameObject, iTween.Hash("y",0.88, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(pausei.gameObject, iTween.Hash("y",0.88, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(scorei.gameObject, iTween.Hash("y",0.96, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(timei.gameObject, iTween.Hash("y",0.96, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(sboxi.gameObject, iTween.Hash("y",0.89, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(tboxi.gameObject, iTween.Hash("y",0.89, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		
		iTween.MoveTo(tscorei.gameObject, iTween.Hash("y",0.92, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(ttimei.gameObject, iTween.Hash("y",0.94, "delay",0.5, "easeType", iTween.EaseType.easeInQuad));
		
		
		tscorei.guiText.text = score.ToString();
		tscorei.guiText.fontSize = Screen.height /25;
		ttimei.guiText.fontSize = Screen.height /25;
		}
	
	private void Timer()
	{
		ttime += 1;
		// Formats whole minutes and seconds, e.g. ttime 125 gives "02:05".
		ttimei.guiText.text = String.Format("{0:00}:{1:00}", ttime/60, ttime%60);
	}
	
	/// <summary>
	/// Stops the run clock and the per-frame score refresh, then parks the HUD above the screen in
	/// 0.1 s.
	/// </summary>
	private void GoBackInGame()
	{
		shownormalscore = false;
		CancelInvoke("Timer");
		
		iTween.MoveTo(bgi.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(pausei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(scorei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(timei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(sboxi.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(tboxi.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		
		iTween.MoveTo(tscorei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(ttimei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
	}
	
	/// <summary>
	/// Parks the HUD without touching the timer or the score flag, which is why pausing and save-me
	/// use it.
	/// </summary>
	private void DummyBackInGame()
	{
		
		iTween.MoveTo(bgi.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(pausei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(scorei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(timei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(sboxi.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(tboxi.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		
		iTween.MoveTo(tscorei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
		iTween.MoveTo(ttimei.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeInQuad));
	}
	
	
	private void CheckScore()
	{
		if (score >= 0)
		{
			// The time bonus is ttime multiplied by 10 to 19, e.g. 30 seconds gives 300 to 570.
			timescore = ttime * UnityEngine.Random.Range(10, 20);
			// The stored total grows by coins, not by score: 200 saved plus 15 coins stores 215.
			totalscore = PlayerPrefs.GetInt("TotalScore", totalscore) + coins;
			PlayerPrefs.SetInt("TotalScore", totalscore);
			SubmitHighscore();
		}
	}
	
	/// <summary>
	/// Reloads the current scene after two seconds of scaled time.
	/// </summary>
	IEnumerator CheckLevel()
	{
		yield return new WaitForSeconds(2.0f);
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	private void BuyItemItem2()
	{
		totalscore = PlayerPrefs.GetInt("Highscore", totalscore) - item2value;
		// Stores the purchase flag as the string "true" under "Item2buyed".
		item2buyed = "true";
		PlayerPrefs.SetString("Item2buyed", item2buyed);
		PlayerPrefs.SetInt("Highscore", highscore);
		
	}
	
	private void BuyItemItem3()
	{
		totalscore = PlayerPrefs.GetInt("Highscore", totalscore) - item3value;
		// Stores the purchase flag as the string "true" under "Item3buyed".
		item3buyed = "true";
		PlayerPrefs.SetString("Item3buyed", item3buyed);
		PlayerPrefs.SetInt("Highscore", highscore);
		
		
	}
	
	void Restart()
	{
		// Marks the run as over and stores the score if it beats the saved best.
		dead = true;
		SubmitHighscore();
		
	}
	
	private void ShowScore()
	{
		// Brings the pause-toggle button down into view.
		iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y", 0.9, "easeType", iTween.EaseType.easeOutBack));
	}
	
	/// <summary>
	/// End-of-run sequence; GoBackInGame must run before CheckScore so ttime is final when the
	/// bonus is computed, and CheckScore must run before the texts below so they show the updated
	/// total.
	/// </summary>
	private void ShowHighScore()
	{
	time = 3;
		GoBackInGame();
		audio.clip = a1;
		audio.Play();
		SubmitHighscore();
		CheckScore();
		
		// Panel parts arrive one after another on delays from 1.0 to 2.1 s.
		iTween.MoveTo(scorebg.gameObject, iTween.Hash("x",0.5, "delay", 1.0, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(tscore.gameObject, iTween.Hash("x",0.68, "delay", 1.1, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(totscore.gameObject, iTween.Hash("x",0.78, "delay", 1.4, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(hscore.gameObject, iTween.Hash("x",0.68, "delay", 1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(coinscore.gameObject, iTween.Hash("x",0.68, "delay", 1.2, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(runagain.gameObject, iTween.Hash("x",0.28, "delay", 1.6, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(sachvmt.gameObject, iTween.Hash("y",0.1, "delay", 1.7, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(sleader.gameObject, iTween.Hash("y",0.1, "delay", 1.8, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(shome.gameObject, iTween.Hash("y",0.1, "delay", 1.9, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(share.gameObject, iTween.Hash("x",0.74, "delay", 2.0, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(scmore.gameObject, iTween.Hash("x",0.6, "delay", 2.1, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(scorebbb.gameObject, iTween.Hash("x",0.56, "delay", 2.1, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(ingamepause.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeOutBack));
		
		timebonus.guiText.text = timescore.ToString();
		timebonus.guiText.fontSize = Screen.height /30;
		
		coinscore.guiText.text = coins.ToString();
		coinscore.guiText.fontSize = Screen.height /30;
		
		hscore.guiText.text = PlayerPrefs.GetInt("Highscore", highscore).ToString();
		hscore.guiText.fontSize = Screen.height /30;
		
		tscore.guiText.text = score.ToString();
		tscore.guiText.fontSize = Screen.height /30;
		
		totscore.guiText.text = PlayerPrefs.GetInt("TotalScore", totalscore).ToString();
		totscore.guiText.fontSize = Screen.height /30;
		
		// The level-fail popup opens at 2.5 s, after the last panel tween has started at 2.1 s.
		Invoke("AddDelay",2.5f);
		StartCoroutine("Back");
		
	}
	
	/// <summary>
	/// Positions the gameConfigs popup and then opens its level-fail page.
	/// </summary>
	private void AddDelay()
	{
	gameConfigs.mee.setPoupPos(0.6f, 0.77f, 11);
		gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
	}
	
	/// <summary>
	/// Sends every score-panel element back off screen to the right, left or bottom, undoing
	/// ShowHighScore.
	/// </summary>
	private void ScoreGoBack()
	{
		iTween.MoveTo(scorebbb.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(scorebg.gameObject, iTween.Hash("x",-1.5, "easeType", iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(tscore.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(totscore.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(hscore.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(coinscore.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(runagain.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(sachvmt.gameObject, iTween.Hash("y",-0.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(sleader.gameObject, iTween.Hash("y",-0.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(shome.gameObject, iTween.Hash("y",-0.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(share.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(scmore.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(totbox.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(coinbox.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(tscorebox.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
		iTween.MoveTo(timebox.gameObject, iTween.Hash("x",1.5, "easeType", iTween.EaseType.easeOutBack));
	}
	
	private void RestartPlayer()
	{
		
		coins = PlayerPrefs.GetInt("Totalscore,totalscore");
		// Clears the run score, turns the per-frame score text back on and hides the OnGUI
		// highscore label.
		score = 0;
		SubmitHighscore();
		shownormalscore = true;
		showhighscore = false;
		
	}
	
	/// <summary>
	/// Replaces the stored total with the value received and saves it at once.
	/// </summary>
	private void TotalScoreCheck(int sc)
	{
		totalscore = sc;
		PlayerPrefs.SetInt("TotalScore", totalscore);
	}
	
	
	/// <summary>
	/// Shows the save-me button with its countdown and lives text, clears check1 so SaveBack can
	/// run once, then ticks CheckTimer every second starting one second from now.
	/// </summary>
	private void SaveMe()
	{
		DummyBackInGame();
		iTween.MoveTo(saveme.gameObject, iTween.Hash("y",0.27, "time",0.1, "easeType", iTween.EaseType.easeOutSine));
		iTween.MoveTo(timecount.gameObject, iTween.Hash("y",0.55, "time",0.1, "easeType", iTween.EaseType.easeOutSine));
		iTween.MoveTo(livescount.gameObject, iTween.Hash("y",0.69, "time",0.1, "easeType", iTween.EaseType.easeOutSine));
		
		check1 = false;
		time = 3;
		InvokeRepeating("CheckTimer", 1.0f, 1.0f);
	}
	
	/// <summary>
	/// Both the save-me tap and the countdown timeout call this; check1 lets only the first call
	/// restore the HUD, tell the player via LivesCheck whether a life was used, and hide the
	/// overlay.
	/// </summary>
	private void SaveBack()
	{
		if (check1 == false)
		{
			check1 = true;
			
			DummyShowInGame();
			player = GameObject.FindWithTag("Player");
			player.gameObject.BroadcastMessage("LivesCheck", livecheck);
			
			iTween.MoveTo(saveme.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeOutSine));
			iTween.MoveTo(timecount.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeOutSine));
			iTween.MoveTo(livescount.gameObject, iTween.Hash("y",1.5, "time",0.1, "easeType", iTween.EaseType.easeOutSine));
		}

		
	}
	
	void CheckTimer()
	{
		timecount.guiText.text = time.ToString();
		timecount.guiText.fontSize = Screen.height/20;
		// Shows the value before decrementing: the ticks display 3, 2, 1, 0, and on the fourth
		// tick time reaches -1 and the countdown ends.
		if ((time -= 1) <= -1)
		{
			// The timeout path stores the score and closes the overlay with livecheck false, so
			// the player is told no life was used.
			if (livecheck == false)
			{
			CancelInvoke("CheckTimer");
			SubmitHighscore();
			 SaveBack();
		}
	}
	}
	
	/// <summary>
	/// Saves the new count at once, so it survives a reload.
	/// </summary>
	void AddLife()
	{
		lives += 1;
		livescount.guiText.text = lives.ToString();
		livescount.guiText.fontSize = Screen.height/20;
		PlayerPrefs.SetInt("TotalLives", lives);
	}
	
	private void TimeOFF()
	{
		// Stops the run clock without moving any HUD element.
		CancelInvoke("Timer");
	}
	
	/// <summary>
	/// Parks the HUD again one second after ShowHighScore starts this, overriding any HUD tween
	/// started in between.
	/// </summary>
	IEnumerator Back()
	{
		yield return new WaitForSeconds(1f);
		DummyBackInGame();
	}
  }
