/*
 * Names eight check directions: four straight ones and four diagonals.
 */
using UnityEngine;

public enum Check
{
	UP,
	DOWN,
	LEFT,
	RIGHT,
	TopRight,
	TopLeft,
	BottomLeft,
	BottomRight,
}
