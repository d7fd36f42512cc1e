/*
 * Tests the score handler's screens in the "game" level. It sends messages such as ShowInGame,
 * ShowHighScore and ShowScore and clicks the handler's buttons, then reads GUI texts, saved
 * preferences, Time.timeScale and printed lines. GameOver sets a score and a coin count directly,
 * then shows the game-over screen and waits 3 s.
 */
using UnityEngine;
using Xunit;

// The HUD and clock, pause, game over, leaderboard and achievements, share and more games, music.
public class ScoreTests {
	static ScoreHandler Score() { return Play.Get<ScoreHandler>("ScoreHandler"); }

	static void GameOver(int score, int coins) {
		Play.Do("wait 0.1");
		Score().score = score;
		ScoreHandler.coins = coins;
		Play.Do("send ScoreHandler ShowHighScore", "wait 3");
	}

	[Fact]
	public void HudComesInAndTheClockCountsUntilTimeOff() {
		Play.Level("game");
		Play.Do("wait 0.1", "send ScoreHandler ShowInGame", "wait 1.6");
		Assert.True(Play.OnScreen("pausei") && Play.OnScreen("bgi"));
		Assert.Equal("00:01", Play.Get<GUIText>("ttimei").text);
		Play.Do("set ScoreHandler ttime 74", "wait 1");
		// The clock shows minutes and seconds: 74 plus one more second is 75, shown as 01:15.
		Assert.Equal("01:15", Play.Get<GUIText>("ttimei").text);
		Play.Do("send ScoreHandler TimeOFF", "wait 2");
		Assert.Equal("01:15", Play.Get<GUIText>("ttimei").text);
	}

	[Fact]
	public void PauseFreezesTimeResumeRestartsItAndHomeReloads() {
		Play.Level("game");
		Play.Do("wait 0.1", "send ScoreHandler ShowInGame", "wait 2", "click pausei", "wait 0.2");
		// Pausing sets the time scale to 0 and the tick count stops; resume sets it back to 1 and
		// ticks go on.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.OnScreen("resume") && Play.OnScreen("phome") && Play.OnScreen("pmore"));
		int ticks = Score().ttime;
		Play.Do("wait 2");
		Assert.Equal(ticks, Score().ttime);
		Play.Do("click resume", "wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.OnScreen("resume"));
		Assert.True(Score().ttime > ticks);

		Play.Do("send ScoreHandler ShowScore", "wait 1", "click inpause", "wait 0.2");
		Assert.Equal(0, Time.timeScale);
		int loads = Engine.loads;
		// Home, reached through the pause from ShowScore, sets the time scale back to 1 and loads
		// one level.
		Play.Do("click phome");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(loads + 1, Engine.loads);
	}

	[Fact]
	public void GameOverKeepsTheBestAndTheTotalAndSavesLives() {
		Play.Level("game");
		GameOver(500, 5);
		Assert.Equal(500, PlayerPrefs.GetInt("Highscore"));
		Assert.True(Play.Printed("submit score 500"));
		Assert.True(Play.OnScreen("runagain") && Play.OnScreen("shome"));
		Assert.Equal("500", Play.Get<GUIText>("hscore").text);
		Assert.Equal("5", Play.Get<GUIText>("coins").text);
		Assert.Equal(5, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("5", Play.Get<GUIText>("totalscore").text);
		Play.Do("wait 0.5");
		Assert.True(Play.Printed("page LEVELFAIL"));

		Play.Do("click shome", "wait 0.1");
		GameOver(100, 3);
		// A lower second score leaves the best at 500 and submits nothing, while coins add to the
		// total: 5 plus 3 is 8.
		Assert.Equal(500, PlayerPrefs.GetInt("Highscore"));
		Assert.False(Play.Printed("submit score 100"));
		Assert.Equal(8, PlayerPrefs.GetInt("TotalScore"));

		Play.Do("send ScoreHandler AddLife");
		Assert.Equal(4, PlayerPrefs.GetInt("TotalLives"));
		Assert.Equal("4", Play.Get<GUIText>("lives").text);
	}

	[Fact]
	public void LeaderboardAndAchievementsSignInFirst() {
		Play.Level("game");
		GameOver(10, 0);
		Play.Do("click sleader");
		// The first leaderboard click only signs in, and the second one shows the board.
		Assert.True(GSConfig.isSignG);
		Assert.False(Play.Printed("show leaderboard"));
		Play.Do("click sleader", "click sach");
		Assert.True(Play.Printed("show leaderboard YOUR_LEADERBOARD_ID AllTime") && Play.Printed("show achievements"));

		// A value of 28 unlocks the third achievement but not the fourth, 30 damage unlocks the
		// second but not the third, and with ForMobile off nothing unlocks.
		GSConfig.checkAchievments(28);
		Assert.True(Play.Printed("unlock YOUR_ACHIEVEMENT_ID_3") && !Play.Printed("unlock YOUR_ACHIEVEMENT_ID_4"));
		Play.Level("game");
		Play.Do("wait 0.1", "send GSConfig Damage 30");
		Assert.True(Play.Printed("unlock YOUR_ACHIEVEMENT_ID_2") && !Play.Printed("unlock YOUR_ACHIEVEMENT_ID_3"));
		Play.Level("game");
		gameConfigs.ForMobile = false;
		GSConfig.checkAchievments(40);
		Assert.False(Play.Printed("unlock"));
	}

	[Fact]
	public void ShareAndMoreGamesWhileTheOtherButtonsWait() {
		Play.Level("game");
		GameOver(10, 0);
		Play.Do("click share");
		Assert.True(Play.Printed("RateMeListener: share"));
		// While more games is showing, the leaderboard click does not sign in.
		Play.Do("click scmore", "click sleader");
		Assert.True(gameConfigs.ismoreGamesShowing);
		Assert.False(Play.Printed("sign in"));
	}

	[Fact]
	public void MusicFollowsTheSection() {
		Play.Level("game");
		Play.Do("wait 0.1");
		var audio = Play.Get<AudioSource>("gameplayaudio");
		Assert.Equal("gameplay", audio.clip.name);
		Play.Do("send gameplayaudio AirAudio");
		Assert.Equal("air", audio.clip.name);
		// The air music plays at 0.75 volume, and the tunnel music plays at full volume.
		Assert.Equal(0.75f, audio.volume);
		Play.Do("send gameplayaudio TunnelAudio");
		Assert.Equal("tunnel", audio.clip.name);
		Assert.Equal(1f, audio.volume);
		Play.Do("send gameplayaudio SideAudio");
		Assert.Equal("side", audio.clip.name);
	}
}
