/*
 * Names two ways a new piece enters: Appear or FallByGravity.
 */
using UnityEngine;

public enum NewPieceMethod
{
	Appear,
	FallByGravity
}
