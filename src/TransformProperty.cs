/*
 * Selects which transform property to act on: position, rotation or scale.
 */
using UnityEngine;

public enum TransformProperty
{
	POSITION,
	ROTATION,
	SCALE
}
