// Stand-in for iTween, the third-party tween library that no registry serves: Hash, MoveTo, RotateTo,
// FadeTo and the easings the game uses. Each tween is a component on its object: after "delay" it
// takes the values of that moment and eases them to the targets over "time" (1 s by default), on
// scaled time; a tween that starts ends the running tweens of the same kind on that object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { easeInQuad, easeOutCubic, easeOutSine, easeInBack, easeOutBack, easeInOutBack, linear }

	public string kind;
	public Hashtable args;
	float elapsed;
	bool running;
	string[] keys;
	float[] from;

	public static Hashtable Hash(params object[] args) {
		var h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	static void Launch(GameObject target, string kind, Hashtable args) {
		var t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
	}

	float Arg(string key, float otherwise) { return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Update() {
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0), time = Arg("time", 1);
		if (elapsed < delay) return;
		if (!running) {
			running = true;
			foreach (var other in gameObject.components.OfType<iTween>().Where(o => o != this && o.running && o.kind == kind).ToList()) {
				other.enabled = false;
				Destroy(other);
			}
			keys = new[] { "x", "y", "z", "alpha" }.Where(args.Contains).ToArray();
			from = keys.Select(Get).ToArray();
		}
		float p = time <= 0 ? 1 : Math.Min(1, (elapsed - delay) / time + 1e-5f);
		float e = Ease(args.Contains("easeType") ? (EaseType)args["easeType"] : EaseType.linear, p);
		for (int i = 0; i < keys.Length; i++) Set(keys[i], from[i] + (Arg(keys[i], 0) - from[i]) * e);
		if (p >= 1) Destroy(this);
	}

	float Get(string key) {
		if (kind == "fade") return gameObject.GetComponent<GUIElement>().color.a;
		if (kind == "rotate") return transform.localEulerAngles.z;
		return key == "x" ? transform.position.x : key == "y" ? transform.position.y : transform.position.z;
	}
	void Set(string key, float v) {
		if (kind == "fade") { gameObject.GetComponent<GUIElement>().color.a = v; return; }
		if (kind == "rotate") { transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, v); return; }
		Vector3 p = transform.position;
		if (key == "x") p.x = v; else if (key == "y") p.y = v; else p.z = v;
		transform.position = p;
	}

	static float Ease(EaseType type, float t) {
		const float s = 1.70158f, s2 = s * 1.525f;
		switch (type) {
		case EaseType.easeInQuad: return t * t;
		case EaseType.easeOutCubic: t -= 1; return t * t * t + 1;
		case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
		case EaseType.easeInBack: return t * t * ((s + 1) * t - s);
		case EaseType.easeOutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
		case EaseType.easeInOutBack:
			t *= 2;
			if (t < 1) return 0.5f * (t * t * ((s2 + 1) * t - s2));
			t -= 2; return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
		default: return t;
		}
	}
}
