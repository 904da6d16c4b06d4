// Stands in for the Parse server: a plain in-memory store of saved objects by class, seeded with the graph file's "parse_users".
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public static class ParseStore
	{
		static Dictionary<string, List<ParseObject>> classes;
		static int nextId;

		// Empties the store back to the graph's seed users (seeded again on next use), logs out and forgets analytics events.
		public static void Reset()
		{
			classes = null;
			nextId = 0;
			ParseUser.CurrentUser = null;
			ParseAnalytics.Events.Clear();
		}

		public static List<ParseObject> Class(string className)
		{
			if (classes == null)
				Seed();
			List<ParseObject> list;
			if (!classes.TryGetValue(className, out list))
				classes[className] = list = new List<ParseObject>();
			return list;
		}

		// Friends who play, as their Parse users (FBUserID, myname, level scores), so their scores can be queried.
		static void Seed()
		{
			classes = new Dictionary<string, List<ParseObject>>();
			object users = null;
			try {
				FB.ReadGraphFile().TryGetValue("parse_users", out users);
			} catch (Exception e) {
				Console.WriteLine("[parse] no seed users: " + e.Message);
			}
			if (!(users is List<object>))
				return;
			foreach (Dictionary<string, object> fields in (List<object>)users) {
				ParseUser user = new ParseUser();
				foreach (KeyValuePair<string, object> field in fields) {
					if (field.Key == "password")
						user.Password = (string)field.Value;
					else
						user[field.Key] = field.Value is long && (long)field.Value >= int.MinValue && (long)field.Value <= int.MaxValue ? (int)(long)field.Value : field.Value;
				}
				Save(user);
			}
		}

		internal static void Save(ParseObject obj)
		{
			DateTime now = DateTime.UtcNow;
			if (obj.ObjectId == null) {
				obj.ObjectId = "P" + (++nextId).ToString("D9");
				obj.CreatedAt = now;
				Class(obj.ClassName).Add(obj);
			}
			obj.UpdatedAt = now;
		}

		// The server's answer arrives on the frame loop: the work runs in a posted action that completes the task.
		internal static Task<T> Answer<T>(Func<T> work)
		{
			TaskCompletionSource<T> source = new TaskCompletionSource<T>();
			EngineHost.Post(() => {
				try {
					source.SetResult(work());
				} catch (Exception e) {
					source.SetException(e);
				}
			});
			return source.Task;
		}

		internal static Task Answer(Action work)
		{
			return Answer<object>(() => {
				work();
				return null;
			});
		}

		internal static bool IsNumber(object value)
		{
			return IsNumber(value.GetType());
		}

		internal static bool IsNumber(Type type)
		{
			switch (Type.GetTypeCode(type)) {
			case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
			case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
			case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
				return true;
			default:
				return false;
			}
		}
	}
}
