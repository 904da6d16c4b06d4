// Stands in for the Facebook Unity SDK (FB, FBResult, its delegates, HttpMethod, OGActionType); a plain stand-in answering from Facebook/graph.json (env FB_GRAPH).
// Answers in FBResult.Text (Graph API v2.0 shapes). On failure Error is set and Text is {"error":{"message":..,"type":"OAuthException","code":N}}.
// Every FB.API call needs a login. Queries may carry a "/v2.0" prefix and a host.
//   GET /me?fields=id,first_name,friends...,invitable_friends...  → {"id","first_name","friends":{"data":[{"first_name","id","picture":{"data":{"is_silhouette":false,"url"}}}]},
//        "invitable_friends":{"data":[{"first_name","id","picture":{..},"devices":[{"os":"Android"}]}]}}  (only the fields asked; no fields → id,name,first_name)
//   GET /{id}/picture?width=W&height=H...  → {"data":{"is_silhouette":false,"url":"file://<output>/Facebook/blank.png","width":W,"height":H}}
//   GET /{id}  → {"id","name","first_name"}
//   GET /app/scores...  → {"data":[{"user":{"id","name"},"score":N}]}  highest first
//   GET /me/apprequests...  → {"data":[{"id":"<request>_<to>","from":{"id","name"},"to":{"id","name"},"message","data","action_type":"askfor"|"send","object":{"id","title"},"created_time"}]}
//   DELETE /{requestid}, POST /{id}/likes  → {"success":true}
//   Login → {"access_token","user_id"}; AppRequest with recipients → {"request":"<id>","to":["id",..]}, without → {"cancelled":true}; Feed → {"id":"<userid>_<n>"}
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
	public enum OGActionType { Send, AskFor }
}

