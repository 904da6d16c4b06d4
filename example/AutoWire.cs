// Fills the public fields a Unity scene would have wired: first the scene's explicit wiring, then an object of the
// field's name built in the same scene, else a child object named after the field (run by EngineHost.OnBuilt).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class AutoWire
{
	static readonly HashSet<GameObject> seen = new HashSet<GameObject>();
	static readonly List<KeyValuePair<GameObject, string>> wires = new List<KeyValuePair<GameObject, string>>();

	// Arrays the callers index: how many elements they need when the scene leaves them null or empty.
	static readonly Dictionary<string, int> arrays = new Dictionary<string, int>
	{
		{ "NewUserHelp.messageTexture", 33 },       // ButtonsHandler indexes steps up to 32
		{ "GetMoreLifeAnim.heartTypes", 2 },
		{ "TreasureBoxAnimation.BoxDoor", 3 },      // bar raises boxes 0..2
		{ "TreasureBoxAnimation.CameraZPos", 3 },
		{ "TreasureBoxAnimation.CaveTextures", 6 }, // (level / 30) % 6
		{ "TreasureBoxAnimation.Caves", 2 },
		{ "SelectLevelStrip.StripTextures", 6 },
		{ "storyBoardAnim.AllTransforms", 7 },      // one camera stop per story line 0..6
		{ "storyBoardAnim.boards", 7 },
		{ "storyBoardAnim.StoryLines", 8 },         // lines 0..7
		{ "Calc.refValues", 8 },
	};

	// Fields the scripts fill themselves (or that a prefab instance fills at run time).
	static readonly HashSet<string> skip = new HashSet<string>
	{
		"PopUpNavigator.ap", "FBMainMenu.RequestPopup", "SliderControlHorizontal.itemArray", "SliderControlHorizontal.usersList",
		"InitializeParseUser.user",
	};

	static readonly Assembly game = typeof(onMouseDownFun).Assembly;

	// "field=name" or "field=name1,name2" (arrays) or "Class.field=name"; names may be "Parent/Child" paths.
	public static void Wire(GameObject go, params string[] specs)
	{
		foreach (string s in specs) wires.Add(new KeyValuePair<GameObject, string>(go, s));
	}

	public static void Run()
	{
		seen.RemoveWhere(g => !g);
		var fresh = EngineHost.AllObjects.Where(g => g && !seen.Contains(g)).ToList();
		seen.UnionWith(fresh);
		var byName = fresh.GroupBy(g => g.name).ToDictionary(x => x.Key, x => x.First());

		var pending = wires.ToList();
		wires.Clear();
		foreach (var w in pending) if (w.Key) Explicit(w.Key, w.Value, fresh);

		var work = new Queue<GameObject>(fresh);
		while (work.Count > 0)
		{
			GameObject g = work.Dequeue();
			if (!g) continue;
			foreach (var c in g.GetComponents<MonoBehaviour>()) Fill(c, byName, work);
		}
	}

	// Names are looked up among the objects just built first, then among all (the kept ones).
	static void Explicit(GameObject go, string spec, List<GameObject> fresh)
	{
		int eq = spec.IndexOf('=');
		string left = spec.Substring(0, eq), right = spec.Substring(eq + 1);
		string cls = left.Contains('.') ? left.Substring(0, left.IndexOf('.')) : null;
		string field = cls == null ? left : left.Substring(cls.Length + 1);
		foreach (var c in go.GetComponents<MonoBehaviour>())
		{
			if (cls != null && c.GetType().Name != cls) continue;
			FieldInfo f = c.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance);
			if (f == null) continue;
			string[] names = right.Split(',');
			var objs = names.Select(n => Host.Find(n.Trim(), false, fresh) ?? Host.Find(n.Trim(), false)).ToArray();
			for (int i = 0; i < objs.Length; i++)
				if (!objs[i]) Console.WriteLine("host: " + go.name + "." + left + ": no object named " + names[i]);
			if (f.FieldType.IsArray)
			{
				Type et = f.FieldType.GetElementType();
				Array a = Array.CreateInstance(et, objs.Length);
				for (int i = 0; i < objs.Length; i++) a.SetValue(Convert(objs[i], et), i);
				f.SetValue(c, a);
			}
			else f.SetValue(c, Convert(objs[0], f.FieldType));
			return;
		}
		Console.WriteLine("host: " + go.name + " has no script with a public field " + left);
	}

	static object Convert(GameObject g, Type t)
	{
		if (!g) return null;
		if (t == typeof(GameObject)) return g;
		if (!typeof(Component).IsAssignableFrom(t)) return null;
		Component c = g.GetComponent(t);
		if (!c && t.Assembly != game && Concrete(t) != null) c = g.AddComponent(Concrete(t));
		return c;
	}

	static Type Concrete(Type t)
	{
		if (t == typeof(Renderer)) return typeof(MeshRenderer);
		if (t == typeof(Collider)) return typeof(BoxCollider);
		if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) return null;
		return t.IsAbstract ? null : t;
	}

	static bool IsNull(object v) { return v == null || (v is Object o && !o); }

	static void Fill(MonoBehaviour c, Dictionary<string, GameObject> byName, Queue<GameObject> work)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.DeclaringType.Assembly != game || f.IsInitOnly) continue;
			if (f.IsDefined(typeof(HideInInspector), true) || f.IsDefined(typeof(NonSerializedAttribute), true)) continue;
			string key = f.DeclaringType.Name + "." + f.Name;
			if (skip.Contains(key)) continue;
			Type t = f.FieldType;
			object v = f.GetValue(c);
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array a = v as Array;
				int n = a != null && a.Length > 0 ? a.Length : (arrays.TryGetValue(key, out int len) ? len : 0);
				Type et = t.GetElementType();
				if (n == 0 && a == null) f.SetValue(c, Array.CreateInstance(et, 0)); // Unity keeps an unset array empty, never null
				if (n == 0 || (a != null && a.Length > 0 && a.Cast<object>().Any(x => !IsNull(x)))) continue;
				Array filled = Array.CreateInstance(et, n);
				for (int i = 0; i < n; i++) filled.SetValue(Make(c, f.Name + i, et, work, i), i);
				f.SetValue(c, filled);
				continue;
			}
			if (!IsNull(v)) continue;
			if (t == typeof(string)) { f.SetValue(c, ""); continue; } // an unset string is "" in a Unity scene
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				GameObject named;
				if (byName.TryGetValue(f.Name, out named) && named != c.gameObject)
				{
					object w = Convert(named, t);
					if (!IsNull(w)) { f.SetValue(c, w); continue; }
				}
				if (t.Assembly == game)
				{
					Object existing = EngineHost.AllObjects.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(x => t.IsInstanceOfType(x));
					if (existing) { f.SetValue(c, existing); continue; }
				}
			}
			object made = Make(c, f.Name, t, work, 0);
			if (made != null) f.SetValue(c, made);
		}
	}

	// A child object named after the field (with the field's component), or a blank named asset.
	static object Make(MonoBehaviour owner, string name, Type t, Queue<GameObject> work, int index)
	{
		if (t == typeof(Sprite)) return new Sprite(name);
		if (t == typeof(Texture2D) || t == typeof(Texture)) return new Texture2D(name);
		if (t == typeof(Material)) return new Material { name = name };
		if (t == typeof(AudioClip)) return new AudioClip(name);
		if (t == typeof(string)) return name;
		if (t.IsValueType) return t == typeof(float) ? (float)(index + 1) : Activator.CreateInstance(t);
		bool plain = t == typeof(GameObject) || t == typeof(Transform);
		Type comp = plain ? null : Concrete(t);
		if (!plain && (comp == null || !typeof(Component).IsAssignableFrom(comp))) return null;
		var go = new GameObject(name);
		go.transform.parent = owner.transform;
		go.transform.localPosition = new Vector3(0, 0, 1);
		if (plain) { go.AddComponent<SpriteRenderer>(); go.AddComponent<BoxCollider>(); }
		else go.AddComponent(comp);
		if (Scenes.TextNames.Contains(name) && !go.GetComponent<TextMesh>()) go.AddComponent<TextMesh>();
		if (go.GetComponent<TextMesh>() && !go.GetComponent<Renderer>()) go.AddComponent<MeshRenderer>();
		if (!plain && t.Assembly == game) work.Enqueue(go);
		return t == typeof(GameObject) ? go : (object)go.GetComponent(t);
	}
}
