using UnityEngine;

// The close button of a Facebook popup (friends or requests); the popup is the button's root
// object. A hidden popup waits off screen at y 30, where the popups are made and sent on close.
public class ClosePopup : MonoBehaviour {

	void OnMouseDown ()
	{
		// A requests popup is made anew each time it opens, so closing it destroys it.
		Scroll scroll = transform.root.GetComponent<Scroll> ();
		if (scroll && scroll.IsRequestPopup) {
			DestroyThis ();
		} else {
			HidePopup ();
		}
	}

	public void DestroyThis ()
	{
		FBMainMenu.IsFBPopupOpened = false;
		Destroy (transform.root.gameObject);
	}

	public void HidePopup ()
	{
		FBMainMenu.IsFBPopupOpened = false;
		iTween.MoveTo (transform.root.gameObject, iTween.Hash ("y", 30, "time", 0.5f));
	}
}
