/*
 * Routes each mouse press on a UI object to an action chosen by that object's name. Unity calls
 * OnMouseDown, which tests the name against every handled button and then plays a click sound,
 * opens or hides panels, toggles settings, starts purchases or changes scene. The tests are
 * separate ifs, not one chain, so the name alone decides which block runs. Scene changes that
 * should let the click sound start first are deferred with Invoke to the small methods at the end,
 * found by string name. Shared state lives in static fields here and in other classes, such as
 * clickBtName and PopUpNavigator.isContinuedGame.
 */
using UnityEngine;
using System;


using Parse;
public class onMouseDownFun : MonoBehaviour {
	
	/// <summary>
	/// Holds the name of the booster slot whose Plus button was pressed; ShowBooster passes it to
	/// BoosterPanel and then clears it to empty.
	/// </summary>
	public static string clickBtName=string.Empty;
	public static string b_note=string.Empty;
	
	GameObject LevelstartBoard;
	
	/// <summary>
	/// Set true by the endgame button just before PopUpNavigator.OkClicked is called.
	/// </summary>
	public static bool EndCLick=false;
	
	public static bool NextLevelReached=false;
	public static bool LevelCompleted=false;
	[SerializeField]int index;
	
	void ShowBooster()
	{
		BoosterPanel.obj.DisplayBooster(clickBtName);
		clickBtName=string.Empty;
	}
	void Awake()
	{
		// Unity's bool conversion is false for a null or destroyed object, so the fade is cleared
		// only when a FadeImage exists.
		if(FadeImage.Instance){
			FadeImage.Instance.SetFade(false);
		}
	}
	
	void OnMouseDown()
	{
		if(gameObject.name == "likeBtnLevelCom"){
			FBMainMenu.LikeONFB();
			InitializeParseUser.storeAnlyticsData("LIke");
		}
		if (gameObject.name == "freeLivesClaim") {
			
			GameConfigs2015.cliamNow();
		}
		if (gameObject.name == "freeLivesDownload") {
			GameConfigs2015.downLoadNewGame ();
			// Both tweens wait 2 s, then over 0.2 s the download button shrinks to nothing and the
			// claim button grows to 0.7, swapping which one is visible.
			iTween.ScaleTo(freeLivesPopup.obj.downloadBtn,iTween.Hash("x",0f,"y",0f,"time",0.2f,"delay",2f,"easetype",iTween.EaseType.linear));
			iTween.ScaleTo(freeLivesPopup.obj.claimBtn,iTween.Hash("x",0.7f,"y",0.7f,"time",0.2f,"delay",2f,"easetype",iTween.EaseType.linear));
		}
		if (gameObject.name == "freeLivesBtn") {
			// An empty currenGame means there is nothing to claim, so a toast is shown instead of
			// the popup.
			if(GameConfigs2015.currenGame != string.Empty)
				freeLivesPopup.obj.showFreeLivesBG();
			else
				gameConfigs.mee.jarToast("No games to claim");
		}
		if (gameObject.name == "freeLifesCloseBtn") {
			
			freeLivesPopup.obj.hideFreeLivesBG();
		}
		if(gameObject.name == "guestPlay")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			// The scene load runs 0.3 s later in menuPlayClick, after the click clip has been
			// started.
			Invoke("menuPlayClick", 0.3f);
		}
		if(gameObject.name=="Leaderboard")
		{
			GSConfig.ShowLeaderBoard();
			
		}
		if(gameObject.name=="Achievement")
		{
			GSConfig.ShowAchievements();
			
		}
		if(gameObject.name=="ExtiYes")
		{
			// This is to quit the game
			Application.Quit();
			
		}
		if(gameObject.name=="ExitNo" || gameObject.name=="exitClose"){
			ExitPage.Obj.HideExitPage();
			
		}
		if(gameObject.name=="Exit_Invite")
		{
			FBMainMenu.Instance.InviteFriendsOnExitPage();
			
		}
		if(gameObject.name == "FBpopup_close")
		{
			loadState.FBBeatPopOpen = false;
			Application.LoadLevel("levelSelection");
		}
		if(gameObject.name == "testBtn"){

			TargetBoard.obj.showWantLivesPop();
		}
		if(gameObject.name=="unlimitedLifesCloseBtn") {

			menuPageNSR.obj.hideWantLivesPop();
		}
		if(gameObject.name == "wantLifesCloseBtn"){

			TargetBoard.obj.hideWantLivesPop();
		}
		
