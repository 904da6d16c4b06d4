/*
 * Drives a strip of eight booster icons and their purchase confirmation boxes. Awake dims every
 * icon, then uses the unlocked-level count from PlayerPrefs to re-enable five of them and records
 * each unlock back in PlayerPrefs. Other code changes an icon's state through the paired enable
 * and disable methods, whose static flags let callers check whether a booster is usable. For
 * highlighting, HiLightDownToNorm is meant to run before HiLightIcon. ShowPurchaseConform picks
 * one of five detail boxes and opens their container. The static obj points at whichever instance
 * ran Awake most recently.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Strip of eight booster icons. Each enable or disable call keeps the disabled background, the
/// count text, the static flag and the icon alpha in step.
/// </summary>
public class BoosterStrip : MonoBehaviour {
	
	/// <summary>
	/// Numbering matches the icon fields through the enable and disable methods: 1 lolypop, 2 magic
	/// stick, 3 horizontal rocket, 4 vertical rocket, 5 chaco plus, 6 free switch, 7 chaco grid, 8
	/// color changer.
	/// </summary>
	public GameObject icon1_bg_disabled;
	public GameObject icon2_bg_disabled;
	public GameObject icon3_bg_disabled;
	public GameObject icon4_bg_disabled;
	public GameObject icon5_bg_disabled;
	public GameObject icon6_bg_disabled;
	public GameObject icon7_bg_disabled;
	public GameObject icon8_bg_disabled;
	
	/// <summary>
	/// Only the Renderer of these objects is switched, so each must carry a Renderer component and
	/// stays active while its text is hidden.
	/// </summary>
	public GameObject icon1_no_text;
	public GameObject icon2_no_text;
	public GameObject icon3_no_text;
	public GameObject icon4_no_text;
	public GameObject icon5_no_text;
	public GameObject icon6_no_text;
	public GameObject icon7_no_text;
	public GameObject icon8_no_text;
	
	public GameObject lolypop_icon;
	public GameObject magicstrip_icon;
	public GameObject rocket_h_icon;
	public GameObject rocket_v_icon;
	public GameObject chacoplus_icon;
	public GameObject freeswitch_icon;
	public GameObject chacogrid_icon;
	public GameObject colorchanger_icon;
	
	/// <summary>
	/// These static flags live outside any one instance. They keep their last value until one of
	/// the enable or disable methods runs again.
	/// </summary>
	public static bool LolyPopEnabled 	= false;
	public static bool MagicStickEnabled 	= false;
	public static bool RocketHEnabled 	= false;
	public static bool RocketVEnabled 	= false;
	public static bool ChacoPlusEnabled 	= false;
	public static bool FreeSwitchEnabled 	= false;
	public static bool ChacoGridEnabled 	= false;
	public static bool ColorChangerEnabled 	= false;
	
	public static BoosterStrip obj = null;
	public GameObject highlight_loly;
	public GameObject highlight_magicstick;
	public GameObject highlight_rocket_h;
	public GameObject highlight_rocket_v;
	public GameObject highlight_chacoplus;
	public GameObject hightlight_freeswitch;
	public GameObject highlight_chocogrid;
	public GameObject highlight_colorch;
	bool highlighted = false;
	
	/// <summary>
	/// Shows only the confirm box for no 1 to 5. Any other number leaves all five boxes hidden.
	/// </summary>
	public void ShowConformBooster(int no)
	{
		
		// All five boxes are hidden before any check, so at most one box is showing when the
		// method returns.
		disp_bx_loly.SetActive(false);
		disp_bx_magic.SetActive(false);
		disp_bx_chacoplus.SetActive(false);
		disp_bx_freeswitch.SetActive(false);
		disp_bx_grid.SetActive(false);
		
		if(no == 1)
		{
			disp_bx_loly.SetActive(true);
		}
		if(no == 2)
		{
			disp_bx_magic.SetActive(true);
		}
		
		if(no == 3)
		{
			disp_bx_chacoplus.SetActive(true);
		}
		
		if(no == 4)
		{
			disp_bx_freeswitch.SetActive(true);
		}
		
		if(no == 5)
		{
			disp_bx_grid.SetActive(true);
		}
		
		
	}
	
	public void HideConformBoosters()
	{
		disp_bx_loly.SetActive(false);
		disp_bx_magic.SetActive(false);
		disp_bx_chacoplus.SetActive(false);
		disp_bx_freeswitch.SetActive(false);
		disp_bx_grid.SetActive(false);
	}
	
	
	public GameObject lolipopanim;
	public GameObject HammerLolypop;
	public GameObject lolipopanimeffect;
	
	public GameObject HammerChocoGrid;
	
	
	
	
	
	/// <summary>
	/// Shrinks to zero over 0.5 s, then waits 0.6 s so the tween finishes before the object is
	/// hidden. The scale is then reset to 50 so the next activation starts at full size.
	/// </summary>
	IEnumerator offChocoGridAnim(float waitTime)
	{
		
		
		// With the public overload this wait is 1 s, giving a total of about 1 + 0.6 = 1.6 s
		// before the hammer is hidden.
		yield return new WaitForSeconds(waitTime);
		
		
		
		
		iTween.ScaleTo(HammerChocoGrid,iTween.Hash("scale",Vector3.zero,"time",0.5f,"easetype",iTween.EaseType.linear));
		
		
		yield return new WaitForSeconds(0.6f);
		
		
		
		
		HammerChocoGrid.SetActive(false);
		HammerChocoGrid.transform.localScale = new Vector3(50,50,50);
		
		
	}
	
	/// <summary>
	/// Starts a new coroutine on every call. Calling it twice within 1.6 s runs two shrink-and-hide
	/// sequences, and both end by hiding and rescaling the hammer.
	/// </summary>
	public void offChocoGridAnim()
	{
		
		
		StartCoroutine(offChocoGridAnim(1f));
		
	}
	
	public void disableLolypop()
	{
		icon1_bg_disabled.SetActive(true);
		// Turning off the renderer rather than the object hides the count while the disabled
		// background covers the slot.
		icon1_no_text.renderer.enabled = false;
		
		LolyPopEnabled = false;
		
		
		// An alpha of 0.3 dims the icon. The enable methods restore it to 1.
		iTween.FadeTo(lolypop_icon,iTween.Hash("alpha",0.3));
		
		
	}
	
	public void enableLolypop()
	{
		icon1_bg_disabled.SetActive(false);
		icon1_no_text.renderer.enabled = true;
		
		LolyPopEnabled = true;
		
		
		iTween.FadeTo(lolypop_icon,iTween.Hash("alpha",1));
		
		
	}
	
	public void disableMagicStick()
	{
		icon2_bg_disabled.SetActive(true);
		icon2_no_text.renderer.enabled = false;
		
		MagicStickEnabled = false;
		
		iTween.FadeTo(magicstrip_icon,iTween.Hash("alpha",0.3));
		
	}
	
	public void enableMagicStick()
	{
		icon2_bg_disabled.SetActive(false);
		icon2_no_text.renderer.enabled = true;
		
		MagicStickEnabled = true;
		
		
		iTween.FadeTo(magicstrip_icon,iTween.Hash("alpha",1));
		
	}
	
	/// <summary>
	/// Slot 3 is the horizontal rocket. Awake disables it, and no unlock check turns it back on.
	/// </summary>
	public void disableRocketH()
	{
		icon3_bg_disabled.SetActive(true);
		icon3_no_text.renderer.enabled = false;
		
		RocketHEnabled = false;
		
		
		iTween.FadeTo(rocket_h_icon,iTween.Hash("alpha",0.3));
		
	}
	
	public void enableRocketH()
	{
		icon3_bg_disabled.SetActive(false);
		icon3_no_text.renderer.enabled = true;
		
		RocketHEnabled = true;
		
		
		iTween.FadeTo(rocket_h_icon,iTween.Hash("alpha",1));
		
	}
	
	public void disableRocketV()
	{
		icon4_bg_disabled.SetActive(true);
		icon4_no_text.renderer.enabled = false;
		
		RocketVEnabled = false;
		
		
		iTween.FadeTo(rocket_v_icon,iTween.Hash("alpha",0.3));
		
	}
	
	public void enableRocketV()
	{
		icon4_bg_disabled.SetActive(false);
		icon4_no_text.renderer.enabled = true;
		
		RocketVEnabled = true;
		
		
		iTween.FadeTo(rocket_v_icon,iTween.Hash("alpha",1));
		
	}
	
	
	
	public void disableChacoPlus(){
		icon5_bg_disabled.SetActive(true);
		icon5_no_text.renderer.enabled = false;
		
		ChacoPlusEnabled = false;
		
		
		iTween.FadeTo(chacoplus_icon,iTween.Hash("alpha",0.3));
		
	}
	
	public void enableChacoPlus(){
		icon5_bg_disabled.SetActive(false);
		icon5_no_text.renderer.enabled = true;
		
		ChacoPlusEnabled = true;
		
		
		iTween.FadeTo(chacoplus_icon,iTween.Hash("alpha",1));
		
	}	
	
	
	public void disableFreeSwitch(){
		icon6_bg_disabled.SetActive(true);
		icon6_no_text.renderer.enabled = false;
		
		FreeSwitchEnabled = false;
		
		
		iTween.FadeTo(freeswitch_icon,iTween.Hash("alpha",0.3));
		
	}
	
	public void enableFreeSwitch(){
		icon6_bg_disabled.SetActive(false);
		icon6_no_text.renderer.enabled = true;
		
		FreeSwitchEnabled = true;
		
		
		iTween.FadeTo(freeswitch_icon,iTween.Hash("alpha",1));
		
	}	
	
	public void disableChacoGrid(){
		icon7_bg_disabled.SetActive(true);
		icon7_no_text.renderer.enabled = false;
		
		ChacoGridEnabled = false;
		
		
		iTween.FadeTo(chacogrid_icon,iTween.Hash("alpha",0.3));
		
	}
	
	public void enableChacoGrid(){
		icon7_bg_disabled.SetActive(false);
		icon7_no_text.renderer.enabled = true;
		
		ChacoGridEnabled = true;
		
		
		iTween.FadeTo(chacogrid_icon,iTween.Hash("alpha",1));
		
	}	
	
	public void disableColorChanger(){
		icon8_bg_disabled.SetActive(true);
		icon8_no_text.renderer.enabled = false;
		
		ColorChangerEnabled = false;
		
		
		iTween.FadeTo(colorchanger_icon,iTween.Hash("alpha",0.3));
		
	}
	
	public void enableColorChanger(){
		icon8_bg_disabled.SetActive(false);
		icon8_no_text.renderer.enabled = true;
		
		ColorChangerEnabled = true;
		
		
		iTween.FadeTo(colorchanger_icon,iTween.Hash("alpha",1));
		
	}
	
	/// <summary>
	/// Clears every highlight. HiLightIcon only turns highlights on, so call this first to keep
	/// just one lit.
	/// </summary>
	public void HiLightDownToNorm()
	{
		highlight_loly.SetActive(false);
		highlight_magicstick.SetActive(false);
		highlight_rocket_h.SetActive(false);
		highlight_rocket_v.SetActive(false);
		highlight_chacoplus.SetActive(false);
		highlight_colorch.SetActive(false);
		hightlight_freeswitch.SetActive(false);
		highlight_chocogrid.SetActive(false);
	}
	
	
	/// <summary>
	/// An unknown pwr string highlights nothing.
	/// </summary>
	public void HiLightIcon(string pwr)
	{
		print("LOLY HIGHLIGHTING>>>" + pwr);
		
		// The checks are separate ifs with exact, case-sensitive string matches, so any one string
		// lights at most one highlight.
		if(pwr == "loly_pwr")
		{
			print("srirrrrrrr");
			highlight_loly.SetActive(true);
		}
		if(pwr == "magic_pwr")
		{
			highlight_magicstick.SetActive(true);
		}
		if(pwr == "rocketH_pwr")
		{
			highlight_rocket_h.SetActive(true);
		}
		if(pwr == "rocketV_pwr")
		{
			highlight_rocket_v.SetActive(true);
		}
		if(pwr == "chocoplus_pwr")
		{
			highlight_chacoplus.SetActive(true);
		}
		if(pwr == "freeSwitch_pwr")
		{
			hightlight_freeswitch.SetActive(true);
		}
		if(pwr == "chocogrid_pwr")
		{
			highlight_chocogrid.SetActive(true);
		}
		if(pwr == "colorchanger_pwr")
		{
			highlight_colorch.SetActive(true);
		}
	}
	
	void Awake(){
		
		obj = this;
		
		// Everything starts disabled, and only boosters whose level threshold has passed are
		// re-enabled. The rockets and the color changer are never enabled here.
		disableLolypop();
		// All eight disables run before any enable, so after Awake an icon is bright only when its
		// threshold check below passes.
		disableMagicStick();
		disableChacoPlus();
		disableFreeSwitch();
		disableChacoGrid();
		disableColorChanger();
		disableRocketH();
		disableRocketV();
		
		
		// Unlocks need more than 4, 6, 10, 12 and 15 levels for lolypop, chaco plus, grid, magic
		// and free switch. For example, 11 unlocks the first three. The PlayerPrefs flags are only
		// ever set to 1, never cleared.
		int currentLvlUnlocked = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr);
		
		// The comparison is strict. If the threshold is T, a saved count of T leaves the booster
		// locked and T + 1 unlocks it. When the key is absent, GetInt returns 0.
		if(currentLvlUnlocked > StoreManager.LOLIPOP_UNLOCK_LVL){
			PlayerPrefs.SetInt("IsLolipopUnlocked",1);
			enableLolypop();
			
		}
		
		if(currentLvlUnlocked > StoreManager.MAGIC_UNLOCK_LVL){
			PlayerPrefs.SetInt("IsMagicUnlocked",1);
			enableMagicStick();
			
		}
		
		if(currentLvlUnlocked > StoreManager.CHACOPLUS_UNLOCK_LVL){
			PlayerPrefs.SetInt("IsChacoplusUnlocked",1);
			enableChacoPlus();
			
		}
		
		if(currentLvlUnlocked > StoreManager.GRID_UNLOCK_LVL){
			PlayerPrefs.SetInt("IsGridUnlocked",1);
			enableChacoGrid();
			
		}
		
		if(currentLvlUnlocked > StoreManager.SWAP_UNLOCK_LVL){
			
			PlayerPrefs.SetInt("IsSwapUnlocked",1);
			enableFreeSwitch();
			
			
		}
		
		// The animation objects start hidden, so they become visible only when other code
		// activates them.
		lolipopanim.SetActive(false);
		
		HammerChocoGrid.SetActive(false);
		
		HiLightDownToNorm();
		// The container is closed at startup, and HideConformBoosters then hides the five boxes
		// inside it too.
		buyConformBox.SetActive(false);

		HideConformBoosters();
		
		lolipopanimeffect.SetActive(false);
		
	}
	
	/// <summary>
	/// These fields are declared after Awake, but Unity fills serialized fields before Awake runs,
	/// so they are already set when Awake uses them.
	/// </summary>
	public GameObject buyConformBox;
	
	public GameObject disp_bx_loly;
	public GameObject disp_bx_magic;
	public GameObject disp_bx_chacoplus;
	public GameObject disp_bx_freeswitch;
	public GameObject disp_bx_grid;
	
	
	
	/// <summary>
	/// The inner box is chosen before the container opens. A number outside 1 to 5 opens an empty
	/// container.
	/// </summary>
	public void ShowPurchaseConform(int no)
	{
		
		ShowConformBooster(no);
		
		buyConformBox.SetActive(true);
		
	}
	
	
	
	/// <summary>
	/// Only the container is closed, and the selected inner box stays active. The next
	/// ShowPurchaseConform resets the boxes through ShowConformBooster.
	/// </summary>
	public void HidePurchaseConform()
	{
		print("againnnnnnnnnnnnnnnnnnnn");
		buyConformBox.SetActive(false);
		
	}
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	
}
