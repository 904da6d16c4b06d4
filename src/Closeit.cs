/*
 * Clicking plays a sound, shrinks this object to zero, hides the life page, hides the lives board
 * 0.25 s later and the black image a further 0.6 s after that.
 */
using UnityEngine;

public class Closeit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnMouseDown(){
		RPlayer.obj.PlaySource5Clip (0,1000);
		iTween.ScaleTo(gameObject,iTween.Hash("x",0f,"y",0f,"time",0.4,"delay",0,"easetype",iTween.EaseType.easeInBack));
		GetMoreLifeAnim.obj.HideLifePage ();
		Invoke ("BoardAnim",.25f);
	}

	public void BoardAnim (){
		Buttonlives.obj.hideLifepage ();
		Invoke ("AfterAnim", .6f);
	} 

	void AfterAnim (){
		TargetBoard.obj.HideBlackImage ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
