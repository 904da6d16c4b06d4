// Stands in for the Facebook SDK's MiniJSON (Facebook.MiniJSON.Json); a plain stand-in built on System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		// Objects → Dictionary<string,object>, arrays → List<object>, integers → long, other numbers → double.
		// Text that is not JSON gives null, like MiniJSON.
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			try {
				using (JsonDocument doc = JsonDocument.Parse(json))
					return ToObject(doc.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		static object ToObject(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var dict = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject())
					dict[p.Name] = ToObject(p.Value);
				return dict;
			case JsonValueKind.Array:
				var list = new List<object>();
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(ToObject(item));
				return list;
			case JsonValueKind.String:
				return e.GetString();
			case JsonValueKind.Number:
				long l;
				string raw = e.GetRawText();
				if (raw.IndexOfAny(new char[] { '.', 'e', 'E' }) < 0 && e.TryGetInt64(out l))
					return l;
				return e.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			using (var stream = new MemoryStream()) {
				using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
					Write(writer, obj);
				return System.Text.Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		/// <summary>
		/// A float is widened to double here, so 0.1f is written with extra digits; MiniJSON writes
		/// floats in round-trip form.
		/// </summary>
		static void Write(Utf8JsonWriter w, object obj)
		{
			if (obj == null) w.WriteNullValue();
			else if (obj is string) w.WriteStringValue((string)obj);
			else if (obj is bool) w.WriteBooleanValue((bool)obj);
			else if (obj is IDictionary) {
				w.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)obj) {
					w.WritePropertyName(entry.Key.ToString());
					Write(w, entry.Value);
				}
				w.WriteEndObject();
			}
			else if (obj is IEnumerable) {
				w.WriteStartArray();
				foreach (object item in (IEnumerable)obj)
					Write(w, item);
				w.WriteEndArray();
			}
			else if (obj is int || obj is long || obj is short || obj is byte || obj is sbyte || obj is uint || obj is ushort)
				w.WriteNumberValue(Convert.ToInt64(obj));
			else if (obj is ulong) w.WriteNumberValue((ulong)obj);
			else if (obj is float || obj is double || obj is decimal)
				w.WriteNumberValue(Convert.ToDouble(obj));
			else if (obj is char) w.WriteStringValue(obj.ToString());
			else w.WriteStringValue(Convert.ToString(obj, CultureInfo.InvariantCulture));
		}
	}
}
