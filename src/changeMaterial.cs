using UnityEngine;

public class changeMaterial : MonoBehaviour {

	public static changeMaterial mee;
	// Use this for initialization

	void Start () {
		mee = this;
		print ("111111111"+ StoreManager.GET_BOOSTER1_SAVED ());
		print ("222222222"+ StoreManager.GET_BOOSTER2_SAVED ());
		print ("333333333"+ StoreManager.GET_BOOSTER3_SAVED ());
		// The texture is picked by this object's name: the Plus texture with an emptied count
		// label when the saved booster count is 0, and the Clear texture otherwise. Other names
		// are left untouched. rowClear sits in UI slot 2 (HR_Power, saved as booster 3) and JustBomb in
		// slot 3 (VR_Power, saved as booster 2), as BoosterPanel and TargetBoard pair them.
		if (gameObject.name == "plusFive_pwr" ) {
			// The saved value is converted to text and parsed, so it must print as an integer.
			if(int.Parse(StoreManager.GET_BOOSTER1_SAVED ().ToString ())==0){
				gameObject.renderer.material.mainTexture=Resources.Load("colorBombPlus") as Texture2D;
				TargetBoard.obj. Booster1_plustext.GetComponent <TextMesh> ().text =string.Empty;
			}else{
				gameObject.renderer.material.mainTexture=Resources.Load("colorBombClear") as Texture2D;
			}
		} else if (gameObject.name == "rowClear") {
			if(int.Parse(StoreManager.GET_BOOSTER3_SAVED ().ToString ())==0){
			gameObject.renderer.material.mainTexture=Resources.Load("rowBombPlus") as Texture2D;
				TargetBoard.obj.Booster2_plustext.GetComponent <TextMesh> ().text =string.Empty ;
			}else{
				gameObject.renderer.material.mainTexture=Resources.Load("rowBombClear") as Texture2D;
			}
		} else if (gameObject.name == "JustBomb" ) {
			if(int.Parse(StoreManager.GET_BOOSTER2_SAVED ().ToString ())==0){
				gameObject.renderer.material.mainTexture=Resources.Load("bombPlus") as Texture2D;
				TargetBoard.obj.Booster3_plustext.GetComponent <TextMesh> ().text =string.Empty;
			}else{
				gameObject.renderer.material.mainTexture=Resources.Load("bombClear") as Texture2D;
			}
		} else {
		}
	
		print ("xxxxxxxxxxxxxxxxxxxthis game object name : " + gameObject.name);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
