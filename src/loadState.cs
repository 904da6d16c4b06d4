using UnityEngine;

// Level count and popup flags shared between scenes.
public class loadState {

	public static int totalLevels = 0;
	public static bool FBBeatPopOpen = false;
	public static bool freeLivePopOpen = false;
	public static bool showGetMoreLifesPop = false;

	// One star digit per level: pads the saved stars string with '0' up to totalLevels.
	public static void StarsStringSet()
	{
		string stars = PlayerPrefs.GetString(StoreManager.levelstarsStr, string.Empty);
		PlayerPrefs.SetString(StoreManager.levelstarsStr, stars.PadRight(totalLevels, '0'));
	}
}
