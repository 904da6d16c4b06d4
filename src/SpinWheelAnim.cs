/*
 * Slides the spin wheel panel in and out and pops its spin and close buttons, darkening the scene
 * through TargetBoard while the panel is shown. ShowSpinWheel activates the object, moves it to
 * local y -2.94 and grows the buttons. HideSpinWheel reverses this, and AfterAnim finally
 * deactivates the object.
 */
using UnityEngine;

public class SpinWheelAnim : MonoBehaviour {

	public GameObject SpinBtn;
	public GameObject CloseBtn;
	public static SpinWheelAnim obj;
	// Use this for initialization
	void Start () {
		iTween.FadeTo(SpinBtn,iTween.Hash("alpha",0,"islocal",true));	
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",0,"islocal",true));	
		iTween.ScaleTo(SpinBtn,iTween.Hash("x",0,"y",0,"z",0,"islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",0,"y",0,"z",0,"islocal",true));
	}
	void Awake()
	{
		obj = this;
	}
	public void HideSpinWheel()
	{
		// The panel slides up to local y 12 between 0.4 s and 1.4 s, while AfterAnim fires when
		// SpinBtn's shrink ends at 1.1 s.
		iTween.MoveTo(base.gameObject,iTween.Hash("y",12,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(SpinBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.1,"easetype","easeOutBack","islocal",true,"onComplete","AfterAnim","onCompleteTarget",this.gameObject));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.15,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(SpinBtn,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",0,"time",1,"delay",0.25,"easetype","easeOutBack","islocal",true));
	}
	void AfterAnim()
	{
		TargetBoard.obj.HideBlackImage ();
		base.gameObject.SetActive (false);
	}
	public void ShowSpinWheel()
	{
		TargetBoard.obj.ShowBlackImage ();
		// Activation comes before the tweens because components on an inactive object do not
		// update.
		base.gameObject.SetActive(true);
		iTween.MoveTo(base.gameObject,iTween.Hash("y",-2.94,"time",1,"delay",0,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(SpinBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(SpinBtn,iTween.Hash("alpha",1,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
	}
}
