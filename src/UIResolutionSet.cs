using UnityEngine;

// Positions were laid out for an 800x1280 (0.625) screen; an x is scaled by how much wider or
// narrower the screen is.
public class UIResolutionSet {

	const float DESIGN_ASPECT = 800f / 1280f;

	public static float newPosX(float x)
	{
		float aspect = (float)Screen.width / Screen.height;
		return x * (aspect / DESIGN_ASPECT);
	}
}
