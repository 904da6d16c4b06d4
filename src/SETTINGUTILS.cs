/*
 * Keeps the sound and music on/off flags in static fields and loads or saves each one as 1 or 0 in
 * PlayerPrefs. Both flags stay on until they are loaded.
 */
using UnityEngine;

public static class SETTINGUTILS {

	const string SOUND_KEY = "SoundStatus";
	const string MUSIC_KEY = "MusicStatus";

	public static bool sound = true;
	public static bool music = true;

	// On (1) when never saved.
	public static void GetSaved_SoundStatus ()
	{
		sound = PlayerPrefs.GetInt (SOUND_KEY, 1) == 1;
	}

	public static void GetSaved_MusicStatus ()
	{
		music = PlayerPrefs.GetInt (MUSIC_KEY, 1) == 1;
	}

	public static void saveSoundKey ()
	{
		PlayerPrefs.SetInt (SOUND_KEY, sound ? 1 : 0);
	}

	public static void saveMusicKey ()
	{
		PlayerPrefs.SetInt (MUSIC_KEY, music ? 1 : 0);
	}
}
