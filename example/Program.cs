/*
 * Drives the game with no window from text commands. Each command either sets the stub engine's
 * Input fields and runs Engine.Frame, or uses reflection on scene objects to send a message, set a
 * field or print their state. Time passes only through Engine.Frame, and each frame moves the game
 * clock by 0.02 s times Time.timeScale. Do reads Engine.loads before and after each command, so it
 * can report a level that any of the command's frames loaded.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The start: does the engine's part. Registers the three levels, loads the first (or the one named as
// the argument), then answers the commands read from standard input, one a line, until quit.
public static class Example {
	public static void Main(string[] args) {
		Scenes.Register();
		Engine.Load(args.Length > 0 ? Engine.levels.FindIndex(l => l.name == args[0]) : 0);
		Console.WriteLine("level " + Engine.levels[Application.loadedLevel].name);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Do(line);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// Runs the command of one line and prints what it did.
	public static void Do(string line) {
		// Repeated spaces are dropped. rest rejoins the words after the command with single
		// spaces, which is how a name of several words, such as more games, is matched.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string rest = string.Join(" ", w.Skip(1));
		// Engine.loads grows on each Load, and any frame run by this command may load a pending
		// level, so comparing afterwards tells whether to print the new level.
		int loads = Engine.loads;
		float x, y;
		switch (w[0]) {
		case "wait":
			Wait(Number(w[1]));
			Console.WriteLine("waited " + w[1] + " s");
			break;
		case "click":
			// Two numbers are taken as screen pixels. Anything else is the name of a GUI element,
			// which must be active, enabled and overlapping the screen to be clicked.
			if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
				Click(x, y);
				break;
			}
			var g = GameObject.Find(rest);
			GUIElement e = g == null ? null : g.GetComponent<GUIElement>();
			Rect r = e == null ? new Rect() : e.GetScreenRect();
			if (e == null || !e.enabled || !OnScreen(r)) { Console.WriteLine(rest + " is not on the screen"); break; }
			// Clicks the centre of the rect: an 80x40 texture at viewport (0.5, 0.5) has rect
			// (360, 220, 80, 40), so the click lands at 400, 240.
			Click(r.x + r.width / 2, r.y + r.height / 2);
			break;
		case "key":
			// key up becomes KeyCode.UpArrow, matched case-insensitively. The key is down for one
			// frame only, so GetKeyDown reports it once.
			Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), w[1] + "Arrow", true);
			Engine.Frame();
			Input.keyDown = null;
			Console.WriteLine("pressed " + w[1]);
			break;
		case "swipe":
			// Starts at the screen centre (400, 240) and ends 100 px away: right gives (500, 240)
			// and up gives (400, 340). Any other word ends where it began.
			var to = new Vector2(400 + (w[1] == "right" ? 100 : w[1] == "left" ? -100 : 0), 240 + (w[1] == "up" ? 100 : w[1] == "down" ? -100 : 0));
			foreach (var (at, phase) in new[] { (new Vector2(400, 240), TouchPhase.Began), (to, TouchPhase.Moved), (to, TouchPhase.Ended) }) {
				Input.touches = new[] { new Touch { position = at, phase = phase } };
				Engine.Frame();
			}
			Input.touches = new Touch[0];
			Console.WriteLine("swiped " + w[1]);
			break;
		case "axis":
			rest = string.Join(" ", w.Skip(1).Take(w.Length - 2));
			Input.axes[rest] = Number(w[w.Length - 1]);
			Console.WriteLine("axis " + rest + " = " + w[w.Length - 1]);
			break;
		case "trigger":
			var player = GameObject.FindWithTag("Player");
			// Takes the first active object in scene order with that tag and a Collider. The stub
			// has no physics, so the trigger is delivered as a message.
			var other = Engine.scene.FirstOrDefault(o => o.tag == rest && o.activeInHierarchy && o.collider);
			if (player == null || other == null) { Console.WriteLine("no active Player and " + rest + " collider"); break; }
			Console.WriteLine(player.name + " enters " + other.name + " of " + other.transform.parent.name);
			player.SendMessage("OnTriggerEnter", other.collider);
			Engine.Frame();
			break;
		case "send": {
			var (target, words) = Named(w);
			if (target == null || words.Length == 0) { Console.WriteLine("no such object"); break; }
			if (words.Length > 1) target.SendMessage(words[0], Argument(target, words[0], words[1]));
			else target.SendMessage(words[0]);
			Engine.Frame();
			Console.WriteLine("sent " + string.Join(" ", words) + " to " + target.name);
			break;
		}
		case "set": {
			var (target, words) = Named(w);
			Set(target, w[1], words);
			break;
		}
		case "show":
			var shown = Engine.scene.FirstOrDefault(o => o.name == rest);
			Console.WriteLine(shown == null ? "no object " + rest : Show(shown));
			break;
		case "screen":
			// Only active, enabled elements that overlap the screen are listed. A GUIText is
			// tested by its anchor point, since the stub gives it no size.
			foreach (var el in Engine.scene.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<GUIElement>()).Where(el => el != null && el.enabled)) {
				Rect at = el.GetScreenRect();
				if (OnScreen(el is GUIText ? new Rect(at.x, at.y, 1, 1) : at)) Console.WriteLine(el.name + ": " + el);
			}
			foreach (var label in GUI.labels) Console.WriteLine("label " + label);
			break;
		case "prefs":
			foreach (var p in PlayerPrefs.all) Console.WriteLine(p.Key + " = " + p.Value);
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
		if (Engine.loads != loads) Console.WriteLine("level " + Engine.levels[Application.loadedLevel].name);
	}

	static bool OnScreen(Rect r) { return r.x < Screen.width && r.x + r.width > 0 && r.y < Screen.height && r.y + r.height > 0; }

	static void Wait(float seconds) {
		// Frames are a fixed 0.02 s step, so wait 1 runs 50 frames. wait 0.01 gives 0.5, which
		// Math.Round takes to the even 0, so no frame runs.
		for (int i = 0, n = (int)Math.Round(seconds / 0.02); i < n; i++) Engine.Frame();
	}

	static void Click(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseDown = true;
		Engine.Frame();
		Input.mouseDown = false;
		Console.WriteLine("clicked " + x.ToString("0.#", CultureInfo.InvariantCulture) + ", " + y.ToString("0.#", CultureInfo.InvariantCulture));
	}

	// The object named by the longest run of words after the command, and the words after it.
	static (GameObject, string[]) Named(string[] w) {
		// Tries the longest name first and always leaves at least one word after it. For send Main
		// Camera Foo it tries Main Camera, leaving Foo, before Main. Inactive objects match too,
		// since Engine.scene is searched directly.
		for (int n = w.Length - 1; n >= 2; n--) {
			string name = string.Join(" ", w.Skip(1).Take(n - 1));
			var g = Engine.scene.FirstOrDefault(o => o.name == name);
			if (g != null) return (g, w.Skip(n).ToArray());
		}
		return (null, w.Skip(2).ToArray());
	}

	// The argument in the type that the receiving method takes.
	static object Argument(GameObject target, string method, string value) {
		// The first component with a method of that name supplies the type of that method's first
		// parameter. With no such method or no parameter, the value stays a string.
		var m = target.components.Select(c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)).FirstOrDefault(mi => mi != null);
		var p = m == null ? null : m.GetParameters().FirstOrDefault();
		return Convert.ChangeType(value, p == null ? typeof(string) : p.ParameterType, CultureInfo.InvariantCulture);
	}

	// An inspector value of a component of the object, or a static value of a class of that name.
	static void Set(GameObject target, string name, string[] words) {
		if (words.Length < 2) { Console.WriteLine("set NAME FIELD VALUE"); return; }
		const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic;
		object owner = null;
		FieldInfo f = null;
		if (target != null)
			foreach (var c in target.components)
				if (f == null && (f = c.GetType().GetField(words[0], any | BindingFlags.Instance)) != null) owner = c;
		var type = typeof(Menu).Assembly.GetType(name) ?? typeof(gameConfigs).Assembly.GetType(name);
		// Static fields are tried only when no object has that name, so an object named like a
		// class hides the class's statics.
		if (f == null && target == null && type != null) f = type.GetField(words[0], any | BindingFlags.Static);
		if (f == null) { Console.WriteLine("no field " + words[0]); return; }
		object v = f.FieldType.IsEnum ? Enum.Parse(f.FieldType, words[1]) : Convert.ChangeType(words[1], f.FieldType, CultureInfo.InvariantCulture);
		f.SetValue(owner, v);
		Console.WriteLine((target != null ? target.name : name) + " " + words[0] + " = " + v);
	}

	static string Show(GameObject g) {
		string s = g.name + (g.activeInHierarchy ? "" : " (inactive)") + (g.tag != "Untagged" ? " tag " + g.tag : "");
		foreach (var c in g.components) {
			s += "\n  " + c;
			// iTween's fields are left out. Other scripts list only the public fields their own
			// class declares, not inherited ones.
			if (c is MonoBehaviour && !(c is iTween))
				foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					s += "\n    " + f.Name + " = " + Value(f.GetValue(c));
		}
		return s;
	}
	static string Value(object v) {
		if (v is IList && !(v is string)) return "[" + string.Join(", ", ((IList)v).Cast<object>().Select(Value)) + "]";
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "none";
		return v == null ? "none" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
