/*
 * Drives the Facebook flow end to end through the host's click, wait and send commands:
 * connecting, asking friends for lives, answering incoming requests, sharing and liking a finished
 * level, and reconnecting. The tests seed the shared FB.Requests list and read it back through
 * SentTo, so the checks rely on the game adding its outgoing requests to that same list with the
 * logged-in user's id, 10001, as sender. Steps run strictly in order, and each assertion depends
 * on the screens and prefs that the earlier commands left behind.
 */
using System.Collections.Generic;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

public class FacebookTests
{
	// A fresh game with the Facebook statics a previous test may have left set.
	public static Host NewGame()
	{
		FBMainMenu.IsInstantiatedFriendsListPopup = false;
		FBMainMenu.IsFBPopupOpened = false;
		FBMainMenu.OpenLevelSelectionOnLoggedIn = false;
		Host host = Play.NewGame();
		loadState.StarsStringSet(); // the levels load (and pad the stars) once a process
		return host;
	}

	static string Text(string path) { return Host.Find(path, false).GetComponent<TextMesh>().text; }

	/// <summary>
	/// Returns the recipient ids, in list order, of requests with this message sent by user 10001.
	/// The &amp;&amp; short-circuits, so requests with another message, such as the seeded invite
	/// that has no "to" entry, are never cast.
	/// </summary>
	static List<string> SentTo(string message)
	{
		return FB.Requests.Where(r => (string)r["message"] == message && (string)((Dictionary<string, object>)r["from"])["id"] == "10001")
			.Select(r => (string)((Dictionary<string, object>)r["to"])["id"]).ToList();
	}

