// Stands in for the Parse SDK's ParseQuery<T>; a plain stand-in computing Where…/OrderByDescending/Limit over the in-memory store.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;
		readonly List<Func<ParseObject, bool>> filters = new List<Func<ParseObject, bool>>();
		string orderKey;
		int limit = 100;

		public ParseQuery(string className)
		{
			this.className = className;
		}

		ParseQuery<T> With(Func<ParseObject, bool> filter)
		{
			ParseQuery<T> copy = new ParseQuery<T>(className);
			copy.filters.AddRange(filters);
			copy.orderKey = orderKey;
			copy.limit = limit;
			if (filter != null)
				copy.filters.Add(filter);
			return copy;
		}

		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			// A key holding a list matches here only when the whole value compares equal, unlike
			// Parse, where equalTo on an array field matches any element.
			return With(o => o.ContainsKey(key) && Compare(o[key], value) == 0);
		}

		public ParseQuery<T> WhereExists(string key)
		{
			return With(o => o.ContainsKey(key) && o[key] != null);
		}

		public ParseQuery<T> WhereContainedIn<TIn>(string key, IEnumerable<TIn> values)
		{
			List<TIn> list = new List<TIn>(values);
			return With(o => o.ContainsKey(key) && list.Exists(v => Compare(o[key], v) == 0));
		}

		public ParseQuery<T> WhereGreaterThanOrEqualTo(string key, object value)
		{
			return With(o => o.ContainsKey(key) && Compare(o[key], value) >= 0);
		}

		public ParseQuery<T> OrderByDescending(string key)
		{
			ParseQuery<T> copy = With(null);
			copy.orderKey = key;
			return copy;
		}

		public ParseQuery<T> Limit(int count)
		{
			ParseQuery<T> copy = With(null);
			copy.limit = count;
			return copy;
		}

		/// <summary>
		/// Works over the in-memory store, not a server; the task completes only when the frame
		/// loop runs the posted work.
		/// </summary>
		public Task<IEnumerable<T>> FindAsync()
		{
			return ParseStore.Answer<IEnumerable<T>>(() => {
				List<T> found = new List<T>();
				foreach (ParseObject obj in ParseStore.Class(className))
					if (obj is T && filters.TrueForAll(f => f(obj)))
						found.Add((T)obj);
				if (orderKey != null) {
					List<T> sorted = new List<T>();
					foreach (T obj in found) {
						int i = 0;
						while (i < sorted.Count && Descends(sorted[i], obj))
							i++;
						sorted.Insert(i, obj);
					}
					found = sorted;
				}
				if (found.Count > limit)
					found.RemoveRange(limit, found.Count - limit);
				return found;
			});
		}

		// true when a comes before or ties with b in descending order (missing keys last; ties keep store order)
		bool Descends(ParseObject a, ParseObject b)
		{
			if (!b.ContainsKey(orderKey))
				return true;
			if (!a.ContainsKey(orderKey))
				return false;
			int c = Compare(a[orderKey], b[orderKey]);
			return c == int.MinValue || c >= 0;
		}

		// Numbers compare by value whatever their type; other values of one type by their own order. int.MinValue = not comparable.
		static int Compare(object a, object b)
		{
			if (a == null || b == null)
				return a == b ? 0 : int.MinValue;
			if (ParseStore.IsNumber(a) && ParseStore.IsNumber(b))
				return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
			if (a.GetType() == b.GetType() && a is IComparable)
				return a is string ? string.CompareOrdinal((string)a, (string)b) : ((IComparable)a).CompareTo(b);
			return a.Equals(b) ? 0 : int.MinValue;
		}
	}
}
