/*
 * Tests for the spin-wheel popup on the level-select screen, driven by clicking named objects and
 * waiting simulated seconds on a host from Play.NewGame. Each test opens the wheel through
 * OpenWheel, then reads the coin balance, spin count and bet straight from PlayerPrefs and from
 * on-screen text. Prize values come from Calc.obj, whose refValues are overwritten in some tests
 * so any stopping point pays the same. Spinit.spincount is a static that outlives a test, so it is
 * reset by hand before a fresh game.
 */
using System;
using UnityEngine;
using Xunit;

public class SpinWheelTests
{
	/// <summary>
	/// The saved coin balance, read on each access so it reflects writes made during the test.
	/// </summary>
	static int Coins { get { return PlayerPrefs.GetInt("GAMEKEY4COINS"); } }

	// A fresh process starts Spinit's static count at 0; the level-select screen with the wheel open.
	static Host OpenWheel(bool keepPrefs = false)
	{
		// With keepPrefs the static is left as an earlier test left it, so callers that seed prefs
		// rely on the count they store.
		if (!keepPrefs) Spinit.spincount = 0;
		Host host = Play.NewGame(keepPrefs);
		host.Execute("click playBtn");
		host.Execute("wait 2");
		host.Execute("click SpinWheelBtn");
		host.Execute("wait 2");
		return host;
	}

