// Stands in for Prime31.Utils (the Prime31 plugins' helper): logObject prints an object's public fields and properties.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			UnityEngine.Debug.Log(Describe(obj));
		}

		static string Describe(object obj)
		{
			if (obj == null) return "null";
			if (obj is string) return (string)obj;
			if (obj is IEnumerable) {
				List<string> items = new List<string>();
				foreach (object item in (IEnumerable)obj)
					items.Add(Describe(item));
				return "[" + string.Join(", ", items) + "]";
			}
			if (obj.GetType().IsPrimitive) return obj.ToString();
			List<string> parts = new List<string>();
			foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				parts.Add(f.Name + ": " + f.GetValue(obj));
			foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (p.GetIndexParameters().Length == 0)
					parts.Add(p.Name + ": " + p.GetValue(obj, null));
			return obj.GetType().Name + " {" + string.Join(", ", parts) + "}";
		}
	}
}
