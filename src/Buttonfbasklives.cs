/*
 * Finds the object named Timer on start; clicking only logs a message.
 */
using PN = UnityEngine.PlayerPrefs; 
using UnityEngine;

public class Buttonfbasklives : MonoBehaviour {
	GameObject Timer;

	void Start () {
		Timer = GameObject.Find ("Timer");
	}

	void OnMouseDown()
	{
		Debug.Log ("kk Show fb friends list here in popup");
	}	

	void Update()
	{

	}
}
