using UnityEngine;

// The beat-a-friend popup of the level-complete scene: the beaten friend's score, name and
// picture, with a share button (FBLoginButton, beat share) and FBpopup_close.
public class LcFBShare : MonoBehaviour {

	public static LcFBShare Obj;

	public TextMesh friendScore;
	public TextMesh friendName;
	public MeshRenderer friendPic;

	void Awake ()
	{
		Obj = this;
		transform.localScale = Vector3.zero;
	}

	public void ShowFBpopupLc (string score, string name, Texture pic)
	{
		friendScore.text = score;
		friendName.text = name;
		friendPic.material.mainTexture = pic;
		loadState.FBBeatPopOpen = true;
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 1, "time", 0.2f, "delay", 0.1f, "easetype", "easeincubic"));
	}
}
