/*
 * Opens and closes a strip of option buttons from one arrow. Calling arrowClickEvent while closed
 * turns the arrow a half turn and grows and fades in the background and both buttons, each
 * starting a little later than the last. Calling it again passes to arrowCloseEvent, which fades
 * the pieces out and shrinks them to zero once the fade is done. optionsOpen is the only state and
 * picks the direction of each call.
 */
using UnityEngine;

// The level-select options arrow: a tap opens the strip of option buttons (settings, about) and
// a second tap closes it, with the same tweens as the in-game footer.
public class arrowOptionsPage : MonoBehaviour {

	public static arrowOptionsPage obj;

	public GameObject arrowBtn;
	public GameObject optionsBg;
	public GameObject settingBtn;
	public GameObject aboutBtn;

	// True while the options are open.
	bool optionsOpen = false;

	void Awake ()
	{
		obj = this;
		// Zero scale hides the three pieces, so the strip starts closed to match optionsOpen;
		// opening scales them back to 1.
		optionsBg.transform.localScale = Vector3.zero;
		settingBtn.transform.localScale = Vector3.zero;
		aboutBtn.transform.localScale = Vector3.zero;
	}

	public void arrowClickEvent ()
	{
		if (optionsOpen) {
			arrowCloseEvent ();
			return;
		}
		optionsOpen = true;
		// Only the arrow's running tweens are cancelled, so a fast second tap turns the arrow from
		// wherever it is instead of fighting the earlier rotation.
		iTween.Stop (arrowBtn);
		iTween.RotateTo (arrowBtn, iTween.Hash ("z", -180, "time", 0.6f, "delay", 0.1, "easetype", iTween.EaseType.linear));
		// The arrow squashes to 0.8 over 0.1 s, and the next tween starts at 0.11 s and springs it
		// back to 1.
		iTween.ScaleTo (arrowBtn, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1, "delay", 0, "easetype", "linear"));
		iTween.ScaleTo (arrowBtn, iTween.Hash ("x", 1, "y", 1, "time", 2, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (optionsBg, iTween.Hash ("x", 1, "y", 1, "time", 0.3, "easetype", "easeOutBack"));
		iTween.FadeTo (optionsBg, iTween.Hash ("alpha", 1, "time", 0.4, "delay", 0.01, "easetype", "easeincubic"));
		iTween.ScaleTo (settingBtn, iTween.Hash ("x", 1, "y", 1, "time", 2, "delay", 0.1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (settingBtn, iTween.Hash ("alpha", 1, "time", 0.4, "delay", 0.1f, "easetype", "easeincubic"));
		iTween.ScaleTo (aboutBtn, iTween.Hash ("x", 1, "y", 1, "time", 2, "delay", 0.2f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (aboutBtn, iTween.Hash ("alpha", 1, "time", 0.4, "delay", 0.2f, "easetype", "easeincubic"));
	}

	public void arrowCloseEvent ()
	{
		optionsOpen = false;
		iTween.Stop (arrowBtn);
		iTween.RotateTo (arrowBtn, iTween.Hash ("z", 0, "time", 0.6f, "delay", 0.1, "easetype", iTween.EaseType.linear));

		iTween.FadeTo (settingBtn, iTween.Hash ("alpha", 0, "time", 0.4, "delay", 0.01, "easetype", "easeincubic"));
		// The shrink waits 0.4 s, until the 0.4 s fade that starts at 0.01 s has nearly run out,
		// so the buttons vanish only after fading.
		iTween.ScaleTo (settingBtn, iTween.Hash ("x", 0, "y", 0, "time", 0.01, "delay", 0.4, "easetype", "easeincubic"));
		iTween.FadeTo (aboutBtn, iTween.Hash ("alpha", 0, "time", 0.4, "delay", 0.01, "easetype", "easeincubic"));
		iTween.ScaleTo (aboutBtn, iTween.Hash ("x", 0, "y", 0, "time", 0.01, "delay", 0.4, "easetype", "easeincubic"));
		iTween.FadeTo (optionsBg, iTween.Hash ("alpha", 0, "time", 0.4, "delay", 0, "easetype", "easeincubic"));
		// The background goes last, at 0.5 s, after both buttons.
		iTween.ScaleTo (optionsBg, iTween.Hash ("x", 0, "y", 0, "time", 0.01, "delay", 0.5f, "easetype", "linear"));
	}
}
