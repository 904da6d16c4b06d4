// Stands in for the Prime31 Play Game Services Android plugin (PlayGameServices, GPGManager): it stays signed out and records the calls.
using System;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 0067
public class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;

	internal static void AuthenticationFailed(string error) { if (authenticationFailedEvent != null) authenticationFailedEvent(error); }
}
#pragma warning restore 0067

public class PlayGameServices
{
	public static List<string> Calls = new List<string>();

	static void Record(string call)
	{
		Calls.Add(call);
		Debug.Log("[playgames] " + call);
	}

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Record("init " + clientId);
	}

	/// <summary>
	/// Never signs in: authentication fails on the next frame and isSignedIn stays false; other
	/// calls are only recorded.
	/// </summary>
	public static void authenticate()
	{
		Record("authenticate");
		EngineHost.Post(() => GPGManager.AuthenticationFailed("signed out: Play Games stand-in"));
	}

	public static bool isSignedIn()
	{
		return false;
	}

	public static void showAchievements() { Record("showAchievements"); }

	public static void showLeaderboards() { Record("showLeaderboards"); }

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Record("unlockAchievement " + achievementId);
	}

	public static void submitScore(string leaderboardId, long score)
	{
		Record("submitScore " + leaderboardId + " " + score);
	}
}
