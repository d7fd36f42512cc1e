/*
 * Starts the Play Games plugin on mobile builds and records a successful sign-in in the static
 * isSignG. It unlocks achievements by threshold from either a score through checkAchievments or a
 * speed through Damage. The event handler is added in Start and removed in OnDisable, both only
 * when gameConfigs.ForMobile is true.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {
	
	
	public float tempspeed;
	
	
	/// <summary>
	/// Static, so any script can read the sign-in state; it is set only by
	/// authenticationSucceededEvent and never cleared here.
	/// </summary>
	public static bool isSignG;
	
	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	
	
	
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	
	
	
	
	void Start ()
	{
	
		if (gameConfigs.ForMobile)
		{
		
		
		PlayGameServices.init("YOUR_PLAY_GAMES_APP_ID",true,true,true);
		
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		
		}

		
		
	}
	
	void Update ()
	{

	}
	
	
	
	
	void OnDisable()
	{
	
		if (gameConfigs.ForMobile)
	
		{
	
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		
		}
	
	}
	
	
	
	void authenticationSucceededEvent(string param)
	{
		isSignG = true;
	
	}
	
	
	
	public static void checkAchievments(int sp)
	{
		
		Debug.Log("sp"+sp);
		
		if (gameConfigs.ForMobile)
		{
		
		// Thresholds add up: sp 28 unlocks ACH_1, ACH_2 and ACH_3, and sp 21 unlocks none.
		if(sp >= 22)
			PlayGameServices.unlockAchievement(ACH_1,true);
		if(sp >= 24)
			PlayGameServices.unlockAchievement(ACH_2,true);
		if(sp >= 28)
			PlayGameServices.unlockAchievement(ACH_3,true);
		if(sp >= 30)
			PlayGameServices.unlockAchievement(ACH_4,true);
		if(sp >= 33)
			PlayGameServices.unlockAchievement(ACH_5,true);
			
		
		}
		
	}		
	
	
	
	void Damage(float speed)
	{
		
		Debug.Log("speed"+speed);
		
		
		if (gameConfigs.ForMobile)
		{
		
		// Same five achievements as checkAchievments but with higher limits; speed 36 unlocks the
		// first three.
		if(speed >= 25)
			PlayGameServices.unlockAchievement(ACH_1,true);
		
		if(speed >= 30)
			PlayGameServices.unlockAchievement(ACH_2,true);
		
		if(speed >= 35)
			PlayGameServices.unlockAchievement(ACH_3,true);
		
		if(speed >= 38)
			PlayGameServices.unlockAchievement(ACH_4,true);
		
		if(speed >= 40)
			PlayGameServices.unlockAchievement(ACH_5,true);
		
		}
		
		
	}

	
	
	

}
