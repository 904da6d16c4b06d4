/*
 * On start, puts GameConfigs2015.newGamePic on this renderer's material texture.
 */
using UnityEngine;

public class tryItScript : MonoBehaviour {
	string linkToTryMe;
	string linkToTryMeImageLink;
	// Use this for initialization
	void Start () {
			renderer.material.mainTexture = GameConfigs2015.newGamePic;
	}
}
