/*
 * Drives the menu levels through Play: each test loads "splash", "title" or "game" from a reset
 * start, feeds timed waits, clicks and axis values, then reads positions, textures, the loaded
 * level index and printed output. The timing windows are narrow, such as 1.9 against 2.1 seconds
 * for the splash, so they pin down when each step happens.
 */
using UnityEngine;
using Xunit;

// Splash, title, intro camera, main menu, settings, character choice, camera follow and mouse look.
public class MenuTests {
	[Fact]
	public void SplashFillsTheScreenAndLoadsTheTitleAfterTwoSeconds() {
		Play.Level("splash");
		// The 1.9 s and 2.1 s checks bracket the two-second load: level 0 is still loaded at 1.9 s
		// and level 1 is loaded by 2.1 s.
		Play.Do("wait 1.9");
		Assert.Equal(new Rect(-400, -240, 800, 480).ToString(), Play.Get<GUITexture>("splash").pixelInset.ToString());
		Assert.Equal(0, Application.loadedLevel);
		Play.Do("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void TitlePlaysFadesInAndOnlyTapLoadsTheGame() {
		Play.Level("title");
		var audio = Play.Get<AudioSource>("menuscene");
		Play.Do("wait 1");
		Assert.Equal("t1", audio.clip.name);
		Assert.True(Play.Get<GUITexture>("backg").color.a > 0.3f);
		Assert.Equal(800, Play.Get<GUITexture>("backg").pixelInset.width);
		Assert.True(Play.At("bloom").x > 0);
		// A click at 10,10, away from the tap button, must not start loading.
		Play.Do("click 10 10", "wait 1");
		Assert.False(Play.Get<GUIText>("loading").enabled);

		Play.Do("click tap");
		var loading = Play.Get<GUIText>("loading");
		Assert.True(loading.enabled);
		Assert.Equal("Loading....", loading.text);
		Assert.True(Play.Find("bloom2").activeSelf);
		// After 0.1 s the label has one dot fewer, and by 0.5 s the second clip plays and level 2
		// has loaded.
		Play.Do("wait 0.1");
		Assert.Equal("Loading...", loading.text);
		Play.Do("wait 0.4");
		Assert.Equal("t2", audio.clip.name);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void IntroCameraCrossfadesOneSecondAfterStart() {
		Play.Level("game");
		Play.Do("wait 0.9");
		Assert.Null(Play.Get<Animation>("Camera").playing);
		Play.Do("wait 0.2");
		Assert.Equal("camera1", Play.Get<Animation>("Camera").playing);
	}

	[Fact]
	public void MainMenuSlidesInAndPlayShowsThePicker() {
		Play.Level("game");
		// A click within the first four seconds prints nothing; the second click, made once PLAY
		// rests at 0.58, sends PLAY off to 1.5 and brings in the picker.
		Play.Do("click PLAY", "wait 4");
		Assert.False(Play.Printed("play"));
		Assert.Equal(0.58f, Play.At("PLAY").x, 3);
		Assert.Equal(0.35f, Play.At("leader").y, 3);
		Play.Do("click PLAY", "wait 2.5");
		Assert.True(Play.Printed("play"));
		Assert.Equal(1.5f, Play.At("PLAY").x, 3);
		Assert.Equal(0.7f, Play.At("upgrade1").x, 3);
		Assert.Equal(0.58f, Play.At("uplay").x, 3);
		Assert.Equal("click", Play.Get<AudioSource>("Menu").clip.name);

		Play.Level("game");
		Play.Do("wait 4", "click more games", "wait 1.5");
		Assert.True(Play.Printed("more"));
		Assert.Equal(1.5f, Play.At("more games").x, 3);
	}

	[Fact]
	public void SettingsOpenToggleSoundAndClose() {
		Play.Level("game");
		Play.Do("wait 4", "click options", "wait 2.2");
		Assert.Equal(0.01f, Play.At("settingsbg").x, 3);
		Assert.True(Play.OnScreen("close") && Play.OnScreen("off") && Play.OnScreen("fb") && Play.OnScreen("smore"));
		Play.Do("click off");
		Assert.Equal("on", Play.Get<GUITexture>("off").texture.name);
		Play.Do("click off");
		Assert.Equal("off", Play.Get<GUITexture>("off").texture.name);
		Play.Do("click fb", "click smore");
		Assert.True(Play.Printed("fb") && Play.Printed("smore"));
		Play.Do("click close", "wait 1.5");
		Assert.False(Play.OnScreen("close") || Play.OnScreen("off"));
		Play.Do("wait 2");
		Assert.Equal(0.58f, Play.At("PLAY").x, 3);
	}

	[Fact]
	public void ChoosingACharacterLeavesOnlyItActiveAndTheHolderFindsIt() {
		Play.Level("game");
		Play.Do("wait 4", "click PLAY", "wait 2.5", "click upgrade2");
		// Only the chosen player stays active, and the holder's field named player, read by
		// reflection whether it is public or not, refers to that player.
		Assert.Equal(new[] { false, true, false }, new[] { Play.Find("player1").activeSelf, Play.Find("player2").activeSelf, Play.Find("player3").activeSelf });
		Assert.Same(Play.Find("player2"), Play.Field(Play.Get<newholder>("Holder"), "player"));
		Play.Do("click upgrade3");
		Assert.True(Play.Find("player3").activeSelf && !Play.Find("player2").activeSelf);
		Assert.Same(Play.Find("player3"), Play.Field(Play.Get<newholder>("Holder"), "player"));
	}

	[Fact]
	public void CameraFollowsTheTargetAlongZ() {
		Play.Level("game");
		Play.Get<SmoothChanged>("Main Camera").enabled = true;
		Play.Find("target").transform.position = new Vector3(0, 0, 150);
		Play.Do("wait 1");
		// After one second the camera sits 5 across and 7.5 above the target at z 150, with the
		// same z as the target.
		Assert.Equal(new Vector3(5, 7.5f, 150).ToString(), Play.At("Main Camera").ToString());
	}

	[Fact]
	public void MouseLookTurnsAndClampsThePitch() {
		Play.Level("title");
		// One frame with both mouse axes at 1 gives a pitch of -15 and a yaw of 15, and a further
		// second of input stops the pitch at -60.
		Play.Do("axis Mouse X 1", "axis Mouse Y 1", "wait 0.02");
		var angles = Play.Find("Camera").transform.localEulerAngles;
		Assert.Equal(-15f, angles.x);
		Assert.Equal(15f, angles.y);
		Play.Do("wait 1");
		Assert.Equal(-60f, Play.Find("Camera").transform.localEulerAngles.x);
		// Clears the held axes so that later tests start with none.
		Input.axes.Clear();
	}
}
