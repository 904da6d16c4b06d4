/*
 * Tests the lives count saved under GameLifes: losing a life on a failed level, earning free lives
 * by installing a promoted game, the full-lives push that stops life loss for a day, and the timed
 * refill. Several tests start a game, write saved prefs, then start again with keepPrefs so the
 * new start reads those values. Device.Installed controls the install check, and Device.Log
 * records the links the game opens.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LivesTests
{
	static int Lives { get { return PlayerPrefs.GetInt("GameLifes"); } }

	/// <summary>
	/// Starts from level selection, plays level 1, ends it with GAMEOVER and closes the failed
	/// screen. This costs one life unless the full-lives push is active.
	/// </summary>
	static void FailLevel1(Host host)
	{
		host.Execute("click Level_1");
		host.Execute("wait 2");
		host.Execute("click TR_Play");
		host.Execute("wait 3");
		host.Execute("send WinningConditions GAMEOVER");
		host.Execute("wait 3");
		host.Execute("click LF_Close");
		host.Execute("wait 3");
	}

	[Fact]
	public void LivesPageFailedLevelFreeLivesClaimAndFullLivesPush()
	{
		// One process holds one CountTimer: drop claim listeners of earlier tests' objects (Reset sends no OnDisable).
		typeof(GameConfigs2015).GetField("ClaimedSuccessEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		// With nothing installed, the first claim must fail.
		Device.Installed.Clear();
		Host host = Play.NewGame();
		host.Execute("click playBtn");
		host.Execute("wait 2");
		Assert.Equal(5, Lives);
		host.Execute("click LifeBG");
		host.Execute("wait 2");
		Assert.Equal(1f, Play.Find("Get more life Board").transform.localScale.x);
		Assert.Equal("heartTypes1", Play.Find("getMoreLifesHeartImg").GetComponent<SpriteRenderer>().sprite.name);
		host.Execute("click lifeClose");
		host.Execute("wait 2");
		Assert.Equal(0f, Play.Find("Get more life Board").transform.localScale.x);

		FailLevel1(host);
		Assert.Equal(4, Lives);
		Assert.Equal(4, StoreManager.NoOfLives);
		Assert.NotEqual("Full", Play.Text("displayTime"));

		host.Execute("send GameConfigs2015 onMenuPageAdEvent");
		host.Execute("click freeLivesBtn");
		host.Execute("wait 1");
		Assert.Equal(0.7f, Play.Find("freeLivesDownload").transform.localScale.x, 2);
		host.Execute("click freeLivesDownload");
		// CClaiming holds the package id of the promoted game, and the opened store link must
		// contain it.
		string game = PlayerPrefs.GetString("CClaiming");
		Assert.Contains("OpenURL market://details?id=" + game, Device.Log[Device.Log.Count - 1]);
		Assert.Contains("Install Game to claim Lives.", host.Execute("click freeLivesClaim"));
		host.Execute("wait 1.5");
		Device.Installed.Add(game);
		// Once the game counts as installed, the claim adds 2 lives (4 + 2 = 6), which is above
		// the usual 5.
		Assert.Contains("earned 2 FREE Lives", host.Execute("click freeLivesClaim"));
		host.Execute("wait 1");
		Assert.Equal(6, Lives);
		Assert.Equal(0f, Play.Find("freeLivesBG").transform.localScale.x);

		// After the push, a failed level leaves the count at 6.
		host.Execute("send GameConfigs2015 onPushMessage {\"userdata\":{\"custom\":\"fulllives\"}}");
		FailLevel1(host);
		Assert.Equal(6, Lives);
	}

	// The "fulllives" push is saved with its time and lasts a day, also across starts.
	[Theory]
	[InlineData(2, 4)]
	[InlineData(30, 3)]
	public void FullLivesPushLastsADay(int hoursAgo, int livesLeft)
	{
		Play.NewGame();
		PlayerPrefs.SetInt("GameLifes", 4);
		// The push time is stored as a local-time string. At 2 hours old the push still blocks the
		// loss (4 stays 4), and at 30 hours old it has expired (4 becomes 3).
		PlayerPrefs.SetString("GivenLives", DateTime.Now.AddHours(-hoursAgo).ToString());
		// Restarting with keepPrefs makes the new start read the saved push time.
		Play.NewGame(true).Execute("wait 0.1");
		CountTimer.Instance.DecreaseLive();
		Assert.Equal(livesLeft, Lives);
	}

	// Below 5, a life comes back every 30 minutes of real time, those missed while closed together, up to 5.
	[Theory]
	[InlineData(2, 45, 4)]
	[InlineData(4, 120, 5)]
	public void LivesRefillOverTime(int lives, int minutesSinceDue, int refilled)
	{
		Play.NewGame();
		PlayerPrefs.SetInt("GameLifes", lives);
		// The due time is stored as UTC ticks. With 2 lives and 45 minutes overdue, one life comes
		// at the due time and one 30 minutes later, giving 4. With 4 lives and 120 minutes
		// overdue, the count stops at 5.
		PlayerPrefs.SetString("NextLifeTime", DateTime.UtcNow.AddMinutes(-minutesSinceDue).Ticks.ToString());
		Play.NewGame(true).Execute("wait 0.1");
		Assert.Equal(refilled, Lives);
		Assert.Equal(refilled, StoreManager.NoOfLives);
	}
}
