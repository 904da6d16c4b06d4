using UnityEngine;
using System;

public class AskLives : MonoBehaviour {

	public static event Action AskLifeEvent;

	void OnMouseDown()
	{
		if (AskLifeEvent != null)
			AskLifeEvent();
	}
}
