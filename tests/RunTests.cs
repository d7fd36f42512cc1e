/*
 * Plays runs in the "game" level. Run waits out the intro, clicks PLAY and then uplay, and waits
 * 5.1 s; GameOver kills the holder, has ScoreHandler offer a continue and waits the offer out. The
 * tests steer with keys, swipes and axes, send messages straight to objects, and read the holder's
 * lane, turn and flags and the player's body, collider and animation.
 */
using UnityEngine;
using Xunit;

// Run start, track, lanes, character moves, continue and run again.
public class RunTests {
	static newholder Holder() { return Play.Get<newholder>("Holder"); }

	static void Run() {
		Play.Level("game");
		Play.Do("wait 4", "click PLAY", "wait 2.5", "click uplay", "wait 5.1");
	}

	static void GameOver() {
		// The 7 s wait outlasts the continue countdown, so the run-again button is up afterwards.
		Play.Do("send Holder DeadCheck", "send ScoreHandler SaveMe", "wait 7");
	}

	[Fact]
	public void UplayStartsTheRun() {
		Run();
		Assert.True(Play.Get<Camera>("Main Camera").enabled);
		Assert.False(Play.Get<Camera>("Camera").enabled);
		Assert.Equal("Robot_run", Play.Get<Animation>("player1").playing);
		Assert.False(Holder().dead);
		float z = Play.At("Holder").z;
		Play.Do("wait 1");
		Assert.Equal(z + 6, Play.At("Holder").z, 1);
		Assert.True(Play.OnScreen("pausei"));
		Assert.Equal("00:05", Play.Get<GUIText>("ttimei").text);
		Assert.True(Play.Get<SmoothChanged>("Main Camera").enabled);
		Assert.Equal(Play.At("target").z, Play.At("Main Camera").z, 0);
		Assert.False(Play.Find("Startingbase").activeSelf);
		Play.Do("key left");
		Assert.Equal(2, Holder().pos);
		// Unity prints "has no receiver" when a sent message finds no method, so its absence means
		// that every message found a method.
		Assert.False(Play.Printed("has no receiver"));
	}

	[Fact]
	public void LevelEndClonesBySectionTimeExitDestroysAndCoinsScore() {
		Play.Level("game");
		// Each levelend trigger clones a segment chosen by the player's time: at 5 it adds a "t1
		// segment", at 25 a "t2 segment" placed at z -69, and at 41 it adds none, so the count
		// stays at four.
		Play.Do("wait 0.1", "set player1 time 5", "trigger levelend", "set player1 time 25", "trigger levelend");
		var holder = Play.Find("Holder").transform;
		Assert.Equal(4, holder.children.Count);
		Assert.StartsWith("t1 segment", holder.children[2].name);
		Assert.StartsWith("t2 segment", holder.children[3].name);
		Assert.Equal(-69f, holder.children[3].position.z);
		Play.Do("set player1 time 41", "trigger levelend");
		Assert.Equal(4, holder.children.Count);

		// The exit trigger removes the track between 0.4 and 0.6 s later.
		Play.Do("trigger exit", "wait 0.4");
		Assert.NotNull(GameObject.Find("track"));
		Play.Do("wait 0.2");
		Assert.Null(GameObject.Find("track"));

		Play.Do("trigger coin");
		var score = Play.Get<ScoreHandler>("ScoreHandler");
		Assert.InRange(score.score, 10, 49);
		Assert.Equal(1, ScoreHandler.coins);
		Assert.Single(Engine.scene.FindAll(o => o.tag == "coin"));
	}

	[Fact]
	public void LanesTurnTheHolderBetweenThreeFaces() {
		Run();
		// Lane 1 faces 0, lane 2 faces -90 and lane 3 faces 90 on z, and a move past either end
		// leaves the lane as it is.
		Play.Do("key left", "wait 1");
		Assert.Equal(-90f, Play.Find("Holder").transform.localEulerAngles.z, 3);
		Play.Do("key left");
		Assert.Equal(2, Holder().pos);
		Play.Do("swipe right", "wait 1");
		Assert.Equal(1, Holder().pos);
		Assert.Equal(0f, Play.Find("Holder").transform.localEulerAngles.z, 3);
		Play.Do("key right", "wait 1");
		Assert.Equal(90f, Play.Find("Holder").transform.localEulerAngles.z, 3);
		Play.Do("swipe left");
		Assert.Equal(1, Holder().pos);

		// After DeadCheck, or after DeadNew and SideAngle, a left key leaves the lane at 1.
		Play.Do("send Holder DeadCheck", "key left");
		Assert.Equal(1, Holder().pos);
		Play.Do("send Holder DeadNew", "send Holder SideAngle", "key left");
		Assert.Equal(1, Holder().pos);
		// In a tunnel, right reaches lane 3 while SetHolderRotation brings the turn back to 0;
		// OnSlide clears the tunnel flag and a left key keeps lane 3; PlayerRestart puts the lane
		// back to 1.
		Play.Do("send Holder OnTunnel", "key right", "send Holder SetHolderRotation", "wait 1");
		Assert.Equal(3, Holder().pos);
		Assert.Equal(0f, Play.Find("Holder").transform.localEulerAngles.z, 3);
		Play.Do("send Holder OnSlide", "key left");
		Assert.True(Holder().slide && !Holder().tunnel);
		Assert.Equal(3, Holder().pos);
		Play.Do("send Holder PlayerRestart");
		Assert.Equal(1, Holder().pos);

		Play.Do("send Holder OnAir", "wait 0.4");
		// After OnAir the camera is below 6.62 at 0.4 s and reaches 8.68 by 1.9 s.
		Assert.True(Play.At("Camera").y < 6.62f);
		Play.Do("wait 1.5");
		Assert.Equal(8.68f, Play.At("Camera").y, 3);
		Assert.True(Holder().onair && !Holder().tunnel);
	}

