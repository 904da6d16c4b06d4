using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it adds no effect to the object.
/// </summary>
public class CurvedPath : MonoBehaviour {
	

	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
}
