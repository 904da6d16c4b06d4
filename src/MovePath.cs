/*
 * Selects a move path by name: Linear, Perabolic or PerabolicTopToBottom.
 */
using UnityEngine;

public enum MovePath
{
	Linear,
	Perabolic,
	PerabolicTopToBottom
}