		if(gameObject.name=="homeBtn")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			Loading.levelName="newmenu";
			
			// Loading.levelName names the scene to reach and the ValtanexLoading scene is loaded
			// first; several handlers below use the same pair.
			Application.LoadLevel("ValtanexLoading");
			
		}
		if(gameObject.name=="playBtn")
		{
			print ("menu Play Button");
			RPlayer.obj.PlaySource5Clip(0,1000);
				Invoke("menuPlayClick",0.3f);
			
			
		}
		
		// StartsWith is case sensitive, so the lower-case buy_ names further down do not enter
		// this block.
		if(gameObject.name.StartsWith("Buy")){
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			// The last character picks the SKU: "Buy3" gives '3', then 3 - 1 = 2, so allSkus[2] is
			// bought; only names ending in a digit parse, and only digits 1 to 9 give a usable
			// index. This local index is separate from the serialized index field.
			int index = (int.Parse(gameObject.name.ToCharArray()[gameObject.name.Length-1].ToString()))-1;
			
			GoogleIAB.purchaseProduct (InAppPurchaseManager.allSkus [index]);
		}
		
		if(gameObject.name == "Setting_PromoBT"){
			gameConfigs.mee.usePromoCode("Enter Promo Code to Get 275 Coins Free, worth $9.99","PROMO2015");
			
		}
		
		// Every handler above this line runs even while the Facebook popup is open; every handler
		// below is skipped until FBMainMenu.IsFBPopupOpened is false again.
		if(FBMainMenu.IsFBPopupOpened) return;
		
		if(gameObject.name == "Menu_Play"){
			RPlayer.obj.PlayClip(0,1000);
			
			Menu.obj.CloudAnim();
		}
		if(gameObject.name == "nextBtnLevelCom"){
			RPlayer.obj.PlaySource5Clip(0, 1000);
			if(SliderControlHorizontal.mee){
				SliderControlHorizontal.mee.HideMe();
			}
			if(FadeImage.Instance)
			{
				FadeImage.Instance.SetFade(true);	
			}
			print ("nextBtnLevelCom clicked::"+levelCompleteScriptNSR.obj.showFBCompareScreen);
			// When the comparison screen is due, levelCompleteScriptNSR shows the Facebook popup
			// and no scene is loaded here; otherwise the player goes to level selection through
			// the loading scene.
			if(levelCompleteScriptNSR.obj.showFBCompareScreen){
				
				levelCompleteScriptNSR.obj.ShowFBpopup ();
			}
			else{
				
				Loading.levelName = "LevelSelection";
				Application.LoadLevel("ValtanexLoading");
				
			}
		}
		if(gameObject.name == "levelComClose"){
			RPlayer.obj.PlaySource5Clip(0, 1000);
			
			Loading.levelName = "LevelSelection";
			Application.LoadLevel("ValtanexLoading");
			
		}
		
		
		
		if(gameObject.name=="endgame")
		{
			EndCLick=true;
			PopUpNavigator.obj.OkClicked();
		}
		if(gameObject.name=="keepmoving")
		{
			// This flag is read by the PUR_Close handler, which clears it and reopens the previous
			// popup.
			PopUpNavigator.isContinuedGame=true;
			PopUpNavigator.obj.KeepPlayingClicked();
		}
		if(gameObject.name=="Time_keepmoving")
		{
			PopUpNavigator.isContinuedGame=true;
			PopUpNavigator.obj.TimekeepPlayin();
		}
		if(gameObject.name=="LF_Replay")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			// The replay itself happens 0.2 s later in replayBtnClick.
			Invoke("replayBtnClick",.2f);
			
		}
		if(gameObject.name=="LC_Close"){
			RPlayer.obj.PlaySource5Clip(0,1000);
			if(SliderControlHorizontal.mee){
				SliderControlHorizontal.mee.HideMe();
			}
			if(FadeImage.Instance)
			{
				FadeImage.Instance.SetFade(true);	
			}
			
				// Unlike the next-level button, this loads LevelSelection directly, not through
				// the loading scene.
				Application.LoadLevel("LevelSelection");
				
		}
		if(gameObject.name == "Exit"){
			RPlayer.obj.PlaySource5Clip(0,1000);
			QuitBoard.obj.ShowQuitBoard();
			// The pause is undone by HomeBT, Quit_No and Quit_Yes, each of which hides the quit
			// board and sets gamePaused back to false.
			GameManager.gamePaused=true;
		}
		if(gameObject.name=="LF_Close")
		{
			print("LF_Close clicked");
			RPlayer.obj.PlaySource5Clip(0,1000);
			Invoke("LFCloseClick",.2f);
			
		}
		if(gameObject.name=="TR_Play")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			Invoke("playBtnClick",.2f);
			
		}
		if(gameObject.name=="TR_Close")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			TargetBoard.obj.HideTarget();
		}
		
		
		// These names map straight to coin amounts, e.g. buy_4.99 adds 135 and buy_99.99 adds
		// 3175; only one branch of the chain can match.
		if(gameObject.name=="buy_0.99")
		{
			StoreManager.AddCoins(25);
		}else if(gameObject.name=="buy_4.99")
		{
			StoreManager.AddCoins(135);
		}else if(gameObject.name=="buy_9.99")
		{
			StoreManager.AddCoins(275);
		}else if(gameObject.name=="buy_19.99")
		{
			StoreManager.AddCoins(575);
		}else if(gameObject.name=="buy_49.99")
		{
			StoreManager.AddCoins(1475);
		}else if(gameObject.name=="buy_99.99")
		{
			StoreManager.AddCoins(3175);
		}
		if(gameObject.name=="PUR_Close")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			PopUpNavigator.obj.HidePurchases();
			
			// Only after a keep-playing button has set isContinuedGame is the flag cleared and the
			// earlier popup shown again.
			if(PopUpNavigator.isContinuedGame)
			{
				PopUpNavigator.isContinuedGame=false;
				PopUpNavigator.obj.ShowPrevPopup();
			}
			
		}
		if(gameObject.name=="LS_PUR_Close")
		{
			print ("BuyPurchase close");
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			// Scales the close button to zero over 0.3 s with an ease-in-back curve while the
			// store page is hidden.
			iTween.ScaleTo(GameObject.Find("LS_PUR_Close"),iTween.Hash("x",0f,"y",0f,"time",0.3,"delay",0,"easetype",iTween.EaseType.easeInBack));
			
			TargetBoard.obj.HideStorepage();
			
			StorePageAnim.obj.HideButtonAnim();
		}
		if(gameObject.name=="Plus")
		{
			print("Plus button clicked");
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			// The booster slot is identified by the Plus button's parent object name.
			clickBtName=gameObject.transform.parent.gameObject.name;
			
			BoosterPanel.obj.DisplayBooster(clickBtName);
		}
		
		if(gameObject.name == "SPClose"){
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			BoosterPanel.obj.HideSelectBooster();
		}
		if(gameObject.name == "BPClose"){
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			BoosterPanel.obj.HidePanel(false, false);
		}
		
		if(gameObject.name=="BOOSTER_BUY")
		{
			print ("GOT IN BUY....");
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			BoosterPanel.obj.PurchaseBooster();
		}
		
		if(gameObject.name == "Target_Play"){
			
			
		}
		if(gameObject.name == "SpinWheelBtn")
		{
			RPlayer.obj.PlayClip(0,1000);
			SpinWheelAnim.obj.ShowSpinWheel();
		}
		if(gameObject.name=="Spin_Close")
		{
			SpinWheelAnim.obj.HideSpinWheel();
			RPlayer.obj.PlaySource5Clip(0,1000);
		}
		
		if (gameObject.name == "Spin_Plus") {
			// The bet moves by betIncrement only while Spinit.raisemoney is set and spincount is
			// not zero; otherwise the press has no effect.
			if(Spinit.raisemoney && Spinit.spincount!=0) Spinit.betAmount += Spinit.betIncrement;
		}
		if (gameObject.name == "Spin_Minus") {
			if(Spinit.raisemoney && Spinit.spincount!=0)Spinit.betAmount -= Spinit.betIncrement;
		}

		if(gameObject.name == "scoreBG"){
			RPlayer.obj.PlaySource5Clip(0,1000);
			// The first tween shrinks the score panel to 0.5 in 0.1 s, and the second starts at
			// 0.11 s, just after it ends, to spring back to 0.7 before the store page opens.
			iTween.ScaleTo(GameObject.Find("scoreBG"),
			               iTween.Hash("x",0.5f,"y",0.5f,"time",0.1,"delay",0,"easetype","linear"));
			iTween.ScaleTo(GameObject.Find("scoreBG"),
			               iTween.Hash("x",0.7f,"y",0.7f,"time",2,"delay",0.11,"easetype",iTween.EaseType.easeOutElastic));
			TargetBoard.obj.ShowStorepage();
			StorePageAnim.obj.ShowButtonAnim();
		}
		
		if(gameObject.name=="LifeBG")
		{
			print("------LifeBG");
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			TargetBoard.obj.ShowLifespage();
		}
		
		
		
		if(gameObject.name == "lvlArrowBtn"){
			RPlayer.obj.PlaySource5Clip(0,1000);
			arrowOptionsPage.obj.arrowClickEvent();
		}
	
		if(gameObject.name=="Setting_Btn")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			arrowOptionsPage.obj.arrowCloseEvent();
			SettingPageAnim.obj.ShowSettingPage();
		}
		
		if(gameObject.name=="Setting_Close")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			SettingPageAnim.obj.HideSettingPage();
			TargetBoard.obj.HideBlackImage(1.1f);
		}
		
		if(gameObject.name=="Setting_HomeBT")
		{
			arrowOptionsPage.obj.arrowCloseEvent();
			RPlayer.obj.PlaySource5Clip(0,1000);
			SettingPageAnim.obj.HideSettingPage();
			helpPage.obj.showHelpScreen();
		}
		if(gameObject.name=="About_Btn")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			arrowOptionsPage.obj.arrowCloseEvent();
			SettingPageAnim.obj.HideSettingPage();
			AboutPage.obj.ShowAboutPage();

		}
		// A component's name returns its GameObject's name, so this test matches the same thing as
		// the others.
		if(name== "About_Close")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			AboutPage.obj.HideAboutPage();
		}
		if(gameObject.name=="HomeBT")
		{
			QuitBoard.obj.HideQuitBoard();
			GameManager.gamePaused=false;
			if(FadeImage.Instance)
			{
				FadeImage.Instance.SetFade(true);	
			}
			
			Application.LoadLevel("Menu");
		}
		if(gameObject.name == "Quit_No"){
			QuitBoard.obj.HideQuitBoard();
			GameManager.gamePaused=false;
		}
		if(gameObject.name == "Quit_Yes"){
			QuitBoard.obj.HideQuitBoard();
			GameManager.gamePaused=false;
			
			// Quitting from level selection returns to the menu at no cost; quitting from any
			// other scene goes to level selection and takes a life through CountTimer.
			if(Application.loadedLevelName=="LevelSelection")
			{
				if(FadeImage.Instance)
				{
					FadeImage.Instance.SetFade(true);	
				}
				
				Application.LoadLevel("Menu");
			}else
			{
				
				if(FadeImage.Instance)
				{
					FadeImage.Instance.SetFade(true);	
					
				}
				Application.LoadLevel("LevelSelection");
				
				CountTimer.Instance.DecreaseLive();
			}
			
			
			
			
		}
		if(gameObject.name == "Sound_On"){
			// Each sound or music button shows the current state, so pressing an On button turns
			// that setting off and pressing an Off button turns it on.
			TargetBoard.obj.SoundOff ();
		}
	
		if(gameObject.name == "Sound_Off"){
			TargetBoard.obj.SoundOn ();
		}
		if(gameObject.name == "Music_On"){
			TargetBoard.obj.MusicOff ();
		}
		if(gameObject.name == "Music_Off"){
			TargetBoard.obj.MusicOn ();
		}
		if(gameObject.name=="notification_On")
		{
			
			// Turning notifications off stores 0 locally and writes "off" to the Parse user's
			// pnid, while turning them on stores 1 and writes the push tag; SaveAsync is started
			// and not waited on.
			PlayerPrefs.SetInt("notificationValue",0);
			SettingPageAnim.obj.notificationOffBtn.SetActive(true);
			SettingPageAnim.obj.notificationOnBtn.SetActive(false);
			
			ParseUser.CurrentUser["pnid"]="off";
			ParseUser.CurrentUser.SaveAsync();
		}
		if(gameObject.name == "notification_Off")
		{
			PlayerPrefs.SetInt("notificationValue",1);
			SettingPageAnim.obj.notificationOnBtn.SetActive(true);
			SettingPageAnim.obj.notificationOffBtn.SetActive(false);
			
			ParseUser.CurrentUser["pnid"]=PushNotificationsAndroid.myPushTag;
			ParseUser.CurrentUser.SaveAsync();
		}
		if(gameObject.name == "hints_On")
		{
			// Hints follow the same pattern: 0 when turned off, 1 when turned on, with the two
			// buttons swapped.
			PlayerPrefs.SetInt("hintsValue",0);
			SettingPageAnim.obj.hintsOffBtn.SetActive(true);
			SettingPageAnim.obj.hintsOnBtn.SetActive(false);
		}

		if(gameObject.name == "hints_Off")
		{
			PlayerPrefs.SetInt("hintsValue", 1);
			SettingPageAnim.obj.hintsOnBtn.SetActive(true);
			SettingPageAnim.obj.hintsOffBtn.SetActive(false);
		}

