/*
 * Shows and hides a login-failure panel with iTween. Start parks it out of view: pushed back to z
 * -4, slightly shrunk and faded out. showFacebookFailed brings it forward, springs it to full
 * scale and fades in both it and the blurBoardFb backdrop, and hideFacebookFailed reverses those
 * tweens. Other scripts reach the instance through mee after Start.
 */
using UnityEngine;

public class facebookFailed : MonoBehaviour {

	public static facebookFailed mee;
	// Use this for initialization
	void Start () {
		mee=this;	
		iTween.MoveTo (gameObject, iTween.Hash ("z",-4, "time",0.1, "delay",0, "easetype","easeInBack","isLocal",true));
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.07489193,"y",0.07489193,"z",0.07489193,"time",0.1,"delay",0,"easetype","easeincubic"));
		// A zero time makes the panel invisible at once instead of fading it.
		iTween.FadeTo (gameObject, iTween.Hash ("alpha",0,"time",0,"delay",0,"easetype","easeincubic"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void showFacebookFailed()
	{
		print ("failed to login , check your internet connection");
		iTween.MoveTo (gameObject, iTween.Hash ("z",-0.08741858, "time",0.1, "delay",0.1, "easetype","easeOutBack","isLocal",true));
		// Scale and fade wait 0.3 s, so they begin after the 0.1 s delay and 0.1 s move have
		// finished.
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.07885345,"y",0.07885345,"z",0.07885345,"time",2,"delay",0.3,"easetype","easeOutElastic"));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha",1,"time",0.2,"delay",0.3,"easetype","easeincubic"));
		iTween.FadeTo (GameObject.Find ("blurBoardFb"), iTween.Hash ("alpha",0.8,"time",0.2,"delay",0,"easetype","easeincubic"));
		// Switches off the level-select settings and target colliders while the panel is shown.
		SelectLevelNew.mee.settingsColliderOFF ();
		SelectLevelNew.mee.targetColliderOFF1 ();
	}

	public void hideFacebookFailed()
	{
		iTween.MoveTo (gameObject, iTween.Hash ("z",-4, "time",0.1, "delay",0.5, "easetype","easeInBack","isLocal",true));
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.07489193,"y",0.07489193,"z",0.07489193,"time",0.5,"delay",0,"easetype","easeOutQuart"));
		iTween.FadeTo (gameObject, iTween.Hash ("alpha",0,"time",0.5,"delay",0,"easetype","easeOutQuart"));
		iTween.FadeTo (GameObject.Find ("blurBoardFb"), iTween.Hash ("alpha",0,"time",0.2,"delay",0,"easetype","easeincubic"));
		print ("mmmmmmmmmmmmmmmm");
	}
}
