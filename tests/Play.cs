// Test helper: a fresh game started through the host, with its own PlayerPrefs file and empty service stand-ins.
using System.IO;
using Parse;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	// Starts the game as a first run (no saved prefs) unless keepPrefs is set, and returns the host.
	public static Host NewGame(bool keepPrefs = false)
	{
		EngineHost.Reset();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-prefs-" + System.Environment.ProcessId + ".json");
		if (!keepPrefs)
		{
			PlayerPrefs.DeleteAll();
			ParseStore.Reset();
			FB.Reset();
		}
		var host = new Host();
		host.Start();
		return host;
	}

	public static GameObject Find(string name)
	{
		foreach (GameObject go in EngineHost.AllObjects) if (go.name == name) return go;
		return null;
	}

	public static string Text(string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}
}
