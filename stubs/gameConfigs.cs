// Stand-in for the ads and more-games SDK, not rebuilt here: each call prints a line. ForMobile is true:
// the game is built for phones. moreGames shows the more-games screen,
// which stays up: nothing here closes it.
using UnityEngine;

public class gameConfigs {
	public static bool ForMobile = true;
	public static string INGAME_page = "INGAME", LEVELFAIL_page = "LEVELFAIL";
	public static bool ismoreGamesShowing;
	public static gameConfigs mee = new gameConfigs();

	public void runActions(string page) { Debug.Log("gameConfigs: page " + page); }
	public void setPoupPos(float x, float y, int n) { Debug.Log("gameConfigs: popup at " + x + ", " + y + " (" + n + ")"); }
	public static void moreGames() {
		Debug.Log("gameConfigs: more games");
		ismoreGamesShowing = true;
	}
}
