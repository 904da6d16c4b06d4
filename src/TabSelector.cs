using UnityEngine;
using System;

public class TabSelector : MonoBehaviour {

	public static event Action<int, Vector2> SetBoundsEvent;

	public GameObject[] ScrollAreas;

	// The requests popup sets FBMainMenu.ActiveRequestsList; a TabSelector on the friends popup sets ActiveFriendsList.
	public bool IsFriendsPopup;

	// One tab button per scroll area, made here when the popup has none: RequestsTab0, RequestsTab1 (FriendsTab0, FriendsTab1).
	void Awake()
	{
		for (int i = 0; i < ScrollAreas.Length; i++) {
			if (!transform.FindChild(TabName(i))) {
				GameObject tab = new GameObject(TabName(i));
				tab.AddComponent<BoxCollider>();
				tab.transform.parent = transform;
				tab.transform.localPosition = new Vector3(-1f + 2f * i, 4f, -1f);
			}
		}
	}

	string TabName(int index)
	{
		return (IsFriendsPopup ? "FriendsTab" : "RequestsTab") + index;
	}

	void Update()
	{
		if (!Input.GetMouseButtonDown(0) || !Camera.main)
			return;
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform.parent == transform) {
			for (int i = 0; i < ScrollAreas.Length; i++) {
				if (hit.transform.name == TabName(i))
					SelectTab(i);
			}
		}
	}

	// Shows area current only and sends its scroll bounds, counted like Scroll does when the popup opens:
	// requests 1.05 a row past the 5 that fit, friends 0.6 an entry past the 12 that fit.
	void SelectTab(int current)
	{
		for (int i = 0; i < ScrollAreas.Length; i++)
			ScrollAreas[i].SetActive(i == current);

		Vector2 bounds = Vector2.zero;
		if (IsFriendsPopup) {
			FBMainMenu.ActiveFriendsList = current;
			int count = ScrollAreas[current].GetComponentsInChildren<GetImage>().Length - 12;
			if (count > 0)
				bounds.y = count * 0.6f;
		} else {
			FBMainMenu.ActiveRequestsList = current;
			int count = ScrollAreas[current].GetComponentsInChildren<Request>().Length - 5;
			if (count > 0)
				bounds.y = count * 1.05f;
		}

		if (SetBoundsEvent != null)
			SetBoundsEvent(current, bounds);
	}
}