	[Fact]
	public void FreeFirstSpinTurnsTheWheelAndPaysThePrize()
	{
		Host host = OpenWheel();
		// Compared to two decimal places; the wheel panel has moved to this height once the popup
		// is open.
		Assert.Equal(-2.94f, Play.Find("SpinWheel").transform.localPosition.y, 2);
		Assert.True(Play.Find("blackImage").activeSelf);
		Assert.Equal("Free", Play.Text("BetAmount"));
		Assert.Equal("false", PlayerPrefs.GetString("test"));
		host.Execute("click spinBtn");
		host.Execute("wait 1");
		// A nonzero angle one second after the click shows the wheel is already turning.
		Assert.NotEqual(0f, Play.Find("Wheel").transform.eulerAngles.z);
		// Together with the earlier second, this gives the wheel time to stop and pay out.
		host.Execute("wait 12");
		float prize = float.Parse(Play.Text("GetNo"));
		// The shown prize must equal what Calc reads from the wheel at its resting angle.
		Assert.Equal(prize, Calc.obj.getvalues());
		// The free first spin still pays as a bet of 5, truncated toward zero: a prize of 1.5
		// gives 50 + 7 = 57.
		Assert.Equal(50 + (int)(5 * prize), Coins);
		Assert.Equal((50 + (int)(5 * prize)).ToString(), Play.Text("TotalMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		host.Execute("click Spin_Close");
		host.Execute("wait 2");
		Assert.False(Play.Find("SpinWheel").activeSelf);
	}

	[Fact]
	public void BetMovesBy5WithinLimitsOnlyAfterAFirstSpinAndNotWhileTurning()
	{
		Host host = OpenWheel();
		host.Execute("click Spin_Plus");
		host.Execute("click betPlus");
		// Before any spin, neither plus button changes the free label.
		Assert.Equal("Free", Play.Text("BetAmount"));
		host.Execute("click spinBtn");
		host.Execute("wait 0.5");
		host.Execute("click Spin_Plus");
		// The click made while the wheel turns is ignored: the bet reads 5, not 10.
		Assert.Equal("5", Play.Text("BetAmount"));
		host.Execute("wait 12");
		foreach (string b in new[] { "Spin_Plus", "betPlus", "Spin_Plus", "betPlus" }) host.Execute("click " + b);
		// Each plus adds 5 and stops at 20: 5, 10, 15, 20, then 20 again.
		Assert.Equal("20", Play.Text("BetAmount"));
		foreach (string b in new[] { "betMinus", "Spin_Minus", "betMinus", "Spin_Minus" }) host.Execute("click " + b);
		// Each minus takes 5 and stops at 5: 20, 15, 10, 5, then 5 again.
		Assert.Equal("5", Play.Text("BetAmount"));
	}

	[Fact]
	public void BetAboveTheCoinsIsRefused()
	{
		Play.NewGame();
		PlayerPrefs.SetInt("GAMEKEY4COINS", 10);
		// A stored count of 1 means this is not the first spin, so the bet costs coins.
		PlayerPrefs.SetInt("SpinCount", 1);
		Host host = OpenWheel(true);
		host.Execute("click Spin_Plus");
		host.Execute("click Spin_Plus");
		host.Execute("click spinBtn");
		host.Execute("wait 1");
		// Two plus clicks from 5 give 15, more than the 10 coins held.
		Assert.Equal("15", Play.Text("BetAmount"));
		Assert.Equal(10, Coins);
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		// The refused spin leaves coins, count and wheel angle unchanged.
		Assert.Equal(0f, Play.Find("Wheel").transform.eulerAngles.z);
	}

	// Every segment paying the same shows the raw product but credits its whole part; nothing shows "000".
	[Theory]
	[InlineData(1.5f, 7, " 7.5")]
	[InlineData(0f, 0, "000")]
	public void SpinCreditsBetTimesPrize(float prize, int added, string shown)
	{
		Host host = OpenWheel();
		// Setting every reference value the same makes the payout independent of where the wheel
		// stops.
		for (int i = 0; i < Calc.obj.refValues.Length; i++) Calc.obj.refValues[i] = prize;
		host.Execute("click spinBtn");
		host.Execute("wait 13");
		Assert.Equal(50 + added, Coins);
		Assert.Equal(shown, Play.Text("GetCoins"));
	}

	// Coins spent on the level-select screen before the wheel is first opened stay spent.
	[Fact]
	public void SpinStartsFromTheCurrentBalance()
	{
		Spinit.spincount = 0;
		Host host = Play.NewGame();
		host.Execute("click playBtn");
		host.Execute("wait 2");
		// The balance is replaced after the screen has loaded but before the wheel opens.
		StoreManager.SaveCoins(20);
		host.Execute("click SpinWheelBtn");
		host.Execute("wait 2");
		// A zero prize means the balance after the spin shows only what the wheel started from.
		for (int i = 0; i < Calc.obj.refValues.Length; i++) Calc.obj.refValues[i] = 0f;
		host.Execute("click spinBtn");
		host.Execute("wait 13");
		// Still 20 and not 50, so the wheel did not restore an older balance.
		Assert.Equal(20, Coins);
	}

	// The host's wheel: reference points every 45 degrees from 0, pointer at 90, values 1,2,0,3,1.5,5,0,2.
	[Theory]
	[InlineData(-30f, 3f)]
	[InlineData(-100f, 5f)]
	public void CalcReadsTheFirstPointAtOrPastThePointer(float wheelAngle, float prize)
	{
		Host host = Play.NewGame();
		host.Execute("click playBtn");
		host.Execute("wait 2");
		// At -30 the points sit at -30, 15, 60, 105, so the first at or past 90 is index 3, value
		// 3; at -100 they sit at -100, -55, -10, 35, 80, 125, giving index 5, value 5.
		Play.Find("Wheel").transform.localRotation = Quaternion.Euler(0, 0, wheelAngle);
		Assert.Equal(prize, Calc.obj.getvalues());
	}

	[Fact]
	public void AfterTheDailyWaitTheCountIsResetAndTheNextSpinStartsANewWait()
	{
		Play.NewGame();
		// Wall-clock arithmetic puts the stored time on an earlier calendar day, more than a day
		// before now.
		DateTime start = DateTime.Now.AddHours(-25).AddSeconds(-30);
		string[] keys = { "Year", "Month", "Date", "Hour", "Minute", "Second", "newsec" };
		int[] parts = { start.Year, start.Month, start.Day, start.Hour, start.Minute, start.Second, 0 };
		for (int i = 0; i < keys.Length; i++) PlayerPrefs.SetInt(keys[i], parts[i]);
		PlayerPrefs.SetString("", "ok");
		PlayerPrefs.SetString("test", "false");
		PlayerPrefs.SetInt("SpinCount", 3);
		Host host = OpenWheel(true);
		// Opening the wheel after the wait clears the stored count of 3 and makes the next spin
		// free again.
		Assert.Equal(0, PlayerPrefs.GetInt("SpinCount"));
		Assert.Equal("Free", Play.Text("BetAmount"));
		host.Execute("click spinBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("SpinCount"));
		// The spin stores the current date, starting a new wait.
		Assert.NotEqual(start.Day, PlayerPrefs.GetInt("Date"));
	}
}
