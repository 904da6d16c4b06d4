/*
 * Pulses this object's x and z scale with two methods that each schedule the other 0.6s later;
 * Start runs scaleIn at once and also schedules scaleOut at 0.5s.
 */
using UnityEngine;

public class gemIndication : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Invoke ("scaleIn", 0.0f);
		Invoke ("scaleOut", 0.5f);
	
	}
	

	void Update () {
	
	}


	void scaleIn()
	{
		Invoke ("scaleOut", 0.6f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.3081212f, "z", 0.3081212f, "time", 0.6f, "easetype", "linear"));
	}

	void scaleOut()
	{
		Invoke ("scaleIn", 0.6f);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0.34465f, "z", 0.34465f, "time", 0.6f, "easetype", "linear"));
	}
}
