// Settings (page, sound and music, notifications, hints, about, in-game footer) and help pages, through the host.
using Parse;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	/// <summary>
	/// Reaches level selection from a new game, or from a restart that keeps the saved prefs.
	/// </summary>
	static Host LevelSelect(bool keepPrefs = false)
	{
		Host host = Play.NewGame(keepPrefs);
		host.Execute("click playBtn");
		host.Execute("wait 2");
		return host;
	}

	/// <summary>
	/// The arrow opens the menu with the settings button, and the wait covers the page animation.
	/// </summary>
	static Host SettingsPage(bool keepPrefs = false)
	{
		Host host = LevelSelect(keepPrefs);
		host.Execute("click lvlArrowBtn");
		host.Execute("click Setting_Btn");
		host.Execute("wait 2.5");
		return host;
	}

	/// <summary>
	/// Enters level 1's board, and the four-second wait lets the scene load.
	/// </summary>
	static Host InGame(bool keepPrefs)
	{
		Host host = LevelSelect(keepPrefs);
		host.Execute("click Level_1");
		host.Execute("wait 1");
		host.Execute("click TR_Play");
		host.Execute("wait 4");
		return host;
	}

	static bool Active(string name) { return Play.Find(name).activeSelf; }
	static float Scale(string name) { return Play.Find(name).transform.localScale.x; }

	[Fact]
	public void SettingsAndAboutPages()
	{
		Host host = SettingsPage();
		Assert.True(Active("blackImage"));
		Assert.Equal(1f, Scale("SoundBtn"), 2);
		// Tapping each On button switches that setting off, saving SoundStatus, MusicStatus,
		// notificationValue and hintsValue as 0.
		host.Execute("click Sound_On");
		host.Execute("click Music_On");
		host.Execute("click notification_On");
		host.Execute("click hints_On");
		Assert.Equal(0, PlayerPrefs.GetInt("SoundStatus"));
		Assert.Equal(0, PlayerPrefs.GetInt("MusicStatus"));
		Assert.True(Active("Sound_Off") && !Active("Sound_On") && Active("Music_Off") && !Active("Music_On"));
		// With sound off, playing a clip starts neither audio source.
		RPlayer.obj.PlayClip(0);
		Assert.False(RPlayer.obj.effectSource.isPlaying);
		Assert.False(RPlayer.obj.musicSource.isPlaying);
		// Turning notifications off writes "off" to the Parse user's pnid. Tapping the Off button
		// turns them back on and restores the push tag.
		Assert.Equal("off", ParseUser.CurrentUser["pnid"]);
		Assert.Equal(0, PlayerPrefs.GetInt("notificationValue"));
		Assert.Equal(0, PlayerPrefs.GetInt("hintsValue"));
		host.Execute("click notification_Off");
		Assert.Equal(PushNotificationsAndroid.myPushTag, ParseUser.CurrentUser["pnid"]);
		// Closing the page shrinks settingBG to 0 and hides the dark overlay.
		host.Execute("click Setting_Close");
		host.Execute("wait 2");
		Assert.Equal(0f, Scale("settingBG"), 2);
		Assert.False(Active("blackImage"));
		host.Execute("click lvlArrowBtn");
		host.Execute("click About_Btn");
		host.Execute("wait 3");
		Assert.Equal(1f, Scale("aboutBg"), 2);
		Assert.True(Active("blackImage"));
		host.Execute("click About_Close");
		host.Execute("wait 1.5");
		Assert.Equal(0f, Scale("aboutBg"), 2);
		Assert.False(Active("blackImage"));
	}

	// Saved off: after a restart the settings page shows the off buttons and the game starts muted.
	[Fact]
	public void SavedOffStateSurvivesRestart()
	{
		Host host = SettingsPage();
		host.Execute("click Sound_On");
		host.Execute("click Music_On");
		// The second page keeps the prefs, so it must show the saved off state.
		host = SettingsPage(true);
		Assert.True(Active("Sound_Off") && !Active("Sound_On") && Active("Music_Off") && !Active("Music_On"));
		// Entering a level with the saved state starts muted, with the footer's off button shown
		// at scale 2.
		InGame(true);
		Assert.Equal(2f, Scale("soundOffBtn"), 2);
		Assert.Equal(0f, Scale("soundOnBtn"), 2);
		Assert.False(PopUpNavigator.obj.ap.bgmPlayer.isPlaying);
	}

	// The footer shows the button of the current state; a tap on it switches to the other state.
	[Theory]
	[InlineData("soundOnBtn", "SoundStatus", 1, 0)]
	[InlineData("soundOffBtn", "SoundStatus", 0, 1)]
	[InlineData("musicOnBtn", "MusicStatus", 1, 0)]
	[InlineData("musicOffBtn", "MusicStatus", 0, 1)]
	[InlineData("ingameSoundOn", "SoundStatus", 1, 0)]
	[InlineData("ingameMusicoff", "MusicStatus", 0, 1)]
	public void InGameButtonsSwitchSound(string button, string key, int before, int after)
	{
		Play.NewGame();
		// The status is saved before InGame restarts with keepPrefs, so the level starts in that
		// state.
		PlayerPrefs.SetInt(key, before);
		Host host = InGame(true);
		host.Execute("click arrowBtn");
		host.Execute("wait 2.5");
		// The footer buttons are checked as shown at scale 2. The in-game buttons are only tapped.
		if (!button.StartsWith("ingame")) Assert.Equal(2f, Scale(button), 2);
		host.Execute("click " + button);
		host.Execute("wait 1");
		Assert.Equal(after, PlayerPrefs.GetInt(key));
		// The SETTINGUTILS flag follows the saved key: 1 means on.
		Assert.Equal(after == 1, key == "SoundStatus" ? SETTINGUTILS.sound : SETTINGUTILS.music);
	}

	[Fact]
	public void FooterOpensAndClosesWithPause()
	{
		Host host = InGame(false);
		host.Execute("click arrowBtn");
		host.Execute("wait 2.5");
		Assert.True(GameManager.gamePaused);
		Assert.Equal(2f, Scale("exitBtn"), 2);
		host.Execute("click arrowBtn");
		host.Execute("wait 2.5");
		Assert.False(GameManager.gamePaused);
		Assert.Equal(0f, Scale("exitBtn"), 2);
		Assert.Equal(0f, Scale("soundOnBtn"), 2);
		// The arrow returns to x = -3 when the footer closes.
		Assert.Equal(-3f, Play.Find("arrowBtn").transform.position.x, 2);
	}

	[Fact]
	public void HelpPagesStepToFourAndClose()
	{
		Host host = SettingsPage();
		host.Execute("click Setting_HomeBT");
		host.Execute("wait 0.5");
		Assert.Equal(0f, Play.Find("help1").GetComponent<Renderer>().material.color.a, 2);
		host.Execute("wait 2");
		Assert.Equal(1f, Scale("help1"), 2);
		// The next button is pressed four times. The fifth page clamps to 4, so the last press
		// leaves page 4 in front, and the next button fades out.
		for (int page = 2; page <= 5; page++)
		{
			host.Execute("click helpNxtBtn");
			host.Execute("wait 2");
			Assert.Equal(1f, Scale("help" + System.Math.Min(page, 4)), 2);
			// The page behind the current one stays at scale 0.7.
			Assert.Equal(0.7f, Scale("help" + (System.Math.Min(page, 4) - 1)), 2);
		}
		Assert.Equal(0f, Play.Find("helpNxtBtn").GetComponent<Renderer>().material.color.a, 2);
		host.Execute("click helpClose");
		// The overlay is still shown half a second after closing and is gone one second later,
		// when every page is at scale 0.
		host.Execute("wait 0.5");
		Assert.True(Active("blackImage"));
		host.Execute("wait 1");
		for (int page = 1; page <= 4; page++) Assert.Equal(0f, Scale("help" + page), 2);
		Assert.False(Active("blackImage"));
	}
}
