// Stands in for the Parse SDK's ParseUser; a plain stand-in: sign-up refuses a taken name, log-in checks the password.
using System.Threading.Tasks;

namespace Parse
{
	public class ParseUser : ParseObject
	{
		string password;
		internal System.Collections.Generic.Dictionary<string, object> authData;

		public ParseUser() : base("_User")
		{
		}

		public static ParseUser CurrentUser { get; internal set; }

		public static ParseQuery<ParseUser> Query { get { return new ParseQuery<ParseUser>("_User"); } }

		public string Username {
			get { return ContainsKey("username") ? this["username"] as string : null; }
			set { this["username"] = value; }
		}

		public string Password { set { password = value; } }

		public string Email {
			get { return ContainsKey("email") ? this["email"] as string : null; }
			set { this["email"] = value; }
		}

		public bool IsAuthenticated { get { return CurrentUser == this; } }

		static ParseUser Find(string username)
		{
			foreach (ParseObject obj in ParseStore.Class("_User"))
				if (((ParseUser)obj).Username == username)
					return (ParseUser)obj;
			return null;
		}

		public Task SignUpAsync()
		{
			return ParseStore.Answer(() => {
				if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(password))
					throw new ParseException("username and password needed");
				ParseUser other = Find(Username);
				if (other != null && other != this)
					throw new ParseException("username taken");
				ParseStore.Save(this);
				CurrentUser = this;
				System.Console.WriteLine("[parse] signed up " + Username);
			});
		}

		/// <summary>
		/// Checks the name and password against the in-memory users instead of the server.
		/// </summary>
		public static Task<ParseUser> LogInAsync(string username, string password)
		{
			return ParseStore.Answer(() => {
				ParseUser user = Find(username);
				if (user == null || user.password != password)
					throw new ParseException("invalid login parameters");
				CurrentUser = user;
				System.Console.WriteLine("[parse] logged in " + username);
				return user;
			});
		}
	}

	/// <summary>
	/// Carries only a message here; Parse's ParseException also carries an error code.
	/// </summary>
	public class ParseException : System.Exception
	{
		public ParseException(string message) : base(message)
		{
		}
	}
}
