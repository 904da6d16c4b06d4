// Stand-in for Unity's engine PlayerPrefs part: int/float/string keys kept in a JSON file (written on every change).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = "playerprefs.json";
		static Dictionary<string, object> data;

		public static string FilePath { get { return path; } set { path = value; data = null; } }

		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (!File.Exists(path)) return data;
				try
				{
					using var doc = JsonDocument.Parse(File.ReadAllText(path));
					foreach (var p in doc.RootElement.EnumerateObject())
					{
						if (p.Value.ValueKind == JsonValueKind.String) data[p.Name] = p.Value.GetString();
						else if (p.Value.ValueKind != JsonValueKind.Number) continue;
						else if (p.Value.TryGetInt32(out int i) && !p.Value.GetRawText().Contains('.')) data[p.Name] = i;
						else data[p.Name] = p.Value.GetSingle();
					}
				}
				catch (JsonException e) { Debug.LogWarning("PlayerPrefs: bad file " + path + ": " + e.Message); }
				return data;
			}
		}

		public static void Save()
		{
			using var stream = new MemoryStream();
			using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
			{
				w.WriteStartObject();
				foreach (var kv in Data.OrderBy(k => k.Key, System.StringComparer.Ordinal))
				{
					if (kv.Value is int i) w.WriteNumber(kv.Key, i);
					else if (kv.Value is float f) { w.WritePropertyName(kv.Key); w.WriteRawValue(FloatText(f)); }
					else w.WriteString(kv.Key, (string)kv.Value);
				}
				w.WriteEndObject();
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllBytes(path, stream.ToArray());
		}

		static string FloatText(float f)
		{
			if (float.IsNaN(f) || float.IsInfinity(f)) f = 0;
			string s = f.ToString("R", CultureInfo.InvariantCulture);
			return s.Contains('.') || s.Contains('E') ? s : s + ".0";
		}

		/// <summary>
		/// Every set, delete and clear rewrites the whole file through Save right away, where Unity
		/// keeps changes in memory until Save or a normal quit writes them.
		/// </summary>
		static void Set(string key, object value) { Data[key] = value; Save(); }

		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Data.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }

		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Data.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Data.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		/// <summary>
		/// Keys and ValueText have no counterpart in Unity's PlayerPrefs, which cannot list its
		/// keys; Keys returns a copied list in ordinal order.
		/// </summary>
		public static IEnumerable<string> Keys { get { return Data.Keys.OrderBy(k => k, System.StringComparer.Ordinal).ToList(); } }
		public static string ValueText(string key)
		{
			if (!Data.TryGetValue(key, out object v)) return null;
			return v is float f ? FloatText(f) : v.ToString();
		}
	}
}
