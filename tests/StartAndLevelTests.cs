// First start, level data and scenes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Parse;
using UnityEngine;
using Xunit;

public class StartAndLevelTests
{
	// A new app start: the parsed level document, level count and new-user flag are statics a real start has unset.
	static Host Start(bool keepPrefs = false)
	{
		loadState.totalLevels = 0;
		// The parsed level document is cached in a private static; clearing it through reflection
		// forces the next start to parse the level data again.
		typeof(MironoLevelParserXML).GetField("xmlDoc", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameConfigs2015.isNewUser = true;
		return Play.NewGame(keepPrefs);
	}

	static void Run(Host host, params string[] lines)
	{
		foreach (string line in lines) host.Execute(line);
	}

	static ParseObject Today()
	{
		// Single throws unless exactly one LevelsPlay row exists, so each use also checks that the
		// day has only one analytics row.
		return ParseStore.Class("LevelsPlay").Single();
	}

	[Fact]
	public void FirstStartSetsUpThePlayerAndASecondStartCountsAnOldUser()
	{
		Host host = Start();
		host.Execute("wait 1");
		Assert.Equal("XML from Resources", Play.Text("messageTxt"));
		Assert.Equal(50, PlayerPrefs.GetInt("GAMEKEY4COINS"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelsUnlock_87"));
		// The bundled level data has six levels, which matches the six high scores and six star
		// digits below.
		Assert.Equal(6, loadState.totalLevels);
		Assert.Equal("0,0,0,0,0,0", PlayerPrefs.GetString("HighScore"));
		Assert.Equal("000000", PlayerPrefs.GetString("levelstarsdata_87"));
		Assert.True(PlayerPrefs.HasKey("newuser"));
		string id = PlayerPrefs.GetString("userID");
		// A T followed by exactly 14 further characters.
		Assert.Matches("^T.{14}$", id);
		Assert.Equal(id, ParseUser.CurrentUser.Username);
		Assert.Equal(id, ParseUser.CurrentUser["myname"]);
		Assert.Equal(1, Today().Get<int>("NU"));
		Assert.False(Today().ContainsKey("OU"));
		// The day's analytics are keyed by the whole date, and the user id alone is no password.
		Assert.Equal(int.Parse(ParseUser.CurrentUser.UpdatedAt.Value.ToString("yyyyMMdd")), Today().Get<int>("OnDate"));
		// Logging in with the user id as its own password must fail within a tenth of a second.
		var guess = ParseUser.LogInAsync(id, id);
		host.Execute("wait 0.1");
		Assert.True(guess.IsFaulted);

		PlayerPrefs.SetInt("GAMEKEY4COINS", 20);
		// Starting again with the prefs kept must not reset the balance to 50.
		Run(Start(true), "wait 1");
		Assert.Equal(20, PlayerPrefs.GetInt("GAMEKEY4COINS"));
		// The same daily row now counts one old user while keeping its one new user.
		Assert.Equal(1, Today().Get<int>("OU"));
		Assert.Equal(1, Today().Get<int>("NU"));
	}

	[Fact]
	public void ChosenLevelShowsItsTargetsAndPlaysItsBoard()
	{
		Host host = Start();
		// Level 2 has to be unlocked before its button can be clicked.
		PlayerPrefs.SetInt("levelsUnlock_87", 2);
		Run(host, "click playBtn", "wait 2", "click Level_2", "wait 2");
		Assert.Equal("25", Play.Text("movesText"));
		Assert.Equal("1500", Play.Text("targetText"));
		Run(host, "click TR_Play", "wait 3");
		Assert.Equal("InGame", Application.loadedLevelName);
		Board[,] board = Play.Find("GameManager").GetComponent<GameManager>().board;
		// The board built for level 2 is 7 by 7.
		Assert.Equal(new[] { 7, 7 }, new[] { board.GetLength(0), board.GetLength(1) });
		LevelVO vo = MironoLevelParserXML.currentLevelVo;
		Assert.Equal(new[] { 2, 4, 4, 1, 1 }, new[] { vo.rockCount, vo.lockCount, vo.FrozenCount, vo.ShaddedpanelCount, vo.BearCount });
		Assert.True(vo.isGlassToBreak);
		Run(host, "scene LevelSelection", "wait 1", "click Level_1", "wait 2");
		// vo still points to the object read before the scene change, so this checks that choosing
		// level 1 rewrites that same instance.
		Assert.False(vo.isGlassToBreak);
	}

	// A short panel row, then a row whose strength digits are fewer than its panels (read as 0).
	[Theory]
	[InlineData("<row panels=\"11\" pStrength=\"00\" piecpowerary=\"00\"/>")]
	[InlineData("<row panels=\"111\" pStrength=\"00\" piecpowerary=\"000\"/>")]
	public void RowWithAnotherDigitCountShowsDigitsErrorForFourSeconds(string secondRow)
	{
		string root = Resources.Root, dir = Path.Combine(Path.GetTempPath(), "game-tests-resources");
		Directory.CreateDirectory(dir);
		// Every resource file is copied so that only the level data differs from the real set.
		foreach (string f in Directory.GetFiles(root)) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)), true);
		File.WriteAllText(Path.Combine(dir, "chocodata.xml"), "<choco boards=\"1\">" +
			"<lv1 activeObj=\"4\" bid=\"bad\" score=\"100\" moves=\"5\" timebase=\"0\" treasures=\"\" collecttarget=\"\" showhelp=\"0\"/>" +
			"<bad><row panels=\"111\" pStrength=\"000\" piecpowerary=\"000\"/>" + secondRow + "</bad>" +
			"<totallevels count=\"1\"/></choco>");
		// The error is raised while the level is read, so the root has to change before the game
		// starts.
		Resources.Root = dir;
		try
		{
			Host host = Start();
			Run(host, "click playBtn", "wait 2", "click Level_1", "wait 1");
			Assert.Equal("Digits Error in bad", Play.Text("messageTxt"));
			// The message clears about four seconds after the level was chosen (1 + 3.2 seconds).
			host.Execute("wait 3.2");
			Assert.Equal("", Play.Text("messageTxt"));
			Run(host, "click TR_Play", "wait 3");
			// Despite the error, the level still builds a board and can be played.
			Assert.NotNull(Play.Find("GameManager").GetComponent<GameManager>().board);
		}
		finally
		{
			Resources.Root = root;
			// Restoring the root alone is not enough; starting again also clears the cached
			// document that came from the bad data.
			Start();
		}
	}

