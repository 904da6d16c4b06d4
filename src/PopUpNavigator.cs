/*
 * Runs the in-game popup layer of a level: the no-moves and no-time prompts, the level-fail and
 * purchase panels, the slide-out footer with sound, music and exit buttons, and the quit
 * confirmation board. Awake registers the instance in obj, hides the popups and sets the footer
 * buttons from the saved sound and music settings. Each Show method records its own name in a
 * two-step history so that ShowPrevPopup can reopen the earlier popup by name. Each Show method
 * also calls HideAllPages to clear the other panels first. Finishing a level writes the star
 * rating and high score to PlayerPrefs, pushes them to Parse when possible, then loads the results
 * scene, while failing loads the failed-level scene. Pausing lives in GameManager.gamePaused,
 * which several methods set or clear in a deliberate order.
 */
using UnityEngine;

public class PopUpNavigator : MonoBehaviour {

    /// <summary>
    /// Two-step popup history, kept across scene loads because it is static: prevPop1 holds the
    /// name of the most recent Show method and prevPop2 the one before it. The names are passed to
    /// Invoke, so they must match method names on this class exactly.
    /// </summary>
    static string prevPop2 = null;
    static string prevPop1 = null;
    /// <summary>
    /// Set in Awake; other scripts reach this popup controller through it.
    /// </summary>
    public static PopUpNavigator obj;
    /// <summary>
    /// Dim backdrop behind the popups; each Show method turns it on only after HideAllPages has
    /// turned it off.
    /// </summary>
    public GameObject blackbg;
    public static bool isContinuedGame = false;

    public GameObject popupbg;



    public GameObject keepPlaying;
    public GameObject Bg;
    public GameObject keepPlay;

    //leveFail popup
    public GameObject LevelFailBg;
    public GameObject LEVELNO;
    public GameObject LF_Close;
    public GameObject LF_Char;
    public GameObject Replay_button;
    public GameObject Facebook;

    //purchase
    public GameObject PUR_Close;
    public GameObject purchase_store_bg;
    public GameObject buy_0_99;
    public GameObject buy_4_99;
    public GameObject buy_9_99;
    public GameObject buy_19_99;
    public GameObject buy_49_99;
    public GameObject buy_99_99;

    //level
    public GameObject sound_on;
    public GameObject sound_off;
    public GameObject music_on;
    public GameObject music_off;


    //new 
    public GameObject soundOnBtn;
    public GameObject soundOffBtn;
    public GameObject musicOnBtn;
    public GameObject musicOffBtn;
    public GameObject exitBtn;
    public GameObject arrowBtn;
    public GameObject pauseBackStrip;
    /// <summary>
    /// True while the footer settings strip is slid open; arrowClick flips it and picks the open or
    /// close animation from it.
    /// </summary>
    bool footerSettBool = false;
    public Camera FBCompareCam;


    //exit popup
    public GameObject exitBG;
    public GameObject exitYes;
    public GameObject exitNo;
    public GameObject exitHeart;
    public GameObject exitRotate;

    /// <summary>
    /// Per-level best scores, indexed by level number minus one; loaded and saved under the
    /// HighScore key in ShowLeveComplete.
    /// </summary>
    private int[] High_Score;
    /// <summary>
    /// Replaced in Awake by the AudioPlayer on the GameManagerPanel object, so any inspector value
    /// is overwritten.
    /// </summary>
    public AudioPlayer ap;
    public string end = "*****(NoMoves_popup)";
    public string end4 = "*****(NoTImes_popup)";
    public string end2 = "************(LF)";
    public string end3 = "************(PURCHASES)";

