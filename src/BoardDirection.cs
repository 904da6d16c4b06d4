/*
 * Names eight board directions: four sides and four diagonals.
 */
using UnityEngine;

public enum BoardDirection
{
	Top,
	Bottom,
	Left,
	Right,
	BottomRight,
	BottomLeft,
	TopLeft,
	TopRight
}
