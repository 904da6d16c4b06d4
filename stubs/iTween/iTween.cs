// Stands in for iTween (the Hashtable tween library for Unity): a working tween over game time.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring,
		easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack,
		easeInElastic, easeOutElastic, easeInOutElastic, punch
	}

	public enum LoopType { none, loop, pingPong }

	string type, method;
	Hashtable args;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loopType;
	bool isLocal, started, done, reverse;
	Vector3 from, to;
	Vector3[] path;
	Renderer[] renderers;
	TextMesh[] texts;
	float[] startAlphas;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		// An odd argument count silently drops the last key, where iTween logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", "from"); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", "by"); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "color", "to"); }

	public static void Stop(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			if (!t.done)
				t.Kill();
	}

	static void Launch(GameObject target, Hashtable args, string type, string method)
	{
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.method = method;
		t.args = new Hashtable();
		foreach (DictionaryEntry e in args)
			t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
		// Only "time" sets the duration; a "speed" entry, which iTween turns into a time, is
		// ignored here.
		t.time = t.Has("time") ? t.Float("time") : 1f;
		t.delay = t.Has("delay") ? t.Float("delay") : 0f;
		t.isLocal = t.Has("islocal") && Convert.ToBoolean(t.args["islocal"]);
		// With no ease given the tween is linear, where iTween's default ease type is easeOutExpo.
		t.ease = ParseEnum(t.args["easetype"], EaseType.linear);
		t.loopType = ParseEnum(t.args["looptype"], LoopType.none);
		if (t.delay <= 0f)
			t.Begin();
	}

	bool Has(string key) { return args.ContainsKey(key) && args[key] != null; }
	float Float(string key) { return Convert.ToSingle(args[key]); }

	// The enum value itself or its name in any case; anything else gives the fallback.
	static T ParseEnum<T>(object value, T fallback) where T : struct, Enum
	{
		if (value is T) return (T)value;
		T e;
		if (value != null && Enum.TryParse(value.ToString(), true, out e) && Enum.IsDefined(typeof(T), e)) return e;
		return fallback;
	}

	void Kill()
	{
		done = true;
		Destroy(this);
	}

	// Captures the start values when the delay is over; a running tween of the same kind is replaced.
	void Begin()
	{
		started = true;
		foreach (iTween t in GetComponents<iTween>())
			if (t != this && !t.done && t.started && t.type == type && t.method == method)
				t.Kill();
		Transform tr = transform;
		switch (type) {
		case "move":
			from = isLocal ? tr.localPosition : tr.position;
			if (Has("path")) {
				Vector3[] given = (Vector3[])args["path"];
				bool moveToPath = !Has("movetopath") || Convert.ToBoolean(args["movetopath"]);
				List<Vector3> pts = new List<Vector3>();
				if (moveToPath) pts.Add(from);
				pts.AddRange(given);
				path = pts.ToArray();
			} else {
				to = Target("position", from);
				if (method == "from") { Vector3 v = from; from = to; to = v; }
			}
			break;
		case "scale":
			from = tr.localScale;
			to = Target("scale", from);
			break;
		case "rotate":
			from = GetEuler();
			if (method == "by") {
				to = new Vector3(from.x + Axis("x", 0f) * 360f, from.y + Axis("y", 0f) * 360f, from.z + Axis("z", 0f) * 360f);
			} else {
				Vector3 end = Target("rotation", from);
				to = new Vector3(from.x + DeltaAngle(from.x, end.x), from.y + DeltaAngle(from.y, end.y), from.z + DeltaAngle(from.z, end.z));
			}
			break;
		case "color":
			renderers = GetComponentsInChildren<Renderer>(true);
			texts = GetComponentsInChildren<TextMesh>(true);
			startAlphas = new float[renderers.Length + texts.Length];
			for (int i = 0; i < renderers.Length; i++)
				startAlphas[i] = renderers[i].material != null ? renderers[i].material.color.a : 1f;
			for (int i = 0; i < texts.Length; i++)
				startAlphas[renderers.Length + i] = texts[i].color.a;
			from = new Vector3(0f, 0f, 0f);
			// Only "alpha" sets the target alpha; iTween also accepts "amount", which this stub
			// ignores, so such a fade still goes to 0.
			to = new Vector3(Has("alpha") ? Float("alpha") : 0f, 0f, 0f);
			break;
		}
		Apply(time <= 0f ? 1f : 0f);
	}

	float Axis(string key, float current) { return Has(key) ? Float(key) : current; }

	Vector3 Target(string vectorKey, Vector3 current)
	{
		if (Has(vectorKey)) return (Vector3)args[vectorKey];
		return new Vector3(Axis("x", current.x), Axis("y", current.y), Axis("z", current.z));
	}

	static float DeltaAngle(float a, float b)
	{
		float d = (b - a) % 360f;
		if (d > 180f) d -= 360f;
		if (d < -180f) d += 360f;
		return d;
	}

	Vector3 GetEuler() { return isLocal ? transform.localEulerAngles : transform.eulerAngles; }

	void SetEuler(Vector3 v)
	{
		if (isLocal) transform.localEulerAngles = v;
		else transform.eulerAngles = v;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		float run = elapsed - delay;
		if (run < 0f) return;
		if (!started) Begin();
		float p = time <= 0f ? 1f : run / time;
		if (p < 1f - 1e-4f) {
			Apply(Ease(ease, reverse ? 1f - p : p));
			return;
		}
		Apply(reverse ? 0f : 1f);
		if (loopType == LoopType.none) {
			Kill();
		} else {
			elapsed = Math.Max(0f, run - time);
			if (loopType == LoopType.pingPong) reverse = !reverse;
		}
		Complete();
	}

	void Complete()
	{
		if (!Has("oncomplete")) return;
		GameObject receiver = Has("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		if (!receiver) return;
		string name = args["oncomplete"].ToString();
		if (Has("oncompleteparams")) receiver.SendMessage(name, args["oncompleteparams"]);
		else receiver.SendMessage(name);
	}

	static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

	static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
	}

	void Apply(float t)
	{
		Transform tr = transform;
		switch (type) {
		case "move":
			Vector3 pos = path != null ? PathPoint(path, t) : Lerp(from, to, t);
			if (isLocal) tr.localPosition = pos;
			else tr.position = pos;
			break;
		case "scale":
			tr.localScale = Lerp(from, to, t);
			break;
		case "rotate":
			SetEuler(Lerp(from, to, t));
			break;
		case "color":
			for (int i = 0; i < renderers.Length; i++) {
				Material m = renderers[i] ? renderers[i].material : null;
				if (m == null) continue;
				Color c = m.color;
				c.a = Lerp(startAlphas[i], to.x, t);
				m.color = c;
			}
			for (int i = 0; i < texts.Length; i++) {
				if (!texts[i]) continue;
				Color c = texts[i].color;
				c.a = Lerp(startAlphas[renderers.Length + i], to.x, t);
				texts[i].color = c;
			}
			break;
		}
	}

	// Catmull-Rom spline through the points, with mirrored end controls (as iTween's path does).
	static Vector3 PathPoint(Vector3[] pts, float t)
	{
		if (pts.Length == 1) return pts[0];
		int n = pts.Length;
		int sections = n - 1;
		int i = Math.Min((int)Math.Floor(t * sections), sections - 1);
		if (i < 0) i = 0;
		float u = t * sections - i;
		Vector3 b = pts[i], c = pts[i + 1];
		Vector3 a = i > 0 ? pts[i - 1] : Lerp(b, c, -1f);
		Vector3 d = i + 2 < n ? pts[i + 2] : Lerp(c, b, -1f);
		return new Vector3(CatmullRom(a.x, b.x, c.x, d.x, u), CatmullRom(a.y, b.y, c.y, d.y, u), CatmullRom(a.z, b.z, c.z, d.z, u));
	}

	static float CatmullRom(float a, float b, float c, float d, float u)
	{
		return 0.5f * ((-a + 3f * b - 3f * c + d) * u * u * u + (2f * a - 5f * b + 4f * c - d) * u * u + (-a + c) * u + 2f * b);
	}

	// Penner's easing equations on a 0..1 progress; the names not listed fall back to linear.
	static float Ease(EaseType e, float t)
	{
		const float s = 1.70158f;
		switch (e) {
		case EaseType.easeInCubic: return t * t * t;
		case EaseType.easeOutCubic: t -= 1f; return t * t * t + 1f;
		case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
		case EaseType.easeOutQuart: t -= 1f; return 1f - t * t * t * t;
		case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
		case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
		case EaseType.easeOutElastic:
			if (t <= 0f) return 0f;
			if (t >= 1f) return 1f;
			return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075f) * (2 * Math.PI) / 0.3f)) + 1f;
		case EaseType.spring:
			t = Math.Max(0f, Math.Min(1f, t));
			return (float)(Math.Sin(t * Math.PI * (0.2f + 2.5f * t * t * t)) * Math.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
		default: return t;
		}
	}
}
