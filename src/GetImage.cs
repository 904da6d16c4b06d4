using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// A friend row of the friends popup: shows the name and picture; a tap selects or deselects the friend.
public class GetImage : MonoBehaviour {
	public string ID;
	public string Name;
	public string ImageURL;
	public bool IsAnInvite;
	public bool IsSelected;
	// True for rows of the all-friends area (ScrollAreas[0]), whose selection goes to InvitionIds; app friends go to AskLifeIds.
	public bool IsExistedInAll;

	void OnEnable()
	{
		FBMainMenu.SelectFriendEvent += SetSelected;
	}

	void OnDisable()
	{
		FBMainMenu.SelectFriendEvent -= SetSelected;
	}

	public IEnumerator LoadPictureEnumerator()
	{
		TextMesh nameText = GetComponentInChildren<TextMesh>();
		if (nameText)
			nameText.text = Name;
		WWW www = new WWW(ImageURL);
		yield return www;
		if (www.error == null && this)
			GetComponent<Renderer>().material.mainTexture = www.texture;
	}

	void OnMouseDown()
	{
		SetSelected(!IsSelected);
	}

	// Keeps the selected ids list in step with the row; a deselected row is dimmed.
	void SetSelected(bool select)
	{
		IsSelected = select;
		List<string> ids = IsExistedInAll ? FBMainMenu.InvitionIds : FBMainMenu.AskLifeIds;
		if (IsSelected && !ids.Contains(ID))
			ids.Add(ID);
		else if (!IsSelected)
			ids.Remove(ID);

		Renderer rowRenderer = GetComponent<Renderer>();
		if (rowRenderer) {
			Color c = rowRenderer.material.color;
			c.a = IsSelected ? 1f : 0.5f;
			rowRenderer.material.color = c;
		}
	}
}
