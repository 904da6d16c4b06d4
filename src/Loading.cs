using UnityEngine;

// Sits in the loading scenes (Loading, ValtanexLoading, AdamasLoading): after a short wait it
// loads the scene named in levelName.
public class Loading : MonoBehaviour {

	public static string levelName = "newmenu";

	void Start()
	{
		Invoke("LoadNext", 1f);
	}

	void LoadNext()
	{
		Application.LoadLevel(levelName);
	}
}
