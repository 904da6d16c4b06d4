/*
 * Static fields sharing a user name, two textures and two scores program-wide.
 */
using UnityEngine;

public static class GameStateManager {
	public static string Username;
	public static Texture UserTexture;
	public static Texture FriendTexture;
	public static int Score;
	public static int HighScore;
}
