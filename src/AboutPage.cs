/*
 * Animates the about page in and out. Awake collapses the background and close button to zero
 * scale and alpha. ShowAboutPage raises the shared black image and pops both back with staggered
 * elastic scales and fades. HideAboutPage shrinks and fades them, then drops the black image.
 */
using UnityEngine;

// The about page, opened from the settings page over the same black backdrop.
public class AboutPage : MonoBehaviour {

	public static AboutPage obj;

	public GameObject aboutBg;
	public GameObject closeBtn;

	void Awake ()
	{
		obj = this;
		iTween.FadeTo (aboutBg, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (aboutBg, iTween.Hash ("x", 0, "y", 0, "time", 0.1f));
		iTween.FadeTo (closeBtn, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (closeBtn, iTween.Hash ("x", 0, "y", 0, "time", 0.1f));
	}

	public void ShowAboutPage ()
	{
		TargetBoard.obj.ShowBlackImage ();
		// The background snaps to 0.7 linearly, then from 0.62 s bounces elastically to full size;
		// the close button follows at 1.1 s.
		iTween.ScaleTo (aboutBg, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.1f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (aboutBg, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 0.62f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (aboutBg, iTween.Hash ("alpha", 1, "time", 0.2, "delay", 0.62f, "easetype", "easeincubic"));
		iTween.ScaleTo (closeBtn, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 1.1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (closeBtn, iTween.Hash ("alpha", 1, "time", 0.2, "delay", 1.1f, "easetype", "easeincubic"));
	}

	public void HideAboutPage ()
	{
		// Halts any show tweens still running on the button so they don't fight the hide.
		iTween.Stop (closeBtn);
		iTween.ScaleTo (closeBtn, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (closeBtn, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.2f, "easetype", "easeincubic"));
		iTween.ScaleTo (aboutBg, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.3f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (aboutBg, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.5f, "easetype", "easeincubic"));
		// 0.9 s outlasts the last tween (the background fade ends at 0.5 + 0.3 s), so the black
		// image goes only after the page is gone.
		Invoke ("AfterAnim", 0.9f);
	}

	void AfterAnim ()
	{
		TargetBoard.obj.HideBlackImage ();
	}
}
