/*
 * On each enable the object stretches to 4 by 3 in 0.1s and fades out; on disable its tweens stop
 * and it resets to scale 0 and alpha 1 for the next enable.
 */
using UnityEngine;

public class horizontalAnimScript : MonoBehaviour {

	void OnEnable()
	{
		animate ();
	}

	void OnDisable()
	{
		init ();
	}

	void init()
	{
		iTween.Stop (gameObject);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 1, "time", 0.1f));
	}

	void animate()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 4f, "y", 3f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "delay", 0.1f, "time", 0.2f));
	}

}
