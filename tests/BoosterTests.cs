/*
 * xUnit tests that drive a fresh game through a Host's text commands (click, wait, scene, send)
 * and check booster buying and selection, the in-game booster strip and the store against
 * PlayerPrefs, StoreManager statics and the positions, scales and active state of named objects.
 * Every test starts from Play.NewGame and resets GoogleIAB first, most of them through Board,
 * which opens level 1's board from the level-select screen with the given coins and prefs. Game
 * goes one step further and starts that level with levels unlocked set to 11. Waits give the
 * screens' tweens and timed steps time to end before an assertion reads the result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoosterTests
{
	/// <summary>
	/// Reads the coin balance straight from PlayerPrefs under StoreManager's key, so each assertion
	/// sees what the game last saved.
	/// </summary>
	static int Coins { get { return PlayerPrefs.GetInt(StoreManager.KEY_COINS); } }
	static float ScaleX(string name) { return Play.Find(name).transform.localScale.x; }
	static bool Active(string name) { return Play.Find(name).activeInHierarchy; }

	// A new game on the level-select screen with these coins (and prefs: key, value, ...), level 1's board open.
	static Host Board(int coins, params object[] prefs)
	{
		GoogleIAB.Reset();
		Host host = Play.NewGame();
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, coins);
		// The prefs come as key, value pairs and must have an even length, or prefs[i + 1] throws;
		// an int value is stored with SetInt, any other value is cast to string.
		for (int i = 0; i < prefs.Length; i += 2)
			if (prefs[i + 1] is int) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
			else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
		host.Execute("click playBtn");
		host.Execute("wait 2");
		host.Execute("click Level_1");
		host.Execute("wait 2");
		return host;
	}

	static Host Game(int coins, params object[] prefs)
	{
		// The levels-unlocked pair goes first, so a caller's pair with the same key is applied
		// later and wins; 11 unlocked levels lets level 1 be played from the board.
		Host host = Board(coins, new object[] { StoreManager.levelsUnlockedStr, 11 }.Concat(prefs).ToArray());
		host.Execute("click TR_Play");
		host.Execute("wait 3");
		return host;
	}

	[Fact]
	public void PlusBuysAColourBombThenSelectsAndDeselectsIt()
	{
		Host host = Board(50);
		host.Execute("click ColorBomb/Plus");
		host.Execute("wait 2");
		// An open booster panel sits at y 0; after a refused buy the panel is at y 20 instead.
		Assert.Equal(0, Play.Find("BoosterPanel").transform.position.y);
		host.Execute("click BOOSTER_BUY");
		host.Execute("wait 1");
		// Buying costs 25 of the 50 coins and leaves 3 of booster 1, which the Booster1_plustext
		// label also shows.
		Assert.Equal(25, Coins);
		Assert.Equal(3, StoreManager.GET_BOOSTER1_SAVED());
		Assert.Equal("3", Play.Text("Booster1_plustext"));
		host.Execute("click ColorBomb/Plus");
		// 1.2 seconds lets the tick mark's scale tween end: 1.1 while the booster is selected, 0
		// after the next click deselects it (compared to 2 decimals).
		host.Execute("wait 1.2");
		Assert.Equal(1, StoreManager.isBooster1_selected);
		Assert.Equal(1.1f, ScaleX("colorBoosterTickMark"), 2);
		host.Execute("click ColorBomb/Plus");
		host.Execute("wait 1.2");
		Assert.Equal(0, StoreManager.isBooster1_selected);
		Assert.Equal(0, ScaleX("colorBoosterTickMark"), 2);
	}

	// UI slot 2 holds booster 3 and slot 3 booster 2.
	[Theory]
	[InlineData("HR_Power", 3, "Booster2_plustext")]
	[InlineData("VR_Power", 2, "Booster3_plustext")]
	public void RowAndColumnSlotsBuyAndSelectTheirBooster(string slot, int n, string text)
	{
		Host host = Board(50);
		host.Execute("click " + slot + "/Plus");
		host.Execute("wait 2");
		host.Execute("click BOOSTER_BUY");
		host.Execute("wait 1");
		Assert.Equal(3, PlayerPrefs.GetInt("myBoosterKey" + n));
		Assert.Equal("3", Play.Text(text));
		host.Execute("click " + slot + "/Plus");
		// No wait is needed because the flag changes on the click itself; it is read by reflection
		// since its name is built from n.
		Assert.Equal(1, typeof(StoreManager).GetField("isBooster" + n + "_selected").GetValue(null));
	}

	[Theory]
	[InlineData(10, 0)]
	[InlineData(50, 3)]
	public void ShortOfCoinsOrOwnedOpensTheStoreASecondLater(int coins, int owned)
	{
		Host host = Board(coins);
		host.Execute("click ColorBomb/Plus");
		host.Execute("wait 2");
		// The count is written after the panel opens but before the buy, so the buy sees it: 10
		// coins are under the 25 price, and 3 owned is refused as well.
		PlayerPrefs.SetInt(StoreManager.BOOSTER_KEY1, owned);
		host.Execute("click BOOSTER_BUY");
		host.Execute("wait 0.5");
		Assert.Equal(20, Play.Find("BoosterPanel").transform.position.y);
		Assert.Equal(0, ScaleX("storePage"));
		host.Execute("wait 2");
		// The store page is still at scale 0 half a second after the buy and reaches scale 1
		// within the next two seconds, while coins and owned count stay as they were.
		Assert.Equal(1, ScaleX("storePage"), 1);
		Assert.Equal(coins, Coins);
		Assert.Equal(owned, StoreManager.GET_BOOSTER1_SAVED());
	}

	[Fact]
	public void SlotPicturesFollowTheSavedCounts()
	{
		Board(0, StoreManager.BOOSTER_KEY3, 3);
		// Only BOOSTER_KEY3 is saved (as 3); the slots' textures are read from their Renderers'
		// materials by name.
		string[] pictures = new[] { "plusFive_pwr", "rowClear", "JustBomb" }
			.Select(n => Play.Find(n).GetComponent<Renderer>().material.mainTexture.name).ToArray();
		Assert.Equal(new[] { "colorBombPlus", "rowBombClear", "bombPlus" }, pictures);
	}

	[Fact]
	public void StripUnlocksByLevelAndTapTogglesTheHighlight()
	{
		Host host = Game(50);
		Assert.True(BoosterStrip.LolyPopEnabled && BoosterStrip.ChacoPlusEnabled && BoosterStrip.ChacoGridEnabled);
		// With 11 levels unlocked the first three strip boosters are enabled and the other three
		// are not; a disabled one is drawn at alpha 0.3.
		Assert.False(BoosterStrip.MagicStickEnabled || BoosterStrip.FreeSwitchEnabled || BoosterStrip.RocketHEnabled);
		Assert.Equal(0.3f, Play.Find("magic_pwr").GetComponent<Renderer>().sharedMaterial.color.a, 2);
		Assert.Equal("3", Play.Text("count"));
		host.Execute("click loly_pwr");
		Assert.True(Active("highlight_loly"));
		host.Execute("click loly_pwr");
		Assert.False(Active("highlight_loly"));
		host.Execute("click loly_pwr");
		// The third click leaves the highlight on; after reloading InGame a single click turns it
		// on again, so the highlight starts off after a reload.
		host.Execute("scene InGame");
		host.Execute("wait 1");
		host.Execute("click loly_pwr");
		Assert.True(Active("highlight_loly"));
	}

	/// <summary>
	/// Yes with 150 coins buys the empty booster for 100 and shows 3; yes with 50 coins buys
	/// nothing and opens the purchase page; no changes nothing.
	/// </summary>
	[Theory]
	[InlineData(150, "Boo_Conf_Yes", "3", 50, false)]
	[InlineData(50, "Boo_Conf_Yes", "+", 50, true)]
	[InlineData(150, "Boo_Conf_No", "+", 150, false)]
	public void EmptyBoosterAsksBeforeBuying(int coins, string answer, string count, int left, bool store)
	{
		// The comma-separated in-game counts start with 0, so the first booster is empty and its
		// count reads "+".
		Host host = Game(coins, StoreManager.inboosterkey, "0,3,3,3,3,3,3,3");
		Assert.Equal("+", Play.Text("count"));
		host.Execute("click loly_pwr");
		Assert.True(Active("buyConformBox"));
		host.Execute("click " + answer);
		Assert.False(Active("buyConformBox"));
		Assert.Equal(count, Play.Text("count"));
		Assert.Equal(left, Coins);
		// The first saved count becomes "3" only when the booster was bought, otherwise it stays
		// "0".
		Assert.Equal(count == "3" ? "3" : "0", PlayerPrefs.GetString(StoreManager.inboosterkey).Split(',')[0]);
		Assert.Equal(store, Active("purchasePage"));
	}

	[Fact]
	public void StoreButtonsReachBillingWhichLeavesTheCoins()
	{
		GoogleIAB.Reset();
		Host host = Play.NewGame();
		host.Execute("click playBtn");
		host.Execute("wait 2");
		host.Execute("click scoreBG");
		host.Execute("wait 2.5");
		Assert.Equal(1, ScaleX("storePage"), 1);
		for (int i = 1; i <= 6; i++)
		{
			// The click's output and the short wait's output are joined, so messages logged during
			// the wait are checked too; each of Buy1 to Buy6 fails and the inventory reports none
			// of the 6 skus owned.
			string said = host.Execute("click Buy" + i) + host.Execute("wait 0.2");
			Assert.Contains("purchaseFailedEvent", said);
			Assert.Contains("queryInventory 6 skus: 0 owned", said);
		}
		// No purchase went through, so the balance is unchanged from a new game's 50.
		Assert.Equal(50, Coins);
		host.Execute("click LS_PUR_Close");
		host.Execute("wait 2");
		Assert.Equal(0, ScaleX("storePage"));
		// Closing the store page removes every object whose name starts with buy_.
		Assert.DoesNotContain(EngineHost.AllObjects, g => g.name.StartsWith("buy_"));
	}

	[Fact]
	public void PurchasePageInGamePausesAndCloseBringsBackThePopupBefore()
	{
		Host host = Game(10);
		host.Execute("send PopUpNavigator showNoMovesPop");
		host.Execute("click keepmoving");
		// With 10 coins, keep moving on the no-moves popup opens the purchase page and pauses the
		// game.
		Assert.True(Active("purchasePage") && GameManager.gamePaused);
		host.Execute("click PUR_Close");
		Assert.False(Active("purchasePage"));
		host.Execute("wait 0.2");
		// 0.2 seconds after the purchase page closes, the no-moves popup is shown again.
		Assert.True(Active("noMovesPop"));
	}

	[Fact]
	public void APaidPurchaseCreditsItsCoins()
	{
		GoogleIAB.Reset();
		Host host = Play.NewGame();
		// Recording a paid purchase of the third sku needs no click; 0.2 seconds later the coins
		// read 325.
		GoogleIAB.TestRecordPaid(InAppPurchaseManager.allSkus[2]);
		host.Execute("wait 0.2");
		Assert.Equal(325, Coins);
	}
}
