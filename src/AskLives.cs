using UnityEngine;
using System;

// The send button of a Facebook popup: in the friends popup it asks the selected friends for a life;
// in the requests popup it sends or accepts the lives of the open tab.
public class AskLives : MonoBehaviour {

	public static event Action AskLifeEvent;

	public bool IsRequestPopup;

	void OnMouseDown()
	{
		if (IsRequestPopup)
			FBMainMenu.Instance.SendOrAcceptLives();
		else if (AskLifeEvent != null)
			AskLifeEvent();
	}
}
