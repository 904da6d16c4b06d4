using UnityEngine;

// The level-select screen's target board (the chosen level's moves, target score and boosters)
// and the popups opened over the level map: black backdrop, store, lives, purchase done, want
// lives, and the sound and music switches of the settings page.
public class TargetBoard : MonoBehaviour {

	public static TargetBoard obj;

	public int LevelNo;
	// True while the target board or a popup is open over the level map.
	public bool IsLevelOpened;

	public GameObject blackImage;
	public GameObject targetPage;
	public TextMesh levelText;
	public TextMesh movesText;
	public TextMesh targetText;

	public GameObject Booster1_plustext;
	public GameObject Booster2_plustext;
	public GameObject Booster3_plustext;
	public GameObject BS_PlusImg1;
	public GameObject BS_PlusImg2;
	public GameObject BS_PlusImg3;

	public GameObject storePage;
	public GameObject purchaseDonePage;
	public GameObject wantLivesPop;

	void Awake ()
	{
		obj = this;
		blackImage.SetActive (false);
		targetPage.transform.localScale = Vector3.zero;
		storePage.transform.localScale = Vector3.zero;
		purchaseDonePage.transform.localScale = Vector3.zero;
		wantLivesPop.transform.localScale = Vector3.zero;
	}

	// SettingPageAnim shows the saved on state only; the off state is applied here, as PopUpNavigator does in the game.
	void Start ()
	{
		if (!SETTINGUTILS.sound)
			SoundOff ();
		if (!SETTINGUTILS.music)
			MusicOff ();
	}

	public void ShowBlackImage ()
	{
		CancelInvoke ("HideBlack");
		CancelInvoke ("BlackOff");
		blackImage.SetActive (true);
		iTween.FadeTo (blackImage, iTween.Hash ("alpha", 0.7f, "time", 0.3f, "easetype", "easeincubic"));
	}

	public void HideBlackImage ()
	{
		iTween.FadeTo (blackImage, iTween.Hash ("alpha", 0, "time", 0.3f, "easetype", "easeincubic"));
		Invoke ("BlackOff", 0.3f);
	}

	public void HideBlackImage (float delay)
	{
		Invoke ("HideBlack", delay);
	}

	void HideBlack ()
	{
		HideBlackImage ();
	}

	void BlackOff ()
	{
		blackImage.SetActive (false);
	}

