/*
 * Picks a cave texture from the current level at start. When bar raises ShowBoxAnimEvent with an
 * index, it swings that box door open and then moves the camera to the matching z position.
 */
using UnityEngine;

public class TreasureBoxAnimation : MonoBehaviour {
	public GameObject[] BoxDoor;
	public float[] CameraZPos;
	public GameObject CameraPerspective;
	
	public GameObject[] Caves;
	public Texture2D[] CaveTextures;
	
	// Use this for initialization
	void Start () {
		// Each block of 30 levels shares one index, wrapping every six blocks: level 65 gives 2,
		// and level 200 gives 6, which wraps to 0 and keeps the materials' existing texture.
		int caveIndex = MironoLevelParserXML.currentLevel/30;
		
		caveIndex = caveIndex%6; // only have 5 variations for now
		
		if (caveIndex > 0){
			foreach (GameObject go in Caves){
				go.renderer.material.mainTexture = CaveTextures[caveIndex];
			}
		}
	}
	
	void OnEnable()
	{
		bar.ShowBoxAnimEvent += HandleShowBoxAnimEvent;
	}
	void OnDisable()
	{
		bar.ShowBoxAnimEvent -= HandleShowBoxAnimEvent;
	}
	
	void HandleShowBoxAnimEvent (int i)
	{
 		iTween.RotateTo(BoxDoor[i],iTween.Hash("x",92f,"time",.5f,"islocal",true,"easetype",iTween.EaseType.linear));
		// The 1.5 s delay starts the camera move after the door's 0.5 s rotation has finished; i
		// must index both arrays.
		iTween.MoveTo(CameraPerspective,iTween.Hash("z",CameraZPos[i],"time",1.0f,"delay",1.5f));
	}
}
