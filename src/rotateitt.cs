using UnityEngine;

public class rotateitt : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
		// Update is called once per frame
	void Update () {
		// Turns 2 degrees a frame about z, so speed follows frame rate: 60 fps gives 120 degrees a
		// second.
		transform.Rotate(0f,0f,-2f);
	}
}
