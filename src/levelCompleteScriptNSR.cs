using UnityEngine;

// The level-complete scene. The score slider sets showFBCompareScreen when the player beat a
// friend; next then shows the beat-a-friend popup instead of going back to the level map.
public class levelCompleteScriptNSR : MonoBehaviour {

	public static levelCompleteScriptNSR obj;

	public bool showFBCompareScreen;

	void Awake ()
	{
		obj = this;
	}

	// The friends' scores of the level just completed, shown on the slider.
	void Start ()
	{
		if (parseScoreLoaderScript.obj)
			parseScoreLoaderScript.obj.getAllScoresFromParse (MironoLevelParserXML.currentLevel);
	}

	public void ShowFBpopup ()
	{
		LcFBShare.Obj.ShowFBpopupLc (SliderControlHorizontal.beatedScore, SliderControlHorizontal.beatedPersonName, SliderControlHorizontal.beatedPic);
	}
}
