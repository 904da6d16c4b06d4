/*
 * Runs a four-page help overlay with iTween. Awake hides every page and button, and showHelpScreen
 * brings in page one after a delay. helpNext steps through the pages by helpIndex, and
 * hideHelpScreen shrinks everything before releasing TargetBoard's overlay. Outgoing pages drop to
 * scale 0.7 and alpha 0, while the incoming page grows elastically to scale 1 and alpha 1.
 */
using UnityEngine;

public class helpPage : MonoBehaviour {

	//help var
	public GameObject help1;
	public GameObject help2;
	public GameObject help3;
	public GameObject help4;
	public GameObject helpClose;
	public GameObject helpNextBtn;
	/// <summary>
	/// Current page, from 1 to 4; it is reset to 1 in Awake and on each showHelp.
	/// </summary>
	private int helpIndex;
	public static helpPage obj;
	// Use this for initialization
	void Awake () 
	{
		obj = this;
		helpIndex = 1;
		// These 0.1s fades and scales leave every element invisible and at 0.8 scale before
		// anything is shown.
		iTween.FadeTo (help1, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (help1, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1f));

		iTween.FadeTo (help2, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (help2, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1f));
		
		iTween.FadeTo (help3, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (help3, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1f));

		iTween.FadeTo (help4, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (help4, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1f));

		iTween.FadeTo (helpClose, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (helpClose, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1f));

		iTween.FadeTo (helpNextBtn, iTween.Hash ("alpha", 0, "time", 0.1f));
		iTween.ScaleTo (helpNextBtn, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1f));
	}
	void Start () {
	
	}

	public void showHelpScreen ()
	{
		// The 0.8s Invoke delays the entry animation in showHelp.
		Invoke ("showHelp", 0.8f);
	}

	void showHelp ()
	{
		helpIndex = 1;
		gameObject.transform.position=new Vector3 (gameObject.transform.position.x,0,gameObject.transform.position.z);

		// All four pages first snap to 0.7, so the page shown next grows from the same size
		// whatever state an earlier session left.
		iTween.ScaleTo (help1, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (help2, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (help3, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (help4, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.1f, "easetype", iTween.EaseType.linear));

		iTween.ScaleTo (help1, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 0.12f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (help1, iTween.Hash ("alpha", 1, "time", 0.2, "delay", 0.12f, "easetype", "easeincubic"));

		// The next and close buttons wait 0.7s, so they appear after page one has begun its
		// 0.12s-delayed elastic growth.
		iTween.ScaleTo (helpNextBtn, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 1.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (helpNextBtn, iTween.Hash ("alpha", 1, "time", 0.2, "delay", 0.7f, "easetype", "easeincubic"));

		iTween.ScaleTo (helpClose, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (helpClose, iTween.Hash ("alpha", 1, "time", 0.2, "delay", 0.7f, "easetype", "easeincubic"));
	}

	public void hideHelpScreen ()
	{
		// Stopping the close button's tweens first keeps a still-running entry tween from fighting
		// the shrink below.
		iTween.Stop (helpClose);
		iTween.ScaleTo (helpClose, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "delay", 0, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (helpClose, iTween.Hash ("alpha", 0, "time", 0.4f, "delay", 0.3f));
		
		// Delays stagger the exit: close button at 0s, next button at 0.2s, pages at 0.4s, with
		// each fade trailing its shrink.
		iTween.ScaleTo (helpNextBtn, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.FadeTo (helpNextBtn, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.5, "easetype", "easeOutBack", "islocal", true));
		
		iTween.ScaleTo (help1, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.FadeTo (help1, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.6, "easetype", "easeOutBack", "islocal", true));
		
		iTween.ScaleTo (help2, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.FadeTo (help2, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.6, "easetype", "easeOutBack", "islocal", true));

		iTween.ScaleTo (help3, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.FadeTo (help3, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.6, "easetype", "easeOutBack", "islocal", true));

		iTween.ScaleTo (help4, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.4, "easetype", iTween.EaseType.easeInBack, "islocal", true));
		iTween.FadeTo (help4, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.6, "easetype", "easeOutBack", "islocal", true));

		// AfterAnim runs after 1.0s, once the longest tweens have finished (0.4s delay plus 0.4s,
		// or 0.6s delay plus 0.3s), so the overlay stays until the help has shrunk.
		Invoke ("AfterAnim", 1.0f);
	}

	public void helpNext ()
	{
		// Press feedback: the next button dips to 0.6 over 0.1s, then springs back to 0.7 after
		// 0.11s.
		iTween.Stop (helpNextBtn);
		iTween.ScaleTo (helpNextBtn, iTween.Hash ("x", 0.6f, "y", 0.6f, "time", 0.1, "delay", 0, "easetype", "linear"));
		iTween.ScaleTo (helpNextBtn, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 1, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));
		helpIndex++;
		// Reaching page 4, the last page, removes the next button, since there is no further page.
		if (helpIndex == 4) {
			iTween.ScaleTo (helpNextBtn, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.easeInBack, "islocal", true));
			iTween.FadeTo (helpNextBtn, iTween.Hash ("alpha", 0, "time", 0.3f, "delay", 0.5, "easetype", "easeOutBack", "islocal", true));
		}
		
		// Further presses leave the index at 4. For example, 4 becomes 5 above and is clamped back
		// here, so the index == 4 check does not hide the button again and case 4 replays.
		if (helpIndex > 4) {
			helpIndex = 4;			
		}
		print ("helpIndex:::" + helpIndex);
		// Each case fades the previous page out to scale 0.7 and alpha 0 over 0.3s and brings the
		// selected page in; case 1 treats page 4 as the previous one. For example, going from 2 to
		// 3 shrinks help2 and grows help3.
		switch (helpIndex) {
		case 1:
			iTween.ScaleTo (help4, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.3, "easetype", "easeincubic"));
			iTween.FadeTo (help4, iTween.Hash ("alpha", 0, "time", 0.3, "easetype", "easeincubic"));
			iTween.ScaleTo (help1, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.FadeTo (help1, iTween.Hash ("alpha", 1, "time", 0.2, "easetype", "easeincubic"));
			break;
		case 2:
			iTween.ScaleTo (help1, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.3, "easetype", "easeincubic"));
			iTween.FadeTo (help1, iTween.Hash ("alpha", 0, "time", 0.3, "easetype", "easeincubic"));
			iTween.ScaleTo (help2, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.FadeTo (help2, iTween.Hash ("alpha", 1, "time", 0.2, "easetype", "easeincubic"));
			break;
		case 3:
			iTween.ScaleTo (help2, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.3, "easetype", "easeincubic"));
			iTween.FadeTo (help2, iTween.Hash ("alpha", 0, "time", 0.3, "easetype", "easeincubic"));
			iTween.ScaleTo (help3, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.FadeTo (help3, iTween.Hash ("alpha", 1, "time", 0.2, "easetype", "easeincubic"));
			break;
		case 4:
			iTween.ScaleTo (help3, iTween.Hash ("x", 0.7f, "y", 0.7f, "time", 0.3, "easetype", "easeincubic"));
			iTween.FadeTo (help3, iTween.Hash ("alpha", 0, "time", 0.3, "easetype", "easeincubic"));
			iTween.ScaleTo (help4, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));
			iTween.FadeTo (help4, iTween.Hash ("alpha", 1, "time", 0.2, "easetype", "easeincubic"));
			break;
		}
	}

	/// <summary>
	/// Called by the Invoke at the end of hideHelpScreen, so TargetBoard's overlay is removed only
	/// after the exit tweens.
	/// </summary>
	void AfterAnim ()
	{
		TargetBoard.obj.HideBlackImage ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
