/*
 * Shared helpers for every test. Level resets the saved preferences, the time scale, image effect
 * support and the static game state, sends console output to a fresh writer, registers the scenes
 * and loads the named level. The other helpers look up scene objects by name and report what
 * happened.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a level as the example builds it, from a fresh start, and runs the example's commands.
static class Play {
	public static StringWriter Output;

	public static void Level(string name) {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		SystemInfo.supportsImageEffects = true;
		ScoreHandler.coins = 0;
		GSConfig.isSignG = false;
		gameConfigs.ForMobile = true;
		gameConfigs.ismoreGamesShowing = false;
		PlayGameServices.signOut();
		Console.SetOut(Output = new StringWriter());
		Scenes.Register();
		Engine.Load(Engine.levels.FindIndex(l => l.name == name));
	}

	public static void Do(params string[] lines) { foreach (var line in lines) Example.Do(line); }
	public static bool Printed(string text) { return Output.ToString().Contains(text); }
	public static GameObject Find(string name) { return Engine.scene.First(o => o.name == name); }
	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	public static Vector3 At(string name) { return Find(name).transform.position; }
	public static object Field(object o, string name) { return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o); }
	public static bool OnScreen(string name) {
		// Returns true only when the element's screen rect lies wholly inside the screen, so a
		// rect that is partly past any edge counts as off screen.
		Rect r = Get<GUIElement>(name).GetScreenRect();
		return r.x >= 0 && r.x + r.width <= Screen.width && r.y >= 0 && r.y + r.height <= Screen.height;
	}
}
