// Plays Unity's part: builds the scenes in code, runs the frame loop at 1/30 s of game time and runs typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Set only by the quit command; the read loop checks it before reading each line.
	/// </summary>
	public bool Quit { get; private set; }

	public void Start()
	{
		// The hooks are assigned before the first LoadScene so they are already in place when the
		// first scene loads.
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.OnBuilt = AutoWire.Run;
		EngineHost.SceneNames = new List<string>(Scenes.Names);
		EngineHost.LoadScene(Scenes.First);
		Frames(3);
	}

	public void Wait(float seconds)
	{
		// Seconds become whole frames of EngineHost.Step, rounded and at least one: at a 1/30 s
		// step, wait 1.5 runs 45 frames and wait 0.01 still runs 1.
		Frames(Math.Max(1, (int)Math.Round(seconds / EngineHost.Step)));
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) EngineHost.Frame();
	}

	// Runs one command line and returns everything printed meanwhile (also written to the console).
	public string Execute(string line)
	{
		// Console output goes through a Tee while the command runs, so the text is both printed
		// and returned. A thrown exception is printed as a host error while the Tee is still set,
		// so it lands in the returned text. The finally restores the original writer in every
		// case.
		var console = Console.Out;
		var tee = new Tee(console);
		Console.SetOut(tee);
		// A null line is treated as empty.
		try { Run((line ?? "").Trim()); }
		catch (Exception e) { Console.WriteLine("host error: " + e.GetType().Name + ": " + e.Message); }
		finally { Console.Out.Flush(); Console.SetOut(console); }
		return tee.Text;
	}

	void Run(string line)
	{
		// Blank lines and lines starting with # do nothing, so input can carry comment lines.
		if (line == "" || line.StartsWith("#")) return;
		int sp = line.IndexOf(' ');
		// The first word is the command and the trimmed remainder its argument: "drag Play Button
		// 10 0" gives cmd "drag" and rest "Play Button 10 0".
		string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		switch (cmd)
		{
			case "click": Click(rest); break;
			case "drag": Drag(rest); break;
			case "wait":
				float s;
				// The invariant culture makes the decimal mark a dot whatever the machine's
				// locale.
				if (float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) Wait(s);
				else Console.WriteLine("wait: give the seconds, e.g. wait 1.5");
				break;
			case "scene":
				if (!Scenes.Names.Contains(rest)) Console.WriteLine("scene: no scene named \"" + rest + "\" (scenes: " + string.Join(", ", Scenes.Names) + ")");
				else EngineHost.LoadScene(rest);
				break;
			case "send": SendCommand(rest); break;
			case "show": Show(rest); break;
			case "prefs":
				foreach (string k in PlayerPrefs.Keys) Console.WriteLine(k + " = " + PlayerPrefs.ValueText(k));
				break;
			case "quit": Quit = true; break;
			default: Console.WriteLine("unknown command: " + cmd + " (commands: click, drag, wait, scene, send, show, prefs, quit)"); break;
		}
	}

	void Click(string name)
	{
		// Only active objects can be clicked; a click is a press and release on the same point,
		// ending with OnMouseUpAsButton.
		GameObject go = Find(name, true);
		if (!go) { Missing(name); return; }
		Vector3 p = ScreenPoint(go);
		Press(go, p);
		Release(go, p, "OnMouseUpAsButton");
	}

	void Drag(string args)
	{
		string[] t = args.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float dx, dy;
		// Fewer than three words, or an offset that doesn't parse, prints the usage instead.
		if (t.Length < 3 || !float.TryParse(t[t.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
			|| !float.TryParse(t[t.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
		{
			Console.WriteLine("drag: give NAME DX DY (screen pixels)");
			return;
		}
		// All words before the last two form the name, so names may hold spaces: "Play Button 10
		// -5" drags "Play Button" by (10, -5).
		string name = string.Join(" ", t.Take(t.Length - 2));
		GameObject go = Find(name, true);
		if (!go) { Missing(name); return; }
		Vector3 p = ScreenPoint(go);
		Press(go, p);
		// The pointer moves in six equal steps, one frame each, and every step sends OnMouseDrag:
		// with dx 60 it sits 10, 20 and so on up to 60 pixels from the press point.
		const int steps = 6;
		for (int i = 1; i <= steps; i++)
		{
			EngineHost.SetMouse(p + new Vector3(dx * i / steps, dy * i / steps, 0), false, true, false);
			EngineHost.Frame();
			Send(go, "OnMouseDrag");
		}
		// The release is at the full offset and sends OnMouseUp, not OnMouseUpAsButton.
		Release(go, p + new Vector3(dx, dy, 0), "OnMouseUp");
	}

	// The mouse goes down on the object's screen point for a frame, then the object gets OnMouseDown.
	static void Press(GameObject go, Vector3 p)
	{
		EngineHost.SetMouse(p, true, true, false);
		EngineHost.Frame();
		Send(go, "OnMouseDown");
	}

	// The mouse goes up: the object gets the release message, then the frame that sees the button up runs.
	static void Release(GameObject go, Vector3 p, string method)
	{
		EngineHost.SetMouse(p, false, false, true);
		Send(go, method);
		EngineHost.Frame();
	}

	// send NAME METHOD [ARG]: the name may hold spaces, so the shortest leading words naming an object win.
	void SendCommand(string args)
	{
		// Matching words keeps their positions, so the name is cut from the original text with its
		// inner spacing intact.
		var t = System.Text.RegularExpressions.Regex.Matches(args, @"\S+");
		// For "Play Button Show x", "Play" is tried first with method "Button", then "Play Button"
		// with method Show and argument x.
		for (int k = 1; k < t.Count; k++)
		{
			GameObject go = Find(args.Substring(0, t[k - 1].Index + t[k - 1].Length), true);
			if (!go) continue;
			string method = t[k].Value;
			string arg = args.Substring(t[k].Index + method.Length).Trim();
			// Once a name matches, a missing method ends the search rather than trying a longer
			// name.
			if (!HasMethod(go, method)) { Console.WriteLine("send: no script on " + go.name + " has a method " + method); return; }
			// With no argument the message is sent bare, so methods without parameters can receive
			// it.
			EngineHost.Run(() => { if (arg == "") go.SendMessage(method); else go.SendMessage(method, arg); });
			return;
		}
		// Fewer than two words means no method was given; otherwise no prefix named an active
		// object.
		Console.WriteLine(t.Count < 2 ? "send: give NAME METHOD [ARG]" : "no active object named \"" + args + "\" (send NAME METHOD [ARG])");
	}

	// A mouse message to the object while it is still active, if one of its scripts has that method.
	static void Send(GameObject go, string method)
	{
		// Objects without the handler are skipped silently, and an object deactivated by the press
		// gets no later drag or release messages.
		if (go && go.activeInHierarchy && HasMethod(go, method)) EngineHost.Run(() => go.SendMessage(method));
	}

	static bool HasMethod(GameObject go, string method)
	{
		// Each script's type is walked up to, but not including, MonoBehaviour. Methods of every
		// visibility declared at each level count, so private and inherited handlers are found.
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		foreach (var c in go.GetComponents<MonoBehaviour>())
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMethods(all | BindingFlags.DeclaredOnly).Any(m => m.Name == method)) return true;
		return false;
	}

	static Vector3 ScreenPoint(GameObject go)
	{
		Camera cam = Camera.main;
		// With no main camera the screen centre is used.
		if (!cam) return new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Vector3 p = cam.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	static void Missing(string name)
	{
		Console.WriteLine(name == "" ? "give an object name" : "no active object named \"" + name + "\"");
	}

	// Finds an object by name, or by a "Parent/Child" path; active objects first, then (unless activeOnly) inactive ones.
	public static GameObject Find(string path, bool activeOnly, IEnumerable<GameObject> among = null)
	{
		string[] parts = path.Split('/');
		// Only the last part is compared with the object's own name; earlier parts must name its
		// parents from the nearest upward, so "Menu/Play" finds a Play whose direct parent is
		// Menu.
		var all = (among ?? EngineHost.AllObjects).Where(g => g && g.name == parts[parts.Length - 1] && PathMatches(g, parts)).ToList();
		// An active match wins; otherwise the first inactive one is returned, unless activeOnly,
		// where the result is null.
		return all.FirstOrDefault(g => g.activeInHierarchy) ?? (activeOnly ? null : all.FirstOrDefault());
	}

	static bool PathMatches(GameObject g, string[] parts)
	{
		Transform t = g.transform;
		for (int i = parts.Length - 2; i >= 0; i--)
		{
			t = t.parent;
			if (t == null || t.name != parts[i]) return false;
		}
		return true;
	}

	void Show(string name)
	{
		GameObject go = Find(name, false);
		if (!go) { Console.WriteLine(name == "" ? "give an object name" : "no object named \"" + name + "\""); return; }
		ShowTree(go, 0);
	}

	static void ShowTree(GameObject go, int depth)
	{
		// One line per object, indented two spaces per level, followed by its children
		// depth-first.
		var sb = new StringBuilder(new string(' ', depth * 2));
		// activeSelf true with activeInHierarchy false means a parent is off.
		sb.Append(go.name).Append(go.activeSelf ? (go.activeInHierarchy ? " active" : " active (parent inactive)") : " inactive");
		sb.Append(" pos=").Append(V(go.transform.position)).Append(" scale=").Append(V(go.transform.localScale));
		Vector3 rot = go.transform.localEulerAngles;
		// Rotation is printed only when its summed absolute angles exceed 0.01 degrees.
		if (Mathf.Abs(rot.x) + Mathf.Abs(rot.y) + Mathf.Abs(rot.z) > 0.01f) sb.Append(" rot=").Append(V(rot));
		Renderer r = go.GetComponent<Renderer>();
		if (r && !r.enabled) sb.Append(" hidden");
		// With no shared material, alpha prints as 1.
		if (r) sb.Append(" alpha=").Append(F(r.sharedMaterial != null ? r.sharedMaterial.color.a : 1));
		TextMesh tm = go.GetComponent<TextMesh>();
		if (tm) sb.Append(" text=\"").Append(tm.text.Replace("\n", "\\n")).Append('"');
		SpriteRenderer sr = r as SpriteRenderer;
		// The sprite name is preferred; the material texture is shown only when there is no
		// sprite.
		if (sr && sr.sprite) sb.Append(" sprite=").Append(sr.sprite.name);
		else if (r && r.sharedMaterial != null && r.sharedMaterial.mainTexture) sb.Append(" texture=").Append(r.sharedMaterial.mainTexture.name);
		AudioSource au = go.GetComponent<AudioSource>();
		if (au) sb.Append(au.isPlaying ? " playing" : " stopped").Append(au.clip ? " clip=" + au.clip.name : "");
		ParticleSystem ps = go.GetComponent<ParticleSystem>();
		if (ps) sb.Append(ps.IsAlive() ? " emitting" : " not emitting");
		GUITexture gt = go.GetComponent<GUITexture>();
		if (gt) sb.Append(" inset=(").Append(F(gt.pixelInset.x)).Append(", ").Append(F(gt.pixelInset.y)).Append(", ").Append(F(gt.pixelInset.width)).Append(", ").Append(F(gt.pixelInset.height)).Append(')');
		if (go.layer != 0) sb.Append(" layer=").Append(go.layer);
		Console.WriteLine(sb.ToString());
		for (int i = 0; i < go.transform.childCount; i++) ShowTree(go.transform.GetChild(i).gameObject, depth + 1);
	}

	/// <summary>
	/// At most two decimals with a dot: 0.5 prints as 0.5, 3 as 3 and 1.2345 as 1.23.
	/// </summary>
	static string F(float f) { return f.ToString("0.##", CultureInfo.InvariantCulture); }
	static string V(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }

	// Writes through to the console and keeps a copy of the text.
	sealed class Tee : TextWriter
	{
		readonly TextWriter inner;
		readonly StringBuilder copy = new StringBuilder();
		public Tee(TextWriter inner) { this.inner = inner; }
		public override Encoding Encoding { get { return inner.Encoding; } }
		/// <summary>
		/// TextWriter's other writes, WriteLine included, fall back to these two overrides, so
		/// their text is copied too.
		/// </summary>
		public override void Write(char value) { inner.Write(value); copy.Append(value); }
		public override void Write(string value) { inner.Write(value); copy.Append(value); }
		public override void Flush() { inner.Flush(); }
		public string Text { get { return copy.ToString(); } }
	}
}
