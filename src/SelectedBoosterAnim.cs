/*
 * Plays the select and deselect feedback for three boosters and writes each choice into
 * StoreManager's static flags: isBooster1_selected for the color booster, isBooster3_selected for
 * horizontal and isBooster2_selected for vertical. Each Show or Deselect method sets its flag,
 * scales the booster's tick mark, pops a selected or unselected image up and back down, and turns
 * transBG on for 1.5 seconds, switching it off again through hideTransBG. The Hide methods shrink
 * a right mark, a wrong mark and a power image, then deactivate this whole object through
 * Hidethis. Other scripts reach the latest instance through the static obj set in Awake.
 */
using UnityEngine;

public class SelectedBoosterAnim : MonoBehaviour {

	public GameObject WrongMark;
	public GameObject WrongMark_V;
	public GameObject WrongMark_H;
	public GameObject RightMark;
	public GameObject RightMark_V;
	public GameObject RightMark_H;
	public GameObject ColorBomb;
	public GameObject VR_Power;
	public GameObject HR_Power;
	/// <summary>
	/// Set in Awake, so it refers to whichever instance woke last.
	/// </summary>
	public static SelectedBoosterAnim obj;
	public GameObject colorBoosterTickMark;
	public GameObject HBoosterTickMark;
	public GameObject VBoosterTickMark;
	public GameObject transBG;
	public GameObject colorBoosterSelectImg;
	public GameObject colorBoosterUnSelectImg;
	public GameObject HBoosterSelectImg;
	public GameObject HBoosterUnselectImg;
	public GameObject VBoosterSelectImg;
	public GameObject VBoosterUnselectImg;
	/// <summary>
	/// This is the wait before the pop-up image shrinks back. It is set, together with animTime,
	/// only in Start, so both read zero if a select or deselect method runs before Start.
	/// </summary>
	float delayTime;
	float animTime;
	void Awake ()
	{
		obj = this;
	}
    void Start()
    {
		delayTime = 2.0f;
		animTime = 1.0f;
    }
	/// <summary>
	/// Target of the iTween onComplete message sent by name from the three Hide methods, so its
	/// name must match those strings.
	/// </summary>
	void Hidethis()
	{
		gameObject.SetActive(false);
	}
	public void DeslectColorBooster()
	{
		StoreManager.isBooster1_selected = 0;
		
		// The tick mark shrinks to zero on x and y over one second, and z is left as it is.
		iTween.ScaleTo (colorBoosterTickMark, iTween.Hash ("x", 0.0f, "y", 0.0f, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
		transBG.SetActive (true);
		// Timeline with delayTime 2 and animTime 1: the image grows to y 1 between 0 and 1 s,
		// holds, then shrinks to y 0 between 2 s and 2.5 s, while transBG goes off at 1.5 s.
		iTween.ScaleTo (colorBoosterUnSelectImg, iTween.Hash ("y", 1.0f, "time", animTime, "easetype", iTween.EaseType.easeOutCubic));
		iTween.ScaleTo (colorBoosterUnSelectImg, iTween.Hash ("y", 0.0f, "delay", delayTime, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		Invoke ("hideTransBG", 1.5f);
	}
	public void ShowColorBooster()
	{
		StoreManager.isBooster1_selected = 1;
		// Selecting scales the tick mark to 1.1, the opposite of the zero used when deselecting.
		iTween.ScaleTo (colorBoosterTickMark, iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
		transBG.SetActive (true);
		iTween.ScaleTo (colorBoosterSelectImg, iTween.Hash ("y", 1.0f, "time", animTime, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (colorBoosterSelectImg, iTween.Hash ("y", 0.0f, "delay", delayTime, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic));
		Invoke ("hideTransBG", 1.5f);
	}
	void HideColorBooster()
	{
		// Both marks start shrinking after 0.1 s and finish at 0.7 s. The color bomb starts at 0.3
		// s, and its finish at 0.9 s triggers Hidethis.
		iTween.ScaleTo(RightMark,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(WrongMark,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(ColorBomb,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.3,"easetype","easeInBack","islocal",true,"onComplete","Hidethis","onCompleteTarget",this.gameObject));
	}
	public void DeselectHorizontalPower()
	{
		StoreManager.isBooster3_selected = 0;

		iTween.ScaleTo (HBoosterTickMark, iTween.Hash ("x", 0.0f, "y", 0.0f, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
		transBG.SetActive (true);
		iTween.ScaleTo (HBoosterUnselectImg, iTween.Hash ("y", 1.0f, "time", animTime, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (HBoosterUnselectImg, iTween.Hash ("y", 0.0f, "delay", delayTime, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		Invoke ("hideTransBG", 1.5f);
	}
	public void ShowHorizontalPower()
	{
		StoreManager.isBooster3_selected = 1;
		iTween.ScaleTo (HBoosterTickMark, iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
		transBG.SetActive (true);
		iTween.ScaleTo (HBoosterSelectImg, iTween.Hash ("y", 1.0f, "time", animTime, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (HBoosterSelectImg, iTween.Hash ("y", 0.0f, "delay", delayTime, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		Invoke ("hideTransBG", 1.5f);
	}
	void HideHorizontalPower()
	{
		iTween.ScaleTo(RightMark_H,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(WrongMark_H,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(HR_Power,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.3,"easetype","easeInBack","islocal",true,"onComplete","Hidethis","onCompleteTarget",this.gameObject));
	}
	public void DeselectVerticlePower()
	{
		StoreManager.isBooster2_selected = 0;

		iTween.ScaleTo (VBoosterTickMark, iTween.Hash ("x", 0.0f, "y", 0.0f, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
		transBG.SetActive (true);
		iTween.ScaleTo (VBoosterUnselectImg, iTween.Hash ("y", 1.0f, "time", animTime, "easetype", iTween.EaseType.easeOutCubic));
		iTween.ScaleTo (VBoosterUnselectImg, iTween.Hash ("y", 0.0f, "delay", delayTime, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		Invoke ("hideTransBG", 1.5f);
	}
	public void ShowVerticlePower()
	{
		StoreManager.isBooster2_selected = 1;
		iTween.ScaleTo (VBoosterTickMark, iTween.Hash ("x", 1.1f, "y", 1.1f, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
		transBG.SetActive (true);
		iTween.ScaleTo (VBoosterSelectImg, iTween.Hash ("y", 1.0f, "time", animTime, "easetype", iTween.EaseType.easeOutCubic));
		iTween.ScaleTo (VBoosterSelectImg, iTween.Hash ("y", 0.0f, "delay", delayTime, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		Invoke ("hideTransBG", 1.5f);
	}
	void HideVerticlePower()
	{
		iTween.ScaleTo(RightMark_V,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(WrongMark_V,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.1,"easetype","easeInBack","islocal",true));
		iTween.ScaleTo(VR_Power,iTween.Hash("x",0,"y",0,"z",0,"time",0.6,"delay",0.3,"easetype","easeInBack","islocal",true,"onComplete","Hidethis","onCompleteTarget",this.gameObject));
	}

	/// <summary>
	/// Called by name through Invoke 1.5 s after each select or deselect. Each call schedules its
	/// own Invoke, so with two calls close together transBG goes off 1.5 s after the first one.
	/// </summary>
	void hideTransBG()
	{
		transBG.SetActive (false);
	}
}