public delegate void FacebookDelegate(FBResult result);
public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isGameShown);

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Error { get; private set; }
	public string Text { get; private set; }
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = "";
	public static string AccessToken { get; private set; } = "";
	public static DateTime AccessTokenExpiresAt { get; private set; }

	static Dictionary<string, object> graph;
	static List<Dictionary<string, object>> requests = new List<Dictionary<string, object>>();
	static int nextRequest = 500100;
	static int nextPost;

	// Every app request: the graph's pending ones plus those sent this run (tests read it).
	public static List<Dictionary<string, object>> Requests { get { Load(); return requests; } }

	static string BlankPictureUrl { get { return "file://" + Path.Combine(AppContext.BaseDirectory, "Facebook", "blank.png"); } }

	public static void Reset()
	{
		SignOut();
		graph = null;
		requests.Clear();
		nextRequest = 500100;
		nextPost = 0;
	}

	internal static Dictionary<string, object> ReadGraphFile()
	{
		string path = Environment.GetEnvironmentVariable("FB_GRAPH");
		if (string.IsNullOrEmpty(path))
			path = Path.Combine(AppContext.BaseDirectory, "Facebook", "graph.json");
		return Json.Deserialize(File.ReadAllText(path)) as Dictionary<string, object> ?? new Dictionary<string, object>();
	}

	static void Load()
	{
		if (graph != null)
			return;
		graph = ReadGraphFile();
		requests.Clear();
		foreach (object r in People("requests"))
			requests.Add((Dictionary<string, object>)r);
	}

	static List<object> People(string key)
	{
		Load();
		object list;
		return graph.TryGetValue(key, out list) && list is List<object> ? (List<object>)list : new List<object>();
	}

	static Dictionary<string, object> Me { get { Load(); object me; graph.TryGetValue("me", out me); return me as Dictionary<string, object>; } }

	static Dictionary<string, object> Person(string id)
	{
		if (id == "me" || id == UserId)
			return Me;
		foreach (string key in new string[] { "friends", "invitable_friends" })
			foreach (Dictionary<string, object> p in People(key))
				if ((string)p["id"] == id)
					return p;
		return null;
	}

	static Dictionary<string, object> Who(string id)
	{
		Dictionary<string, object> p = Person(id);
		object name = "";
		if (p != null)
			p.TryGetValue("name", out name);
		return new Dictionary<string, object> { { "id", id }, { "name", name } };
	}

	static void Answer(FacebookDelegate callback, object answer, string error = null)
	{
		if (callback == null)
			return;
		if (error != null)
			callback(new FBResult(Json.Serialize(new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "message", error }, { "type", "OAuthException" }, { "code", 100 } } } }), error));
		else
			callback(new FBResult(Json.Serialize(answer)));
	}

	/// <summary>
	/// onHideUnity and authResponse are ignored here, and onInitComplete just runs on a later post;
	/// the Facebook SDK calls onHideUnity when it hides the game to show a dialog.
	/// </summary>
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		EngineHost.Post(() => {
			if (onInitComplete != null)
				onInitComplete();
		});
	}

	/// <summary>
	/// scope is ignored and no dialog appears: the "me" user from graph.json is logged in at once
	/// with a freshly generated token, while the SDK asks the player to grant the listed
	/// permissions.
	/// </summary>
	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		EngineHost.Post(() => {
			Load();
			IsLoggedIn = true;
			UserId = (string)Me["id"];
			AccessToken = "CAAStandIn" + Guid.NewGuid().ToString("N");
			AccessTokenExpiresAt = DateTime.Now.AddDays(60);
			Console.WriteLine("[fb] logged in as " + UserId);
			Answer(callback, new Dictionary<string, object> { { "access_token", AccessToken }, { "user_id", UserId } });
		});
	}

	public static void Logout()
	{
		SignOut();
		Console.WriteLine("[fb] logged out");
	}

	static void SignOut()
	{
		IsLoggedIn = false;
		UserId = "";
		AccessToken = "";
		AccessTokenExpiresAt = default(DateTime);
	}

	/// <summary>
	/// formData is ignored, so a POST carries no fields; the SDK sends it to the Graph API as the
	/// request's form data.
	/// </summary>
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		EngineHost.Post(() => {
			string error;
			object answer = Graph(query, method, out error);
			Answer(callback, answer, error);
		});
	}

	static object Graph(string query, HttpMethod method, out string error)
	{
		error = null;
		if (!IsLoggedIn) {
			error = "An active access token must be used to query information about the current user.";
			return null;
		}
		string path = query, queryString = "";
		int q = path.IndexOf('?');
		if (q >= 0) {
			queryString = path.Substring(q + 1);
			path = path.Substring(0, q);
		}
		int scheme = path.IndexOf("://");
		if (scheme >= 0) {
			int slash = path.IndexOf('/', scheme + 3);
			path = slash < 0 ? "" : path.Substring(slash);
		}
		List<string> parts = new List<string>(path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
		if (parts.Count > 0 && Regex.IsMatch(parts[0], @"^v\d+\.\d+$"))
			parts.RemoveAt(0);
		Dictionary<string, string> args = new Dictionary<string, string>();
		foreach (string pair in queryString.Split('&')) {
			int eq = pair.IndexOf('=');
			if (eq > 0)
				args[pair.Substring(0, eq)] = Uri.UnescapeDataString(pair.Substring(eq + 1));
		}
		var success = new Dictionary<string, object> { { "success", true } };

		if (method == HttpMethod.DELETE && parts.Count == 1) {
			Dictionary<string, object> request = Requests.Find(r => (string)r["id"] == parts[0]);
			if (request != null) {
				requests.Remove(request);
				Console.WriteLine("[fb] request " + parts[0] + " deleted");
				return success;
			}
		}
		if (method == HttpMethod.POST && parts.Count == 2 && parts[1] == "likes") {
			Console.WriteLine("[fb] liked " + parts[0]);
			return success;
		}
		if (method == HttpMethod.GET && parts.Count == 2 && parts[0] == "app" && parts[1] == "scores") {
			List<object> scores = new List<object>();
			foreach (Dictionary<string, object> s in People("scores"))
				scores.Add(new Dictionary<string, object> { { "user", Who((string)s["id"]) }, { "score", s["score"] } });
			scores.Sort((a, b) => Convert.ToInt64(((Dictionary<string, object>)b)["score"]).CompareTo(Convert.ToInt64(((Dictionary<string, object>)a)["score"])));
			return new Dictionary<string, object> { { "data", scores } };
		}
		if (method == HttpMethod.GET && parts.Count == 2 && parts[0] == "me" && parts[1] == "apprequests") {
			List<object> mine = new List<object>();
			foreach (Dictionary<string, object> r in Requests) {
				object to;
				if (!r.TryGetValue("to", out to) || (string)((Dictionary<string, object>)to)["id"] == UserId)
					mine.Add(r);
			}
			return new Dictionary<string, object> { { "data", mine } };
		}
		if (method == HttpMethod.GET && parts.Count == 2 && parts[1] == "picture" && Person(parts[0]) != null)
			return new Dictionary<string, object> { { "data", Picture(args) } };
		if (method == HttpMethod.GET && parts.Count == 1 && Person(parts[0]) != null) {
			string fields;
			if (!args.TryGetValue("fields", out fields))
				fields = "id,name,first_name";
			return Fields(Person(parts[0]), fields, out error);
		}
		error = "(#803) Unsupported " + method + " request: " + query;
		return null;
	}

	static Dictionary<string, object> Picture(Dictionary<string, string> args)
	{
		var data = new Dictionary<string, object> { { "is_silhouette", false }, { "url", BlankPictureUrl } };
		foreach (string size in new string[] { "width", "height" }) {
			string value;
			int n;
			if (args.TryGetValue(size, out value) && int.TryParse(value, out n))
				data[size] = n;
		}
		return data;
	}

	// fields like "id,first_name,friends.limit(200).fields(first_name,id,picture.width(128).height(128))"
	static Dictionary<string, object> Fields(Dictionary<string, object> person, string fields, out string error)
	{
		error = null;
		var answer = new Dictionary<string, object>();
		foreach (string field in SplitTop(fields)) {
			Dictionary<string, string> mods = new Dictionary<string, string>();
			string name = FieldName(field, mods);
			if (name == "friends" || name == "invitable_friends") {
				List<object> data = new List<object>();
				string limitText, subFields;
				int limit;
				if (!mods.TryGetValue("limit", out limitText) || !int.TryParse(limitText, out limit))
					limit = int.MaxValue;
				if (!mods.TryGetValue("fields", out subFields))
					subFields = "id,name";
				if (person == Me)
					foreach (Dictionary<string, object> friend in People(name)) {
						if (data.Count >= limit)
							break;
						data.Add(Fields(friend, subFields, out error));
						if (error != null)
							return null;
					}
				answer[name] = new Dictionary<string, object> { { "data", data } };
			}
			else if (name == "picture")
				answer[name] = new Dictionary<string, object> { { "data", Picture(mods) } };
			else if (name == "devices")
				answer[name] = new List<object> { new Dictionary<string, object> { { "os", "Android" } } };
			else if (person.ContainsKey(name))
				answer[name] = person[name];
			else {
				error = "(#100) Tried accessing nonexisting field (" + name + ")";
				return null;
			}
		}
		return answer;
	}

	static List<string> SplitTop(string s)
	{
		List<string> list = new List<string>();
		int depth = 0, start = 0;
		for (int i = 0; i <= s.Length; i++) {
			if (i == s.Length || (s[i] == ',' && depth == 0)) {
				if (i > start)
					list.Add(s.Substring(start, i - start).Trim());
				start = i + 1;
			}
			else if (s[i] == '(')
				depth++;
			else if (s[i] == ')')
				depth--;
		}
		return list;
	}

	// "picture.width(128).height(128)" → "picture", {width:128, height:128}
	static string FieldName(string field, Dictionary<string, string> mods)
	{
		int i = field.IndexOf('.');
		string name = i < 0 ? field : field.Substring(0, i);
		while (i >= 0 && i < field.Length && field[i] == '.') {
			int open = field.IndexOf('(', i);
			if (open < 0)
				break;
			int depth = 0, close = open;
			for (; close < field.Length; close++) {
				if (field[close] == '(')
					depth++;
				else if (field[close] == ')' && --depth == 0)
					break;
			}
			mods[field.Substring(i + 1, open - i - 1)] = field.Substring(open + 1, Math.Min(close, field.Length) - open - 1);
			i = close + 1;
		}
		return name.Trim();
	}

	/// <summary>
	/// Only toId and linkDescription are used, and only for the log line; link, picture, caption
	/// and the rest go nowhere, and no feed dialog is shown as the SDK would.
	/// </summary>
	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		EngineHost.Post(() => {
			if (!IsLoggedIn) {
				Answer(callback, null, "Not logged in");
				return;
			}
			nextPost++;
			Console.WriteLine("[fb] feed post " + nextPost + " to " + (string.IsNullOrEmpty(toId) ? UserId : toId) + ": " + linkDescription);
			Answer(callback, new Dictionary<string, object> { { "id", UserId + "_" + nextPost } });
		});
	}

	public static void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null)
	{
		SendRequest(message, actionType, objectId, to, data, callback);
	}

	/// <summary>
	/// In all three overloads, filters, excludeIds, maxRecipients and title are dropped, and a call
	/// with no recipients is always answered as cancelled, where the SDK shows the friend selector
	/// for the player to pick from.
	/// </summary>
	public static void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		SendRequest(message, actionType, objectId, null, data, callback);
	}

	public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		SendRequest(message, null, null, to, data, callback);
	}

	// With recipients: one request per recipient from the logged-in user. Without: the friend picker, which the user cancels.
	static void SendRequest(string message, OGActionType? actionType, string objectId, string[] to, string data, FacebookDelegate callback)
	{
		string[] recipients = to == null ? new string[0] : (string[])to.Clone();
		EngineHost.Post(() => {
			if (!IsLoggedIn) {
				Answer(callback, null, "Not logged in");
				return;
			}
			if (recipients.Length == 0) {
				Console.WriteLine("[fb] friend picker for \"" + message + "\" cancelled");
				Answer(callback, new Dictionary<string, object> { { "cancelled", true } });
				return;
			}
			string id = (nextRequest++).ToString();
			foreach (string recipient in recipients) {
				var request = new Dictionary<string, object> {
					{ "id", id + "_" + recipient }, { "from", Who(UserId) }, { "to", Who(recipient) },
					{ "message", message }, { "data", data },
					{ "created_time", DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'+0000'") }
				};
				if (actionType != null) {
					request["action_type"] = actionType.Value.ToString().ToLowerInvariant();
					request["object"] = new Dictionary<string, object> { { "id", objectId ?? "" }, { "title", message } };
				}
				Requests.Add(request);
			}
			Console.WriteLine("[fb] request " + id + " \"" + message + "\" to " + string.Join(",", recipients));
			Answer(callback, new Dictionary<string, object> { { "request", id }, { "to", new List<object>(recipients) } });
		});
	}
}
