/*
 * Register replaces the engine's level list with three builder delegates. Engine.Load clears the
 * scene before running one, so a builder only creates objects, and GameObject's constructor puts
 * each into the scene. Obj, Tex and Text place objects, GUI ones in viewport units. Segment makes
 * a track piece holding three tagged colliders. Prefab takes the segment templates back out of the
 * scene, so only their Instantiate copies appear in it.
 */
using UnityEngine;

// Builds the game's three levels from code, as the engine would load them: every object, component and
// inspector value that the scripts look up, named as they name them. Art is a blank placeholder with a
// name. The screen is 800x480; each GUI element starts where the code sends it when hidden.
public static class Scenes {
	public static void Register() {
		// Cleared first so a second Register does not duplicate levels. The order gives the
		// indexes 0, 1 and 2 that LoadLevel(int) uses.
		Engine.levels.Clear();
		Engine.levels.Add(("splash", Splash));
		Engine.levels.Add(("title", Title));
		Engine.levels.Add(("game", Game));
	}

	/// <summary>
	/// The parent is set before the position because the parent setter keeps the world position. In
	/// this order x, y and z end up relative to the parent.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}
	static GUITexture Tex(string name, float x, float y, float w = 80, float h = 40) {
		var t = Obj(name, x, y).AddComponent<GUITexture>();
		// The inset is centred on the position: an 80x40 texture at viewport (0.5, 0.5) covers 360
		// to 440 across and 220 to 260 up.
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		t.texture = new Texture { name = name };
		return t;
	}
	static GUIText Text(string name, float x, float y) { return Obj(name, x, y).AddComponent<GUIText>(); }
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }
	static GameObject Inactive(GameObject g) { g.SetActive(false); return g; }

	static void Splash() {
		var splash = Obj("Bribevia").AddComponent<Bribevia>();
		splash.bribevia = Tex("splash", 0.5f, 0.5f);
		splash.level = "title";
	}

	static void Title() {
		var m = Obj("menuscene");
		m.AddComponent<AudioSource>();
		var menu = m.AddComponent<menuscene>();
		menu.t1 = Clip("t1");
		menu.t2 = Clip("t2");
		menu.bloom = Inactive(Obj("bloom"));
		menu.bloom2 = Inactive(Obj("bloom2"));
		menu.loading = Text("loading", 0.5f, 0.1f);
		menu.loading.enabled = false;
		menu.level = "game";
		// The background starts fully transparent. color is a field of the returned component, so
		// its alpha is set in place.
		Tex("backg", 0.5f, 0.5f).color.a = 0;
		Tex("title", 0.5f, 0.7f, 400, 100);
		Tex("tap", 0.5f, 0.3f, 200, 60);
		var cam = Obj("Camera", 0, 1, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<MouseLook>();
	}

	static GameObject Segment(string name, GameObject parent) {
		var s = Obj(name, 0, 0, 0, parent);
		// Each segment holds three tagged collider objects at fixed z offsets: levelend at 100,
		// coin at 120 and exit at 160. The trigger command prints their parent's name.
		foreach (var (tag, z) in new[] { ("levelend", 100f), ("exit", 160f), ("coin", 120f) }) {
			var c = Obj(tag, 0, 0.5f, z, s);
			c.tag = tag;
			c.AddComponent<Collider>();
		}
		return s;
	}

	static void Game() {
		// The intro camera, with clip camera1, is given to both cameramovefor and the holder's
		// newholder. At load it is the only enabled camera, since Main Camera's Camera is switched
		// off below.
		var intro = Obj("Camera", 2.72f, 6.62f, 133.4f);
		intro.AddComponent<Camera>();
		intro.AddComponent<Animation>().clip = "camera1";
		Obj("cameramovefor").AddComponent<cameramovefor>().camera = intro;

		var holder = Obj("Holder");
		holder.AddComponent<newholder>().secondcamera = intro;
		Segment("track", holder);
		// target sits under Holder at Main Camera's z. SmoothFollow follows its transform, so it
		// moves with the holder.
		var target = Obj("target", 0, 0, 136.85f, holder);

		var main = Obj("Main Camera", 4.28f, 6.98f, 136.85f);
		main.AddComponent<Camera>().enabled = false;
		var follow = main.AddComponent<SmoothFollow>();
		follow.target = target.transform;
		follow.enabled = false;
		main.AddComponent<SmoothChanged>().enabled = false;
		var ramp = new Texture { name = "ramp" };
		main.AddComponent<SepiaToneEffect>().shader = new Shader { name = "Sepia" };
		var colour = main.AddComponent<ColorCorrectionEffect>();
		colour.shader = new Shader { name = "ColorRamp" };
		colour.textureRamp = ramp;
		var gray = main.AddComponent<GrayscaleEffect>();
		gray.shader = new Shader { name = "Grayscale" };
		gray.textureRamp = ramp;
		main.AddComponent<TwirlEffect>().shader = new Shader { name = "Twirl" };
		main.AddComponent<VortexEffect>().shader = new Shader { name = "Vortex" };

		var t1 = new GameObject[3];
		var t2 = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Three variants of each segment kind are made. Prefab removes each from the scene, so
			// they serve only as Instantiate templates, and the trigger command cannot find their
			// colliders.
			Engine.Prefab(t1[i] = Segment("t1 segment " + (i + 1), null));
			Engine.Prefab(t2[i] = Segment("t2 segment " + (i + 1), null));
		}
		var players = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// All three players start at z 130, like Startingbase. Only player1 is active, so
			// FindWithTag("Player") returns it.
			var p = players[i] = Obj("player" + (i + 1), 0, 0.5f, 130);
			p.tag = "Player";
			p.AddComponent<Animation>();
			p.AddComponent<Rigidbody>();
			p.AddComponent<CapsuleCollider>().center = new Vector3(0, 1.03f, 0);
			var move = p.AddComponent<newplayermove>();
			move.t1 = t1;
			move.t2 = t2;
			p.SetActive(i == 0);
		}

		var sound = Obj("gameplayaudio");
		sound.AddComponent<AudioSource>();
		var music = sound.AddComponent<newingamesound>();
		music.gameplayaudio = Clip("gameplay");
		music.t1 = Clip("tunnel");
		music.t2 = Clip("side");
		music.t3 = Clip("air");

		var m = Obj("Menu");
		m.AddComponent<AudioSource>();
		var menu = m.AddComponent<Menu>();
		menu.t1 = Clip("click");
		menu.t6 = Inactive(Obj("t6"));
		menu.particles = Obj("particles");
		menu.holder = holder;
		menu.player1 = players[0];
		menu.player2 = players[1];
		menu.player3 = players[2];
		menu.on = new Texture { name = "on" };
		menu.off = new Texture { name = "off" };
		Obj("Startingbase", 0, 0, 130);

		var s = Obj("ScoreHandler");
		s.AddComponent<AudioSource>();
		var score = s.AddComponent<ScoreHandler>();
		score.gameplayaudio = sound;
		score.a1 = Clip("gameover");
		score.gskin = new GUISkin { name = "skin" };
		Obj("GSConfig").AddComponent<GSConfig>();

		// The main menu and its settings.
		Tex("PLAY", 1.5f, 0.8f);
		// x 1.5 puts an 80-wide texture at 1200 - 40 = 1160 px, past the 800 px screen. y -0.5, as
		// for achvmnt, puts its top at -220 px, below the screen. The screen command lists
		// neither.
		Tex("more games", 1.5f, 0.7f);
		Tex("options", 1.5f, 0.6f);
		Tex("achvmnt", 0.1f, -0.5f);
		Tex("leader", 0.25f, -0.5f);
		Tex("upgrade1", -1.5f, 0.8f);
		Tex("upgrade2", -1.5f, 0.7f);
		Tex("upgrade3", -1.5f, 0.6f);
		Tex("uplay", -1.5f, 0.5f);
		Tex("settingsbg", -1, 0.5f, 700, 300);
		Tex("off", 0.4f, -0.5f);
		Tex("fb", 0.52f, -0.5f);
		Tex("smore", 0.64f, -0.5f);
		Tex("close", -1, 0.85f);

		// The HUD, the pause panel, the continue prompt and the game-over panel.
		Tex("bgi", 0.5f, 1.5f, 800, 60);
		Tex("pausei", 0.95f, 1.5f);
		Tex("scorei", 0.1f, 1.5f);
		Tex("timei", 0.3f, 1.5f);
		Tex("sboxi", 0.15f, 1.5f);
		Tex("tboxi", 0.35f, 1.5f);
		Text("tscorei", 0.2f, 1.5f);
		Text("ttimei", 0.4f, 1.5f);
		Tex("inpause", 0.72f, 1.5f);
		Tex("pausebg", -1.5f, 0.5f, 300, 300);
		Tex("pmore", 1.5f, 0.8f);
		Tex("resume", 1.5f, 0.7f);
		Tex("phome", 1.5f, 0.6f);
		Tex("saveme", 0.85f, 1.5f);
		Text("timecount", 0.5f, 1.5f);
		Text("lives", 0.6f, 1.5f);
		Tex("scorebg", -1.5f, 0.5f);
		Tex("scorebbb", 1.5f, 0.8f);
		Text("tscore", 1.5f, 0.6f);
		Text("totalscore", 1.5f, 0.5f);
		Text("hscore", 1.5f, 0.4f);
		Text("coins", 1.5f, 0.7f);
		Text("timebonus", 0.68f, 0.3f);
		Tex("runagain", 1.5f, 0.5f);
		Tex("sach", 0.3f, -0.5f);
		Tex("sleader", 0.45f, -0.5f);
		Tex("shome", 0.6f, -0.5f);
		Tex("share", 1.5f, 0.4f);
		Tex("scmore", 1.5f, 0.4f);
		// These six share one spot off screen at (1.5, 0.5).
		foreach (var name in new[] { "tilt", "fbshare", "totbox", "coinbox", "tscorebox", "timebox" }) Tex(name, 1.5f, 0.5f);
	}
}
