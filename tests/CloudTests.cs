using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

public class CloudTests
{
	// Logged in from the menu's connect button, which then opens the level-select screen.
	static Host Connected()
	{
		Host host = FacebookTests.NewGame();
		host.Execute("click FBConnect");
		host.Execute("wait 4");
		return host;
	}

	static void Play1(Host host, string end)
	{
		host.Execute("click Level_1");
		host.Execute("wait 1");
		host.Execute("click TR_Play");
		host.Execute("wait 3");
		JMFUtils.gm.score = 3000;
		host.Execute("send WinningConditions gameOver " + end);
		host.Execute("wait 4");
	}

	[Fact]
	public void LevelCompleteShowsFriendsScoresAndTheBeatenFriend()
	{
		Host host = Connected();
		Play1(host, "False");
		LevelTile[] tiles = Play.Find("sliderpage").GetComponentsInChildren<LevelTile>();
		Assert.Equal(new[] { "Bea", "Alex M", "Cole" }, tiles.Select(t => t._name.text));
		Assert.Equal(new[] { "3400", "3000", "2100" }, tiles.Select(t => t._score.text));
		Assert.Equal("Cole", SliderControlHorizontal.beatedPersonName);
		Assert.Equal(1f, LcFBShare.Obj.transform.localScale.x, 1);
		host.Execute("drag Scroller -200 0");
		Assert.Equal(5f, Play.Find("sliderpage").transform.position.x, 2);
		Assert.Contains("I beat Cole's", host.Execute("click LC_BeatShare") + host.Execute("wait 1"));
	}

	[Theory]
	[InlineData(0, 3500, "Bea")] // both friends lie between: the first (highest) is kept
	[InlineData(2500, 3000, "")] // the friend under the new score is under the best too
	[InlineData(3000, 2500, "")] // a score under the best beats no one
	public void BeatenFriendLiesBetweenBestAndNewScore(int best, int score, string beaten)
	{
		Host host = Connected();
		SliderControlHorizontal.CurrentPlayerLevelBestScore = best;
		SliderControlHorizontal.CurrentPlayerLevelScore = score;
		MironoLevelParserXML.currentLevel = 1;
		host.Execute("scene levelCompleteNew");
		host.Execute("wait 1");
		Assert.Equal(beaten, SliderControlHorizontal.beatedPersonName);
	}

	[Fact]
	public void LinkMergesCloudProgressAndLevelsAreCounted()
	{
		Host host = FacebookTests.NewGame();
		host.Execute("wait 1");
		ParseUser.CurrentUser[StoreManager.levelsUnlockedStr] = 4;
		ParseUser.CurrentUser[StoreManager.levelstarsStr] = "132100";
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 2);
		PlayerPrefs.SetString(StoreManager.levelstarsStr, "310000");
		host.Execute("click FBConnect");
		host.Execute("wait 4");
		Assert.Equal(4, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal("332100", PlayerPrefs.GetString(StoreManager.levelstarsStr));

		Play1(host, "True");
		Assert.Contains(ParseStore.Class("LevelsPlay"), o => o.ContainsKey("level1") && (string)o["level1"] == "0_1");
		host.Execute("click LF_Replay");
		host.Execute("wait 3");
		JMFUtils.gm.score = 3000;
		host.Execute("send WinningConditions gameOver False");
		host.Execute("wait 4");
		Assert.Contains(ParseStore.Class("LevelsPlay"), o => o.ContainsKey("level1") && (string)o["level1"] == "1_1");
	}

	[Theory]
	[InlineData(3000, 2000, 3000, 3000)] // a lower local score takes the cloud's into HighScore
	[InlineData(1000, 2000, 2000, 0)]    // a higher one goes to the cloud
	public void LevelScoreKeepsTheHigher(int cloud, int local, int cloudAfter, int highScore)
	{
		Play.NewGame().Execute("wait 1");
		ParseUser.CurrentUser["level2"] = cloud;
		InitializeParseUser.mee.saveUserDataToParse("level2", local);
		Assert.Equal(cloudAfter, ParseUser.CurrentUser.Get<int>("level2"));
		Assert.Equal(highScore, PlayerPrefsX.GetIntArray("HighScore", 0, loadState.totalLevels)[1]);
	}

	[Theory]
	[InlineData(5, 2, true, 5, 5)]  // linked: a higher cloud count raises the local one
	[InlineData(5, 2, false, 2, 5)] // not linked: neither side is lowered
	[InlineData(2, 4, false, 4, 4)] // a higher local count goes to the cloud
	public void UnlockedLevelsAreNeverLowered(int cloud, int local, bool linked, int localAfter, int cloudAfter)
	{
		(linked ? Connected() : Play.NewGame()).Execute("wait 1");
		ParseUser.CurrentUser[StoreManager.levelsUnlockedStr] = cloud;
		PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, local);
		InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelsUnlockedStr, local);
		Assert.Equal(localAfter, PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
		Assert.Equal(cloudAfter, ParseUser.CurrentUser.Get<int>(StoreManager.levelsUnlockedStr));
	}

	[Theory]
	[InlineData("31", "132100", "332100")]   // a shorter local string takes the cloud's other digits
	[InlineData("310000", "13", "330000")]   // a shorter cloud string keeps the local ones
	[InlineData("310000", null, "310000")]   // no cloud stars: the local ones go to the cloud
	public void StarsMergeDigitByDigit(string local, string cloud, string merged)
	{
		Play.NewGame().Execute("wait 1");
		PlayerPrefs.SetString(StoreManager.levelstarsStr, local);
		if (cloud != null) ParseUser.CurrentUser[StoreManager.levelstarsStr] = cloud;
		InitializeParseUser.mee.SetStarsFromParse();
		Assert.Equal(merged, PlayerPrefs.GetString(StoreManager.levelstarsStr));
		Assert.Equal(cloud ?? local, ParseUser.CurrentUser.Get<string>(StoreManager.levelstarsStr));
	}
}
