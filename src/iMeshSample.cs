using UnityEngine;

public class iMeshSample : MonoBehaviour {

	// Writes the dot's number on its TextMesh.
	public void SetName(string name)
	{
		GetComponent<TextMesh>().text = name;
	}
}