	[Fact]
	public void CharacterJumpsSlidesAndSteersInTheAir() {
		Run();
		var animation = Play.Get<Animation>("player1");
		Play.Do("key up");
		Assert.Equal("Robot_jump", animation.playing);
		Assert.True(Play.Get<Rigidbody>("player1").velocity.y > 0);
		Play.Do("swipe down");
		var capsule = Play.Get<CapsuleCollider>("player1");
		Assert.Equal(1f, capsule.height);
		Assert.Equal("Robot_skid", animation.playing);
		Play.Do("wait 1");
		Assert.Equal(2.5f, capsule.height);
		Assert.Equal(1.03f, capsule.center.y);

		// In the air with Horizontal held, the player reaches x 3 within half a second with
		// gravity off, and a jump key leaves its vertical speed unchanged.
		Play.Do("set player1 inair true", "axis Horizontal 1", "wait 0.5");
		Assert.Equal(3f, Play.At("player1").x, 1);
		Assert.False(Play.Get<Rigidbody>("player1").useGravity);
		float up = Play.Get<Rigidbody>("player1").velocity.y;
		Play.Do("key up");
		Assert.Equal(up, Play.Get<Rigidbody>("player1").velocity.y);
		Play.Do("wait 2");
		// Two more seconds in the air remove the Rigidbody; landing brings one back, with rotation
		// frozen on x and y and position frozen on x and z.
		Assert.Null(Play.Get<Rigidbody>("player1"));
		Play.Do("axis Horizontal 0", "set player1 inair false", "wait 0.1");
		var body = Play.Get<Rigidbody>("player1");
		Assert.NotNull(body);
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ, body.constraints);

		// Landing before the body is destroyed keeps it, and a later jump still has it.
		Play.Do("set player1 inair true", "wait 0.5", "set player1 inair false", "wait 2", "key up");
		Assert.True(Play.Get<Rigidbody>("player1").useGravity);
		Assert.True(Play.Get<Rigidbody>("player1").velocity.y > 0);
		Assert.False(Play.Printed("Error"));
	}

	[Fact]
	public void OlderPlayerFallsAfterItsJumpAndKeepsOneTimer() {
		Play.Level("game");
		// Builds a bare robot with a CharacterController and a CPlayer. It rises, then falls, once
		// it leaves the ground after the jump, and its time reads 3 after about 3.5 s even though
		// PlayerMove was sent twice.
		var robot = new GameObject("robot");
		robot.AddComponent<Animation>();
		var controller = robot.AddComponent<CharacterController>();
		var player = robot.AddComponent<CPlayer>();
		player.holder = new GameObject("robot holder");
		controller.isGrounded = true;
		Play.Do("send robot PlayerMove", "send robot PlayerMove", "wait 0.1", "key left");
		controller.isGrounded = false;
		float y = Play.At("robot").y;
		Play.Do("wait 0.2");
		Assert.True(Play.At("robot").y > y);
		Play.Do("wait 1");
		Assert.True(Play.At("robot").y < y);
		Play.Do("wait 2.2");
		Assert.Equal(3, player.time);
	}

	[Fact]
	public void ContinueSpendsALifeOrEndsTheGame() {
		Run();
		Play.Do("send Holder DeadCheck", "send ScoreHandler SaveMe", "wait 1.1");
		Assert.Equal("3", Play.Get<GUIText>("timecount").text);
		Play.Do("click saveme", "wait 0.5");
		Assert.Equal(2, PlayerPrefs.GetInt("TotalLives"));
		Assert.Equal("2", Play.Get<GUIText>("lives").text);
		Assert.False(Holder().dead);
		Assert.False(Play.OnScreen("saveme"));

		// With no lives left, saveme takes nothing: the count stays at 0, the offer stays up until
		// its countdown shows 0, then run again replaces it and the holder stays dead.
		PlayerPrefs.SetInt("TotalLives", 0);
		Play.Do("send Holder DeadCheck", "send ScoreHandler SaveMe", "wait 1.1", "click saveme");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalLives"));
		Assert.True(Play.OnScreen("saveme"));
		Play.Do("wait 3");
		Assert.Equal("0", Play.Get<GUIText>("timecount").text);
		Play.Do("wait 4");
		Assert.True(Play.OnScreen("runagain"));
		Assert.False(Play.OnScreen("saveme"));
		Assert.True(Holder().dead);
	}

	[Fact]
	public void RunAgainReplaysTheIntroAndRestartsTheRun() {
		Run();
		Play.Do("trigger coin");
		GameOver();
		Play.Do("click runagain");
		var score = Play.Get<ScoreHandler>("ScoreHandler");
		Assert.Equal(0, score.score);
		Assert.Equal(0, ScoreHandler.coins);
		Assert.True(Play.Get<Camera>("Camera").enabled);
		Assert.Equal("camera1", Play.Get<Animation>("Camera").playing);
		float z = Play.At("Holder").z;
		Play.Do("wait 2.5");
		// The holder does not move during the replayed intro; later, with no further uplay click,
		// the time counts from 0 to 2 and the holder moves on.
		Assert.Equal(z, Play.At("Holder").z);
		Assert.True(Play.OnScreen("upgrade1") && Play.OnScreen("uplay"));
		Assert.False(Play.OnScreen("runagain"));
		Play.Do("wait 2.6", "set player1 time 0", "wait 2");
		Assert.Equal(2, Play.Get<newplayermove>("player1").time);
		Assert.Equal("00:02", Play.Get<GUIText>("ttimei").text);
		Assert.True(Play.At("Holder").z > z);
		Assert.False(Play.Printed("has no receiver"));
	}
}
