using UnityEngine;
using System.Collections.Generic;

// A request row of the requests popup; a tap takes the request out of (or back into) the lives to send or accept.
public class Request : MonoBehaviour {
	public string UserID;
	public string RequestID;
	public bool IsSelected;
	// True for rows of the send tab (friends asking for a life), false for the accept tab.
	public bool IsExistedToSent;
	public TextMesh NameText;
	public TextMesh InfoText;
	public Renderer ProfilePic;

	void OnMouseDown()
	{
		IsSelected = !IsSelected;
		List<string> userIds = IsExistedToSent ? FBMainMenu.SendLifeIds : FBMainMenu.AcceptLifeIds;
		List<string> requestIds = IsExistedToSent ? FBMainMenu.SendRequestIds : FBMainMenu.AcceptRequestIds;
		if (IsSelected) {
			userIds.Add(UserID);
			requestIds.Add(RequestID);
		} else {
			userIds.Remove(UserID);
			requestIds.Remove(RequestID);
		}

		Renderer rowRenderer = GetComponent<Renderer>();
		if (rowRenderer) {
			Color c = rowRenderer.material.color;
			c.a = IsSelected ? 1f : 0.5f;
			rowRenderer.material.color = c;
		}
	}
}
