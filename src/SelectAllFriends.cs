using UnityEngine;

// The select-all button of the friends popup: the popup opens with every friend selected; a tap
// deselects them all, the next tap selects them all again.
public class SelectAllFriends : MonoBehaviour {

	bool allSelected = true;

	void OnEnable ()
	{
		FBMainMenu.PopupEvent += PopupEventHandler;
	}

	void OnDisable ()
	{
		FBMainMenu.PopupEvent -= PopupEventHandler;
	}

	void PopupEventHandler ()
	{
		allSelected = true;
	}

	void OnMouseDown ()
	{
		allSelected = !allSelected;
		FBMainMenu.Instance.SendMessage ("SelectDeselectFriends", allSelected);
	}
}
