using UnityEngine;

public class iMeshSample : MonoBehaviour {

	// Writes the dot's number on its TextMesh, or names the object when it has none.
	public void SetName(string name)
	{
		TextMesh text = GetComponentInChildren<TextMesh>();
		if (text)
			text.text = name;
		else
			gameObject.name = name;
	}
}
