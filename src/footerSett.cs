/*
 * Drives an in-game footer menu and a quit confirmation popup, all through mouse clicks and iTween
 * animations. Update raycasts on each left click, and mouseControlDownPlains matches the hit
 * object's name to a button. It then plays a press animation and schedules the real action with
 * Invoke. footerSettBool records whether the footer is collapsed, and footerSettBtnFun flips it on
 * every call. The popup and footer background are looked up by name on every use, so renaming
 * those scene objects breaks them.
 */
using UnityEngine;

public class footerSett : MonoBehaviour {

	public GameObject footerMenuBtn;
	public GameObject footerSettBtn;
	public GameObject footerMusicBtn;
	public GameObject footerSoundBtn;
	/// <summary>
	/// Reused on each click; only the values from the latest raycast matter.
	/// </summary>
	RaycastHit  hit = new RaycastHit ();
	Ray ray =new Ray ();
	/// <summary>
	/// True while the footer buttons are collapsed, so the next footerSettBtnFun call expands them.
	/// </summary>
	bool footerSettBool = true;

	// Use this for initialization
	void Start () {
		// Fades the quit popup to alpha 0 almost at once, so it starts invisible even though it is
		// still in the scene.
		iTween.FadeTo (GameObject.Find ("DoYouWantToQuit").gameObject,  iTween.Hash ("alpha", 0, "time", 0.002, "delay", 0.01, "easetype", "easeincubic" ));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			mouseControlDownPlains();
		}
	}
	void menuBtnFun(){
		showMyDoYouWantToQuotPopup();
	}
	/// <summary>
	/// Moves the popup to its on-screen local position and scales it up to 1 with an elastic ease
	/// over 1.5 s. It fades in during the same 0.1 to 0.3 s window.
	/// </summary>
	void showMyDoYouWantToQuotPopup(){
		iTween.MoveTo (GameObject.Find ("DoYouWantToQuit").gameObject,  iTween.Hash ("x", -0.2206554, "y", -0.09075546, "time", 0.1, "delay", 0, "easetype", "easeOutBack", "isLocal", true   ));
		iTween.ScaleTo (GameObject.Find ("DoYouWantToQuit").gameObject,  iTween.Hash("x",1, "y", 1, "time", 1.5f , "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (GameObject.Find ("DoYouWantToQuit").gameObject,  iTween.Hash ("alpha", 1, "time", 0.2, "delay", 0.1, "easetype", "easeincubic"   ));
	}
	void gameQuitYes(){
		// Loading.levelName is set before the Loading scene loads, so the Loading scene knows
		// which scene to go to next.
		Loading.levelName = "newmenu";
		Application.LoadLevel("Loading");
	}
	void gameQuitNo(){
		// The fade runs from 0.1 to 0.4 s. The move off screen and the shrink to 0.8057045 both
		// wait until 0.4 s, so the popup is already invisible when it jumps away.
		iTween.FadeTo (GameObject.Find ("DoYouWantToQuit").gameObject,  iTween.Hash ("alpha", 0, "time", 0.3, "delay", 0.1, "easetype", "easeincubic"   ));
		iTween.MoveTo (GameObject.Find ("DoYouWantToQuit").gameObject,  iTween.Hash ("y", 165.0785, "time", 0.1, "delay", 0.4, "easetype", "easeOutBack", "isLocal", true   ));
		iTween.ScaleTo (GameObject.Find ("DoYouWantToQuit").gameObject,  iTween.Hash ("x", 0.8057045f, "y", 0.8057045f, "time", 0.1f , "delay", 0.4, "easetype", iTween.EaseType.easeOutElastic));
	}
	public void mouseControlDownPlains() 
	{
		ray =Camera.main.ScreenPointToRay(Input.mousePosition);
		// Only colliders within 100 units are hit. The name checks below are separate ifs, but
		// each tests a different name, so at most one of them runs per click.
		if (Physics.Raycast(ray,out hit, 100))
		{
			if(hit.transform.name == "exitBtn" )
			{
				print ("22222222222222222");
				iTween.ScaleTo (footerMenuBtn, iTween.Hash("x",1.7f, "y", 1.7f, "time", 0.1, "delay", 0, "easetype", "linear"));
				iTween.ScaleTo (footerMenuBtn, iTween.Hash("x",2f, "y", 2f, "time", 2, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));
				// Both calls are Invoke calls found by method name string, so renaming either
				// method silently stops them from running. After 0.4 s the quit popup appears and
				// the footer state toggles.
				Invoke ("menuBtnFun",0.4f);
				Invoke ("footerSettBtnFun",0.4f);
			}
			if(hit.transform.name == "arrowBtn" )
			{
				print ("--- arrowBtn Clicked");
				iTween.ScaleTo (footerSettBtn, iTween.Hash("x",1.7f, "y", 1.7f, "time", 0.1, "delay", 0, "easetype", "linear"));
				iTween.ScaleTo (footerSettBtn, iTween.Hash("x",2f, "y", 2f, "time", 2, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));
				Invoke ("footerSettBtnFun",0.4f);
			}
			if(hit.transform.name == "musicOnBtn" )
			{
				iTween.ScaleTo (footerMusicBtn, iTween.Hash("x",1.7f, "y", 1.7f, "time", 0.1, "delay", 0, "easetype", "linear"));
				iTween.ScaleTo (footerMusicBtn, iTween.Hash("x",2f, "y", 2f, "time", 2, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));
			}
			if(hit.transform.name == "soundOnBtn" )
			{
				iTween.ScaleTo (footerSoundBtn, iTween.Hash("x",1.7f, "y", 1.7f, "time", 0.1, "delay", 0, "easetype", "linear"));
				iTween.ScaleTo (footerSoundBtn, iTween.Hash("x",2f, "y", 2f, "time", 2, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));
			}
			if(hit.transform.name == "quitGameYes" )
			{
				iTween.ScaleTo (GameObject.Find("quitGameYes").gameObject, iTween.Hash("x",2.912862f, "y", 2.912862f, "time", 0.1, "delay", 0, "easetype", "linear"));
				iTween.ScaleTo (GameObject.Find("quitGameYes").gameObject,iTween.Hash("x",3.446306f, "y", 3.446306f, "time", 2, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));
				Invoke ("gameQuitYes",0.5f);
				// The life is taken off at once, while the scene change waits 0.5 s for the press
				// animation.
				CountTimer.Instance.DecreaseLive();	
			}
			if(hit.transform.name == "quitGameNo" )
			{
				iTween.ScaleTo (GameObject.Find("quitGameNo").gameObject, iTween.Hash("x",2.912862f, "y", 2.912862f, "time", 0.1, "delay", 0, "easetype", "linear"));
				iTween.ScaleTo (GameObject.Find("quitGameNo").gameObject, iTween.Hash("x",3.446306f, "y", 3.446306f, "time", 2, "delay", 0.11, "easetype", iTween.EaseType.easeOutElastic));
				Invoke ("gameQuitNo",0.5f);
			}
		}
	}
	public void footerSettBtnFun(){
		print ("footer settings button");
		// Expanding slides the settings button to x -5.636868. It then pops the music, sound and
		// menu buttons in with delays of 0, 0.1 and 0.2 s, so they appear one after another.
		if (footerSettBool){
			print ("--- footerSettingsButton clicked to show all buttons");
			footerSettBool = false;
			iTween.MoveTo (footerSettBtn, iTween.Hash("x",-5.636868f, "time", 0.3, "delay", 0, "easetype", "linear"));
			iTween.ScaleTo (footerMusicBtn, iTween.Hash("x",2f, "y", 2, "time", 2, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (footerSoundBtn, iTween.Hash("x",2f, "y", 2, "time", 2, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
			iTween.ScaleTo (footerMenuBtn, iTween.Hash("x",2f, "y", 2, "time", 2, "delay", 0.2, "easetype", iTween.EaseType.easeOutElastic));
			iTween.FadeTo (footerMusicBtn, iTween.Hash ("alpha", 1, "time", 0.4, "delay", 0, "easetype", "easeincubic"   ));
			iTween.FadeTo (footerSoundBtn, iTween.Hash ("alpha", 1, "time", 0.4, "delay", 0.1, "easetype", "easeincubic"   ));
			iTween.FadeTo (footerMenuBtn, iTween.Hash ("alpha", 1, "time", 0.4, "delay", 0.2, "easetype", "easeincubic"   ));
			// A time of 0 snaps the background into view before it fades in.
			iTween.MoveTo (GameObject.Find ("footerTransparentBg").gameObject,  iTween.Hash ("y", -9.016418f, "time", 0, "delay", 0, "easetype", "linear"   ));
			iTween.FadeTo (GameObject.Find ("footerTransparentBg").gameObject,  iTween.Hash ("alpha", 1, "time", 0.4, "delay", 0.01, "easetype", "easeincubic"   ));
			
		}else{
			footerSettBool = true;
			// Collapsing fades the buttons out over 0.4 s and snaps them back to scale 1.7 at 0.4
			// s, so the next expand animates from the same size.
			iTween.MoveTo (this.gameObject, iTween.Hash("x",-13.24753f, "time", 0.3, "delay", 0.1, "easetype", "linear"));
			iTween.ScaleTo (footerMusicBtn, iTween.Hash("x",1.7f, "y", 1.7f, "time", 0.01, "delay", 0.4, "easetype", "easeincubic"));
			iTween.ScaleTo (footerSoundBtn, iTween.Hash("x",1.7f, "y", 1.7f, "time", 0.01, "delay", 0.4, "easetype", "easeincubic"));
			iTween.ScaleTo (footerMenuBtn, iTween.Hash("x",1.7f, "y", 1.7f, "time", 0.01, "delay", 0.4, "easetype", "easeincubic"));
			iTween.FadeTo (footerMusicBtn, iTween.Hash ("alpha", 0, "time", 0.4, "delay", 0.01, "easetype", "easeincubic"   ));
			iTween.FadeTo (footerSoundBtn, iTween.Hash ("alpha", 0, "time", 0.4, "delay", 0.01, "easetype", "easeincubic"   ));
			iTween.FadeTo (footerMenuBtn, iTween.Hash ("alpha", 0, "time", 0.4, "delay", 0.01, "easetype", "easeincubic"   ));
			iTween.FadeTo (GameObject.Find ("footerTransparentBg").gameObject,  iTween.Hash ("alpha", 0, "time", 0.4, "delay", 0, "easetype", "easeincubic"   ));
			// The 0.5 s delay waits for the 0.4 s fade to end before moving the background out of
			// view.
			iTween.MoveTo (GameObject.Find ("footerTransparentBg").gameObject,  iTween.Hash ("y", -346.9104f, "time", 0, "delay", 0.5, "easetype", "linear"   ));
			
		}
	}
	public void footerMenuBtnFun(){
		print ("footer menu button");
		
	}
	public void footerMusicBtnFun(){
		print ("footer music button");
		
	}
	public void footerSoundBtnFun(){
		print ("footer sound button");
	}
}
