// Stands in for PlayerPrefsX (the community PlayerPrefs array script): int arrays kept in PlayerPrefs as comma-separated text.
using System;
using System.Globalization;
using UnityEngine;

public class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		// Stores plain comma-separated text, unlike PlayerPrefsX, which stores the ints
		// base64-encoded.
		PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(intArray, i => i.ToString(CultureInfo.InvariantCulture))));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		if (!PlayerPrefs.HasKey(key)) return new int[0];
		string text = PlayerPrefs.GetString(key);
		if (string.IsNullOrEmpty(text)) return new int[0];
		return Array.ConvertAll(text.Split(','), s => int.Parse(s, CultureInfo.InvariantCulture));
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key)) return GetIntArray(key);
		int[] array = new int[defaultSize];
		for (int i = 0; i < defaultSize; i++)
			array[i] = defaultValue;
		return array;
	}
}