/** SOUND MUSIC IN GAME **/
		
		if(gameObject.name == "ingameSoundOn")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			print ("ingamesoundonClick");
			PopUpNavigator.obj.SoundOff();
		}
		
		if(gameObject.name == "ingameSoundOff")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			print ("ingamesoundoffClick");
			PopUpNavigator.obj.SoundOn();
		}
		
		if(gameObject.name == "ingameMusinOn")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			print ("ingamemusiconClick");
			PopUpNavigator.obj.MusicOff();
		}
		
		if(gameObject.name == "ingameMusicoff")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			
			print ("ingamemusicoffClick");
			PopUpNavigator.obj.MusicOn();
		}
		
		
		/*****************	For Booster Page Next ****/
		
		if(gameObject.name =="Boo_Conf_Yes")
		{
			Extrapack_btns.ConformPurchasesBooster();
		}
		
		if(gameObject.name =="Boo_Conf_No")
		{
			// Declining clears the pending booster choices before the confirmation is hidden.
			Extrapack_btns.ClearPurchases();
			BoosterStrip.obj.HidePurchaseConform();
		}
		
		
		/*****************	For Target Page Next ****/
		
		if(gameObject.name == "targetOkBtn"){
			
			print("targetOkBtnClicked");
			
			RPlayer.obj.PlaySource5Clip(0,1000);
			WinningConditions.obj.callHideHintTarget();
		}

		if(gameObject.name == "arrowBtn"){
			RPlayer.obj.PlaySource5Clip(0,1000);
			// The power selection is reset before the level-finish check, so it is cleared even
			// when the arrow popup is not opened.
			Extrapack_btns.selectedPowerIs = "None";
			Extrapack_btns.clearSelections ();
			if(WinningConditions.islevelfinish) return;
			PopUpNavigator.obj.arrowClick();
		}
		if(gameObject.name=="soundOnBtn")
		{
			PopUpNavigator.obj.SoundOff();
		}
		if(gameObject.name=="soundOffBtn")
		{
			PopUpNavigator.obj.SoundOn();
		}
		if(gameObject.name=="musicOnBtn")
		{
			PopUpNavigator.obj.MusicOff();
		}
		if(gameObject.name=="musicOffBtn")
		{
			PopUpNavigator.obj.MusicOn();
		}
		if(gameObject.name == "exitBtn")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			PopUpNavigator.obj.exitClick();
		}
		if(gameObject.name == "quitGameNo")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			PopUpNavigator.obj.quitGameNoClick();
		}
		if(gameObject.name == "quitGameYes")
		{
			RPlayer.obj.PlaySource5Clip(0,1000);
			PopUpNavigator.obj.quitGameYesClick();
			// Confirming the in-game quit costs a life, as Quit_Yes does outside level selection.
			CountTimer.Instance.DecreaseLive();
		}
		
		if (gameObject.name == "storySkipBtn") {
			RPlayer.obj.PlaySource5Clip(0,1000);
			// Same press bounce as scoreBG, here from 1 to 1.2; skipButton runs 0.4 s later, after
			// the elastic tween has begun.
			iTween.ScaleTo(GameObject.Find("storySkipBtn").gameObject, 
			               iTween.Hash("x",1,"y",1,"time",0.1,"delay",0,"easetype","linear"));
			iTween.ScaleTo(GameObject.Find("storySkipBtn").gameObject, 
			               iTween.Hash("x",1.2f,"y",1.2f,"time",1,"delay",0.11,"easetype",iTween.EaseType.easeOutElastic));
			
			Invoke("skipButton", 0.4f);
		}
		if (gameObject.name == "helpNxtBtn") {
			RPlayer.obj.PlaySource5Clip(0,1000);
			helpPage.obj.helpNext();
		}
		if(gameObject.name == "helpClose"){
			RPlayer.obj.PlaySource5Clip(0,1000);
			helpPage.obj.hideHelpScreen();
		}
	
	}
	
	/// <summary>
	/// Goes to newmenu through the loading scene, the same route as homeBtn.
	/// </summary>
	void skipButton(){
		Loading.levelName = "newmenu";
		Application.LoadLevel("ValtanexLoading");
	}
	
	
	/// <summary>
	/// Reloads board column data with 1, then replays only if the stored GameLifes count is above
	/// 0; PlayerPrefs.GetInt returns 0 for a missing key, so with no saved lives the player goes to
	/// level selection.
	/// </summary>
	void replayBtnClick()
	{
		if(SliderControlHorizontal.mee){
			SliderControlHorizontal.mee.HideMe();
		}
		MironoLevelParserXML.getMyBoardColumnsData(1);
		if(PlayerPrefs.GetInt("GameLifes")>0){
			if(FadeImage.Instance)
			{
				FadeImage.Instance.SetFade(true);	
			}
		
		Application.LoadLevel("InGame");
		}else
		{
			if(FadeImage.Instance)
			{
				FadeImage.Instance.SetFade(true);	
			}
			Application.LoadLevel("LevelSelection");
		}
		
	}
	void LFCloseClick()
	{
		
		if(SliderControlHorizontal.mee){
			SliderControlHorizontal.mee.HideMe();
		}
		if(FadeImage.Instance)
		{
			FadeImage.Instance.SetFade(true);	
		}
		
		Application.LoadLevel("LevelSelection");
	}
	/// <summary>
	/// Starts the level through the loading scene, then looks up the player's saved best score for
	/// the current level: for level 12 the key is "level12". The score is first reset to 0 and read
	/// from Parse only when logged in to Facebook with a user holding that key; int.TryParse leaves
	/// 0 if the stored value is not an integer.
	/// </summary>
	void playBtnClick()
	{

		if(SliderControlHorizontal.mee){
			SliderControlHorizontal.mee.HideMe();
		}
		if(FadeImage.Instance)
		{
			FadeImage.Instance.SetFade(true);	
			
		}
		Loading.levelName = "InGame";
		Application.LoadLevel("ValtanexLoading");
		
		//reset the player curState ongame loading
		
		SliderControlHorizontal.CurrentPlayerLevelBestScore = 0;
		
		string sKey = "level" + MironoLevelParserXML.currentLevel;
		
		if(FB.IsLoggedIn && ParseUser.CurrentUser != null && ParseUser.CurrentUser.ContainsKey(sKey)){
			int.TryParse (ParseUser.CurrentUser[sKey].ToString (), out SliderControlHorizontal.CurrentPlayerLevelBestScore);
		}
		
	}

	/// <summary>
	/// Called by Invoke from guestPlay and playBtn; goes to level selection through the loading
	/// scene.
	/// </summary>
	void menuPlayClick(){
		
		print ("------- menuPlayClick");
		
		Loading.levelName = "LevelSelection";
		Application.LoadLevel("ValtanexLoading");
		
	}
	
}