    /// <summary>
    /// ap is fetched before setSounds runs, because SoundOff and the music methods write to it. The
    /// hide calls need blackbg and the popup objects to be assigned already. The exit board is
    /// faded to alpha 0 here and shown later by exitClick, while its heart starts a 20 second
    /// linear z rotation that loops.
    /// </summary>
    void Awake()
    {
        LEVELNO.GetComponent<TextMesh>().text = "Level " + TargetBoard.obj.LevelNo;
        ap = GameObject.Find("GameManagerPanel").GetComponent<AudioPlayer>();
        print("i aM FIRST");
        obj = this;
        footerSettBool = false;
        hideNoMovesPop();
        hideNoTimePop();
        HideLevelFail();
        HidePurchases();

        // Shows the saved coin count; an active object named messageTxt must be in the scene, or
        // Find returns null and this line throws.
        GameObject.Find("messageTxt").GetComponent<TextMesh>().text = PlayerPrefs.GetInt(StoreManager.KEY_COINS).ToString();
        setSounds();
        // Starts the endless scaleIn/scaleOut pulse of the exit heart.
        scaleIn();
        //exit board
        iTween.FadeTo(exitBG, iTween.Hash("alpha", 0));
        iTween.FadeTo(exitYes, iTween.Hash("alpha", 0));
        iTween.FadeTo(exitNo, iTween.Hash("alpha", 0));
        iTween.RotateBy(GameObject.Find("quitRotateHeart"), iTween.Hash("z", 1, "time", 20f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));

    }

    /// <summary>
    /// Reads the saved sound and music flags into SETTINGUTILS and sets the footer buttons to
    /// match. When sound is on, only the button swap runs. The off branch goes through SoundOff,
    /// which also updates ap, saves the key and tells RPlayer. Both music branches use the full
    /// MusicOn or MusicOff.
    /// </summary>
    public void setSounds()
    {
        SETTINGUTILS.GetSaved_SoundStatus();
        if (SETTINGUTILS.sound)
        {

            // The shrink of the hidden button takes .3 s and the grow of the shown one waits .4 s,
            // so the two buttons do not overlap while swapping.
            iTween.ScaleTo(soundOffBtn, iTween.Hash("x", 0, "y", 0, "time", .3, "easetype", "easeincubic"));
            iTween.ScaleTo(soundOnBtn, iTween.Hash("x", 2, "y", 2, "time", .4,
                                                       "delay", .4, "easetype", iTween.EaseType.easeOutElastic));
        }
        else
        {
            SoundOff();
        }

        SETTINGUTILS.GetSaved_MusicStatus();
        if (SETTINGUTILS.music)
        {
            MusicOn();
        }
        else
        {
            MusicOff();
        }
    }

    /// <summary>
    /// Each of the four sound and music handlers swaps the visible button, updates the AudioPlayer
    /// flag, stores and saves the new value in SETTINGUTILS, then forwards the change to
    /// RPlayer.obj, which must exist.
    /// </summary>
    public void SoundOn()
    {
        iTween.ScaleTo(soundOffBtn, iTween.Hash("x", 0, "y", 0, "time", .3, "easetype", "easeincubic"));
        iTween.ScaleTo(soundOnBtn, iTween.Hash("x", 2, "y", 2, "time", .4,
                                                   "delay", .4, "easetype", iTween.EaseType.easeOutElastic));

        ap.enableSoundFX = true;
        SETTINGUTILS.sound = true;
        SETTINGUTILS.saveSoundKey();
        RPlayer.obj.EnableSounds();
    }
    public void SoundOff()
    {

        iTween.ScaleTo(soundOnBtn, iTween.Hash("x", 0, "y", 0, "time", .3, "easetype", "easeincubic"));
        iTween.ScaleTo(soundOffBtn, iTween.Hash("x", 2, "y", 2, "time", .4,
                                                    "delay", .4, "easetype", iTween.EaseType.easeOutElastic));

        ap.enableSoundFX = false;
        SETTINGUTILS.sound = false;
        SETTINGUTILS.saveSoundKey();
        RPlayer.obj.DisableSounds();
    }
    public void MusicOn()
    {
        print("---musicOn popupnavigator");
        iTween.ScaleTo(musicOffBtn, iTween.Hash("x", 0, "y", 0, "time", .3, "easetype", "easeincubic"));
        iTween.ScaleTo(musicOnBtn, iTween.Hash("x", 2, "y", 2, "time", .4,
                                                   "delay", .4, "easetype", iTween.EaseType.easeOutElastic));

        // Resumes the background player; MusicOff pauses rather than stops it, so playback carries
        // on from the same point.
        ap.bgmPlayer.Play();
        ap.enableMusic = true;
        SETTINGUTILS.music = true;
        SETTINGUTILS.saveMusicKey();
        RPlayer.obj.EnableMusic();
    }
    public void MusicOff()
    {
        print("---musicOff popupnavigator");
        iTween.ScaleTo(musicOnBtn, iTween.Hash("x", 0, "y", 0, "time", .3, "easetype", "easeincubic"));
        iTween.ScaleTo(musicOffBtn, iTween.Hash("x", 2, "y", 2, "time", .4, "delay", .4, "easetype", iTween.EaseType.easeOutElastic));

        ap.bgmPlayer.Pause();
        ap.enableMusic = false;
        SETTINGUTILS.music = false;
        SETTINGUTILS.saveMusicKey();
        RPlayer.obj.DisableMusic();
    }

