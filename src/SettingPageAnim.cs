/*
 * Animates the settings panel in and out with iTween and sets its toggle buttons from stored
 * settings. Awake starts tweens that take every button, the title and the background to zero alpha
 * and scale, and picks the on or off image for sound, music, notifications and hints. Only then
 * does it publish itself in the static obj. ShowSettingPage darkens the scene through TargetBoard,
 * grows the background and title, and brings the buttons in one after another with delays spaced
 * 0.1 s apart. HideSettingPage runs the same items back to zero with their own delays and finishes
 * with the background.
 */
using UnityEngine;

public class SettingPageAnim : MonoBehaviour {

	public GameObject MuteBtn;
	public GameObject SoundBtn;
	public GameObject SettingBg;
	public GameObject CloseBtn;
	public GameObject NotificationBtn;
	public GameObject HintsBtn;
	public GameObject FbshareBtn;
	public GameObject HomeBtn;
	public GameObject promoBtn;
	public GameObject AboutBtn;
	public GameObject Hellp;
	public GameObject settingBG;
	/// <summary>
	/// Assigned at the very end of Awake, after the toggle images have been chosen.
	/// </summary>
	public static SettingPageAnim obj;
	public GameObject settingsTitle;
	public GameObject earnCoinsImg;

	//images
	public GameObject soundOnBtn;
	public GameObject soundOffBtn;
	public GameObject musicOnBtn;
	public GameObject musicOffBtn;
	public GameObject notificationOnBtn;
	public GameObject notificationOffBtn;
	public GameObject hintsOnBtn;
	public GameObject hintsOffBtn;
	// Use this for initialization
	void Awake () {
		// These tweens give no time, so they run for iTween's default length instead of applying
		// at once. Starting from zero alpha and scale is what lets ShowSettingPage grow each item
		// from nothing.
		iTween.FadeTo(SoundBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(MuteBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(NotificationBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(HintsBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.ScaleTo(SoundBtn,iTween.Hash("x",0,"y",0,"z",0,"islocal",true));
		iTween.ScaleTo(MuteBtn,iTween.Hash("x",0,"y",0,"z",0,"islocal",true));
		iTween.ScaleTo(NotificationBtn,iTween.Hash("x",0,"y",0,"z",0,"islocal",true));
		iTween.ScaleTo(HintsBtn,iTween.Hash("x",0,"y",0,"z",0,"islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",0,"y",0,"z",0,"islocal",true));

		iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(earnCoinsImg,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(HomeBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(promoBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(AboutBtn,iTween.Hash("alpha",0,"islocal",true));
		iTween.FadeTo(Hellp,iTween.Hash("alpha",0,"islocal",true));
		// The lower row items scale only on x and y and leave z alone, unlike the top buttons
		// above, which also zero z.
		iTween.ScaleTo(FbshareBtn,iTween.Hash("x",0,"y",0,"islocal",true));
		iTween.ScaleTo(earnCoinsImg,iTween.Hash("x",0,"y",0,"islocal",true));



		iTween.ScaleTo(HomeBtn,iTween.Hash("x",0,"y",0,"islocal",true));
		iTween.ScaleTo(promoBtn,iTween.Hash("x",0,"y",0,"islocal",true));
		iTween.ScaleTo(AboutBtn,iTween.Hash("x",0,"y",0,"islocal",true));
		iTween.ScaleTo(Hellp,iTween.Hash("x",0,"y",0,"islocal",true));

		// The background fades over 0.1 s but is not scaled here. ShowSettingPage sets its scale
		// to 0.8 before the elastic grow.
		iTween.FadeTo (settingBG,iTween.Hash("alpha",0,"time",0.1f));
		iTween.FadeTo (settingsTitle,iTween.Hash("alpha",0,"islocal",true));



		// Only a true flag switches images here. When sound or music is off, the on and off images
		// keep whatever state they already have.
		if (SETTINGUTILS.sound) {
			soundOnBtn.SetActive(true);
			soundOffBtn.SetActive(false);
		}
		if (SETTINGUTILS.music) {
			musicOnBtn.SetActive(true);
			musicOffBtn.SetActive(false);
		}
		// A missing key reads as 1, so notifications and hints show as on until a 0 is stored.
		if (PlayerPrefs.GetInt ("notificationValue", 1) == 1) {
			notificationOnBtn.SetActive(true);
			notificationOffBtn.SetActive(false);
		} else {
			notificationOnBtn.SetActive(false);
			notificationOffBtn.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("hintsValue", 1) == 1) {
			hintsOnBtn.SetActive(true);
			hintsOffBtn.SetActive(false);
		} else {
			hintsOnBtn.SetActive(false);
			hintsOffBtn.SetActive(true);
		}
		obj = this;
	}
	void Start()
	{
	}

	public void HideSettingPage()
	{
		// Items leave in roughly the reverse of their entry cascade. The top buttons go from 0.1
		// to 0.25 s, the close button is fastest with a 0.3 s easeInBack, and the lower row
		// follows from 0.2 to 0.4 s.
		iTween.ScaleTo(SoundBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.1,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(MuteBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.15,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(NotificationBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HintsBtn,iTween.Hash("x",0,"y",0,"z",0,"time",1,"delay",0.25,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",0,"y",0,"z",0,"time",0.3f,"delay",0.1,"easetype",iTween.EaseType.easeInBack,"islocal",true));

		iTween.ScaleTo(FbshareBtn,iTween.Hash("x",0,"y",0,"time",1,"delay",0.35,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(earnCoinsImg,iTween.Hash("x",0,"y",0,"time",1,"delay",0.35,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HomeBtn,iTween.Hash("x",0,"y",0,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(promoBtn,iTween.Hash("x",0,"y",0,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(AboutBtn,iTween.Hash("x",0,"y",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(Hellp,iTween.Hash("x",0,"y",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));

		iTween.FadeTo(SoundBtn,iTween.Hash("alpha",0,"time",1,"delay",0.1,"easetype","easeOutBack"));
		iTween.FadeTo(MuteBtn,iTween.Hash("alpha",0,"time",1,"delay",0.15,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(NotificationBtn,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HintsBtn,iTween.Hash("alpha",0,"time",1,"delay",0.25,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",0,"time",1,"delay",0.35,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(earnCoinsImg,iTween.Hash("alpha",0,"time",1,"delay",0.35,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HomeBtn,iTween.Hash("alpha",0,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(promoBtn,iTween.Hash("alpha",0,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(AboutBtn,iTween.Hash("alpha",0,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));

		// The title shrinks over 0.5 s and fades between 0.3 and 0.5 s. The background waits until
		// 0.5 s, shrinks until 1.0 s and fades from 0.8 s, so it is the last part to go.
		iTween.ScaleTo(settingsTitle,iTween.Hash("x",0f,"y",0f,"time",0.5,"easetype",iTween.EaseType.easeInBack));
		iTween.FadeTo (settingsTitle,iTween.Hash("alpha",0,"time",0.2,"delay",0.3f, "easetype","easeincubic"));

		iTween.ScaleTo (settingBG, iTween.Hash ("x",0f ,"y",0f,"time",0.5,"delay",0.5f,"easetype",iTween.EaseType.easeInBack));
		iTween.FadeTo (settingBG, iTween.Hash ("alpha", 0, "time", 0.2, "delay", 0.8f, "easetype", "easeincubic"));
	}

	/// <summary>
	/// Reverses the ShowBlackImage call that ShowSettingPage makes on TargetBoard's shared
	/// instance.
	/// </summary>
	void AfterAnim()
	{
		TargetBoard.obj.HideBlackImage ();
	}
	public void ShowSettingPage()
	{
		// Darkens the scene behind the panel through the static TargetBoard.obj, which must
		// already be set when this runs.
		TargetBoard.obj.ShowBlackImage ();

		// The 0.1 s linear scale to 0.8 gives the background a starting size. The tween below then
		// waits 0.3 s and springs it to 1 with easeOutElastic over 1.5 s, ending at 1.8 s.
		iTween.ScaleTo (settingBG, iTween.Hash ("x", 0.8f ,"y",0.8f,"time",0.1f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo (settingsTitle, iTween.Hash ("x",0.7f ,"y",0.7f,"time",1.5f,"delay",0.3,"easetype",iTween.EaseType.easeOutElastic));
		iTween.FadeTo (settingsTitle, iTween.Hash ("alpha", 1, "time", 0.2, "delay", 0.2, "easetype", "easeincubic"));
		iTween.ScaleTo (settingBG,iTween.Hash("x",1,"y",1,"time",1.5f,"delay",0.3,"easetype",iTween.EaseType.easeOutElastic));
		iTween.FadeTo (settingBG, iTween.Hash ("alpha", 1, "time", 0.2, "delay", 0.2, "easetype", "easeincubic"));
		// Entry cascade: delays step by 0.1 s from Sound at 0.2 s to Close at 0.6 s, then the
		// share row at 0.7 s, Home and promo at 0.8 s, and About and Hellp at 0.9 s, each lasting
		// 1 s.
		iTween.ScaleTo(SoundBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(MuteBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(NotificationBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(HintsBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.5,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(CloseBtn,iTween.Hash("x",1,"y",1,"z",1,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));

		// A missing FBLoginForFirstTime key reads as 0 and takes this branch. The share button
		// goes to local y -5, the earn coins image goes to y -2.45 above it, and both grow in.
		if (PlayerPrefs.GetInt ("FBLoginForFirstTime", 0) == 0) {

			FbshareBtn.transform.localPosition = new Vector3 (0f, -5f, FbshareBtn.transform.localPosition.z);
			earnCoinsImg.transform.localPosition = new Vector3 (0f, -2.45f, earnCoinsImg.transform.localPosition.z);

			iTween.ScaleTo(FbshareBtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
			iTween.ScaleTo(earnCoinsImg,iTween.Hash("x",1,"y",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));

			iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
			iTween.FadeTo(earnCoinsImg,iTween.Hash("alpha",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));

		} else {
			// In this branch the share button sits higher at y -4.4 and earnCoinsImg is not
			// scaled. It keeps the zero scale left by Awake or HideSettingPage and stays out of
			// sight even though its alpha is raised below.
			FbshareBtn.transform.localPosition = new Vector3 (0f, -4.4f, FbshareBtn.transform.localPosition.z);

			iTween.ScaleTo(FbshareBtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
			iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
		}

		// Home and promo stop at 0.8 scale, smaller than the other buttons.
		iTween.ScaleTo(HomeBtn,iTween.Hash("x",0.8f,"y",0.8f,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(promoBtn,iTween.Hash("x",0.8f,"y",0.8f,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(AboutBtn,iTween.Hash("x",1,"y",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));
		iTween.ScaleTo(Hellp,iTween.Hash("x",1,"y",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));

		iTween.FadeTo(SoundBtn,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(MuteBtn,iTween.Hash("alpha",1,"time",1,"delay",0.3,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(NotificationBtn,iTween.Hash("alpha",1,"time",1,"delay",0.4,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HintsBtn,iTween.Hash("alpha",1,"time",1,"delay",0.5,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(CloseBtn,iTween.Hash("alpha",1,"time",1,"delay",0.6,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(FbshareBtn,iTween.Hash("alpha",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(earnCoinsImg,iTween.Hash("alpha",1,"time",1,"delay",0.7,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(HomeBtn,iTween.Hash("alpha",1,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(promoBtn,iTween.Hash("alpha",1,"time",1,"delay",0.8,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(AboutBtn,iTween.Hash("alpha",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));
		iTween.FadeTo(Hellp,iTween.Hash("alpha",1,"time",1,"delay",0.9,"easetype","easeOutBack","islocal",true));
	}
}
