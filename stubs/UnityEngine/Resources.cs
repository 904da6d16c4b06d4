// Stand-in for Unity's engine asset part: Resources.Load from a Resources folder, TextAsset, Texture/Texture2D, Sprite, Material, AudioClip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		string content = "";
		public TextAsset() { }
		public TextAsset(string text) { content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public class Texture : Object
	{
		public Texture() { name = ""; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite() { name = ""; }
		public Sprite(string name) { this.name = name; }
		public Texture2D texture;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material() { name = "Default-Material"; }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			color = source.color;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip() { name = ""; }
		public AudioClip(string name) { this.name = name; }
		public float length;
	}

	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		// Prefab templates the host registers by path (Instantiate clones them).
		public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] textExt = { ".xml", ".txt", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };

		internal static void ClearCache() { cache.Clear(); }

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
		public static Object Load(string path)
		{
			if (Prefabs.TryGetValue(path, out GameObject p) && p) return p;
			if (cache.TryGetValue(path, out Object o) && Object.Alive(o)) return o;
			string leaf = path.Replace('\\', '/').Split('/').Last();
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, leaf + ".*").OrderBy(f => f).FirstOrDefault() : null;
			string ext = file == null ? "" : Path.GetExtension(file).ToLowerInvariant();
			// A path with no matching file leaves ext empty and falls to a blank Texture2D named
			// after the path's last part, where Unity's Resources.Load gives null.
			if (textExt.Contains(ext)) o = new TextAsset(File.ReadAllText(file));
			else if (ext == ".wav" || ext == ".mp3" || ext == ".ogg") o = new AudioClip();
			else if (ext == ".prefab") o = new GameObject(leaf, true);
			else o = new Texture2D();
			o.name = leaf;
			cache[path] = o;
			return o;
		}
	}
}
