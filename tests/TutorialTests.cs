/*
 * Tests for the first-level tutorial and the timer-bomb piece, run on levels started through
 * LevelEndTests.StartLevel. The tutorial is checked through the static step numbers on
 * NewUserHelp, where 100 marks no tutorial or a finished one, along with the overlay, message
 * sprite and hand position. Highlighted pieces are pulled forward in z, in front of the dark
 * overlay.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	static Vector3 At(string name) { return Play.Find(name).transform.position; }

	[Fact]
	public void OkStepsThroughTheFirstLevelsTutorial()
	{
		Host host = LevelEndTests.StartLevel(1);
		Assert.Equal(0, NewUserHelp.CurrenthelpNumber);
		Assert.True(Play.Find("transparentBg").activeSelf);
		Assert.Equal("messageTexture0", Play.Find("messagebox").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new Vector2(4.7f, 1.1f), (Vector2)At("handImg"));
		// The pieces used in the first tutorial step sit at z -6 in front of the overlay; others
		// stay at 0.
		foreach (string p in new[] { "piece_2_3", "piece_2_2", "piece_2_4", "piece_3_3" }) Assert.Equal(-6f, At(p).z);
		Assert.Equal(0f, At("piece_0_0").z);

		host.Execute("click okBtn");
		host.Execute("wait 1.5");
		Assert.Equal(1, NewUserHelp.CurrenthelpNumber);
		Assert.Equal(1, NewUserHelp.helpCount);
		Assert.True(Play.Find("transparentBg").activeSelf);
		Assert.Equal("messageTexture1", Play.Find("messagebox").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new Vector2(0.3f, -3.4f), (Vector2)At("handImg"));
		// In the second step piece_0_0 comes forward to -4 while the new highlighted pieces move
		// to -6.
		Assert.Equal(-4f, At("piece_0_0").z);
		foreach (string p in new[] { "piece_1_0", "piece_1_1", "piece_2_0", "piece_3_0" }) Assert.Equal(-6f, At(p).z);

		host.Execute("click okBtn");
		host.Execute("wait 1.5");
		// The second OK ends the tutorial: the step becomes 100 and the overlay and helper are
		// hidden.
		Assert.Equal(100, NewUserHelp.CurrenthelpNumber);
		Assert.Equal(1, NewUserHelp.helpCount);
		Assert.False(Play.Find("transparentBg").activeSelf);
		Assert.False(Play.Find("NewUserHelp").activeSelf);
	}

	[Fact]
	public void NoTutorialWithHintsOff()
	{
		Host host = Play.NewGame();
		// Set after the new game and before the level starts, so the level reads hints as off.
		PlayerPrefs.SetInt("hintsValue", 0);
		foreach (string c in new[] { "click playBtn", "wait 2", "click Level_1", "click TR_Play", "wait 3" }) host.Execute(c);
		Assert.Equal(100, NewUserHelp.CurrenthelpNumber);
		Assert.False(Play.Find("transparentBg").activeSelf);
	}

	// The level data's showhelp starts the tutorial, whatever the level number.
	[Theory]
	[InlineData(1, 100)]
	[InlineData(2, 0)]
	public void TutorialStartsWhereTheLevelDataAsksForHelp(int level, int step)
	{
		FieldInfo doc = typeof(MironoLevelParserXML).GetField("xmlDoc", BindingFlags.NonPublic | BindingFlags.Static);
		XmlDocument levels = new XmlDocument();
		levels.LoadXml(File.ReadAllText(Path.Combine(Resources.Root, "chocodata.xml")));
		// Turns help off for level 1 and on for level 2 in a copy of the level data.
		levels.SelectSingleNode("choco/lv1").Attributes["showhelp"].Value = "0";
		levels.SelectSingleNode("choco/lv2").Attributes["showhelp"].Value = "1";
		// Putting the copy into the cached static means the next level start reads it without
		// parsing the file.
		doc.SetValue(null, levels);
		try
		{
			LevelEndTests.StartLevel(level);
			Assert.Equal(step, NewUserHelp.CurrenthelpNumber);
			Assert.Equal(step == 0, Play.Find("transparentBg").activeSelf);
		}
		finally { doc.SetValue(null, null); }
	}

	[Fact]
	public void TimerBombCountsDownEachSettleAndFailsTheLevelOnce()
	{
		Host host = LevelEndTests.StartLevel(5);
		Assert.Equal("5", Play.Find("piece_3_3").GetComponentInChildren<TextMesh>().text);
		// Each settled board takes one off the bomb's counter: 5 becomes 4.
		host.Execute("send GameManager BoardStabilized");
		Assert.Equal("4", Play.Find("piece_3_3").GetComponentInChildren<TextMesh>().text);
		for (int i = 0; i < 4; i++) host.Execute("send GameManager BoardStabilized");
		Assert.Equal("0", Play.Find("piece_3_3").GetComponentInChildren<TextMesh>().text);
		// One more settle after reaching 0 fails the level, yet the scene stays in play until the
		// delay ends.
		host.Execute("send GameManager BoardStabilized");
		Assert.Equal("InGame", Application.loadedLevelName);
		host.Execute("wait 3");
		Assert.Equal("levelFailedScene", Application.loadedLevelName);
		// The failure costs a single life.
		Assert.Equal(4, PlayerPrefs.GetInt("GameLifes"));
	}
}
