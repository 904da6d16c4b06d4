using UnityEngine;

// The menu: on play the two clouds close in over the screen, then the level map loads.
public class Menu : MonoBehaviour {

	public static Menu obj;

	public GameObject leftCloud;
	public GameObject rightCloud;

	void Awake ()
	{
		obj = this;
		leftCloud.transform.localPosition = new Vector3 (-8f, 0f, leftCloud.transform.localPosition.z);
		rightCloud.transform.localPosition = new Vector3 (8f, 0f, rightCloud.transform.localPosition.z);
	}

	public void CloudAnim ()
	{
		iTween.MoveTo (leftCloud, iTween.Hash ("x", -2f, "time", 1f, "easetype", "easeOutBack", "islocal", true));
		iTween.MoveTo (rightCloud, iTween.Hash ("x", 2f, "time", 1f, "easetype", "easeOutBack", "islocal", true));
		Invoke ("LoadLevelSelection", 1.2f);
	}

	void LoadLevelSelection ()
	{
		Loading.levelName = "LevelSelection";
		Application.LoadLevel ("ValtanexLoading");
	}
}
