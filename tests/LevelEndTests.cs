/*
 * Checks how a level ends: running out of moves or time, winning with stars and a high score,
 * quitting from either quit screen, and the choices on the failed-level screen. StartLevel gives
 * each test a fresh game with five levels unlocked and enters level n through a chosen menu
 * button, so the logged-in case can start through FBConnect. Results are read from the loaded
 * scene name and from PlayerPrefs: lives, coins, the per-level stars string and the HighScore int
 * array.
 */
using Parse;
using UnityEngine;
using Xunit;

public class LevelEndTests
{
	// A new game with levels 1-5 open, in level n.
	internal static Host StartLevel(int n, string menuButton = "playBtn")
	{
		Host host = Play.NewGame();
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 5);
		// The levels are read once a process (static xmlDoc), so a later new game does not pad the stars string itself.
		loadState.StarsStringSet();
		// The waits after the menu click and after TR_Play let each scene load finish before the
		// next click and before the scene-name assertion.
		foreach (string c in new[] { "click " + menuButton, "wait 3", "click Level_" + n, "click TR_Play", "wait 3" }) host.Execute(c);
		Assert.Equal("InGame", Application.loadedLevelName);
		return host;
	}

	static int Lives { get { return PlayerPrefs.GetInt("GameLifes"); } }

	[Theory]
	[InlineData(2, "noMovesPop", "showNoMovesPop", "keepmoving", "25", "30")]
	[InlineData(3, "noTimePop", "showNoTimePop", "Time_keepmoving", "60", "75")]
	public void OutOfMovesOrTimeKeepPlayingOrEndTheLevel(int level, string pop, string show, string keep, string before, string after)
	{
		Host host = StartLevel(level);
		Assert.Equal(before, Play.Text("movesText"));
		host.Execute("send PopUpNavigator " + show);
		Assert.True(Play.Find(pop).activeSelf);
		host.Execute("click " + keep);
		// A new game holds 50 coins (the promo test sees 50 + 275), so keeping playing costs 25,
		// leaving 50 - 25 = 25. Level 2 gains 5 moves (25 to 30), and level 3 gains 15 seconds (60
		// to 75).
		Assert.Equal(25, PlayerPrefs.GetInt(StoreManager.KEY_COINS));
		Assert.Equal(after, Play.Text("movesText"));
		Assert.False(Play.Find(pop).activeSelf);

		// With 10 coins, below the cost of 25, the keep button opens the purchase page instead.
		// Closing that page returns to the same popup, and the moves stay unchanged.
		PlayerPrefs.SetInt(StoreManager.KEY_COINS, 10);
		host.Execute("send PopUpNavigator " + show);
		host.Execute("click " + keep);
		Assert.True(Play.Find("purchasePage").activeSelf);
		host.Execute("click PUR_Close");
		Assert.False(Play.Find("purchasePage").activeSelf);
		Assert.True(Play.Find(pop).activeSelf);
		Assert.Equal(after, Play.Text("movesText"));

		// Ending the game loads the failed scene and costs one life (5 to 4). The score fetch for
		// this level is logged during the wait, so that output is appended.
		string said = host.Execute("click " + pop + "/endgame") + host.Execute("wait 1");
		Assert.Equal("levelFailedScene", Application.loadedLevelName);
		Assert.Equal(4, Lives);
		Assert.Contains("getAllScoresFromParse----missionNo:" + level, said);
	}

	// Level 2's stars score is 3000, so the bar shows score / 30.
	[Theory]
	[InlineData(1800, '2', 500, "030000", 1800)]
	[InlineData(1770, '0', 2000, "020000", 2000)]
	[InlineData(1080, '3', 0, "030000", 1080)]
	[InlineData(1050, '0', 0, "010000", 1050)]
	[InlineData(300, '2', 900, "020000", 900)]
	public void LevelCompleteStarsAndHighScore(int score, char stored, int storedHigh, string stars, int high)
	{
		Host host = StartLevel(2);
		// Only the second character, for level 2, changes, and stored stars are never lowered.
		// 1800 raises 2 to 3, 1770 earns 2, and 1050 earns 1, while 1080 keeps a stored 3 and 300
		// keeps a stored 2.
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "0" + stored + "0000");
		// Index 1 is level 2. The result is the larger of the stored value and the score, so 1770
		// against 2000 keeps 2000, and 1800 against 500 becomes 1800.
		PlayerPrefsX.SetIntArray("HighScore", new[] { 0, storedHigh, 0, 0, 0, 0 });
		JMFUtils.gm.score = score;
		host.Execute("wait 0.1");
		// The score is set directly, and the short wait lets a frame run first. gameOver with
		// False ends the level as won here, loading levelCompleteNew.
		host.Execute("send WinningConditions gameOver False");
		host.Execute("wait 2");
		Assert.Equal("levelCompleteNew", Application.loadedLevelName);
		Assert.Equal(stars, PlayerPrefs.GetString(StoreManager.levelstarsStr));
		Assert.Equal(high, PlayerPrefsX.GetIntArray("HighScore")[1]);
	}

	[Fact]
	public void LevelCompleteLoggedInGoesToTheParseUser()
	{
		// Starting through FBConnect logs a Parse user in, so the stars and the level score are
		// also written to that user, with the score stored under "level2" as 1800.
		Host host = StartLevel(2, "FBConnect");
		JMFUtils.gm.score = 1800;
		host.Execute("wait 0.1");
		host.Execute("send WinningConditions gameOver False");
		host.Execute("wait 2");
		Assert.Equal("030000", ParseUser.CurrentUser.Get<string>(StoreManager.levelstarsStr));
		Assert.Equal("1800", ParseUser.CurrentUser["level2"].ToString());
	}

	[Fact]
	public void QuitPopupTakesOneLifeAndFailsTheLevel()
	{
		Host host = StartLevel(2);
		// The arrow opens the footer. The exit button then pauses the game and grows the quit
		// popup to scale 3, and No shrinks it to 0 and resumes.
		host.Execute("click arrowBtn");
		host.Execute("click exitBtn");
		host.Execute("wait 2");
		Assert.True(GameManager.gamePaused);
		Assert.Equal(3f, Play.Find("DoYouWantToQuit").transform.localScale.x);
		host.Execute("click quitGameNo");
		host.Execute("wait 1");
		Assert.False(GameManager.gamePaused);
		Assert.Equal(0f, Play.Find("DoYouWantToQuit").transform.localScale.x);
		host.Execute("click exitBtn");
		host.Execute("wait 2");
		host.Execute("click quitGameYes");
		host.Execute("wait 1");
		Assert.Equal("levelFailedScene", Application.loadedLevelName);
		Assert.Equal(4, Lives);
	}

	[Theory]
	[InlineData("Quit_No", "InGame", 5)]
	[InlineData("Quit_Yes", "LevelSelection", 4)]
	[InlineData("HomeBT", "Menu", 5)]
	public void QuitBoard(string button, string scene, int lives)
	{
		Host host = StartLevel(2);
		// Every button unpauses and removes the board, and only Quit_Yes costs a life.
		host.Execute("click Exit");
		Assert.True(Play.Find("QuitBoard").activeSelf);
		Assert.True(GameManager.gamePaused);
		host.Execute("click " + button);
		host.Execute("wait 1");
		Assert.False(GameManager.gamePaused);
		Assert.Equal(scene, Application.loadedLevelName);
		// GameObject.Find returns only active objects, and a missing object converts to false.
		Assert.False(GameObject.Find("QuitBoard"));
		Assert.Equal(lives, Lives);
	}

	[Theory]
	[InlineData("LF_Replay", 2, "InGame")]
	[InlineData("LF_Replay", 1, "LevelSelection")]
	[InlineData("LF_Close", 2, "LevelSelection")]
	public void AfterAFailedLevel(string button, int lives, string scene)
	{
		Host host = StartLevel(2);
		// The loop lowers lives from 5 to the given count, and the failed level takes one more.
		// With 2, the loop runs three times and leaves 1 after failing, so Replay restarts InGame.
		// With 1, failing leaves 0, and Replay goes to LevelSelection instead.
		for (int i = lives; i < 5; i++) CountTimer.Instance.DecreaseLive();
		host.Execute("send WinningConditions GAMEOVER");
		host.Execute("wait 1");
		Assert.Equal(lives - 1, Lives);
		host.Execute("click " + button);
		host.Execute("wait 3");
		Assert.Equal(scene, Application.loadedLevelName);
	}
}
