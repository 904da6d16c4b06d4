using UnityEngine;

// A full-screen black image kept across scenes: it fades in before a scene change and out when
// the next scene's buttons wake.
public class FadeImage : MonoBehaviour {

	public static FadeImage Instance;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "time", 0f));
	}

	public void SetFade (bool b)
	{
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", b ? 1 : 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
	}
}
