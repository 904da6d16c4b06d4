/*
 * A ScriptableObject holding score, lives and an enemy reference, which calls DontDestroyOnLoad on
 * itself in Awake.
 */
using UnityEngine;

public class GameState2 : ScriptableObject 
{
	public int Score = 0;
	public int Lives = 0;
	public GameObject FatalEnemy;
	
	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (this);

	}
}
