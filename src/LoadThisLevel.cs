using UnityEngine;

// The level number whose board the game scene builds.
public class LoadThisLevel {

	public static int lvlnum = 1;
}