	[Fact]
	public void ConnectAskSendAcceptShareLikeAndDisconnect()
	{
		Host host = NewGame();
		// An incoming request from another user, added before login so it is already in the list
		// when the game reads it after connecting.
		FB.Requests.Add(new Dictionary<string, object> { { "id", "500003_10001" }, { "message", "Invite" },
			{ "from", new Dictionary<string, object> { { "id", "10002" }, { "name", "Bea Lane" } } } });
		host.Execute("click playBtn");
		host.Execute("wait 2");
		host.Execute("click Setting_FB");
		// The connecting image shows while the login runs, and the four-second wait lets the login
		// finish.
		Assert.True(Host.Find("FriendsPopup/connectingImg", false).activeSelf);
		host.Execute("wait 4");
		Assert.Equal("DISCONNECT", Text("Setting_FB/LoginText"));
		// The same 75 is checked again after a disconnect and reconnect, which shows that a second
		// connect does not grant the coins again.
		Assert.Equal(75, PlayerPrefs.GetInt("GAMEKEY4COINS"));
		Assert.Equal("10001", ParseUser.CurrentUser.Get<string>("FBUserID"));
		Assert.Equal("Alex Morgan", ParseUser.CurrentUser.Get<string>("myname"));
		Assert.Equal("2", Text("FBMessages/CountText"));

		host.Execute("click livesFbBtn");
		host.Execute("wait 1");
		// All friends fill four rows, while the app-friends area lists only two, and those two
		// receive the life asks below.
		Assert.Equal(4, Host.Find("FriendsPopup/AllFriendsArea", false).transform.childCount);
		Assert.Equal(new[] { "Bea", "Cole" }, Host.Find("FriendsPopup/AppFriendsArea", false).GetComponentsInChildren<GetImage>(true).Select(g => g.Name));
		host.Execute("click FriendsTab1");
		// The rows are taken after the tab is shown, without includeInactive, so only the active
		// rows are returned and this same array is checked after both SelectAll presses.
		GetImage[] rows = Host.Find("FriendsPopup/AppFriendsArea", false).GetComponentsInChildren<GetImage>();
		// The rows start selected. The first SelectAll clears them all (alpha 0.5), so the ask
		// sends to nobody, and the second press selects both again (alpha 1).
		host.Execute("click SelectAll");
		Assert.All(rows, g => Assert.Equal(0.5f, g.GetComponent<Renderer>().material.color.a));
		host.Execute("click AskLivesBtn");
		host.Execute("wait 1");
		Assert.Empty(SentTo("Life"));
		host.Execute("click SelectAll");
		Assert.All(rows, g => Assert.Equal(1f, g.GetComponent<Renderer>().material.color.a));
		host.Execute("click AskLivesBtn");
		host.Execute("wait 1");
		Assert.Equal(new[] { "10002", "10003" }, SentTo("Life"));
		// When the popup is reopened, it opens again on the tab that was last chosen.
		host.Execute("click livesFbBtn");
		Assert.True(Host.Find("FriendsPopup/FriendsTab1", false).activeInHierarchy);
		host.Execute("click FriendsClose");

		// Sending lives from the messages page answers the life request from 10002 with "Accept
		// Life". That request id leaves FB.Requests, and the count drops from 2 to 1.
		host.Execute("click FBMessages");
		host.Execute("wait 1");
		host.Execute("click SendLivesBtn");
		host.Execute("wait 1");
		Assert.Equal(new[] { "10002" }, SentTo("Accept Life"));
		Assert.DoesNotContain(FB.Requests, r => (string)r["id"] == "500001_10001");
		Assert.Equal("1", Text("FBMessages/CountText"));
		host.Execute("click FBMessages");
		host.Execute("wait 1");
		// Accepting the remaining request adds a life (5 + 1 = 6), and with no requests left the
		// badge is hidden.
		host.Execute("click RequestsTab1");
		host.Execute("click SendLivesBtn");
		host.Execute("wait 1");
		Assert.Equal(6, PlayerPrefs.GetInt("GameLifes"));
		Assert.False(Host.Find("FBMessages/Badge", false).activeSelf);

		host.Execute("click Level_1");
		host.Execute("scene levelCompleteNew");
		// The wait output is appended because the share text may be printed only after the share
		// call completes.
		Assert.Contains("in Level 1 of", host.Execute("click LC_Share") + host.Execute("wait 1"));
		host.Execute("click likeBtnLevelCom");
		host.Execute("wait 1");
		// A like stores a LevelsPlay object whose key is spelled "LIke".
		Assert.Contains(ParseStore.Class("LevelsPlay"), o => o.ContainsKey("LIke"));

		// Setting_FB toggles: the first click logs out (CONNECT), and the second logs in again
		// (DISCONNECT).
		host.Execute("scene LevelSelection");
		host.Execute("click Setting_FB");
		host.Execute("wait 2");
		Assert.Equal("CONNECT", Text("Setting_FB/LoginText"));
		host.Execute("click Setting_FB");
		host.Execute("wait 4");
		Assert.Equal("DISCONNECT", Text("Setting_FB/LoginText"));
		Assert.Equal(75, PlayerPrefs.GetInt("GAMEKEY4COINS"));
	}

	// A life send that fails (the session ended with the requests popup open) closes the popup and keeps the requests.
	[Fact]
	public void AFailedLifeSendClosesThePopupAndKeepsTheRequests()
	{
		Host host = NewGame();
		// LoginEventHandler is sent while the requests popup is open and before SendLivesBtn, so
		// the send runs without a session.
		foreach (string line in new[] { "click playBtn", "wait 2", "click Setting_FB", "wait 4", "click FBMessages", "wait 1",
			"send FBMainMenu LoginEventHandler", "click SendLivesBtn", "wait 1" })
			host.Execute(line);
		Assert.Null(Play.Find("RequestListPopupPrefab(Clone)"));
		// The request id is not recorded as removed, and the badge still counts both requests.
		Assert.DoesNotContain("500001_10001", FBMainMenu.RemovedRequestIDS);
		Assert.Equal("2", Text("FBMessages/CountText"));
	}
}
