/*
 * Rocks the object back and forth forever with local iTween rotations, each tween's OnComplete
 * naming the callback that starts the next. Start picks one of two loops: without ismoveto, axis
 * swings between -80 and 80 degrees; with it, moveaxis alternates between movefrom and moveto.
 */
using UnityEngine;

public class RopeJarAnimScript : MonoBehaviour
{
	/// <summary>
	/// Used as the iTween hash key, so it names the rotated axis, such as "x".
	/// </summary>
	public string  axis;
	public float time = 1.0f;
	public bool ismoveto;

	public string  moveaxis;
	public float movefrom;
	public float moveto;
	public float movetime;


	// Use this for initialization
	void Start ()
	{
		if(!ismoveto)
		{
			iTween.RotateTo(gameObject, iTween.Hash(axis, -80, "time", time, "easeType", "easeInOutQuad", "OnComplete", "onComp1", "islocal", true ));
		}
		else
		{
			iTween.RotateTo(gameObject, iTween.Hash(moveaxis, movefrom, "time", movetime, "easeType", "easeInOutQuad", "OnComplete", "onComp4", "islocal", true ));
		}
	}
	void onComp1()
	{
			iTween.RotateTo(gameObject, iTween.Hash(axis, 80, "time", time, "easeType", "easeInOutQuad", "OnComplete", "onComp2", "islocal",true ));
	}
	void onComp2()
	{
			iTween.RotateTo(gameObject, iTween.Hash( axis, -80, "time", time, "easeType", "easeInOutQuad", "OnComplete", "onComp1", "islocal",true ));
	}

	/// <summary>
	/// Reached only from onComp4, closing the movefrom/moveto cycle.
	/// </summary>
	void onComp3()
	{
		iTween.RotateTo(gameObject, iTween.Hash(moveaxis, movefrom, "time", movetime, "easeType", "easeInOutQuad", "OnComplete", "onComp4", "islocal", true ));
	}
	void onComp4()
	{
		iTween.RotateTo(gameObject, iTween.Hash( moveaxis, moveto, "time", movetime, "easeType", "easeInOutQuad", "OnComplete", "onComp3", "islocal",true ));
	}
}
