// The scenes, built in code: the objects each scene holds, named as the scripts look them up, with their wiring.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds each named scene in code. Build resets the button grid, creates the kept objects once,
/// adds a tagged camera and then calls the builder for that scene. Wire calls only queue specs with
/// AutoWire: AutoWire.Run later resolves them and clears the queue, so a spec may name an object
/// that is created further down the same builder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The same name as Names[0]; Build sends it to MenuScene.
	/// </summary>
	public const string First = "newmenu";
	// Build order: index 0 is the menu (FBMainMenu treats level 0 as the main menu).
	public static readonly string[] Names = { "newmenu", "LevelSelection", "InGame", "levelCompleteNew", "levelFailedScene",
		"ValtanexLoading", "AdamasLoading", "Loading", "StoryBoard", "Menu", "levelSelection", "DotsPlacement" };

	// Objects the scripts read a TextMesh from (GetComponent<TextMesh>() on a GameObject, or found by name).
	public static readonly HashSet<string> TextNames = new HashSet<string>
	{
		"BetAmount", "TotalMoney", "GetNo", "GetCoins", "LEVELNO", "Booster1_plustext", "Booster2_plustext", "Booster3_plustext", "messageTxt",
	};

	/// <summary>
	/// Obj resolves each component name against these two assemblies in turn. A name is first
	/// looked up as a type in the game's assembly, then as "UnityEngine." plus the name, so
	/// "TextMesh" becomes UnityEngine.TextMesh unless the game declares its own type of that name.
	/// </summary>
	static readonly Assembly game = typeof(onMouseDownFun).Assembly, engine = typeof(GameObject).Assembly;
	/// <summary>
	/// The next free grid cell for Slot. Build sets it back to 0, so each scene's first button
	/// lands in the top-left cell.
	/// </summary>
	static int slot;

	public static void Build(string name)
	{
		// This reset has to come before any builder calls Btn, or the new scene's buttons would
		// continue the old scene's grid.
		slot = 0;
		// The kept objects are built only when no FBMainMenu object carrying an FBMainMenu script
		// exists yet. Without this check, every later Build would add a second copy of each kept
		// root.
		if (!EngineHost.AllObjects.Any(g => g.name == "FBMainMenu" && g.GetComponent<FBMainMenu>())) Persistent();
		// The camera sits at z -10, behind every object placed at z 0 or above; the MainCamera tag
		// lets lookups by tag find it.
		GameObject cam = At(Obj("Main Camera", null, "Camera"), 0, 0, -10);
		cam.tag = "MainCamera";
		// Some scene names share one builder. newmenu and Menu build the same objects, as do
		// LevelSelection and levelSelection.
		switch (name)
		{
			case "newmenu": case "Menu": MenuScene(); break;
			case "LevelSelection": case "levelSelection": LevelSelection(); break;
			case "InGame": InGame(); break;
			case "levelCompleteNew": LevelComplete(); break;
			case "levelFailedScene": LevelFailed(); break;
			// All three loading scenes hold just one object named Loading, which carries the
			// Loading script.
			case "ValtanexLoading": case "AdamasLoading": case "Loading": Obj("Loading", null, "Loading"); break;
			case "StoryBoard": Story(); break;
			case "DotsPlacement": Dots(cam); break;
			// An unknown name prints the known names. The scene then holds only the camera and, if
			// they were new, the kept objects.
			default: Console.WriteLine("host: no scene named " + name + " (scenes: " + string.Join(", ", Names) + ")"); break;
		}
	}

	// ---- the first scene's objects, kept across scenes ----
	static void Persistent()
	{
		Keep("StoreManager", "StoreManager");
		Keep("GameConfigs2015", "gameConfigs", "GameConfigs2015", "PushNotificationsAndroid");
		Keep("WebViewTest", "WebViewTest");
		Keep("MironoLevelParserXML", "MironoLevelParserXML");
		Keep("InitializeParseUser", "InitializeParseUser");
		Keep("CountTimer", "CountTimer");
		Keep("RPlayer", "RPlayer");
		// The fade sprite is scaled to 8 x 12.8 and placed at z -8. That puts it between the
		// camera at -10 and the objects at 0, so it covers them.
		At(Scale(Keep("FadeImage", "FadeImage", "SpriteRenderer"), 8, 12.8f), 0, 0, -8);
		Keep("InAppPurchaseManager", "InAppPurchaseManager");
		Keep("GSConfig", "GSConfig");
		Keep("ParseScoreLoader", "parseScoreLoaderScript");

		// Prefabs: active templates under an inactive holder, so they stay out of the scene while clones come out active.
		GameObject prefabs = Keep("Prefabs");
		// The inner Obj call creates FriendPrefab with its three components. FriendName then
		// becomes its child and, because it has a TextMesh, Obj also gives it a MeshRenderer.
		Obj("FriendName", Obj("FriendPrefab", prefabs, "GetImage", "SpriteRenderer", "BoxCollider"), "TextMesh");
		Obj("FriendRequestPrefab", prefabs, "Request", "SpriteRenderer", "BoxCollider");
		GameObject requests = Obj("RequestListPopupPrefab", prefabs, "Scroll", "TabSelector");
		// Set writes each value to the first script on the object that declares the field, so the
		// value's boxed type must match that field.
		Set(requests, "IsRequestPopup", true, "ScrollSmoothFactor", 5f);
		Obj("SendArea", requests);
		Obj("AcceptArea", requests);
		At(Obj("RequestsClose", requests, "ClosePopup", "SpriteRenderer", "BoxCollider"), 3.2f, 5, -1);
		Set(At(Obj("SendLivesBtn", requests, "AskLives", "SpriteRenderer", "BoxCollider"), 1.5f, -5, -1), "IsRequestPopup", true);
		// The Scroll-tagged collider sits at z 2, behind the buttons at z -1, so a tap on a button
		// reaches the button.
		At(Scale(Obj("RequestsScrollBG", requests, "BoxCollider"), 8, 8), 0, 0, 2).tag = "Scroll";
		// The class prefix is needed because both scripts have ScrollAreas. Explicit fills only
		// the first script that has the field and then returns.
		Wire(requests, "Scroll.ScrollAreas=RequestListPopupPrefab/SendArea,RequestListPopupPrefab/AcceptArea",
			"TabSelector.ScrollAreas=RequestListPopupPrefab/SendArea,RequestListPopupPrefab/AcceptArea");
		// Slider wires refObj to this tile, so the slider's tiles follow this template.
		Obj("LevelTile", prefabs, "LevelTile", "GUITexture", "SpriteRenderer");
		// The tap-the-dots dot: its first child holds the tick sprite (off), number text and particles (off).
		GameObject dot = Obj("Dot", prefabs, "SpriteRenderer");
		GameObject tick = Obj("Tick", dot, "SpriteRenderer", "iMeshSample", "ParticleSystem", "TextMesh");
		// The assignment chains right to left: enableEmission gets false first, and that false
		// then turns the SpriteRenderer off.
		tick.GetComponent<SpriteRenderer>().enabled = tick.GetComponent<ParticleSystem>().enableEmission = false;
		// Registers the dot template under the key Dot in Resources.Prefabs.
		Resources.Prefabs["Dot"] = dot;
		// The holder is switched off only after every template has been placed under it.
		prefabs.SetActive(false);

		GameObject fb = Keep("FBMainMenu", "FBMainMenu");
		// Both fields receive the string "life".
		Set(fb, "ObjectName", "life", "LifeObjectID", "life");
		// FriendsPopup and its areas are created further down. This works because the specs are
		// resolved only when AutoWire.Run drains the queue.
		Wire(fb, "FriendPrefab=Prefabs/FriendPrefab", "FriendRequestPrefab=Prefabs/FriendRequestPrefab",
			"RequestListPopupPrefab=Prefabs/RequestListPopupPrefab", "FriendsListPopup=FriendsPopup",
			"ScrollAreas=FriendsPopup/AllFriendsArea,FriendsPopup/AppFriendsArea");

		// The friends popup waits off screen at y 30 (Scroll and ClosePopup move it in and out).
		GameObject friends = At(Keep("FriendsPopup", "Scroll", "TabSelector"), 0, 30, 0);
		Set(friends, "IsFriendsPopup", true, "ScrollSmoothFactor", 5f);
		Obj("AllFriendsArea", friends);
		Obj("AppFriendsArea", friends);
		Wire(friends, "Scroll.ScrollAreas=FriendsPopup/AllFriendsArea,FriendsPopup/AppFriendsArea",
			"TabSelector.ScrollAreas=FriendsPopup/AllFriendsArea,FriendsPopup/AppFriendsArea");
		// The two tabs sit side by side at x -1 and 1, near the top of the popup and in front of
		// it at z -1.
		At(Obj("FriendsTab0", friends, "SpriteRenderer", "BoxCollider"), -1, 4, -1);
		At(Obj("FriendsTab1", friends, "SpriteRenderer", "BoxCollider"), 1, 4, -1);
		At(Obj("FriendsClose", friends, "ClosePopup", "SpriteRenderer", "BoxCollider"), 3.2f, 5, -1);
		At(Obj("AskLivesBtn", friends, "AskLives", "SpriteRenderer", "BoxCollider"), 1.5f, -5, -1);
		At(Obj("SelectAll", friends, "SelectAllFriends", "SpriteRenderer", "BoxCollider"), -1.5f, -5, -1);
		// Depth order inside the popup runs from buttons at -1, through the scroll collider at 2
		// and BG at 3, to Tint at 4, the farthest back.
		At(Obj("BG", friends, "SpriteRenderer"), 0, 0, 3);
		At(Obj("Tint", friends, "SpriteRenderer"), 0, 0, 4);
		At(Scale(Obj("FriendsScrollBG", friends, "BoxCollider"), 8, 8), 0, 0, 2).tag = "Scroll";

		GameObject exit = Keep("ExitPage", "ExitPage");
		// Row places the four buttons along y -2 at x -3, -1, 1 and 3, each at z -3. The names are
		// used as written, ExtiYes included, because the wiring below refers to them.
		Row(exit, -3, "ExtiYes", "ExitNo", "exitClose", "Exit_Invite");
		// Besides its own row, ExitPage is wired to parts of FriendsPopup, so it reaches into
		// another kept object.
		Wire(exit, "yesBtn=ExtiYes", "noBtn=ExitNo", "closeBtn=exitClose", "InviteBtn=Exit_Invite",
			"Close=FriendsPopup/FriendsClose", "BG=FriendsPopup/BG", "AllFriends=FriendsPopup/AllFriendsArea", "AppFriends=FriendsPopup/AppFriendsArea",
			"Send=FriendsPopup/AskLivesBtn", "SelectAll=FriendsPopup/SelectAll", "Tint=FriendsPopup/Tint");
	}

	// ---- menu (newmenu and Menu) ----
	static void MenuScene()
	{
		// messageTxt is in TextNames, so Obj gives it a TextMesh and a MeshRenderer.
		Obj("messageTxt", null);
		GameObject page = Obj("MenuPage", null, "Menu", "menuPageNSR");
		// The six buttons take grid slots 0 to 5. Slot 5, for example, lands at x -3 + 1*2 = -1
		// and y 5.5 - 1*1.2 = 4.3.
		Btns(page, "playBtn", "guestPlay", "Menu_Play", "Leaderboard", "Achievement", "unlimitedLifesCloseBtn");
		// Set returns the object, so FBConnect is created, placed and configured in one
		// expression.
		Set(Btn("FBConnect", page, "FBLoginButton"), "GoToNextLevelOnLoggedIn", true, "ShouldBeActive", true);
		Btn("AdsFreeBtn", page, "AdLeftBottom");
	}

	// ---- level select (LevelSelection and levelSelection) ----
	static void LevelSelection()
	{
		Obj("LevelMap", null, "SelectLevelNew");
		Obj("messageTxt", null);
		// A null parent makes these root objects, each with the default onMouseDownFun script.
		Btns(null, "scoreBG", "LifeBG", "lvlArrowBtn", "homeBtn", "SpinWheelBtn", "freeLivesBtn", "testBtn");
		Btn("livesBtn", null, "Buttonlives");
		Btn("FBMessages", null, "FBMessageButton");
		// The same FBLoginButton script is used here, with InviteOnly set to true.
		Set(Btn("InviteFriends", null, "FBLoginButton"), "InviteOnly", true, "ShouldBeActive", true);
		Obj("randomFbPopup", null, "randomFBPopup");
		Btn("AdsFreeBtn", null, "AdLeftBottom");

		// The target board of the chosen level, with the three pre-level boosters.
		GameObject board = Obj("TargetBoard", null, "TargetBoard");
		Obj("blackImage", board, "SpriteRenderer");
		GameObject target = Obj("targetPage", board, "SpriteRenderer");
		Btns(target, "TR_Play", "TR_Close");
		// Each of the three labels gets a TextMesh, and through Obj a MeshRenderer as well.
		foreach (string t in new[] { "levelText", "movesText", "targetText" }) Obj(t, target, "TextMesh");
		// Each triple holds the booster object's name, the number used in its child names, and the
		// name of its changeMaterial child.
		string[][] boosters = { new[] { "ColorBomb", "1", "plusFive_pwr" }, new[] { "HR_Power", "2", "rowClear" }, new[] { "VR_Power", "3", "JustBomb" } };
		foreach (string[] b in boosters)
		{
			// The booster icon takes the next grid cell. Its Plus button then sits at (0.4, -0.4,
			// -0.1) relative to the icon.
			GameObject slotObj = Slot(Obj(b[0], target, "SpriteRenderer"));
			Tap("Plus", slotObj, 0.4f, -0.4f, -0.1f);
			// The name Booster1_plustext (and so on) is in TextNames, so the child gets a
			// TextMesh.
			Obj("Booster" + b[1] + "_plustext", slotObj);
			Obj("BS_PlusImg" + b[1], slotObj, "SpriteRenderer");
			Obj(b[2], slotObj, "changeMaterial", "MeshRenderer");
		}
		GameObject store = Obj("storePage", board, "StorePageAnim", "SpriteRenderer");
		Btns(store, "Buy1", "Buy2", "Buy3", "Buy4", "Buy5", "Buy6", "LS_PUR_Close");
		// The array spec lists six names separated by commas, so BuyBtns receives six elements in
		// order Buy1 to Buy6.
		Wire(store, "BuyBtns=storePage/Buy1,storePage/Buy2,storePage/Buy3,storePage/Buy4,storePage/Buy5,storePage/Buy6", "CloseBt=LS_PUR_Close");
		Obj("purchaseDonePage", board, "SpriteRenderer");
		// Btn gets the inner Obj call's wantLivesPop as its parent.
		Btn("wantLifesCloseBtn", Obj("wantLivesPop", board, "SpriteRenderer"));

		// Pre-level booster purchase panel (off screen at y 20 until a booster is offered).
		GameObject panel = At(Obj("BoosterPanel", null, "BoosterPanel"), 0, 20, 0);
		Btns(panel, "BOOSTER_BUY", "BPClose", "SPClose");
		// These fields get the buttons just made under the panel.
		Wire(panel, "buyImg=BOOSTER_BUY", "closeImg=BPClose", "closebtn=SPClose");
		// SelectedBoosterAnim's parts at rest, as its tweens expect them: ticks at 0, banners at y 0, transBG off.
		GameObject picked = Obj("SelectedBoosters", null, "SelectedBoosterAnim");
		// The tick marks start at scale 0 and are invisible until tweened up.
		foreach (string tick in new[] { "colorBoosterTickMark", "HBoosterTickMark", "VBoosterTickMark" }) Scale(Obj(tick, picked), 0, 0);
		// Each banner is scaled to (1, 0), flat in y.
		foreach (string banner in new[] { "colorBoosterSelectImg", "colorBoosterUnSelectImg", "HBoosterSelectImg", "HBoosterUnselectImg",
			"VBoosterSelectImg", "VBoosterUnselectImg" }) Scale(Obj(banner, picked), 1, 0);
		// transBG starts inactive.
		Obj("transBG", picked).SetActive(false);

		GameObject options = Obj("OptionsStrip", null, "arrowOptionsPage");
		Btns(options, "Setting_Btn", "About_Btn");
		// arrowBtn refers to lvlArrowBtn, which was created earlier as a root object of this
		// scene.
		Wire(options, "arrowBtn=lvlArrowBtn", "settingBtn=Setting_Btn", "aboutBtn=About_Btn");

		GameObject settings = Obj("SettingPage", null, "SettingPageAnim");
		string[][] toggles = { new[] { "SoundBtn", "Sound_On", "Sound_Off" }, new[] { "MuteBtn", "Music_On", "Music_Off" },
			new[] { "NotificationBtn", "notification_On", "notification_Off" }, new[] { "HintsBtn", "hints_On", "hints_Off" } };
		// Each toggle group is a child of the settings page, and its on and off buttons are
		// children of the group.
		foreach (string[] t in toggles) Btns(Obj(t[0], settings), t[1], t[2]);
		Btns(settings, "Setting_Close", "Setting_HomeBT", "Setting_PromoBT");
		// Setting_FB uses FBLoginButton with ShouldBeActive set to true.
		Set(Btn("Setting_FB", settings, "FBLoginButton"), "ShouldBeActive", true);
		Wire(settings, "CloseBtn=Setting_Close", "HomeBtn=Setting_HomeBT", "promoBtn=Setting_PromoBT", "FbshareBtn=Setting_FB",
			"soundOnBtn=Sound_On", "soundOffBtn=Sound_Off", "musicOnBtn=Music_On", "musicOffBtn=Music_Off",
			"notificationOnBtn=notification_On", "notificationOffBtn=notification_Off", "hintsOnBtn=hints_On", "hintsOffBtn=hints_Off");

		// The help page waits at y 20, above the screen, like the booster panel.
		GameObject help = At(Obj("HelpPage", null, "helpPage"), 0, 20, 0);
		Btns(help, "helpNxtBtn", "helpClose");
		Wire(help, "helpNextBtn=helpNxtBtn");
		GameObject about = Obj("AboutPage", null, "AboutPage");
		Btn("About_Close", about);
		// closeBtn is filled with About_Close.
		Wire(about, "closeBtn=About_Close");

		SpinWheel();

		GameObject free = Obj("FreeLivesPopup", null, "freeLivesPopup");
		Btns(free, "freeLivesClaim", "freeLivesDownload", "freeLifesCloseBtn");
		Wire(free, "claimBtn=freeLivesClaim", "downloadBtn=freeLivesDownload", "freeLivesCloseBtn=freeLifesCloseBtn");
		// Hidden until showFreeLivesBG grows the board and one of its buttons.
		foreach (string n in new[] { "freeLivesClaim", "freeLivesDownload", "freeLifesCloseBtn" }) Scale(free.transform.Find(n).gameObject, 0, 0);
		// The poster is a child of bg, so scaling bg to 0 afterwards hides the poster too.
		GameObject bg = Obj("freeLivesBG", free, "SpriteRenderer");
		Obj("freeLivesPoster", bg, "SpriteRenderer");
		Scale(bg, 0, 0);

		// The lives page: Buttonlives moves the board's parent and tweens the board; GetMoreLifeAnim its parts.
		GameObject lives = Obj("Get more life Board", Obj("LivesPage", null), "GetMoreLifeAnim", "SpriteRenderer");
		// The close button carries Closeit in place of onMouseDownFun.
		Btn("lifeClose", lives, "Closeit");
		Set(Btn("livesFbBtn", lives, "FBLoginButton"), "IsAskForLives", true, "ShouldBeActive", true);
		Btn("fbAskLives", lives, "Buttonfbasklives");
		// These two fields land on the board's GetMoreLifeAnim script, the only script on that
		// object.
		Wire(lives, "CloseBt=lifeClose", "FbBtn=livesFbBtn");

		Quit();
		// The level select scene gets the same friends' score slider as the other scenes that call
		// Slider.
		Slider();
		GameObject failed = Obj("facebookFailed", null, "facebookFailed", "SpriteRenderer");
		Obj("blurBoardFb", failed, "SpriteRenderer");
		Obj("tryItPoster", null, "MeshRenderer", "tryItScript");

		// Level strip and caves that SelectLevelStrip retextures.
		GameObject strip = Obj("LevelStrip", null, "SelectLevelStrip");
		GameObject parts = Obj("Strip", strip), caves = Obj("Caves", strip);
		// Three strips named strip0 to strip2 go under Strip, and three objects all named cave go
		// under Caves.
		for (int i = 0; i < 3; i++) { Obj("strip" + i, parts, "MeshRenderer"); Obj("cave", caves, "MeshRenderer"); }
		// The parents are given as paths, so two same-named objects elsewhere could not be picked
		// by mistake.
		Wire(strip, "StripParent=LevelStrip/Strip", "CaveParent=LevelStrip/Caves");
	}

	static void SpinWheel()
	{
		// The wheel waits at y 12, above the screen.
		GameObject spin = At(Obj("SpinWheel", null, "SpinWheelAnim", "Dailynew", "EffectInstanceSpinwheel"), 0, 12, 0);
		Set(spin, "maintime", 24f);
		// The spec is queued on spinBtn, whose Spinit script gets the wheel object in its
		// SpinWheel field.
		Wire(Btn("spinBtn", spin, "Spinit"), "SpinWheel=SpinWheel/Wheel");
		Btns(spin, "Spin_Close", "Spin_Plus", "Spin_Minus");
		Btn("betPlus", spin, "Buttonplus");
		Btn("betMinus", spin, "Buttonminus");
		// All four names are in TextNames, so each object gets a TextMesh.
		foreach (string t in new[] { "BetAmount", "TotalMoney", "GetNo", "GetCoins" }) Obj(t, spin);
		GameObject wheel = Obj("Wheel", spin, "Calc", "SpriteRenderer");
		Obj("center", wheel);
		var refs = new List<string>();
		// Eight reference points are placed 45 degrees apart on a circle of radius 2. For example,
		// i = 2 gives a = π/2 and a point at (0, 2).
		for (int i = 0; i < 8; i++)
		{
			float a = i * Mathf.PI / 4;
			At(Obj("ref" + i, wheel), 2 * Mathf.Cos(a), 2 * Mathf.Sin(a), 0);
			refs.Add("Wheel/ref" + i);
		}
		// The pointer sits at y 2.5, just above ref2, the top reference point at y 2.
		At(Obj("pointer", spin), 0, 2.5f, 0);
		// Eight values are set, one per reference point. AutoWire skips a non-empty array whose
		// elements are set, so these values survive.
		Set(wheel, "refValues", new float[] { 1, 2, 0, 3, 1.5f, 5, 0, 2 });
		Wire(wheel, "refpoints=" + string.Join(",", refs), "centerpoint=Wheel/center", "Targetpoint=SpinWheel/pointer");
		// EffectTemplates runs while this argument is built. It creates Effect0 to Effect3 under
		// SpinWheel and returns their paths.
		Wire(spin, "SpinBtn=spinBtn", "CloseBtn=Spin_Close", "Effects=" + EffectTemplates(spin, 4));
	}

	// ---- the game ----
	static void InGame()
	{
		// PopUpNavigator wakes before GameManager, so a level-data message GameManager shows is not overwritten by the coins.
		Obj("GameManagerPanel", null, "AudioPlayer");
		Obj("messageTxt", null);
		Obj("footerTransparentBg", null, "SpriteRenderer");
		GameObject pop = Obj("PopUpNavigator", null, "PopUpNavigator");
		// Both popups have a child named endgame, and no spec names either one.
		Btns(Obj("noMovesPop", pop), "keepmoving", "endgame");
		Btns(Obj("noTimePop", pop), "Time_keepmoving", "endgame");
		GameObject fail = Obj("levelFailPop", pop);
		Obj("LevelFailBg", fail, "SpriteRenderer");
		Btns(fail, "LF_Close", "LF_Replay");
		GameObject buy = Obj("purchasePage", pop);
		Btns(buy, "Buy1", "Buy2", "Buy3", "Buy4", "Buy5", "Buy6", "PUR_Close");
		// The quit board sits at z -1.5, in front of the popups at 0.
		GameObject quit = At(Obj("DoYouWantToQuit", pop, "SpriteRenderer"), 0, 0, -1.5f);
		Btns(quit, "quitGameYes", "quitGameNo");
		Obj("quitRotateHeart", quit, "SpriteRenderer");
		// The paths pick the children of one popup; for example, Buy1 becomes buy_0_99.
		Wire(pop, "keepPlaying=noMovesPop/keepmoving", "keepPlay=noTimePop/Time_keepmoving", "LF_Close=levelFailPop/LF_Close",
			"Replay_button=levelFailPop/LF_Replay", "buy_0_99=purchasePage/Buy1", "buy_4_99=purchasePage/Buy2", "buy_9_99=purchasePage/Buy3",
			"buy_19_99=purchasePage/Buy4", "buy_49_99=purchasePage/Buy5", "buy_99_99=purchasePage/Buy6",
			"exitBG=DoYouWantToQuit", "exitYes=quitGameYes", "exitNo=quitGameNo", "exitRotate=quitRotateHeart");

		// The tutorial's dark overlay is off until a tutorial step shows it.
		GameObject gm = Obj("GameManager", null, "GameManager");
		// Made inactive right after creation.
		Obj("transparentBg", gm, "SpriteRenderer").SetActive(false);
		// The NewUserHelp object is created further down this builder; the queued spec finds it
		// when Run resolves the wiring.
		Wire(gm, "NewUserHelpa=NewUserHelp");
		GameObject wc = Obj("WinningConditions", null, "WinningConditions");
		Obj("targetHint", wc, "TextMesh");
		Btn("targetOkBtn", wc);
		Obj("bar", null, "bar");
		// No children are built here. AutoWire sizes the script's listed arrays from its own
		// table.
		Obj("TreasureBox", null, "TreasureBoxAnimation");

		// The footer that PopUpNavigator opens and closes. footerSett, an older raycast handler of the same buttons, is not
		// in the scene: with it each tap ran twice (quitGameYes took a second life) and its close slid the footer off screen.
		GameObject footer = Obj("footer", null);
		string[] footerBtns = { "arrowBtn", "exitBtn", "soundOnBtn", "soundOffBtn", "musicOnBtn", "musicOffBtn" };
		// Six buttons are spaced 1.2 apart along y -5.8 at x -3, -1.8, -0.6, 0.6, 1.8 and 3.0, at
		// z -2.
		for (int i = 0; i < footerBtns.Length; i++) Tap(footerBtns[i], footer, -3 + 1.2f * i, -5.8f, -2);
		Obj("pauseBackStrip", footer, "SpriteRenderer");
		Btns(Obj("ingameSettings", null), "ingameSoundOn", "ingameSoundOff", "ingameMusinOn", "ingameMusicoff");

		// In-game booster strip: one button per booster, named as StoreManager names them, with its count.
		GameObject strip = Obj("BoosterStrip", null, "BoosterStrip", "ExtraPack", "BoosterPannelCam");
		// powers and icons are matched by index, so both arrays must keep the same order and
		// length.
		string[] powers = { "loly_pwr", "magic_pwr", "rocketH_pwr", "rocketV_pwr", "chocoplus_pwr", "freeSwitch_pwr", "chocogrid_pwr", "colorchanger_pwr" };
		string[] icons = { "lolypop_icon", "magicstrip_icon", "rocket_h_icon", "rocket_v_icon", "chacoplus_icon", "freeswitch_icon", "chacogrid_icon", "colorchanger_icon" };
		for (int i = 0; i < powers.Length; i++)
		{
			// Each booster button gets a child named count that holds a TextMesh.
			Obj("count", Btn(powers[i], strip, "Extrapack_btns"), "TextMesh");
			// For i = 0 this queues "lolypop_icon=loly_pwr" and "icon1_no_text=loly_pwr/count".
			Wire(strip, icons[i] + "=" + powers[i], "icon" + (i + 1) + "_no_text=" + powers[i] + "/count");
		}
		// The two array specs list the eight counts and the eight buttons in the order of powers.
		Wire(strip, "specialPacks_txt=" + string.Join(",", powers.Select(p => p + "/count")), "specialPacks_btns=" + string.Join(",", powers));
		Btns(Obj("buyConformBox", strip), "Boo_Conf_Yes", "Boo_Conf_No");
		// Both arrows wire the same strip into their BosterPannelMove scripts.
		Wire(Btn("Right_Arrow", null, "BosterPannelMove"), "AllBoosterPannel=BoosterStrip");
		Wire(Btn("Left_Arrow", null, "BosterPannelMove"), "AllBoosterPannel=BoosterStrip");

		// The new-player tutorial: ButtonsHandler sits on the OK button (it reacts to OnMouseUpAsButton by name).
		GameObject help = Obj("NewUserHelp", null, "NewUserHelp");
		Btn("okBtn", help, "ButtonsHandler");
		Wire(help, "okbtn=okBtn");

		Quit();
		Obj("ShuffleAnimation", null, "ShuffleAnimation");
		Slider();
		// The spec is queued after Slider has made SliderCamera, but order would not matter, since
		// wiring is resolved later.
		Wire(pop, "FBCompareCam=SliderCamera");
		Decorations();
	}

	// The looping effect scripts and board pieces of the game scene.
	static void Decorations()
	{
		// The effects holder sits at y -20, below the screen.
		GameObject fx = At(Obj("Effects", null), 0, -20, 0);
		Obj("gemIndication", fx, "gemIndication", "SpriteRenderer");
		Set(Obj("scaleAnim", fx, "scaleAnim", "SpriteRenderer"), "defaultScaleValueX", 1f, "defaultScaleValueY", 1f, "scaleDiff", 0.1f, "time", 0.5f);
		Set(Obj("zoomMe", fx, "zoomMe", "SpriteRenderer"), "bigXval", 1.2f, "bigYval", 1.2f, "smallXval", 1f, "smallYval", 1f);
		Obj("rotateitt", fx, "rotateitt", "SpriteRenderer");
		Set(Obj("RotateObject", fx, "RotateObject", "SpriteRenderer"), "Speed", 2f);
		Set(Obj("ComboText", fx, "RotateObject", "TextMesh"), "IsComboText", true, "Speed", 2f);
		Set(Obj("RopeJar", fx, "RopeJarAnimScript", "SpriteRenderer"), "axis", "z");
		// The move runs along z from -20 to 20 over 1 s.
		Set(Obj("RopeJarMove", fx, "RopeJarAnimScript", "SpriteRenderer"), "ismoveto", true, "moveaxis", "z", "movefrom", -20f, "moveto", 20f, "movetime", 1f);
		Obj("ComboChar", fx, "ComboCharAnim");
		Obj("shine", fx, "ParticleSystem", "shineRandom");
		Obj("rowBlast", fx, "horizontalAnimScript", "SpriteRenderer");
		Obj("columnBlast", fx, "verticalAnimScript", "SpriteRenderer");
		Obj("CurvedPath", fx, "CurvedPath");
		// Each clip is made with its field's name.
		Set(Obj("ButtonSound", fx, "AudioSource", "buttonSoundHandler"), "buttonSound", new AudioClip("buttonSound"), "powerButtonSound", new AudioClip("powerButtonSound"));
		GameObject border = Obj("BorderPiece", fx, "BorderController");
		// Nine sprite children make up the border.
		foreach (string b in new[] { "BORDER_top_left", "BORDER_top_right", "BORDER_bottom_left", "BORDER_bottom_right", "Border_top", "Border_right", "Border_down", "Border_left", "Boxx" })
			Obj(b, border, "SpriteRenderer");
		// What the missing board code would move, fit and switch (example/EffectsCaller.cs).
		fx.AddComponent<EffectsCaller>();
		// The piece is half-size at (-3, -6) and the target at (3, 6), both relative to the
		// holder.
		At(Scale(Obj("FlyPiece", fx, "SpriteRenderer"), 0.5f, 0.5f), -3, -6, 0);
		At(Obj("FlyTarget", fx, "SpriteRenderer"), 3, 6, 0);
		Wire(fx, "piece=Effects/FlyPiece", "target=Effects/FlyTarget");
		Obj("FitTexture", fx, "GUITexture").GetComponent<GUITexture>().pixelInset = new Rect(10, 20, 200, 100);
	}

	// ---- level end scenes ----
	static void LevelComplete()
	{
		GameObject page = Obj("LevelComplete", null, "levelCompleteScriptNSR");
		// Each AudioClip is named after the field it fills.
		Set(Obj("levelCompStars", null, "AudioSource", "levelCompStars"), "star1Sound", new AudioClip("star1Sound"), "star2Sound", new AudioClip("star2Sound"),
			"star3Sound", new AudioClip("star3Sound"), "boxRotateSound", new AudioClip("boxRotateSound"), "boxOpenSound", new AudioClip("boxOpenSound"),
			"collectCoinsSound", new AudioClip("collectCoinsSound"));
		Btns(page, "nextBtnLevelCom", "levelComClose", "LC_Close", "likeBtnLevelCom");
		Set(Btn("LC_Share", page, "FBLoginButton"), "IsShare", true, "ShouldBeActive", true);
		GameObject beat = Obj("FBBeatPopup", null, "LcFBShare", "SpriteRenderer");
		Btn("FBpopup_close", beat);
		Set(Btn("LC_BeatShare", beat, "FBLoginButton"), "IsShare", true, "IsBeatShare", true, "ShouldBeActive", true);
		Obj("friendPic", beat, "MeshRenderer");
		Btn("AdsFreeBtn", null, "AdLeftBottom");
		// The fireworks effect sits at y 3, with its templates made below.
		GameObject fire = At(Obj("Fireworks", null, "EffectInstance"), 0, 3, 0);
		Wire(fire, "Effects=" + EffectTemplates(fire, 4));
		Slider();
	}

	static void LevelFailed()
	{
		GameObject page = Obj("LevelFailed", null);
		Btns(page, "LF_Replay", "LF_Close");
		// The ask button reuses FBLoginButton with IsAskForLives set to true.
		Set(Btn("LF_AskLives", page, "FBLoginButton"), "IsAskForLives", true, "ShouldBeActive", true);
		Btn("AdsFreeBtn", null, "AdLeftBottom");
		Slider();
	}

	// ---- the story intro: camera stops with one typed line each, then the menu through AdamasLoading ----
	static void Story()
	{
		GameObject story = Obj("StoryBoard", null, "storyBoardAnim");
		Btn("storySkipBtn", story);
		Obj("StoryCamera", story, "Camera");
		Obj("StoryText", story, "TextMesh");
		var stops = new List<string>();
		// The seven camera stops lie 3 units apart along x, at 0, 3 and so on up to 18, all at z
		// -10 like the camera.
		for (int i = 0; i < 7; i++) { At(Obj("stop" + i, story), i * 3, 0, -10); stops.Add("StoryBoard/stop" + i); }
		Set(story, "Speed", 0.5f, "StoryLines", Enumerable.Range(1, 8).Select(i => "Story line " + i + ".").ToArray());
		// The stops are given as StoryBoard/stopN paths, in order.
		Wire(story, "storyBoardSkipBtn=storySkipBtn", "AllTransforms=" + string.Join(",", stops));
	}

	// ---- the tap-the-dots scene that DotsPlacementScript comes from; no game scene loads it ----
	static void Dots(GameObject cam)
	{
		// The dots sit at world y = finger y / (hOffselt / 2) = finger y / 100, the stand-in's pixels a unit:
		// the camera's bottom edge is at world y 0, so the dots stay under the finger.
		At(cam, 0, cam.GetComponent<Camera>().orthographicSize, -10);
		GameObject dots = Obj("DotsGame", null, "DotsPlacementScript", "levelCompleteScriptNSR");
		// Switched off, so only DotsPlacementScript acts in this scene.
		dots.GetComponent<levelCompleteScriptNSR>().enabled = false;
		Obj("bgObject", dots);
		SliderControlHorizontal.TapDots = 5;
		SliderControlHorizontal.hOffselt = 200;
		SliderControlHorizontal.UseParticles = true;
		// The root is tagged SLIDER.
		Obj("SliderRoot", null).tag = "SLIDER";
		Obj("Tutorial", null, "showTutorial");
		Obj("TapParticle", null, "tapParticleedit");
		// The TextMesh child hangs under a new WinningConditions root.
		Obj("targetHint", Obj("WinningConditions", null, "WinningConditions"), "TextMesh");
		Slider();
	}

	// ---- parts shared by several scenes ----
	static void Quit()
	{
		Btn("Exit", null);
		// The three buttons are children of QuitBoard, each with onMouseDownFun.
		Btns(Obj("QuitBoard", null, "QuitBoard"), "Quit_Yes", "Quit_No", "HomeBT");
	}

	// Friends' scores slider: the first child collider (tag ParseProfile) is the drag area; tiles come from Prefabs/LevelTile.
	static void Slider()
	{
		GameObject cam = Obj("SliderCamera", null, "Camera");
		At(cam, 0, 0, -10);
		GameObject slider = Obj("LevelSlider", null, "SliderControlHorizontal");
		// The drag area is 8 x 1.5, in front at z -1, and tagged ParseProfile.
		At(Scale(Obj("Scroller", slider, "BoxCollider"), 8, 1.5f), 0, 0, -1).tag = "ParseProfile";
		Obj("sliderpage", slider);
		// The tile template is read from the kept Prefabs holder.
		Wire(slider, "sliderpage=LevelSlider/sliderpage", "refObj=Prefabs/LevelTile", "ScrollCamera=SliderCamera");
	}

	// Inactive effect templates that EffectInstance scripts clone and switch on.
	static string EffectTemplates(GameObject owner, int n)
	{
		var names = new List<string>();
		for (int i = 0; i < n; i++)
		{
			// The templates sit 1 apart: for n = 4 they land at x -1.5, -0.5, 0.5 and 1.5.
			GameObject e = At(Obj("Effect" + i, owner, "ParticleSystem", "CFX_AutoDestructShuriken"), -1.5f + i, 0, 0);
			// Looping is turned off.
			e.GetComponent<ParticleSystem>().loop = false;
			// Each template is inactive until a clone is switched on.
			e.SetActive(false);
			// The path is built from the owner's name. The result, for example
			// "Fireworks/Effect0", is what the Effects spec receives.
			names.Add(owner.name + "/Effect" + i);
		}
		return string.Join(",", names);
	}

	// ---- helpers ----
	static GameObject Obj(string name, GameObject parent, params string[] comps)
	{
		var go = new GameObject(name);
		// Setting the local position right after parenting puts the child at its parent's origin.
		if (parent) { go.transform.parent = parent.transform; go.transform.localPosition = Vector3.zero; }
		foreach (string c in comps)
		{
			Type t = game.GetType(c) ?? engine.GetType("UnityEngine." + c);
			// An unknown name prints a message and is left out; the object is still made.
			if (t == null) Console.WriteLine("host: no script or component named " + c);
			else if (!go.GetComponent(t)) go.AddComponent(t);
		}
		if (TextNames.Contains(name) && !go.GetComponent<TextMesh>()) go.AddComponent<TextMesh>();
		// A TextMesh needs a renderer to draw, so any object holding one gets a MeshRenderer if it
		// lacks a renderer.
		if (go.GetComponent<TextMesh>() && !go.GetComponent<Renderer>()) go.AddComponent<MeshRenderer>();
		return go;
	}

	// A root object kept across scene loads.
	static GameObject Keep(string name, params string[] comps)
	{
		GameObject go = Obj(name, null, comps);
		// Marks the root to survive scene loads; its children go with it.
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go;
	}

	// A tappable object: the script (onMouseDownFun unless given), a sprite and a collider, in the next free grid cell.
	static GameObject Btn(string name, GameObject parent, params string[] comps)
	{
		// Tap places the object at the origin, then Slot moves it into the next grid cell.
		return Slot(Tap(name, parent, 0, 0, 0, comps));
	}

	static GameObject Tap(string name, GameObject parent, float x, float y, float z, params string[] comps)
	{
		// An empty component list means the default script onMouseDownFun.
		GameObject go = Obj(name, parent, comps.Length == 0 ? new[] { "onMouseDownFun" } : comps);
		// The sprite carries the object's name.
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		go.AddComponent<BoxCollider>();
		return At(go, x, y, z);
	}

	static void Btns(GameObject parent, params string[] names)
	{
		foreach (string n in names) Btn(n, parent);
	}

	static void Row(GameObject parent, float z, params string[] names)
	{
		// Objects in a row are 2 apart starting at x -3, all at y -2.
		for (int i = 0; i < names.Length; i++) Tap(names[i], parent, -3 + 2 * i, -2, z);
	}

	// Grid cells 2 x 1.2 units apart, four a row from the top of the screen, so no two buttons overlap.
	static GameObject Slot(GameObject go)
	{
		int s = slot++;
		// For s = 6: x = -3 + 2*2 = 1 and y = 5.5 - 1*1.2 = 4.3.
		go.transform.localPosition = new Vector3(-3 + (s % 4) * 2, 5.5f - (s / 4) * 1.2f, 0);
		return go;
	}

	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Scale(GameObject go, float x, float y)
	{
		// The z scale stays 1.
		go.transform.localScale = new Vector3(x, y, 1);
		return go;
	}

	static void Wire(GameObject go, params string[] specs)
	{
		// Only queues the specs; nothing is resolved here.
		AutoWire.Wire(go, specs);
	}

	// Sets scene values of the scripts: field, value, field, value… (each on the first script that has the field).
	static GameObject Set(GameObject go, params object[] pairs)
	{
		// Pairs are read two at a time, so an odd last entry is ignored.
		for (int i = 0; i + 1 < pairs.Length; i += 2)
		{
			// Each even entry is cast to string, which throws if it is not a string.
			string field = (string)pairs[i];
			// The first script with a public instance field of that name wins.
			var c = go.GetComponents<MonoBehaviour>().FirstOrDefault(m => m.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance) != null);
			if (c == null) Console.WriteLine("host: " + go.name + " has no script with a public field " + field);
			else c.GetType().GetField(field).SetValue(c, pairs[i + 1]);
		}
		// Returning the object lets calls chain, as in Set(Btn(...)).
		return go;
	}
}
