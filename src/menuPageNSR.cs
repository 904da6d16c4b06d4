/*
 * Closes the lives popup by shrinking it to zero over 0.4 s, fading it out over the second half
 * (0.2 s delay, 0.2 s fade).
 */
using UnityEngine;

// The menu's unlimited-lives popup.
public class menuPageNSR : MonoBehaviour {

	public static menuPageNSR obj;

	public GameObject wantLivesPop;

	void Awake ()
	{
		obj = this;
	}

	public void hideWantLivesPop ()
	{
		iTween.ScaleTo (wantLivesPop, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (wantLivesPop, iTween.Hash ("alpha", 0, "time", 0.2f, "delay", 0.2f, "easetype", "easeincubic"));
	}
}
