/*
 * Tests the game's answers to native-side messages and platform services: the exit page, promo
 * codes, rating, menu ads, local notifications, referrer and email reports to a web host, and Play
 * Games sign-in with achievements. Messages go in as "send GameConfigs2015" commands. Effects are
 * read from PlayerPrefs, the Device log, ParseStore and PlayGameServices.Calls. The tests that set
 * GAME_RANDOM_SEED or GAME_WEB_HOST clear them again in finally blocks, so later tests in the
 * process start without them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Parse;
using UnityEngine;
using Xunit;

public class NativeTests
{
	[Fact]
	public void ExitPageShowsInviteListOrWebViewAndInvitesOnExit()
	{
		// A fixed seed makes the exit-page choice repeatable. The first show has the invite list,
		// and the second has the web view.
		Environment.SetEnvironmentVariable("GAME_RANDOM_SEED", "5");
		try
		{
			// The chained assignment resets both statics to false.
			WebViewTest.ismoreGamesShowing = FBMainMenu.IsInstantiatedFriendsListPopup = false;
			Host host = Play.NewGame();
			host.Execute("click FBConnect");
			host.Execute("wait 3");
			host.Execute("send GameConfigs2015 customExitPageShow");
			host.Execute("wait 1");
			Assert.True(Play.Find("ExitPage").activeSelf);
			Assert.Equal(0f, Play.Find("FriendsPopup").transform.position.y);
			Assert.False(Play.Find("webView").activeSelf);
			// The yes button, spelled "ExtiYes", asks the device to quit, and the no button closes
			// the page.
			host.Execute("click ExtiYes");
			Assert.True(Device.QuitRequested);
			host.Execute("click ExitNo");
			Assert.False(Play.Find("ExitPage").activeSelf);
			Assert.False(FBMainMenu.IsFBPopupOpened);

			host.Execute("send GameConfigs2015 customExitPageShow");
			Assert.True(Play.Find("webView").activeSelf);
			host.Execute("click Exit_Invite");
			host.Execute("wait 1");
			host.Execute("wait 1");
			// The invite is remembered, the custom exit page is switched off, and a LevelsPlay
			// record with "inviteE" is stored.
			Assert.Equal("true", PlayerPrefs.GetString("fbinvited"));
			Assert.False(gameConfigs.mee.CustomExitPage);
			Assert.False(Play.Find("ExitPage").activeSelf);
			Assert.Contains(ParseStore.Class("LevelsPlay"), o => o.ContainsKey("inviteE"));
		}
		finally { Environment.SetEnvironmentVariable("GAME_RANDOM_SEED", null); }
	}

	[Fact]
	public void NativeMessagesReachGameConfigs()
	{
		Host host = Play.NewGame();
		// The first "yes" is accepted and the second is refused as already used. Coins are the
		// starting 50 plus 275.
		host.Execute("send GameConfigs2015 onPromoCode yes");
		Assert.Contains("Promo Code already used..!", host.Execute("send GameConfigs2015 onPromoCode yes"));
		Assert.Contains("Promo Code Invalid..!", host.Execute("send GameConfigs2015 onPromoCode abc"));
		Assert.Equal(50 + 275, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		host.Execute("send GameConfigs2015 OnRateClicked yes");
		Assert.Equal("true", PlayerPrefs.GetString("rated"));

		Device.Installed.Clear();
		// The ad button shows on the menu and is hidden once level selection is open.
		host.Execute("send GameConfigs2015 onMenuPageAdEvent");
		Assert.True(Play.Find("AdsFreeBtn").activeSelf);
		Assert.Equal("com.example.tilesrush", GameConfigs2015.currenGame);
		host.Execute("click playBtn");
		host.Execute("wait 2");
		Assert.False(Play.Find("AdsFreeBtn").activeSelf);

		host.Execute("send GameConfigs2015 ShowLocalNotification 60");
		host.Execute("send GameConfigs2015 moreGames");
		Assert.Contains(Device.Log, l => l.EndsWith(".scheduleLocalNotification(Lives are full! Come play!, 60)"));
		Assert.Contains(Device.Log, l => l.StartsWith("OpenURL " + gameConfigs.menuAdClickLink));
	}

	[Theory]
	[InlineData(null, 50, "")]
	[InlineData("WRONG", 50, "Promo Code Invalid..!")]
	[InlineData("PROMO2015", 325, "Successfully Promo Code activated..!")]
	public void PromoButtonAsksTheDevice(string entered, int coins, string toast)
	{
		Host host = Play.NewGame();
		// A null code means the device returns nothing. No toast follows (an empty string is
		// always contained), no onPromoCode message appears, and coins stay at 50.
		Device.PromoCode = entered;
		foreach (string c in new[] { "click playBtn", "wait 2", "click lvlArrowBtn", "wait 1", "click Setting_Btn", "wait 1" }) host.Execute(c);
		string said = host.Execute("click Setting_PromoBT");
		// The code is cleared straight after the click so later tests do not receive it.
		Device.PromoCode = null;
		Assert.Contains(Device.Log, l => l.EndsWith(".usePromoCode(Enter Promo Code to Get 275 Coins Free, worth $9.99, PROMO2015)"));
		Assert.Contains(toast, said);
		Assert.Equal(entered != null, said.Contains("onPromoCode"));
		Assert.Equal(coins, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
	}

	[Fact]
	public void ReferrerIsSentOnceAfterTheWebHostAnswersAndEmailIsStored()
	{
		Host host = Play.NewGame();
		// With no web host set, the report fails, but the referrer is still saved under sentref.
		Assert.Contains("Error at referrer to server", host.Execute("send GameConfigs2015 myreferrer abc_def") + host.Execute("wait 1"));
		Assert.Equal("abc_def", PlayerPrefs.GetString("sentref"));

		// Binding port 0 picks a free port, which is released again for the HttpListener to use.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		var web = new HttpListener();
		web.Prefixes.Add("http://127.0.0.1:" + port + "/");
		web.Start();
		var asked = new List<string>();
		// The background loop records each request's raw URL and answers with a short fixed body.
		// GetContext throws once the listener stops, which ends the task.
		Task.Run(() =>
		{
			while (web.IsListening)
			{
				try
				{
					HttpListenerContext c = web.GetContext();
					lock (asked) asked.Add(c.Request.RawUrl);
					c.Response.OutputStream.Write(new byte[] { 111, 107 });
					c.Response.Close();
				}
				catch (Exception) { return; }
			}
		});
		Environment.SetEnvironmentVariable("GAME_WEB_HOST", "http://127.0.0.1:" + port);
		try
		{
			// The referrer is sent twice, but the server records one download call, because
			// sentref becomes "yes" after the first success. The email is sent URL-encoded, with @
			// as %40.
			foreach (string c in new[] { "send GameConfigs2015 myreferrer abc_def", "wait 1", "send GameConfigs2015 myreferrer abc_def", "wait 1", "send GameConfigs2015 OnEmail a@b.c", "wait 1" }) host.Execute(c);
		}
		finally
		{
			Environment.SetEnvironmentVariable("GAME_WEB_HOST", null);
			// The static referrer value is cleared so later tests start without it.
			GameConfigs2015.myrefff = string.Empty;
			web.Stop();
		}
		Assert.Equal("yes", PlayerPrefs.GetString("sentref"));
		Assert.Equal(new[] { "/gamedownload/download.php?download_from=abc&download_to=" + gameConfigs.gamePackageID + "&d_type=def", "/apps/store_emailid.php?emailid=a%40b.c&gameno=1" }, asked);
	}

	[Fact]
	public void PlayGamesAsksSignInFirstAndUnlocksAchievementsByLevel()
	{
		Host host = Play.NewGame();
		PlayGameServices.Calls.Clear();
		// Leaderboard and Achievement each try to authenticate first. Both attempts fail, so the
		// player stays signed out.
		string said = host.Execute("click Leaderboard") + host.Execute("wait 1") + host.Execute("click Achievement") + host.Execute("wait 1");
		Assert.Equal(new[] { "authenticate", "authenticate" }, PlayGameServices.Calls);
		Assert.Contains("Sign in failed GPG", said);
		Assert.False(GSConfig.isSignG);

		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 4);
		foreach (string c in new[] { "click playBtn", "wait 2", "click Level_4", "wait 1", "click TR_Play", "wait 3", "send WinningConditions gameOver False", "wait 2" }) host.Execute(c);
		// Winning level 4 unlocks level 5. The first two calls are the earlier authentications, so
		// only the first achievement unlock follows them.
		Assert.Equal(5, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal(new[] { "unlockAchievement " + GSConfig.Achievements[0] }, PlayGameServices.Calls.Skip(2));
	}

	[Theory]
	[InlineData(true, 4, 0)]
	[InlineData(true, 23, 4)]
	[InlineData(true, 50, 10)]
	[InlineData(false, 50, 0)]
	public void AchievementsUnlockForReachedLevelsOnMobile(bool mobile, int level, int unlocked)
	{
		Play.NewGame();
		PlayGameServices.Calls.Clear();
		// Level 4 unlocks no achievements, level 23 unlocks four and level 50 unlocks ten, in list
		// order. With mobile off, nothing is unlocked.
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, level);
		gameConfigs.ForMobile = mobile;
		// The finally block puts the mobile flag back even if the check throws.
		try { GSConfig.CheckAchievments(); }
		finally { gameConfigs.ForMobile = true; }
		Assert.Equal(GSConfig.Achievements.Take(unlocked).Select(a => "unlockAchievement " + a), PlayGameServices.Calls);
	}
}
