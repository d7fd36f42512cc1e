// Stand-in for the Play Game Services plugin (sign-in, leaderboards, achievements), a service that is
// not rebuilt here: each call prints what the service was asked; authenticate signs in at once.
using System;
using UnityEngine;

public enum GPGLeaderboardTimeScope { AllTime }

public static class GPGManager {
	public static event Action<string> authenticationSucceededEvent;
	internal static void SignedIn(string player) { if (authenticationSucceededEvent != null) authenticationSucceededEvent(player); }
}

public static class PlayGameServices {
	static bool signedIn;
	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) {
		Debug.Log("PlayGameServices: init " + clientId);
	}
	public static void authenticate() {
		Debug.Log("PlayGameServices: sign in");
		signedIn = true;
		GPGManager.SignedIn("player");
	}
	public static bool isSignedIn() { return signedIn; }
	public static void showAchievements() { Debug.Log("PlayGameServices: show achievements"); }
	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope scope) { Debug.Log("PlayGameServices: show leaderboard " + leaderboardId + " " + scope); }
	public static void submitScore(string leaderboardId, long score) { Debug.Log("PlayGameServices: submit score " + score + " to " + leaderboardId); }
	public static void unlockAchievement(string achievementId, bool showsCompletionNotification) { Debug.Log("PlayGameServices: unlock " + achievementId); }
	// Signs out, for a test's own call.
	public static void signOut() { signedIn = false; }
}
