/*
 * Tests for the static coin and booster helpers on StoreManager, which read and write PlayerPrefs.
 * Price and booster methods are found by name through reflection so that one theory covers several
 * of them. Updates seeds the balance in a new game and counts the COINS_UPDATED events an action
 * raises.
 */
using System;
using UnityEngine;
using Xunit;

public class StoreTests
{
	static int Coins { get { return PlayerPrefs.GetInt(StoreManager.KEY_COINS); } }

	// Runs the action with coins set, and counts the COINS_UPDATED events it raises.
	static int Updates(int coins, Action act)
	{
		Play.NewGame();
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, coins);
		int n = 0;
		Action<M3MEvents, object> count = (t, d) => { if (t == M3MEvents.COINS_UPDATED) n++; };
		ListenerClass.EventSent += count;
		// The handler is removed even when the action throws, so its count cannot leak into later
		// tests.
		try { act(); } finally { ListenerClass.EventSent -= count; }
		return n;
	}

	[Theory]
	[InlineData("GETMOVES", true, 35, 1)]
	[InlineData("GETCOLOR_BOOSTER", false, 60, 0)]
	public void SpendingNeedsTheBalance(string price, bool paid, int left, int events)
	{
		bool answer = false;
		// With 60 coins GETMOVES is paid, leaving 35 and raising one event; the color booster is
		// refused, so there is no event and the balance is unchanged.
		Assert.Equal(events, Updates(60, () => answer = (bool)typeof(StoreManager).GetMethod(price).Invoke(null, null)));
		Assert.Equal(paid, answer);
		Assert.Equal(left, Coins);
	}

	[Fact]
	public void AddCoinsAddsToTheSavedBalanceAndSaveCoinsReplacesIt()
	{
		// One event comes from AddCoins and one from SaveCoins.
		Assert.Equal(2, Updates(40, () =>
		{
			StoreManager.AddCoins(10);
			Assert.Equal(50, Coins);
			StoreManager.SaveCoins(30);
		}));
		Assert.Equal(30, Coins);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void BoosterCountsStayBetween0And3(int n)
	{
		Play.NewGame();
		Type store = typeof(StoreManager);
		store.GetMethod("SET_BOOSTER" + n).Invoke(null, new object[] { 2 });
		// A count of 4 is refused, so the earlier 2 stays.
		store.GetMethod("SET_BOOSTER" + n).Invoke(null, new object[] { 4 });
		Assert.Equal(2, PlayerPrefs.GetInt("myBoosterKey" + n));
		// Three deductions from 2 stop at 0 instead of going below it.
		for (int i = 0; i < 3; i++) store.GetMethod("DEDUCT_A_BOOSTER" + n).Invoke(null, null);
		Assert.Equal(0, store.GetMethod("GET_BOOSTER" + n + "_SAVED").Invoke(null, null));
	}

	[Fact]
	public void BoosterArrayIsEightThreesTheFirstTime()
	{
		Play.NewGame();
		Assert.Equal(new[] { 3, 3, 3, 3, 3, 3, 3, 3 }, StoreManager.getBoosterArray());
		StoreManager.saveBoosterArray(new[] { 0, 6 });
		// A saved array of another length comes back as it was stored.
		Assert.Equal(new[] { 0, 6 }, StoreManager.getBoosterArray());
	}
}
