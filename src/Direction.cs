/*
 * Names single axes, axis pairs, and all three axes together.
 */
using UnityEngine;

public enum Direction
{
	X,
	Y,
	Z,
	XY,
	YZ,
	XZ,
	XYZ
}
