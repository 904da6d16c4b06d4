/*
 * Applies the texture at index i of StripTextures to every mesh renderer under StripParent, and to
 * those under CaveParent whose object is named "cave" in any letter case. Renderers are looked up
 * again on each call, and i must be a valid index.
 */
using UnityEngine;
using Parse;

public class SelectLevelStrip : MonoBehaviour
{

	public GameObject StripParent;
	public GameObject CaveParent;
	public Texture2D[] StripTextures;

	MeshRenderer[] allChildren;
	MeshRenderer[] allCaves;

	void GetChildren()
	{
		allChildren = StripParent.GetComponentsInChildren<MeshRenderer>();
		allCaves = CaveParent.GetComponentsInChildren<MeshRenderer>();

	}

	public void SetTexure(int i)
	{
		GetChildren();

		//---- Background Gradient
		foreach (MeshRenderer m in allChildren) {

			m.material.mainTexture = StripTextures[i];

		}

		//---- Caves : Exception because they are children of other gameobjects
		foreach (MeshRenderer m in allCaves ) {

			if(m.name.ToLower().Equals("cave"))
				m.material.mainTexture = StripTextures[i];
			
		}
	}

}
