/*
 * Provides logging wrappers and Facebook Graph helpers. It builds a picture path and turns Graph
 * JSON responses, parsed by MiniJSON into dictionaries and lists, into profiles, friend lists,
 * score lists, picture URLs and request records. Most readers go through DataList, which returns a
 * response's data array or an empty list. GetFriendList then copies the parsed friend entries into
 * FBMainMenu's lists.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook.MiniJSON;

public static class Util {

	public static void Log(string message)
	{
		Debug.Log(message);
	}

	public static void LogError(string message)
	{
		Debug.LogError(message);
	}

	// A Graph path that answers the picture's URL as JSON, e.g. /10002/picture?width=128&height=128&redirect=false
	public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
	{
		// Each optional part ends with an ampersand so that redirect=false always closes the
		// query; for example, width 128 alone gives /ID/picture?width=128&redirect=false.
		string url = "/" + facebookID + "/picture?";
		if (width != null)
			url += "width=" + width + "&";
		if (height != null)
			url += "height=" + height + "&";
		if (type != null)
			url += "type=" + type + "&";
		return url + "redirect=false";
	}

	public static Dictionary<string, string> DeserializeJSONProfile(string response)
	{
		// A missing id or first_name key is left out of the result rather than stored as null.
		Dictionary<string, object> responseObject = Json.Deserialize(response) as Dictionary<string, object>;
		Dictionary<string, string> profile = new Dictionary<string, string>();
		object value;
		if (responseObject.TryGetValue("id", out value))
			profile["id"] = (string)value;
		if (responseObject.TryGetValue("first_name", out value))
			profile["first_name"] = (string)value;
		return profile;
	}

	// The "data" list of friends (app friends) or invitable_friends.
	public static List<object> DeserializeJSONFriends(string response, bool invitable)
	{
		Dictionary<string, object> responseObject = Json.Deserialize(response) as Dictionary<string, object>;
		object friendsH;
		// The friends sit under the chosen key's own data array, as in {"friends":{"data":[...]}},
		// and a missing key gives an empty list.
		if (responseObject.TryGetValue(invitable ? "invitable_friends" : "friends", out friendsH))
			return DataList(friendsH);
		return new List<object>();
	}

	public static List<object> DeserializeScores(string response)
	{
		// Scores come as a top-level data array, and any other shape gives an empty list.
		return DataList(Json.Deserialize(response));
	}

	public static string DeserializePictureURLString(string response)
	{
		Dictionary<string, object> responseObject = Json.Deserialize(response) as Dictionary<string, object>;
		// Reads the data object of the redirect=false picture reply, and returns null when it has
		// no url key.
		Dictionary<string, object> picture = (Dictionary<string, object>)responseObject["data"];
		object url;
		if (picture.TryGetValue("url", out url))
			return (string)url;
		return null;
	}

	public static List<RequestData> DeserializeRequests(string response)
	{
		List<RequestData> requests = new List<RequestData>();
		foreach (object item in DataList(Json.Deserialize(response))) {
			Dictionary<string, object> request = (Dictionary<string, object>)item;
			Dictionary<string, object> from = (Dictionary<string, object>)request["from"];
			object message;
			RequestData rd = new RequestData();
			// Each entry needs id, plus from with its id and name, while message is optional and
			// defaults to empty.
			rd.RequestID = (string)request["id"];
			rd.SenderID = (string)from["id"];
			rd.SenderName = (string)from["name"];
			rd.AskingFor = request.TryGetValue("message", out message) ? (string)message : string.Empty;
			requests.Add(rd);
		}
		return requests;
	}

	// Fills FBMainMenu.InvitableFriends or FBMainMenu.PlayingFriends from the Graph friend entries; the
	// playing friends' ids also go to FBMainMenu.AppFriendIds, which the score loader's queries take.
	public static void GetFriendList(List<object> friends, bool invitable)
	{
		List<FriendsDetails> list = invitable ? FBMainMenu.InvitableFriends : FBMainMenu.PlayingFriends;
		// Clearing first makes the list mirror only this response, so a repeated call adds no
		// duplicates.
		list.Clear();
		if (!invitable)
			FBMainMenu.AppFriendIds.Clear();
		foreach (object item in friends) {
			Dictionary<string, object> friend = (Dictionary<string, object>)item;
			FriendsDetails details = new FriendsDetails();
			details.ID = (string)friend["id"];
			details.FirstName = (string)friend["first_name"];
			object picture;
			if (friend.TryGetValue("picture", out picture))
				details.ImageURL = (string)((Dictionary<string, object>)((Dictionary<string, object>)picture)["data"])["url"];
			list.Add(details);
			if (!invitable)
				FBMainMenu.AppFriendIds.Add(details.ID);
		}
		// The score loader is told only after all the playing friends' ids are in AppFriendIds.
		if (!invitable && parseScoreLoaderScript.obj)
			parseScoreLoaderScript.obj.SetAppFriendsArray();
	}

	static List<object> DataList(object obj)
	{
		Dictionary<string, object> dict = obj as Dictionary<string, object>;
		object data;
		// Anything that is not a JSON object with data yields a new empty list, so callers can
		// loop over the result without checking for null.
		if (dict != null && dict.TryGetValue("data", out data))
			return (List<object>)data;
		return new List<object>();
	}
}
