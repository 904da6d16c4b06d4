/*
 * Plays a quick burst each time the object is enabled: it stretches to 3 by 5 in 0.1 s, then fades
 * out over 0.2 s. On disable it stops its tweens, shrinks to zero and restores full alpha, ready
 * for the next enable.
 */
using UnityEngine;

public class verticalAnimScript : MonoBehaviour 
{
	
	void OnEnable ()
	{
		animate ();
	}
	
	void OnDisable()
	{
		init ();
	}
	
	void init ()
	{
		iTween.Stop (gameObject);
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 0f, "y", 0f, "time", .10f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 1, "time", .1f));
		
	}
	
	void animate ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash ("x",3f, "y", 5f, "time", .10f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha", 0, "delay", .10f, "time", .2f));
	}
}
