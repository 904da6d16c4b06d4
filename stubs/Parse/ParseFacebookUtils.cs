// Stands in for the Parse SDK's ParseFacebookUtils; a plain stand-in keeping the Facebook link in the user's authData.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Parse
{
	public static class ParseFacebookUtils
	{
		public static bool IsLinked(ParseUser user)
		{
			return user != null && user.authData != null && user.authData.ContainsKey("facebook");
		}

		static ParseUser LinkedUser(string facebookId)
		{
			foreach (ParseObject obj in ParseStore.Class("_User")) {
				ParseUser user = (ParseUser)obj;
				if (IsLinked(user) && (string)((Dictionary<string, object>)user.authData["facebook"])["id"] == facebookId)
					return user;
			}
			return null;
		}

		static void Link(ParseUser user, string facebookId, string accessToken, DateTime expiration)
		{
			user.authData = new Dictionary<string, object> {
				{ "facebook", new Dictionary<string, object> { { "id", facebookId }, { "access_token", accessToken }, { "expiration_date", expiration } } }
			};
			ParseStore.Save(user);
		}

		// Another user already linked to this Facebook id makes the link fail, as on the server.
		public static Task LinkAsync(ParseUser user, string facebookId, string accessToken, DateTime expiration)
		{
			return ParseStore.Answer(() => {
				ParseUser other = LinkedUser(facebookId);
				if (other != null && other != user)
					throw new ParseException("this Facebook account is already linked to another user");
				Link(user, facebookId, accessToken, expiration);
				Console.WriteLine("[parse] linked " + user.Username + " to facebook " + facebookId);
			});
		}

		// Logs in the user linked to this Facebook id, or a new user linked to it.
		public static Task<ParseUser> LogInAsync(string facebookId, string accessToken, DateTime expiration)
		{
			return ParseStore.Answer(() => {
				ParseUser user = LinkedUser(facebookId);
				if (user == null)
					user = new ParseUser() { Username = Guid.NewGuid().ToString("N").Substring(0, 25) };
				Link(user, facebookId, accessToken, expiration);
				ParseUser.CurrentUser = user;
				Console.WriteLine("[parse] logged in " + user.Username + " with facebook " + facebookId);
				return user;
			});
		}
	}
}
