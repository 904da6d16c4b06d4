using UnityEngine;

public class TreasureBoxAnimation : MonoBehaviour {
	public GameObject[] BoxDoor;
	public float[] CameraZPos;
	public GameObject CameraPerspective;
	
	public GameObject[] Caves;
	public Texture2D[] CaveTextures;
	
	// Use this for initialization
	void Start () {
		int num = MironoLevelParserXML.currentLevel/30;
		
		num = num%6; // only have 5 variations for now
		
		if (num > 0){
			foreach (GameObject go in Caves){
				go.renderer.material.mainTexture = CaveTextures[num];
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
		iTween.MoveTo(CameraPerspective,iTween.Hash("z",CameraZPos[i],"time",1.0f,"delay",1.5f));
	}
}