	[Fact]
	public void ButtonsGoThroughTheLoadingScenesAndTexturesFollowTheLevel()
	{
		Host host = Start();
		PlayerPrefs.SetInt("levelsUnlock_87", 31);
		// Runs the lines in order and returns the scene that is loaded afterwards.
		Func<string[], string> go = lines => { Run(host, lines); return Application.loadedLevelName; };
		// Half a second in, the loading scene is still shown; 1.5 more seconds reach level
		// selection.
		Assert.Equal("ValtanexLoading", go(new[] { "click playBtn", "wait 0.5" }));
		Assert.Equal("LevelSelection", go(new[] { "wait 1.5" }));
		Assert.Equal("StripTextures1", Play.Find("strip0").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("newmenu", go(new[] { "click homeBtn", "wait 2" }));
		Assert.Equal("LevelSelection", go(new[] { "click guestPlay", "wait 2" }));
		go(new[] { "click Level_1", "wait 2", "click TR_Play" });
		// Set after TR_Play but before the game scene loads, so InGame builds level 65 and picks
		// its cave texture.
		MironoLevelParserXML.currentLevel = 65;
		Assert.Equal("InGame", go(new[] { "wait 3" }));
		Assert.Equal("CaveTextures2", Play.Find("Caves0").GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("Menu", go(new[] { "click Exit", "wait 1", "click HomeBT", "wait 1" }));
		Assert.Equal("LevelSelection", go(new[] { "scene levelCompleteNew", "click LC_Close", "wait 1" }));
		Assert.Equal("LevelSelection", go(new[] { "scene levelFailedScene", "click LF_Close", "wait 1" }));
		Loading.levelName = "levelFailedScene";
		// The Loading scene goes on to whichever scene Loading.levelName names.
		Assert.Equal("levelFailedScene", go(new[] { "scene Loading", "wait 1.5" }));
	}

	[Fact]
	public void StoryTypesItsLinesAndEndsInTheMenuOrIsSkipped()
	{
		Host host = Start();
		// After 4.5 seconds the first line has been fully typed.
		Run(host, "scene StoryBoard", "wait 4.5");
		Assert.Equal("Story line 1.", Play.Text("StoryText"));
		// The story ends on its own and moves to newmenu.
		host.Execute("wait 72");
		Assert.Equal("newmenu", Application.loadedLevelName);
		// Skipping part-way through also goes to newmenu.
		Run(host, "scene StoryBoard", "wait 3", "click storySkipBtn", "wait 2");
		Assert.Equal("newmenu", Application.loadedLevelName);
	}
}
