/*
 * Names two square modes by value: CrossType and Box9x9Type.
 */
using UnityEngine;

public enum SquareMode
{
	CrossType,
	Box9x9Type
}
