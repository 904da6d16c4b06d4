using UnityEngine;

/// <summary>
/// ON/OFF pairs for effects and music, valued 0 to 3 in declared order.
/// </summary>
public enum soundButtonType 
{
	FX_ON,
	FX_OFF,
	MUSIC_ON,
	MUSIC_OFF,
	
}
