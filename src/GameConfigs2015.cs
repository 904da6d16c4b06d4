/*
 * A persistent Unity singleton that seeds saved player defaults, takes string callbacks from
 * native code (referrer, promo code, email, push message, rating) and shows or hides an ad-free
 * button on each scene load and page event. It also runs a cross-promotion flow: onMenuPageAdEvent
 * fills allgamesData from gameConfigs.mee.xmlDoc, refreshNewGameData picks a game and loads its
 * picture, downLoadNewGame opens the store, and cliamNow checks the install and raises
 * ClaimedSuccessEvent. These steps share static fields and PlayerPrefs keys. Awake must set mee
 * before any static method starts a coroutine through it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System;
using System.Xml.XPath;

public class GameConfigs2015 : MonoBehaviour {
	
	public static bool isAIActivated = false;
	/// <summary>
	/// Singleton set in Awake; the static methods start coroutines and call Invoke through it.
	/// </summary>
	public static GameConfigs2015 mee;
	public bool GotUnlimitedLives = false;
	public static bool isFullMsgCame=false;
	public string PushMessage = "";
	public static bool isNewUser = true;
	/// <summary>
	/// Stops a second myreferrer call while a request is running; referrerstore clears it when its
	/// request ends.
	/// </summary>
	private bool processingRef=false;
	public static string myrefff = string.Empty;
	public static bool PromoCodeActivated=false;
	
	[HideInInspector]
	public GameObject HideExitPage;
	public string localNotifText = "Lives are full! Come play!";
	
	//newGame feature codes
	private GameObject tempAdsFree;
	/// <summary>
	/// Has one slot per newgame node in XML order; a slot stays null when that package is already
	/// installed.
	/// </summary>
	private static string[] allgamesData;
	public static Texture newGamePic;
	/// <summary>
	/// Folder prefix read from the gamepngs FolderLocation attribute; getPngUrl puts it in front of
	/// each image name.
	/// </summary>
	private static string newGamesPngLocation = string.Empty;
	/// <summary>
	/// Package ID of the game on offer now, or empty when none is offered.
	/// </summary>
	public static string currenGame = string.Empty;
	public static event ClaimedSuccess ClaimedSuccessEvent;
	public delegate void ClaimedSuccess();
	
	void Start () {
		
		// GivenLives holds the time onPushMessage granted unlimited lives. It is deleted after a
		// full day, e.g. granted at 10:00, removed from 10:00 the next day on.
		if (PlayerPrefs.HasKey("GivenLives")) {
			TimeSpan duration = DateTime.Now.Subtract(DateTime.Parse(PlayerPrefs.GetString("GivenLives")));
			if (duration.Days >= 1) {
				PlayerPrefs.DeleteKey("GivenLives");
			}
		}
		// Each default is written only when its key is missing, so saved progress is kept; a new
		// player starts with 10 coins, 3 keys and 1 mission.
		if (!PlayerPrefs.HasKey (gameConfigs.NoAdsDone)) {
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "false");
		}
		if (!PlayerPrefs.HasKey (GameEnums.Distance)) {
			PlayerPrefs.SetInt (GameEnums.Distance, 0);
		}
		if (!PlayerPrefs.HasKey (GameEnums.Coins)) {
			PlayerPrefs.SetInt (GameEnums.Coins, 10);
		}
		if (!PlayerPrefs.HasKey (GameEnums.Keys)) {
			PlayerPrefs.SetInt (GameEnums.Keys, 3);
		}
		if (!PlayerPrefs.HasKey (GameEnums.missionsUnlocked)) {
			PlayerPrefs.SetInt (GameEnums.missionsUnlocked, 1);
		}
		if (PlayerPrefs.GetString ("fbinvited", "false") == "true") {
			gameConfigs.mee.CustomExitPage=false;
		}

        Parse.ParseAnalytics.TrackAppOpenedAsync();
		
		System.Collections.Generic.Dictionary<string, string> dimensions;
		dimensions = new System.Collections.Generic.Dictionary<string, string>() { { "priceRange", "1000-1500" }, { "dayType", "weekday" } };
        Parse.ParseAnalytics.TrackEventAsync("search", dimensions);
	
	}
	
	void Awake () {
		// Awake runs before any Start, so other scripts can use mee there. DontDestroyOnLoad keeps
		// this object across scenes, so OnLevelWasLoaded fires for each one.
		mee = this;
		DontDestroyOnLoad (gameObject);
        // The key is written on the first launch, so every later launch reports an existing user.
        if (PlayerPrefs.HasKey("newuser")) {
            isNewUser = false;
		} else{
			PlayerPrefs.SetString("newuser","false");
		}
    }
	
	public static void moreGames() {
		Application.OpenURL(gameConfigs.menuAdClickLink + "&referrer=jewelsking");
	}
	
	public void OnRateClicked (string clicked) {
		if (string.Equals(clicked,"yes")) {
			Debug.Log("quill rate cliced yes" + clicked);
			PlayerPrefs.SetString("rated", "true");
		} else {
			Debug.Log("quill rate cancled" + clicked);
		}
	}
	
	public void fbdone () {
		
	}
	
	public void myreferrer (string myref) {
		// sentref is missing or "no" when nothing was sent, holds the referrer while a send is
		// pending or failed, and is "yes" once the server stored it.
		if (processingRef) {
			Debug.Log("Quill processingRef already.. pls w8");
			return;
		}
		processingRef = true;
		if (PlayerPrefs.GetString("sentref", "no") != "yes" && myref.Length > 2) {
			print ("quill unity got referrer GC2015 =" + myref);
			myrefff = myref;
			PlayerPrefs.SetString("sentref", myref);
			StartCoroutine(referrerstore(myref));
		} else if (PlayerPrefs.GetString("sentref", "no") != "yes" && PlayerPrefs.GetString("sentref").Length > 3) {
			print ("quill referrer GC2015 failed last time trying now..=" + PlayerPrefs.GetString("sentref"));
			StartCoroutine(referrerstore(PlayerPrefs.GetString("sentref")));
		} else {
			processingRef = false;
		}
	}
	
	public void onPromoCode (string dataa) {
		Debug.Log ("Quill onPromoCode got in GC2015="+dataa);
		// Only "yes" counts as valid. The first valid use adds 275 to GAMEKEY4COINS (10 becomes
		// 285); later uses only show a toast.
		if (dataa == "yes") {
			if (string.IsNullOrEmpty(PlayerPrefs.GetString("IsPromocodeUsed", string.Empty))) {
				PlayerPrefs.SetString("IsPromocodeUsed", "Used");
				gameConfigs.mee.jarToast("Successfully Promo Code activated..!");
				int coins = PlayerPrefs.GetInt ("GAMEKEY4COINS");
				coins += 275;
				PlayerPrefs.SetInt ("GAMEKEY4COINS", coins);
				PromoCodeActivated=true;
			}else {
				gameConfigs.mee.jarToast("Promo Code already used..!");
			}
		} else {
			gameConfigs.mee.jarToast("Promo Code Invalid..!");
		}
	}
	
	public void OnEmail(string email) {
		if (email != "no") {
			print ("quill got email and sending =" + email);
			StartCoroutine (storeEmail (email));
		} else {
			print ("quill user email not giving..");
		}
	}
	
	IEnumerator storeEmail (string email) {
		// Keeps only the text before the first dot, so "name.xml" is sent as "name". The result is
		// only logged.
		if (email.Contains (".xml")) {
			email = email.Split (new char[] { '.' }) [0];
		}
		WWW www = new WWW ("http://email-store.example/apps/store_emailid.php?emailid=" + WWW.EscapeURL (email) + "&gameno=" + gameConfigs.mee.gameXML_ID);
		Debug.Log("play count incrementor" + email);
		yield return www;
		if (www.error == null)
		{
			print ("quill stored email to server..");
		}
		
	}
	
	IEnumerator referrerstore (string referrer) {
		Debug.Log ("Came into referer store");
		string strr = "http://referrer-store.example/gamedownload/download.php?download_from=" + WWW.EscapeURL (referrer) + "&download_to=" + gameConfigs.gamePackageID;
		// A referrer is split on underscores: "src_promo" is sent as download_from=src with
		// d_type=promo.
		if (referrer.Contains ("_")) {
			strr = "http://referrer-store.example/gamedownload/download.php?download_from=" + WWW.EscapeURL (referrer.Split (new char[] { '_' }) [0]) + "&download_to=" + gameConfigs.gamePackageID + "&d_type=" + WWW.EscapeURL (referrer.Split (new char[] { '_' }) [1]);
		}
		WWW www = new WWW (strr);
		Debug.Log ("install referrer sending to server=" + referrer);
		yield return www;
		// The flag is cleared on success and on failure. sentref becomes "yes" only on success, so
		// a failed send is retried on the next myreferrer call.
		processingRef = false;
		if (www.error == null)
		{
			print ("quill stored referrer to server..");
			PlayerPrefs.SetString("sentref", "yes");
		} else {
			print ("quill Error at referrer to server.." + www.error);
		}
		
	}
	
	public void onMenuPageAdEvent() {
		
		Debug.Log("quill onMenuPageAdEvent GC2015");
		
		////check and take actions if needed condition
		if(gameConfigs.needAdFreeButton) {
			Debug.Log("Quill adFreeButtonFindAndSetAvtive GC2015 = " + gameConfigs.needAdFreeButton);
			adFreeButtonFindAndSetAvtive(true);
		} else {
			Debug.Log("Quill needAdFreeButton GC2015 = " + gameConfigs.needAdFreeButton);
		}
		
		// Uses the first gamepngs node. Installed packages are left null in allgamesData so that
		// refreshNewGameData skips them.
		newGamesPngLocation = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/gamepngs")[0].Attributes.GetNamedItem("FolderLocation").Value;
		
		int gamesCount = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/newgame").Count;
		allgamesData = new string[gamesCount];
		Debug.Log("Quill loading gamesCount="+gamesCount);
		for(int i=0; i< gamesCount; i ++) {
			XmlNode node = gameConfigs.mee.xmlDoc.SelectNodes("gameconfigs/newgame")[i];
			string packageID = node.Attributes.GetNamedItem("packageID").Value;
			if(!gameConfigs.isGameInstalled(packageID)) {
				allgamesData[i] = packageID;
				Debug.Log("Quill "+packageID+" Added");
			} else {
				Debug.Log("Quill "+packageID+" Already Exist..");
			}
			
		}
		refreshNewGameData();
	}
	
	public void ShowLocalNotification(int seconds) {
		// Clears earlier notifications before scheduling, so only one stays pending. Without the
		// component nothing is scheduled.
		if (gameObject.GetComponent<PushNotificationsAndroid>()) {
			gameObject.GetComponent<PushNotificationsAndroid>().clearLocalNotifications();
			gameObject.GetComponent<PushNotificationsAndroid>().scheduleLocalNotification(localNotifText, seconds);
		}
	}
	
	public void onLevelCompletePageAdEvent() {
		Debug.Log("quill onLevelCompletePageAdEvent GC2015");
		
		////check and take actions if needed condition
		if(gameConfigs.needAdFreeButton) {
			Debug.Log("Quill adFreeButtonFindAndSetAvtive GC2015 = " + gameConfigs.needAdFreeButton);
			adFreeButtonFindAndSetAvtive(true);
		} else {
			Debug.Log("Quill needAdFreeButton GC2015 = " + gameConfigs.needAdFreeButton);
		}
	}
	
	public void onLevelFailPageAdEvent() {
		Debug.Log("quill onLevelFailPageAdEvent GC2015");
		
		////check and take actions if needed condition
		if(gameConfigs.needAdFreeButton) {
			Debug.Log("Quill adFreeButtonFindAndSetAvtive GC2015 = " + gameConfigs.needAdFreeButton);
			adFreeButtonFindAndSetAvtive(true);
		} else {
			Debug.Log("Quill needAdFreeButton GC2015 = " + gameConfigs.needAdFreeButton);
		}
	}
	
	public void onIngamePageEvent() {
	}
	
	public void onOthersPageAdEvent() {
		Debug.Log ("Quill onOthersPageAdEvent");
		
		////check and take actions if needed condition
		if(gameConfigs.needAdFreeButton) {
			Debug.Log("Quill adFreeButtonFindAndSetAvtive GC2015 = " + gameConfigs.needAdFreeButton);
			adFreeButtonFindAndSetAvtive(true);
		} else {
			Debug.Log("Quill needAdFreeButton GC2015 = " + gameConfigs.needAdFreeButton);
		}
	}
	
	//FOR NO ADS DIALOG..
	public void OnNoAdsMessageOkay(string strr){
		Debug.Log ("Quill OnNoAdsMessageOkay");
	}
	
	/// <summary>
	/// Hides the ad-free button on every scene; the page event handlers turn it back on when
	/// gameConfigs.needAdFreeButton is set.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		
		////it will be hide at every scene
		//then we should enabled it in onEvents
		adFreeButtonFindAndSetAvtive(false);
		
		gameConfigs.mee.hideGplusBar();
		
	}
	
	//all the jar webview actions happen here..
	public void onWebViewShow (bool isNormal) {
		Debug.Log("Quill On WebView is Showing NormalMG="+isNormal);
	}
	
	//all the jar webview actions happen here..
	public void onWebViewHide () {
		Debug.Log("Quill On WebView Hide");
	}
	
	
	//custom exit page stuff
	public void customExitPageShow () {
		Debug.Log("Quill customExitPageShow");
		HideExitPage.SetActive(true);
		HideExitPage.SendMessage("ShowExitPage");
	}
	
	/// <summary>
	/// Activates the page, tells it to hide, then deactivates it, so it ends up inactive.
	/// </summary>
	public void customExitPageClose () {
		Debug.Log("Quill customExitPageClose");
		HideExitPage.SetActive(true);
		HideExitPage.SendMessage("HideExitPage");
		HideExitPage.SetActive(false);
	}
	
	public void adFreeButtonFindAndSetAvtive (bool flagss) {
		// FindObjectOfType returns only active objects. The button is cached in tempAdsFree so it
		// can be shown again after it was hidden.
		AdLeftBottom adFreeButton = FindObjectOfType(typeof(AdLeftBottom)) as AdLeftBottom;
		if (adFreeButton) {
			Debug.Log ("Quill AdsFree button found in scene..");
			tempAdsFree = adFreeButton.gameObject;
			adFreeButton.gameObject.SetActive(flagss);
		}
		
		
		if (tempAdsFree) {
			tempAdsFree.SetActive(flagss);
		} 
			
		// In testing builds, warns when more than one AdLeftBottom exists.
		if (FindObjectsOfType(typeof(AdLeftBottom)) != null && FindObjectsOfType(typeof(AdLeftBottom)).Length > 1 && gameConfigs.mee.testingBuild == true) {
			gameConfigs.mee.jarToast("Check: More then One Adsfree Button Exist..Only One pls");
		}
	}
	
	
	
	/// <summary>
	/// Expects JSON with a "userdata" object that has a "custom" string. "fulllives" stores the
	/// grant time for Start's one-day expiry. Malformed JSON or missing keys throw and are only
	/// logged.
	/// </summary>
	public void onPushMessage(string myMessage) {
		try {
			Debug.Log("Quill onPushMessageRecieved="+myMessage);
			Dictionary<string, object> userData = Facebook.MiniJSON.Json.Deserialize(myMessage) as Dictionary<string, object>;
			Dictionary<string, object> userDataFields = userData["userdata"] as Dictionary<string, object>;
			string customMsg = (string)userDataFields["custom"];
			Debug.Log ("onPushMessageRecieved= "+customMsg);
			if (customMsg == "fulllives") {
				//give full lives to users this time
				Debug.Log("Give Unlimited lifes");
				PlayerPrefs.SetString("GivenLives", DateTime.Now.ToString());
				GotUnlimitedLives = true;
			}
		} catch (Exception) {
			Debug.Log("Got Exception in deserializing unlimi");
		}
	}
	
	
	//new game feature codes ....
	
	
	private static string getPngUrl (string str) {
		// Uses the third dot-separated part of the package ID, so the ID needs at least three
		// parts. E.g. "com.studio.puzzle" with folder "L/" gives "L/puzzle.jpg".
		return newGamesPngLocation+str.Split(new char[]{'.'})[2]+".jpg";
	}
	
	public static void refreshNewGameData () {
		// The picture is cleared until loadImage finishes. A pending claim in CClaiming comes
		// first; otherwise the first non-null package not found in the "newgames" string is
		// offered.
		newGamePic = null;
		currenGame = string.Empty;
		if (PlayerPrefs.GetString("CClaiming", string.Empty) != string.Empty) {
			Debug.Log("Quill claiming previous game.."+PlayerPrefs.GetString("CClaiming", string.Empty));
			currenGame = PlayerPrefs.GetString("CClaiming");
			string imgLink = getPngUrl(PlayerPrefs.GetString("CClaiming"));
			print("--- image load link 111:::"+imgLink);
			mee.StartCoroutine(loadImage(imgLink));
		} else {
			// This branch iterates allgamesData, so onMenuPageAdEvent must have filled it first.
			foreach (string s in allgamesData) {
				if (s != null) {
					if (!PlayerPrefs.GetString("newgames", string.Empty).Contains(s)) {
						currenGame = s;
						Debug.Log("Quill got currentGame="+currenGame);
						string imgLink = getPngUrl(currenGame);
						print("--- image load link 2222:::"+imgLink);
						mee.StartCoroutine(loadImage(imgLink));
						break;
					}
				}
			}
		}
		
	}
	
	public static void downLoadNewGame () {
		// Appends the game with an underscore, e.g. "" becomes "_com.a.b". refreshNewGameData's
		// Contains check then never offers it again.
		PlayerPrefs.SetString("CClaiming", currenGame);
		string prevData = PlayerPrefs.GetString("newgames", string.Empty);
		prevData += "_" + currenGame;
		PlayerPrefs.SetString("newgames", prevData);
		
		gameConfigs.mee.jarToast("Come back and Claim after installed the game");
		
		Application.OpenURL ("market://details?id="+PlayerPrefs.GetString("CClaiming")+"&referrer=jewelsking_2lives");
	}
	
	/// <summary>
	/// Succeeds only when the pending game is installed: it moves the ID to Cdone, clears
	/// CClaiming, raises the event and picks the next game. Otherwise it reopens the store after
	/// one second.
	/// </summary>
	public static bool cliamNow () {
		currenGame = PlayerPrefs.GetString("CClaiming", string.Empty);
		if (currenGame != string.Empty && gameConfigs.isGameInstalled(currenGame)) {
			PlayerPrefs.SetString("Cdone", PlayerPrefs.GetString("CClaiming", string.Empty));
			PlayerPrefs.SetString("CClaiming", string.Empty);
			if (ClaimedSuccessEvent != null) {
				ClaimedSuccessEvent();
			}
			gameConfigs.mee.jarToast("Congrats! You have earned 2 FREE Lives!");
			currenGame = string.Empty;
			refreshNewGameData();
			return true;
		} else {
			gameConfigs.mee.jarToast("Install Game to claim Lives.");
			// Invoke finds the method by name, so this string must match trythis.
			mee.Invoke("trythis", 1f);
			return false;
		}
	}
	
	private void trythis() {
		Application.OpenURL ("market://details?id="+PlayerPrefs.GetString("CClaiming")+"&referrer=jewelsking_2lives");
	}
	
	public static IEnumerator loadImage (string imgg) {
		Debug.Log("Quill new game Loading ="+imgg);
		WWW loadpng = new WWW(imgg);
		yield return loadpng;
		// On error newGamePic stays null, since refreshNewGameData cleared it before starting the
		// load.
		if (loadpng.error == null) {
			newGamePic = loadpng.texture;
			Debug.Log("Quill new game Image Loaded..");
		} else {
			Debug.Log("Quill no Image Loaded.." + loadpng.error);
		}
	}
}
