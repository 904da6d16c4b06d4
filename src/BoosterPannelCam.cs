/*
 * Registers itself as obj on Start; AfterHelp moves this object and its active descendants onto
 * layer 10.
 */
using UnityEngine;

public class BoosterPannelCam : MonoBehaviour {

	Transform[] transforms;
	public static BoosterPannelCam obj;


	// Use this for initialization
	void Start () {

		obj = this;
	
	}
	
	void OnEnable()
	{

	}
void AfterHelp()
	{

		
		gameObject.layer=10;

		transforms=gameObject.transform.GetComponentsInChildren<Transform>();

		foreach(Transform t in transforms)
		{

			t.gameObject.layer=10;

		}

		
	}
}
