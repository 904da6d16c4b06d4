/*
 * Names the four directions gravity can take: up, down, left, right.
 */
using UnityEngine;

public enum Gravity
{
	UP,
	DOWN,
	LEFT,
	RIGHT
}
