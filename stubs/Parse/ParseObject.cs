// Stands in for the Parse SDK's ParseObject and ParseExtensions.FetchAsync; a plain stand-in over the in-memory ParseStore.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		internal readonly Dictionary<string, object> data = new Dictionary<string, object>();

		public ParseObject(string className)
		{
			ClassName = className;
		}

		public string ClassName { get; private set; }
		public string ObjectId { get; internal set; }
		public DateTime? CreatedAt { get; internal set; }
		public DateTime? UpdatedAt { get; internal set; }

		public object this[string key] {
			get {
				object value;
				if (!data.TryGetValue(key, out value))
					throw new KeyNotFoundException("Key " + key + " not found in " + ClassName);
				return value;
			}
			set { data[key] = value; }
		}

		public bool ContainsKey(string key)
		{
			return data.ContainsKey(key);
		}

		// Numbers convert between number types (a stored long reads as int); anything else must already be a T.
		public T Get<T>(string key)
		{
			object value = this[key];
			if (value is T)
				return (T)value;
			if (value != null && ParseStore.IsNumber(value) && ParseStore.IsNumber(typeof(T)))
				return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
			if (value == null && default(T) == null)
				return default(T);
			throw new InvalidCastException("Key " + key + " holds " + (value == null ? "null" : value.GetType().Name) + ", not " + typeof(T).Name);
		}

		public void Increment(string key)
		{
			Increment(key, 1);
		}

		public void Increment(string key, long amount)
		{
			object value;
			data.TryGetValue(key, out value);
			if (value is int)
				data[key] = (int)((int)value + amount);
			else if (value is double)
				data[key] = (double)value + amount;
			else
				data[key] = (value == null ? 0 : Convert.ToInt64(value)) + amount;
		}

		public Task SaveAsync()
		{
			return ParseStore.Answer(() => ParseStore.Save(this));
		}

		public static ParseQuery<ParseObject> GetQuery(string className)
		{
			return new ParseQuery<ParseObject>(className);
		}
	}

	public static class ParseExtensions
	{
		/// <summary>
		/// Returns the same object with nothing reloaded; the Parse SDK's FetchAsync refreshes the
		/// object's fields from the server.
		/// </summary>
		public static Task<T> FetchAsync<T>(this T obj) where T : ParseObject
		{
			return ParseStore.Answer(() => obj);
		}
	}
}