    /// <summary>
    /// Reopens the popup shown before the current one by invoking its Show method by name. Nothing
    /// happens when there is no earlier entry, or when both history slots hold the same name, e.g.
    /// after the same popup was shown twice in a row.
    /// </summary>
    public void ShowPrevPopup()
    {
        if (prevPop2 != null && prevPop2 != prevPop1)
        {
            print(prevPop1 + ":=prev popup shp:=" + prevPop2);
            HideAllPages();
            blackbg.gameObject.SetActive(true);
            Invoke(prevPop2, 0.0f);
        }
    }

    /// <summary>
    /// Rates the finished level from bar.barDisplay, writes the stars and high score to PlayerPrefs
    /// and, when available, to Parse, then loads the levelCompleteNew scene. The stars string holds
    /// one digit per level at index currentLevel - 1. It must therefore have at least currentLevel
    /// characters, and that character must be a digit for int.Parse.
    /// </summary>
    public void ShowLeveComplete()
    {
        string valuestr = string.Empty;
        print("showLevelComplete...");
        print("StoreManager.levelsUnlockedStr....         Another Level : " + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
        print("MironoLevelParserXML.currentLevel ....Another Level : " + MironoLevelParserXML.currentLevel);
        // A value of 60 or more always stores '3'. Above 35 and below 60 gives 2 stars, and 35 or
        // less gives 1. Those two branches only raise a stored value and never lower it. Example:
        // stored "0130", currentLevel 2, barDisplay 50: arr[1] is '1', which is below 2, so the
        // string becomes "0230".
        if (bar.barDisplay >= 60)
        {
            print("StoreManager.levelsUnlockedStr....         same Level : " + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
            print("MironoLevelParserXML.currentLevel ....same Level : " + MironoLevelParserXML.currentLevel);

            print("you got stars:same : Get ::3:::.." + PlayerPrefs.GetString(StoreManager.levelstarsStr));
            char[] arr = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();

            print("you got stars:same : New ::3:::.." + arr.Length);

            arr[MironoLevelParserXML.currentLevel - 1] = '3';
            valuestr = string.Empty;
            // Rebuilds the string from the edited characters; valuestr is also what is sent to
            // Parse below.
            for (int i = 0; i < arr.Length; i++)
            {
                valuestr += arr[i];
            }
            PlayerPrefs.SetString(StoreManager.levelstarsStr, valuestr);

            print("------------------" + arr[MironoLevelParserXML.currentLevel - 1]);
        }
        else if (bar.barDisplay > 35 && bar.barDisplay < 60)
        {
            char[] arr = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
            print("StoreManager.levelsUnlockedStr....         same Level : " + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
            print("MironoLevelParserXML.currentLevel ....same Level : " + MironoLevelParserXML.currentLevel);
            print("you got stars:same : Get ::2:::.." + PlayerPrefs.GetString(StoreManager.levelstarsStr));
            print("you got stars:same : New ::2:::.." + arr.Length);
            int storedStars = int.Parse(arr[MironoLevelParserXML.currentLevel - 1].ToString());
            if (storedStars < 2)
            {
                arr[MironoLevelParserXML.currentLevel - 1] = '2';
            }
            valuestr = string.Empty;
            for (int i = 0; i < arr.Length; i++)
            {
                valuestr += arr[i];
            }
            PlayerPrefs.SetString(StoreManager.levelstarsStr, valuestr);

        }
        else
        {
            char[] arr = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
            print("StoreManager.levelsUnlockedStr....         same Level : " + PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr));
            print("MironoLevelParserXML.currentLevel ....same Level : " + MironoLevelParserXML.currentLevel);
            print("you got stars:same : Get ::1:::.." + PlayerPrefs.GetString(StoreManager.levelstarsStr));
            print("you got stars:same : New ::1:::.." + arr.Length);
            int storedStars = int.Parse(arr[MironoLevelParserXML.currentLevel - 1].ToString());
            if (storedStars < 1)
            {
                arr[MironoLevelParserXML.currentLevel - 1] = '1';
            }
            valuestr = string.Empty;
            for (int i = 0; i < arr.Length; i++)
            {
                valuestr += arr[i];
            }
            PlayerPrefs.SetString(StoreManager.levelstarsStr, valuestr);
            print("------------------" + arr[MironoLevelParserXML.currentLevel - 1]);
            print("------------------" + PlayerPrefs.GetString(StoreManager.levelstarsStr));
        }
        char[] STARSs = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
        // Hands the score to the score slider as an int, converted through its string form.
        SliderControlHorizontal.CurrentPlayerLevelScore = int.Parse(JMFUtils.gm.score.ToString());

        // Shifts the history before recording this popup.
        prevPop2 = prevPop1;
        prevPop1 = "ShowLeveComplete";
        HideAllPages();

        // Stars go to Parse only with a Facebook login and a live InitializeParseUser instance.
        if (InitializeParseUser.mee && FB.IsLoggedIn)
        {
            InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelstarsStr, valuestr);
        }

        // Reads the saved best scores, asking for totalLevels entries that default to 0.
        // SetHighScoresOnUpdate then pads a shorter stored array so that the currentLevel - 1
        // index used below exists.
        High_Score = PlayerPrefsX.GetIntArray("HighScore", 0, loadState.totalLevels);

        SetHighScoresOnUpdate();
        // Only a higher score replaces the stored best; the array is then saved and read back.
        if (High_Score[MironoLevelParserXML.currentLevel - 1] < JMFUtils.gm.score)
        {

            High_Score[MironoLevelParserXML.currentLevel - 1] = (int)JMFUtils.gm.score;
            PlayerPrefsX.SetIntArray("HighScore", High_Score);
            High_Score = PlayerPrefsX.GetIntArray("HighScore");
        }
        High_Score = PlayerPrefsX.GetIntArray("HighScore");

        // Cloud best scores use a key made of "level" plus the level number, e.g. level7.
        string levelKeyToParse = "level" + MironoLevelParserXML.currentLevel.ToString();
        // If a logged-in user already has this key, the local best is uploaded only when the cloud
        // value is not larger. Otherwise (no login, no user or no key) it is uploaded whenever an
        // InitializeParseUser instance exists. Example: cloud 900 and local 1200 uploads 1200;
        // cloud 1500 leaves Parse unchanged.
        if (FB.IsLoggedIn && Parse.ParseUser.CurrentUser != null && Parse.ParseUser.CurrentUser.ContainsKey(levelKeyToParse))
        {

            if (int.Parse(Parse.ParseUser.CurrentUser[levelKeyToParse].ToString()) > High_Score[MironoLevelParserXML.currentLevel - 1])
            {

            }
            else
            {
                if (InitializeParseUser.mee)
                {
                    InitializeParseUser.mee.saveUserDataToParse(levelKeyToParse, High_Score[MironoLevelParserXML.currentLevel - 1]);
                }
            }

        }
        else
        {
            if (InitializeParseUser.mee)
            {
                InitializeParseUser.mee.saveUserDataToParse(levelKeyToParse, High_Score[MironoLevelParserXML.currentLevel - 1]);
            }
        }

        // The scene change comes last, after every save above has been issued.
        Application.LoadLevel("levelCompleteNew");
    }

    /// <summary>
    /// Handles a lost level: resets the shuffle animation, records the history, takes one life
    /// through CountTimer, asks for the level's Parse scores when a score loader is present, and
    /// loads levelFailedScene.
    /// </summary>
    public void ShowLevelFail()
    {
        ShuffleAnimation.Instance.Reset();

        prevPop2 = prevPop1;
        prevPop1 = "ShowLevelFail";

        HideAllPages();
        blackbg.gameObject.SetActive(true);

        CountTimer.Instance.DecreaseLive();
        if (parseScoreLoaderScript.obj)
        {
            SliderControlHorizontal.ScoreScrollerY = .32f;
            parseScoreLoaderScript.obj.getAllScoresFromParse(TargetBoard.obj.LevelNo);
        }

        Application.LoadLevel("levelFailedScene");
    }
    public void HideLevelFail()
    {
        // The popup root is the parent of LevelFailBg, so hiding it hides the whole panel.
        LevelFailBg.transform.parent.gameObject.SetActive(false);
        blackbg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears every panel first, then shows the no-time panel (the parent of keepPlay) and the
    /// backdrop.
    /// </summary>
    public void showNoTimePop()
    {
        HideAllPages();
        prevPop2 = prevPop1;
        prevPop1 = "showNoTimePop";
        keepPlay.transform.parent.gameObject.SetActive(true);
        blackbg.gameObject.SetActive(true);

    }

    public void hideNoTimePop()
    {
        keepPlay.transform.parent.gameObject.SetActive(false);
        blackbg.gameObject.SetActive(false);

    }
    public void showNoMovesPop()
    {
        HideAllPages();
        prevPop2 = prevPop1;
        prevPop1 = "showNoMovesPop";
        keepPlaying.transform.parent.gameObject.SetActive(true);
        blackbg.gameObject.SetActive(true);

    }

    /// <summary>
    /// Also hides the no-time panel, so one call closes both end-of-play prompts. The button
    /// handlers below rely on this before telling WinningConditions how to go on.
    /// </summary>
    public void hideNoMovesPop()
    {
        hideNoTimePop();
        keepPlaying.transform.parent.gameObject.SetActive(false);
        blackbg.gameObject.SetActive(false);
    }
    public void OkClicked()
    {
        print("END GAME POPUP");
        hideNoMovesPop();
        WinningConditions.obj.GAMEOVER();
    }
    public void KeepPlayingClicked()
    {
        hideNoMovesPop();
        WinningConditions.obj.GAMECONTINUE();
        print("KEEP PLAAYY");
    }
    /// <summary>
    /// Continues a timed level: it hides only the no-time panel and calls the timed variant of
    /// continue.
    /// </summary>
    public void TimekeepPlayin()
    {
        hideNoTimePop();
        WinningConditions.obj.TIME_GAMECONTINUE();
    }

    /// <summary>
    /// The pause is set after HideAllPages, because HideAllPages clears GameManager.gamePaused and
    /// would otherwise undo it. The panel shown is the parent of buy_0_99.
    /// </summary>
    public void ShowPurchasePage()
    {
        prevPop2 = prevPop1;
        prevPop1 = "ShowPurchasePage";
        HideAllPages();

        GameManager.gamePaused = true;

        blackbg.gameObject.SetActive(true);
        buy_0_99.transform.parent.gameObject.SetActive(true);
    }

    public void HidePurchases()
    {
        buy_0_99.transform.parent.gameObject.SetActive(false);
        GameManager.gamePaused = false;
        blackbg.gameObject.SetActive(false);
    }

    public void ShowBoosterPopUp()
    {
        print("show booster popup");
    }

    /// <summary>
    /// Closes every panel this class manages except the exit board. It always leaves the game
    /// unpaused and the backdrop off, so callers that want a pause or a backdrop must set it
    /// afterwards.
    /// </summary>
    void HideAllPages()
    {
        print("--------------- hideAllPages");
        hideNoMovesPop();
        HideLevelFail();
        HidePurchases();
        hideNoTimePop();
        GameManager.gamePaused = false;
        blackbg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Toggles the footer settings strip. Opening pauses the game, turns the arrow to -180 and
    /// slides the strip plus the exit, music and sound buttons to x positions adjusted by
    /// UIResolutionSet.newPosX, staggered by 0, .1 and .2 s. Closing reverses this and unpauses.
    /// </summary>
    public void arrowClick()
    {
        if (!footerSettBool)
        {
            footerSettBool = true;
            GameManager.gamePaused = true;
            // Stops running arrow tweens so the new rotate and scale tweens do not run alongside
            // ones from an earlier click.
            iTween.Stop(arrowBtn);
            iTween.RotateTo(arrowBtn, iTween.Hash("z", -180, "time", 0.6f, "delay", 0.1, "easetype", iTween.EaseType.linear));
            // The arrow snaps to scale 1 in .1 s, and the elastic grow back to 2 waits .11 s so it
            // starts after the snap ends.
            iTween.ScaleTo(arrowBtn, iTween.Hash("x", 1, "y", 1, "time", 0.1,
                                                    "delay", 0, "easetype", "linear"));
            iTween.ScaleTo(arrowBtn, iTween.Hash("x", 2, "y", 2, "time", 2,
                                                    "delay", .11, "easetype", iTween.EaseType.easeOutElastic));


            iTween.MoveTo(pauseBackStrip, iTween.Hash("x", UIResolutionSet.newPosX(-7.106262f), "time", .3, "delay", .0, "easetype", "linear"));

            iTween.ScaleTo(exitBtn, iTween.Hash("x", 2.0f, "y", 2, "time", 2, "delay", .0, "easetype", iTween.EaseType.easeOutElastic));
            iTween.FadeTo(exitBtn, iTween.Hash("alpha", 1, "time", .4, "delay", 0, "easetype", "easeincubic"));

            iTween.MoveTo(exitBtn, iTween.Hash("x", UIResolutionSet.newPosX(-2.15f), "time", .3, "delay", .0, "easetype", "linear"));

            // Only the button for the current state is scaled and faded in. Both the on and off
            // buttons are moved to the same x, so whichever one is shown later sits in place.
            if (SETTINGUTILS.music)
            {
                iTween.ScaleTo(musicOnBtn, iTween.Hash("x", 2, "y", 2, "time", 2,
                                                "delay", .1f, "easetype", iTween.EaseType.easeOutElastic));
                iTween.FadeTo(musicOnBtn, iTween.Hash("alpha", 1, "time", .4, "delay", .1f, "easetype", "easeincubic"));

            }
            else
            {
                iTween.ScaleTo(musicOffBtn, iTween.Hash("x", 2, "y", 2, "time", 2,
                                                 "delay", .1f, "easetype", iTween.EaseType.easeOutElastic));
                iTween.FadeTo(musicOffBtn, iTween.Hash("alpha", 1, "time", .4, "delay", .1f, "easetype", "easeincubic"));

            }


            iTween.MoveTo(musicOnBtn, iTween.Hash("x", UIResolutionSet.newPosX(-4.766262f), "time", .3, "delay", .1f, "easetype", "linear"));
            iTween.MoveTo(musicOffBtn, iTween.Hash("x", UIResolutionSet.newPosX(-4.766262f), "time", .3, "delay", .1f, "easetype", "linear"));

            if (SETTINGUTILS.sound)
            {
                iTween.ScaleTo(soundOnBtn, iTween.Hash("x", 2, "y", 2, "time", 2,
                                                "delay", .2f, "easetype", iTween.EaseType.easeOutElastic));
                iTween.FadeTo(soundOnBtn, iTween.Hash("alpha", 1, "time", .4, "delay", .2f, "easetype", "easeincubic"));

            }
            else
            {
                iTween.ScaleTo(soundOffBtn, iTween.Hash("x", 2, "y", 2, "time", 2,
                                                "delay", .2f, "easetype", iTween.EaseType.easeOutElastic));
                iTween.FadeTo(soundOffBtn, iTween.Hash("alpha", 1, "time", .4, "delay", .2f, "easetype", "easeincubic"));
            }

            iTween.MoveTo(soundOnBtn, iTween.Hash("x", UIResolutionSet.newPosX(-7.366261f), "time", .3, "delay", .2f, "easetype", "linear"));
            iTween.MoveTo(soundOffBtn, iTween.Hash("x", UIResolutionSet.newPosX(-7.366261f), "time", .3, "delay", .2f, "easetype", "linear"));

            // footerTransparentBg is found by name on every click and moved instantly (time 0)
            // into view before it fades in.
            iTween.MoveTo(GameObject.Find("footerTransparentBg").gameObject, iTween.Hash("y", -9.016418f, "time", 0,
                                                                                     "delay", 0, "easetype", "linear"));
            iTween.FadeTo(GameObject.Find("footerTransparentBg").gameObject, iTween.Hash("alpha", 1, "time", .4,
                                                                                      "delay", 0.01, "easetype", "easeincubic"));
        }
        else
        {
            footerSettBool = false;
            GameManager.gamePaused = false;
            iTween.Stop(arrowBtn);
            iTween.RotateTo(arrowBtn, iTween.Hash("z", 0, "time", 0.6f, "delay", 0.1, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(arrowBtn, iTween.Hash("x", 1, "y", 1, "time", 0.1,
                                                    "delay", 0, "easetype", "linear"));
            iTween.ScaleTo(arrowBtn, iTween.Hash("x", 2, "y", 2, "time", 2,
                                                    "delay", .11, "easetype", iTween.EaseType.easeOutElastic));

            iTween.MoveTo(pauseBackStrip, iTween.Hash("x", UIResolutionSet.newPosX(-14.84013f), "time", .3, "delay", .1, "easetype", "linear", "islocal", true));




            // On close, each button fades over .4 s and is scaled to 0 only after a .4 s delay, so
            // it disappears once the fade ends.
            if (SETTINGUTILS.sound)
            {
                iTween.ScaleTo(soundOnBtn, iTween.Hash("x", 0, "y", 0, "time", .01, "delay", .4, "easetype", "easeincubic"));

                iTween.FadeTo(soundOnBtn, iTween.Hash("alpha", 0, "time", .4, "delay", 0.01, "easetype", "easeincubic"));
            }
            else
            {
                iTween.ScaleTo(soundOffBtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", .01, "delay", .4, "easetype", "easeincubic"));

                iTween.FadeTo(soundOffBtn, iTween.Hash("alpha", 0, "time", .4, "delay", 0.01, "easetype", "easeincubic"));

            }

            iTween.MoveTo(soundOnBtn, iTween.Hash("x", UIResolutionSet.newPosX(-15.10013f), "time", .3, "delay", .0, "easetype", "linear", "islocal", true));
            iTween.MoveTo(soundOffBtn, iTween.Hash("x", UIResolutionSet.newPosX(-15.10013f), "time", .3, "delay", .0, "easetype", "linear", "islocal", true));


            if (SETTINGUTILS.music)
            {
                iTween.ScaleTo(musicOnBtn, iTween.Hash("x", 0, "y", 0, "time", .01, "delay", .4, "easetype", "easeincubic"));
                iTween.FadeTo(musicOnBtn, iTween.Hash("alpha", 0, "time", .4, "delay", 0.01, "easetype", "easeincubic"));

            }
            else
            {
                iTween.ScaleTo(musicOffBtn, iTween.Hash("x", 0, "y", 0, "time", .01, "delay", .4, "easetype", "easeincubic"));
                iTween.FadeTo(musicOffBtn, iTween.Hash("alpha", 0, "time", .4, "delay", 0.01, "easetype", "easeincubic"));
            }


            iTween.MoveTo(musicOnBtn, iTween.Hash("x", UIResolutionSet.newPosX(-12.50013f), "time", .3, "delay", .0, "easetype", "linear", "islocal", true));
            iTween.MoveTo(musicOffBtn, iTween.Hash("x", UIResolutionSet.newPosX(-12.50013f), "time", .3, "delay", .0, "easetype", "linear", "islocal", true));


            iTween.ScaleTo(exitBtn, iTween.Hash("x", 0, "y", 0, "time", .01, "delay", .4, "easetype", "easeincubic"));


            iTween.FadeTo(exitBtn, iTween.Hash("alpha", 0, "time", .4, "delay", 0.01, "easetype", "easeincubic"));

            iTween.MoveTo(exitBtn, iTween.Hash("x", UIResolutionSet.newPosX(-9.950132f), "time", .3, "delay", .0, "easetype", "linear", "islocal", true));


            // The backdrop fades out in .4 s and is moved away to a far y position after .5 s,
            // once the fade is done.
            iTween.FadeTo(GameObject.Find("footerTransparentBg").gameObject, iTween.Hash("alpha", 0, "time", .4, "delay", 0, "easetype", "easeincubic"));
            iTween.MoveTo(GameObject.Find("footerTransparentBg").gameObject, iTween.Hash("y", -346.9104f, "time", 0,
                                                                                     "delay", .5f, "easetype", "linear"));
        }

    }
    /// <summary>
    /// Runs from the footer's exit button. arrowClick toggles the footer, and its closing branch
    /// clears the pause, so gamePaused is set again after it. The board grows to 2.6 in .1 s, then
    /// springs to 3 after .3 s, and the yes and no buttons follow the same pattern .5 s later.
    /// </summary>
    public void exitClick()
    {
        arrowClick();
        GameManager.gamePaused = true;
        iTween.ScaleTo(exitBG, iTween.Hash("x", 2.6f, "y", 2.6f, "time", .1f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(exitBG, iTween.Hash("x", 3, "y", 3, "time", 1.5f, "delay", .3, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(exitBG, iTween.Hash("alpha", 1, "time", .2, "delay", .2, "easetype", "easeincubic"));

        iTween.ScaleTo(exitYes, iTween.Hash("x", 2.6f, "y", 2.6f, "time", .1f, "delay", .5, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(exitYes, iTween.Hash("x", 3, "y", 3, "time", 1.5f, "delay", .7, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(exitYes, iTween.Hash("alpha", 1, "time", .2, "delay", .6, "easetype", "easeincubic"));

        iTween.ScaleTo(exitNo, iTween.Hash("x", 2.6f, "y", 2.6f, "time", .1f, "delay", .5, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(exitNo, iTween.Hash("x", 3, "y", 3, "time", 1.5f, "delay", .7, "easetype", iTween.EaseType.easeOutElastic));
        iTween.FadeTo(exitNo, iTween.Hash("alpha", 1, "time", .2, "delay", .6, "easetype", "easeincubic"));
    }
    /// <summary>
    /// Unpauses and hides the board in reverse order of its appearance: no, then yes, then the
    /// background, with shrinks starting at delays of 0, .1 and .3 s.
    /// </summary>
    public void quitGameNoClick()
    {
        GameManager.gamePaused = false;
        iTween.ScaleTo(exitNo, iTween.Hash("x", 0.0f, "y", 0.0f, "time", .4, "easetype", iTween.EaseType.easeInBack));
        iTween.FadeTo(exitNo, iTween.Hash("alpha", 0, "time", .2, "delay", .2f, "easetype", "easeincubic"));

        iTween.ScaleTo(exitYes, iTween.Hash("x", 0.0f, "y", 0.0f, "time", .4, "delay", .1f, "easetype", iTween.EaseType.easeInBack));
        iTween.FadeTo(exitYes, iTween.Hash("alpha", 0, "time", .2, "delay", .3f, "easetype", "easeincubic"));

        iTween.ScaleTo(exitBG, iTween.Hash("x", 0.0f, "y", 0.0f, "time", .4, "delay", .3f, "easetype", iTween.EaseType.easeInBack));
        iTween.FadeTo(exitBG, iTween.Hash("alpha", 0, "time", .2, "delay", .5f, "easetype", "easeincubic"));
    }
    /// <summary>
    /// Loads the failed-level scene directly, without ShowLevelFail's steps, so no life is taken
    /// and the popup history is left unchanged here.
    /// </summary>
    public void quitGameYesClick()
    {
        Application.LoadLevel("levelFailedScene");
    }
    /// <summary>
    /// scaleIn and scaleOut schedule each other every .6 s, pulsing exitHeart between scale 1 and
    /// .8, with each tween lasting the whole interval.
    /// </summary>
    void scaleIn()
    {

        Invoke("scaleOut", .6f);
        iTween.ScaleTo(exitHeart, iTween.Hash("x", 1, "y", 1, "time", .6f, "easetype", "linear"));
    }
    void scaleOut()
    {
        Invoke("scaleIn", .6f);
        iTween.ScaleTo(exitHeart, iTween.Hash("x", .8f, "y", .8f, "time", .6f, "easetype", "linear"));
    }
    /// <summary>
    /// Pads High_Score to loadState.totalLevels entries, keeping existing scores and filling new
    /// slots with 0, then saves and reloads it. Example: stored [500, 720, 310] with totalLevels 5
    /// becomes [500, 720, 310, 0, 0]. When totalLevels equals the length, the same values are
    /// rewritten. A longer stored array is left untouched. High_Score must already be loaded.
    /// </summary>
    public void SetHighScoresOnUpdate()
    {
        if (loadState.totalLevels >= High_Score.Length)
        {
            int[] tempScore = new int[loadState.totalLevels];
            for (int i = 0; i < loadState.totalLevels; i++)
            {
                if (i < High_Score.Length)
                {
                    tempScore[i] = High_Score[i];
                }
                else
                {
                    tempScore[i] = 0;
                }
            }
            PlayerPrefsX.SetIntArray("HighScore", tempScore);
            High_Score = PlayerPrefsX.GetIntArray("HighScore");
        }
    }
}