	public void ShowElements (int level)
	{
		IsLevelOpened = true;
		LevelNo = level;
		LoadThisLevel.lvlnum = level;
		// Fills MironoLevelParserXML.currentLevelVo with this level's data.
		MironoLevelParserXML.getMyBoardColumnsData (level);

		levelText.text = "Level " + level;
		movesText.text = MironoLevelParserXML.currentLevelVo.moves.ToString ();
		targetText.text = MironoLevelParserXML.currentLevelVo.score.ToString ();

		// UI slot 2 shows booster 3 (HR_Power) and slot 3 booster 2 (VR_Power), as in BoosterPanel.
		ShowBoosterCount (BS_PlusImg1, Booster1_plustext, StoreManager.GET_BOOSTER1_SAVED ());
		ShowBoosterCount (BS_PlusImg2, Booster2_plustext, StoreManager.GET_BOOSTER3_SAVED ());
		ShowBoosterCount (BS_PlusImg3, Booster3_plustext, StoreManager.GET_BOOSTER2_SAVED ());

		ShowBlackImage ();
		iTween.ScaleTo (targetPage, iTween.Hash ("x", 0.8f, "y", 0.8f, "time", 0.1f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (targetPage, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (targetPage, iTween.Hash ("alpha", 1, "time", 0.2f, "delay", 0.2f, "easetype", "easeincubic"));

		// The friends' scores for this level, shown under the board (hidden again on play or close).
		if (parseScoreLoaderScript.obj) {
			SliderControlHorizontal.ScoreScrollerY = -0.3f;
			parseScoreLoaderScript.obj.getAllScoresFromParse (level);
		}
	}

	void ShowBoosterCount (GameObject plusImg, GameObject plusText, int count)
	{
		plusImg.SetActive (count <= 0);
		plusText.SetActive (count > 0);
		plusText.GetComponent<TextMesh> ().text = count > 0 ? count.ToString () : string.Empty;
	}

	public void HideTarget ()
	{
		IsLevelOpened = false;
		if (SliderControlHorizontal.mee) {
			SliderControlHorizontal.mee.HideMe ();
		}
		iTween.ScaleTo (targetPage, iTween.Hash ("x", 0f, "y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (targetPage, iTween.Hash ("alpha", 0, "time", 0.2f, "delay", 0.3f, "easetype", "easeincubic"));
		HideBlackImage ();
	}

	public void ShowStorepage ()
	{
		IsLevelOpened = true;
		ShowBlackImage ();
		iTween.ScaleTo (storePage, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (storePage, iTween.Hash ("alpha", 1, "time", 0.2f, "delay", 0.1f, "easetype", "easeincubic"));
	}

	public void HideStorepage ()
	{
		IsLevelOpened = false;
		iTween.ScaleTo (storePage, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "delay", 0.6f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (storePage, iTween.Hash ("alpha", 0, "time", 0.2f, "delay", 0.8f, "easetype", "easeincubic"));
		HideBlackImage (1f);
	}

	// The get-more-lives page; GetMoreLifeAnim picks its heart picture by the lives left.
	public void ShowLifespage ()
	{
		Buttonlives.obj.callShowLIfePage ();
	}

	public void ShowPurchaseDonePage ()
	{
		iTween.ScaleTo (purchaseDonePage, iTween.Hash ("x", 1, "y", 1, "time", 1f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (purchaseDonePage, iTween.Hash ("alpha", 1, "time", 0.2f, "easetype", "easeincubic"));
		Invoke ("HidePurchaseDonePage", 1.5f);
	}

	void HidePurchaseDonePage ()
	{
		iTween.ScaleTo (purchaseDonePage, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (purchaseDonePage, iTween.Hash ("alpha", 0, "time", 0.2f, "delay", 0.2f, "easetype", "easeincubic"));
	}

	public void showWantLivesPop ()
	{
		IsLevelOpened = true;
		ShowBlackImage ();
		iTween.ScaleTo (wantLivesPop, iTween.Hash ("x", 1, "y", 1, "time", 1.5f, "delay", 0.3f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.FadeTo (wantLivesPop, iTween.Hash ("alpha", 1, "time", 0.2f, "delay", 0.2f, "easetype", "easeincubic"));
	}

	public void hideWantLivesPop ()
	{
		IsLevelOpened = false;
		loadState.freeLivePopOpen = false;
		iTween.ScaleTo (wantLivesPop, iTween.Hash ("x", 0f, "y", 0f, "time", 0.4f, "easetype", iTween.EaseType.easeInBack));
		iTween.FadeTo (wantLivesPop, iTween.Hash ("alpha", 0, "time", 0.2f, "delay", 0.2f, "easetype", "easeincubic"));
		HideBlackImage (0.4f);
	}

	// The settings page's switches, as PopUpNavigator's do in the game: save, apply, swap buttons.
	public void SoundOn ()
	{
		SETTINGUTILS.sound = true;
		SETTINGUTILS.saveSoundKey ();
		RPlayer.obj.EnableSounds ();
		SettingPageAnim.obj.soundOnBtn.SetActive (true);
		SettingPageAnim.obj.soundOffBtn.SetActive (false);
	}

	public void SoundOff ()
	{
		SETTINGUTILS.sound = false;
		SETTINGUTILS.saveSoundKey ();
		RPlayer.obj.DisableSounds ();
		SettingPageAnim.obj.soundOnBtn.SetActive (false);
		SettingPageAnim.obj.soundOffBtn.SetActive (true);
	}

	public void MusicOn ()
	{
		SETTINGUTILS.music = true;
		SETTINGUTILS.saveMusicKey ();
		RPlayer.obj.EnableMusic ();
		SettingPageAnim.obj.musicOnBtn.SetActive (true);
		SettingPageAnim.obj.musicOffBtn.SetActive (false);
	}

	public void MusicOff ()
	{
		SETTINGUTILS.music = false;
		SETTINGUTILS.saveMusicKey ();
		RPlayer.obj.DisableMusic ();
		SettingPageAnim.obj.musicOnBtn.SetActive (false);
		SettingPageAnim.obj.musicOffBtn.SetActive (true);
	}
}
