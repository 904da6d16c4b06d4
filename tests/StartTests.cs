using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void PlayFromTheMenuReachesLevelSelect()
	{
		Host host = Play.NewGame();
		Assert.Equal("newmenu", Application.loadedLevelName);
		host.Execute("click playBtn");
		host.Execute("wait 2");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Level_1"));
	}
}
