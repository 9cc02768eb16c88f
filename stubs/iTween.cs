// Stand-in for iTween, the tweening library: only what src/ calls. A tween is a component that
// iTween adds to the tweened object; its Update moves it on along the simulated clock.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, spring, easeInOutExpo, easeOutElastic, easeOutBack, easeInOutElastic, easeInOutSine, easeOutBounce }

	public enum LoopType { none, pingPong }

	string kind;
	Vector3 from, to;
	float duration, elapsed;
	EaseType easeType;
	LoopType loopType;
	string onComplete;
	GameObject onCompleteTarget;
	bool stopped;

	// Keys are read without regard to case.
	public static Hashtable Hash(params object[] args) {
		var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// World position: "x", "y", "z" (an axis not given stays) or "position".
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move"); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale"); }

	// Target angles in degrees.
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate"); }

	// The scale jumps out by "x", "y" and settles back to where it was.
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, "punch"); }

	public static void Stop(GameObject target) {
		foreach (iTween tween in target.components.OfType<iTween>()) tween.End();
	}

	// A new tween of the same kind replaces the one running; a punch keeps the scale it started from.
	static void Launch(GameObject target, Hashtable args, string kind) {
		Vector3 start = Read(target.transform, kind);
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind && !t.stopped).ToArray()) {
			if (kind == "punch") start = old.from;
			old.End();
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = start;
		tween.to = args["position"] is Vector3 position ? position : (kind == "punch" ? Vector3.zero : start);
		if (args.ContainsKey("x")) tween.to.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) tween.to.y = Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) tween.to.z = Convert.ToSingle(args["z"]);
		// "speed" (units or degrees a second) wins over "time" (default 1 s).
		tween.duration = args.ContainsKey("speed") && kind != "punch"
			? (tween.to - tween.from).magnitude / Convert.ToSingle(args["speed"])
			: args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.easeType = args["easeType"] is EaseType ease ? ease : EaseType.linear;
		tween.loopType = args["loopType"] is LoopType loop ? loop : LoopType.none;
		tween.onComplete = args["onComplete"] as string;
		tween.onCompleteTarget = args["onCompleteTarget"] as GameObject ?? target;
	}

	static Vector3 Read(Transform t, string kind) {
		return kind == "move" ? t.position : kind == "rotate" ? t.eulerAngles : t.localScale;
	}

	void Write(Vector3 value) {
		if (kind == "move") transform.position = value;
		else if (kind == "rotate") transform.eulerAngles = value;
		else transform.localScale = value;
	}

	void Update() {
		if (stopped) return;
		elapsed += Player.dt;
		float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
		if (kind == "punch") Write(from + to * (float)(Math.Sin(t * Math.PI * 4) * (1 - t)));
		else Write(t >= 1 ? to : from + (to - from) * Ease(easeType, t));
		if (t < 1) return;
		if (loopType == LoopType.pingPong) {
			Vector3 turn = from;
			from = to;
			to = turn;
			elapsed = 0;
			return;
		}
		End();
		if (onComplete != null) onCompleteTarget.SendMessage(onComplete);
	}

	void End() {
		stopped = true;
		Destroy(this);
	}

	// The standard curves, 0 at t = 0 and 1 at t = 1.
	static float Ease(EaseType type, float t) {
		const double c1 = 1.70158, c3 = c1 + 1, c4 = 2 * Math.PI / 3, c5 = 2 * Math.PI / 4.5;
		switch (type) {
			case EaseType.spring: return (float)(1 - Math.Pow(1 - t, 2) * Math.Cos(t * Math.PI * 3));
			case EaseType.easeInOutExpo: return (float)(t < 0.5 ? Math.Pow(2, 20 * t - 10) / 2 : (2 - Math.Pow(2, -20 * t + 10)) / 2);
			case EaseType.easeOutElastic: return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * c4) + 1);
			case EaseType.easeOutBack: return (float)(1 + c3 * Math.Pow(t - 1, 3) + c1 * Math.Pow(t - 1, 2));
			case EaseType.easeInOutElastic: return (float)(t < 0.5 ? -(Math.Pow(2, 20 * t - 10) * Math.Sin((20 * t - 11.125) * c5)) / 2 : Math.Pow(2, -20 * t + 10) * Math.Sin((20 * t - 11.125) * c5) / 2 + 1);
			case EaseType.easeInOutSine: return (float)(-(Math.Cos(Math.PI * t) - 1) / 2);
			case EaseType.easeOutBounce: return Bounce(t);
			default: return t;
		}
	}

	static float Bounce(float t) {
		const float n = 7.5625f, d = 2.75f;
		if (t < 1 / d) return n * t * t;
		if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
		if (t < 2.5 / d) return n * (t -= 2.25f / d) * t + 0.9375f;
		return n * (t -= 2.625f / d) * t + 0.984375f;
	}
}
