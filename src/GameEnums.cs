/// <summary>
/// Four string constants, each whose value equals its own identifier.
/// </summary>
public static class GameEnums {
	public const string Distance = "Distance";
	public const string Coins = "Coins";
	public const string Keys = "Keys";
	public const string missionsUnlocked = "missionsUnlocked";
}
