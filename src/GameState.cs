/*
 * Names three game states: active, finalizing and over.
 */
using UnityEngine;

public enum GameState
{
	GameActive,
	GameFinalizing,
	GameOver
}
