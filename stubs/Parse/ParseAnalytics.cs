// Stands in for the Parse SDK's ParseAnalytics; a plain stand-in that prints and records each event in Events.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public static class ParseAnalytics
	{
		public static List<string> Events = new List<string>();

		public static Task TrackAppOpenedAsync()
		{
			return Track("AppOpened");
		}

		public static Task TrackEventAsync(string name, IDictionary<string, string> dimensions = null)
		{
			if (dimensions != null)
				foreach (KeyValuePair<string, string> d in dimensions)
					name += " " + d.Key + "=" + d.Value;
			return Track(name);
		}

		static Task Track(string line)
		{
			Events.Add(line);
			System.Console.WriteLine("[parse] event " + line);
			return ParseStore.Answer(() => { });
		}
	}
}
