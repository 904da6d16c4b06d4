using UnityEngine;

public class RotateObject : MonoBehaviour {
	[Range(0,100)]
	public float Speed;
	public bool IsComboText = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!IsComboText)
		{
			// Speed is in degrees per frame, so the spin rate follows the frame rate.
			transform.Rotate( Vector3.forward * Speed);
		}
		else
		{
			transform.Rotate(Vector3.left * Speed * -1);
		}
	}
}
