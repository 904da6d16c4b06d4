/*
 * Runs the game's Facebook side from one persistent Unity component. It starts the SDK and logs in
 * or out when the login button fires. After login it loads the player's profile, friends,
 * invitable friends, scores and pending app requests through Graph API calls, and their callbacks
 * fill static lists and dictionaries (names, textures, request IDs) that other scripts read.
 * Friend and request popups are built by instantiating prefabs into scroll areas, and the IDs
 * selected there drive app requests that ask for, send or accept lives. Deleted requests are kept
 * in RemovedRequestIDS so they stay hidden and uncounted until a later refresh drops them.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;
using Parse;

public class FBMainMenu :  MonoBehaviour
{
	public GameObject FriendPrefab;
	public GameObject FriendRequestPrefab;
	public string LifeObjectID;
	/// <summary>
	/// Vertical scroll offset that ScrollTournament keeps between 0 and tournamentLength minus the
	/// screen height.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// Width in pixels of the strip at the right edge of the screen that IsInTournamentArea treats
	/// as the tournament area.
	/// </summary>
	private int tournamentWidth = 512;
	public TextMesh ScoreTextMesh;
	private bool haveUserPicture;
    /// <summary>
    /// Raw text of the last successful app-request query; while it is empty, NoOfRequests counts
    /// requestsDetails directly instead of going through RemoveIDsCount.
    /// </summary>
    private string recentFBRequestsResult = string.Empty;
	private float tournamentLength;
	private int mainMenuLevel;
	private string popupMessage;
	private float popupTime;
	private float popupDuration;
	
	public const string GAME_URL = "https://play.google.com/store/apps/details?id=com.timuzsolutions.jewelsking&referrer=fbpost";
	public const string GAME_NAME = "Jewels King";
	public const string GAME_CAPTION = "";
	
	public const string GAME_ICON_URL = "https://assets.example/icons/game-icon.jpg";
	/// <summary>
	/// Cache from user ID to name, filled by AddProfilePic and FindNameAndSetToParse; GetPlayerName
	/// falls back to "Player" when an ID is missing.
	/// </summary>
	public static Dictionary<string,string> PlayerNames = new Dictionary<string, string>();
	/// <summary>
	/// Read after Util.GetFriendList runs in OpenPopup; the invitable list is laid out first in
	/// scroll area 0 and the playing list follows it.
	/// </summary>
	public static List<FriendsDetails> InvitableFriends;
	
	public static List<FriendsDetails> PlayingFriends;
	/// <summary>
	/// Recipients for ask-life requests while ActiveFriendsList is 0, and for exit-page invites;
	/// cleared each time the already-built popup is reopened.
	/// </summary>
	public static List<string> InvitionIds;
	/// <summary>
	/// Recipients for ask-life requests while ActiveFriendsList is not 0.
	/// </summary>
	public static List<string> AskLifeIds;
	
	/// <summary>
	/// Sender IDs of plain "Life" requests shown in the send tab; SendRequestIds holds their
	/// request IDs in the same order.
	/// </summary>
	public static List<string> SendLifeIds;
	/// <summary>
	/// Sender IDs of received-life requests shown in the accept tab; its count is the number of
	/// lives AcceptLives adds.
	/// </summary>
	public static List<string> AcceptLifeIds;
	
	/// <summary>
	/// IDs already deleted through DeleteRequest; ShowRequests skips them and RemoveIDsCount
	/// subtracts them, so they stay hidden even if a refresh still returns them.
	/// </summary>
	public static List<string> RemovedRequestIDS;
	
	public static List<string> SendRequestIds;
	public static List<string> AcceptRequestIds;
	public static List<string> AppFriendIds;
	
	/// <summary>
	/// Parsed app requests from the last successful RequestCallback; each response replaces the
	/// whole list.
	/// </summary>
	private List<RequestData> requestsDetails;
	
	/// <summary>
	/// Set once the friend rows have been instantiated, so both OpenPopup overloads build them only
	/// once.
	/// </summary>
	public static bool IsInstantiatedFriendsListPopup;
	public GameObject FriendsListPopup;
	/// <summary>
	/// 0 selects InvitionIds as the ask-life recipients in AskLifeEventHandler; any other value
	/// selects AskLifeIds.
	/// </summary>
	public static int ActiveFriendsList;
	/// <summary>
	/// 0 means the send tab is active, so SendOrAcceptLives sends lives; any other value accepts
	/// them.
	/// </summary>
	public static int ActiveRequestsList;
	
	public static bool IsFBPopupOpened;
	public GameObject RequestListPopupPrefab;
	
	public GameObject RequestPopup;
	
	public Texture DummyTex;
	
	public string ObjectName;

	/// <summary>
	/// Running Y positions for the next row in each scroll area; they only decrease, so a second
	/// build would append below the first.
	/// </summary>
	private float currentNormalY;
	private float currentInviteY;

	/// <summary>
	/// Index 0 receives invitable and playing friends together, index 1 receives playing friends
	/// alone.
	/// </summary>
	public GameObject[] ScrollAreas;

	/// <summary>
	/// Consumed by OnLoggedIn, which clears it and posts one feed story after login.
	/// </summary>
	public static bool IsShareOnLoggedIn;
	public static bool OpenPopupOnLoggedIn;

	public static bool ShoouldShowScores;

	public static bool OpenLevelSelectionOnLoggedIn;

	/// <summary>
	/// Collects the GetImage component of every row placed in scroll area 0; the next list does the
	/// same for scroll area 1.
	/// </summary>
	private List<GetImage> invitationsBackup = new List<GetImage>();
	private List<GetImage> asklifeIdsBackup = new List<GetImage>();
	
	/// <summary>
	/// Goes from WAITING_FOR_INIT to WAITING_FOR_INITIAL_PLAYER_DATA only when the player is
	/// already logged in at init, otherwise straight to DONE.
	/// </summary>
	private enum LoadingState {WAITING_FOR_INIT, WAITING_FOR_INITIAL_PLAYER_DATA, DONE};
	private LoadingState loadingState = LoadingState.WAITING_FOR_INIT;
	
	private static FBMainMenu _instance;	
	
	/// <summary>
	/// Raw friend lists from the /me query; they stay null until APICallback first succeeds, and
	/// OpenPopup waits for both.
	/// </summary>
	private static List<object> friends = null;
	private static List<object> invitableFriends = null;
	private static Dictionary<string, string> profile = null;
	/// <summary>
	/// Leaderboard entries rebuilt by ScoresCallback and sorted by score, highest first.
	/// </summary>
	private static List<object> scores = null;
	
	/// <summary>
	/// User ID to picture; every add is guarded by ContainsKey both before loading and inside the
	/// callback, since two loads for one ID can be in flight at once.
	/// </summary>
	public static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture>();
	
	/// <summary>
	/// Returns the component found in the scene, or creates a new GameObject carrying it plus
	/// DontDestroy; creating it runs Awake, which starts FB.Init.
	/// </summary>
	public static FBMainMenu Instance {
		get{
			if(!_instance)
			{ 
				_instance = FindObjectOfType(typeof(FBMainMenu)) as FBMainMenu;
				
				if (!_instance) 
				{
					_instance = new GameObject ().AddComponent<FBMainMenu> ();
					_instance.gameObject.AddComponent<DontDestroy>();
				}
			}
			return _instance;			
		}
	}

	/// <summary>
	/// Example without request text: 5 requests, 1 of them an invite, gives 4. Once request text
	/// exists, the count comes from RemoveIDsCount.
	/// </summary>
	public int NoOfRequests{
			
			get
			{
				
				if(requestsDetails == null)
					requestsDetails = new List<RequestData>();
				
				if(!string.IsNullOrEmpty(recentFBRequestsResult)){
						return RemoveIDsCount();
				}
						int noOfRequests = requestsDetails.Count;
						foreach(RequestData rd in requestsDetails) {
							Debug.Log("request data : " + rd.AskingFor);
							if(rd.AskingFor.Contains("Invite"))
								noOfRequests --;
						}
						Debug.Log("Messages count :: " + noOfRequests);
						return noOfRequests;
			}
			
		}

	/// <summary>
	/// Subtracts removed requests and invites counted in two separate passes; with 6 requests, 2 of
	/// them removed and 1 invite, it returns 6 - 3 = 3.
	/// </summary>
	public int RemoveIDsCount(){

		int removedRequestsIndexes = 0;
		for(int t = 0; t < requestsDetails.Count; t++) {
			if(RemovedRequestIDS.Contains(requestsDetails[t].RequestID)){
				removedRequestsIndexes ++;
			}
		}
		foreach(RequestData rd in requestsDetails) {
			Debug.Log("request data : " + rd.AskingFor);
			if(rd.AskingFor.Contains("Invite"))
				removedRequestsIndexes ++;
		}
		return requestsDetails.Count - removedRequestsIndexes;
	}

	/// <summary>
	/// Calls a static method on an Android Java class, so it works only on Android; the text and
	/// URL are joined with a newline, and using releases the Java reference afterwards.
	/// </summary>
	public void WhatsappShare(string info,string url){
		
		using(AndroidJavaClass webViewClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			webViewClass.CallStatic("WhatsAppShare", new object[] { info + "\n" + url });
		}
	}

	
	public void TwitterShare(string info,string url){
		
		using(AndroidJavaClass webViewClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			webViewClass.CallStatic("shareTwitter", new object[] { info + "\n" + url });
		}
	}
	
	public void FBMessangerShare(string info,string url){
		
		using(AndroidJavaClass webViewClass = new AndroidJavaClass("com.bribevia.moregames.webViewClass"))
		{
			webViewClass.CallStatic("shareFBMessenger", new object[] { info + "\n" + url });
		}
	}

	/// <summary>
	/// Raised with the current login state after init, after each login attempt, and with false
	/// after logout.
	/// </summary>
	public static event LoggedIn LoggedInEvent;
	
	public delegate void LoggedIn(bool loggedIn);
	
	/// <summary>
	/// PopupEvent opens the friends popup and RequestPopupEvent the requests popup; the close
	/// events are raised from the app-request callbacks.
	/// </summary>
	public static event Popup PopupEvent;
	public static event Popup RequestPopupEvent;
	public static event Popup ClosePopupEvent;
	public static event Popup CloseRequestPopupEvent;
	
	
	/// <summary>
	/// Raised by MakeListSelected and SelectDeselectFriends so every row can update its selection.
	/// </summary>
	public static event SelectFriend SelectFriendEvent;
	
	public delegate void SelectFriend(bool isSelected);
	public delegate void Popup();


	private Vector2 mouseLastPos;
	private bool mouseDragging;
	private Vector2 buttonPos;
	
	/// <summary>
	/// True once SetInit has run and moved loadingState off WAITING_FOR_INIT.
	/// </summary>
	private bool inited{ get{ return loadingState != LoadingState.WAITING_FOR_INIT; } }
	
	/// <summary>
	/// setDefaults runs before FB.Init so the static lists exist before any SDK callback;
	/// DontDestroyOnLoad keeps the object across scenes, and NeverSleep keeps the screen on.
	/// </summary>
	void Awake(){
		Util.Log("Awake");
		
		setDefaults();
		DontDestroyOnLoad(gameObject);
		FB.Init(SetInit, OnHideUnity);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	/// <summary>
	/// Subscriptions follow the enabled state; removing a handler that is not attached does nothing
	/// for C# events, so also unsubscribing in OnDestroy is harmless.
	/// </summary>
	void OnEnable()
	{
		FBLoginButton.LoginEvent += LoginEventHandler;
		AskLives.AskLifeEvent += AskLifeEventHandler;
	}


	void OnDisable()
	{
		FBLoginButton.LoginEvent -= LoginEventHandler;
		AskLives.AskLifeEvent -= AskLifeEventHandler;
	}


	void OnDestroy(){
		FBLoginButton.LoginEvent -= LoginEventHandler;
		AskLives.AskLifeEvent -= AskLifeEventHandler;
	}
	
	private void setDefaults(){
		InvitableFriends = new List<FriendsDetails> ();
		PlayingFriends = new List<FriendsDetails> ();
		
		InvitionIds = new List<string> ();
		AppFriendIds = new List<string> ();
		
		AskLifeIds = new List<string> ();
		SendLifeIds = new List<string> ();
		
		AcceptLifeIds = new List<string> ();
		
		requestsDetails = new List<RequestData> ();
		SendRequestIds = new List<string> ();
		AcceptRequestIds = new List<string> ();
		RemovedRequestIDS = new List<string> ();
	}
	
	/// <summary>
	/// Called by FB.Init once the SDK is ready. The state is set after OnLoggedIn starts its
	/// requests; the profile and picture callbacks then call checkIfUserDataReady, which advances
	/// only from WAITING_FOR_INITIAL_PLAYER_DATA.
	/// </summary>
	private void SetInit(){
		Util.Log("SetInit");

		enabled = true; // "enabled" is a property inherited from MonoBehaviour
		
		if(FB.IsLoggedIn)
		{
			Util.Log("Already logged in");
			OnLoggedIn();
			loadingState = LoadingState.WAITING_FOR_INITIAL_PLAYER_DATA;
		}
		else
		{
			loadingState = LoadingState.DONE;
			
		}
		
		if(LoggedInEvent != null)
			LoggedInEvent(FB.IsLoggedIn);
	}

	public void makeGamePause(){
		StartCoroutine(makeGamePause(1f));
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so while OnHideUnity holds Time.timeScale at 0 the pause
	/// does not end. When the current level has showhelp set, the WinningConditions timer starts
	/// after the pause.
	/// </summary>
	public IEnumerator makeGamePause(float f){
		GameManager.gamePaused = true;
		yield return new WaitForSeconds(f);
		GameManager.gamePaused = false;
		
		if(MironoLevelParserXML.currentLevelVo.showhelp != 0)
		{
						WinningConditions win = FindObjectOfType<WinningConditions>();
						if (win) {
								win.StartTimer ();
						}
		}
	}
	
	/// <summary>
	/// Called by the SDK when its own UI hides or shows the game; gameplay time is frozen while the
	/// game is hidden.
	/// </summary>
	private void OnHideUnity(bool isGameShown)
	{
		Util.Log("OnHideUnity");
		if(!isGameShown){
			Time.timeScale=0f;
		}
		else {
			Time.timeScale=1f;
		}
	}
	
	
	/// <summary>
	/// A successful first login on this device grants 25 coins once, tracked by the
	/// FBLoginForFirstTime pref; 100 coins become 125. LoggedInEvent fires whether or not the login
	/// succeeded.
	/// </summary>
	private void LoginCallback(FBResult result)
	{
		Util.Log("LoginCallback");
		
		if(FB.IsLoggedIn){
			OnLoggedIn();
			if(PlayerPrefs.GetInt("FBLoginForFirstTime", 0) == 0){
				Debug.Log("Logged in successfully..");
				PlayerPrefs.SetInt("FBLoginForFirstTime", 1);
				
				int gameCoins = PlayerPrefs.GetInt("GAMEKEY4COINS");
				gameCoins += 25;
				PlayerPrefs.SetInt("GAMEKEY4COINS", gameCoins);
				
			}
		}
		
		if(LoggedInEvent != null)
			LoggedInEvent(FB.IsLoggedIn);
		
		RefreshRequests();
	}

	/// <summary>
	/// One Graph request returns the user's ID and first name, up to 200 friends and up to 200
	/// invitable friends, each with a 128-pixel picture; APICallback parses all of it.
	/// </summary>
	string meQueryString = "/v2.0/me?fields=id,first_name,friends.limit(200).fields(first_name,id,picture.width(128).height(128)),invitable_friends.limit(200).fields(first_name,id,picture.width(128).height(128),devices)";
	private void OnLoggedIn()
	{
		Util.Log("Logged in. ID: " + FB.UserId);
				// Links the Parse user to this login, then handles any pending share before
				// starting the data requests.
				StartCoroutine(InitializeParseUser.mee.LinkFacebookUser (0f));
		
		if(IsShareOnLoggedIn){
			IsShareOnLoggedIn = false;

			// InviteFbShare selects the invite story; otherwise FBBeatPopOpen chooses between the
			// beat-score and level-complete stories.
			if(!FBLoginButton.Obj.InviteFbShare){
				if(loadState.FBBeatPopOpen)
					ShareOnBeat();
				else
					ShareLevelComplete();
			}
			else
				InviteShare();
		}
		
		RefreshRequests();
		
		FB.API(meQueryString, HttpMethod.GET, APICallback);
		
		LoadPictureAPI(Util.GetPictureURL("me", 128, 128), MyPictureCallback);
		
		QueryScores();
		InitializeParseUser.storeAnlyticsData("FBL",false);

    }
	
	private void QueryScores()
	{
		// The response is handled in ScoresCallback, which merges the local score into the
		// player's own entry.
		FB.API("/app/scores?fields=score,user.limit(20)", HttpMethod.GET, ScoresCallback);
	}
	
	public void ShareLevelComplete()
	{
		string message = "Matching jewels has never been so much fun! I earned 3 stars in Level " + MironoLevelParserXML.currentLevel + " of Jewels King! Play for FREE to uncover hidden treasures!";
		// Posts to the player's own feed; the empty strings fill the Feed parameters this story
		// does not use.
		FB.Feed(FB.UserId, GAME_URL, GAME_NAME, string.Empty, message, GAME_ICON_URL, string.Empty, string.Empty, string.Empty, string.Empty, null, ShareCallBack); 	
	}
	
	public void ShareOnBeat()
	{
        string message = "I beat " + SliderControlHorizontal.beatedPersonName + "'s highest score in  Level " + MironoLevelParserXML.currentLevel +" of Jewels King! Take the challenge and beat them now!";
				FB.Feed(FB.UserId, GAME_URL, GAME_NAME, string.Empty, message, GAME_ICON_URL, string.Empty, string.Empty, string.Empty, string.Empty, null, ShareCallBack); 
		
	}
	
	public void InviteShare()
	{
		// Depends on the "myname" field that FindNameAndSetToParse saves on the Parse user.
		string message = ParseUser.CurrentUser["myname"].ToString() + " invited you to play Jewels King!";
		FB.Feed(FB.UserId, GAME_URL, GAME_NAME, string.Empty, message, GAME_ICON_URL, string.Empty, string.Empty, string.Empty, string.Empty, null, ShareCallBack); 
		
	}
	
	private void ShareCallBack(FBResult response)
	{
		Debug.Log(response.Text);
	}
	private void updateFBMessagesText()
	{
		// Does nothing when no FBMessageButton is in the loaded scene.
		FBMessageButton fbMsg = FindObjectOfType(typeof(FBMessageButton)) as FBMessageButton;
		if(fbMsg){
			fbMsg.GotMessages();
		}
	}
	
	/// <summary>
	/// On success it stores the raw text, which switches NoOfRequests to the RemoveIDsCount path,
	/// then replaces requestsDetails and preloads sender pictures so ShowRequests can show them.
	/// </summary>
	private void RequestCallback(FBResult result)
	{
		Util.Log("name read requests " + result.Text);
		
		if(result.Error != null)
			Util.LogError("name requests error :" + result.Error);
		else
		{
			
			recentFBRequestsResult = result.Text;
			requestsDetails = Util.DeserializeRequests(recentFBRequestsResult);
			updateFBMessagesText();
			for(int i = 0; i < requestsDetails.Count; i++)
			{
				GetFriendImage(requestsDetails[i].SenderID);
			}
		}
		
	}

	/// <summary>
	/// Loads the picture and the name separately; each is skipped when already cached, and each
	/// callback checks again because another load may have added the entry in the meantime.
	/// </summary>
	public void AddProfilePic(string userId){
		
		if(!friendImages.ContainsKey(userId))
		{
			LoadPictureAPI(Util.GetPictureURL(userId, 128,128), delegate(Texture pictureTexture) {
				if(pictureTexture != null){
					if(!friendImages.ContainsKey(userId)){
						friendImages.Add(userId, pictureTexture);
					}
				}
			});
		}
		
		if(!PlayerNames.ContainsKey(userId))
		{
			
			FB.API(userId, HttpMethod.GET, delegate(FBResult outputData) {
			
							if(outputData != null){
								string rawData = outputData.Text;
								if (rawData != null) {
			
									// The Graph response is JSON parsed with MiniJSON; only its
									// "name" field is kept.
									var dict = (Dictionary<string, object>) Json.Deserialize (rawData);
			
									string name = (string)dict ["name"];
									if(!PlayerNames.ContainsKey(userId))
										PlayerNames.Add(userId,name);
								}
							}
						}, new Dictionary<string, string>());
		}
	}

	/// <summary>
	/// Same name lookup as AddProfilePic, but it also saves the name to the Parse user under
	/// "myname", which InviteShare reads.
	/// </summary>
	public static void FindNameAndSetToParse(string userId){

		FB.API(userId, HttpMethod.GET, delegate(FBResult outputData) {
			
			if(outputData != null){
				string rawData = outputData.Text;
				if (rawData != null) {
					
					var dict = (Dictionary<string, object>) Json.Deserialize (rawData);
					
					string name = (string)dict ["name"];
					InitializeParseUser.mee.saveUserDataToParse("myname",name);
					if(!PlayerNames.ContainsKey(userId))
						PlayerNames.Add(userId,name);
				}
			}
		}, new Dictionary<string, string>());
	}
	
	/// <summary>
	/// Falls back to DummyTex when no picture has been cached for the ID.
	/// </summary>
	public Texture GetProfilePic(string userId)
	{
		Texture pic = new Texture();
		
		if(friendImages.TryGetValue(userId, out pic))
		{
			return pic;
		}
		Debug.Log("No profile pic with specified Id " + userId);
		return DummyTex;
	}
	
	public string GetPlayerName(string userId)
	{
		string name = string.Empty;
		
		if(PlayerNames.TryGetValue(userId, out name))
		{
			return name;
		}
		Debug.Log("No player name found with this UserId");
		return "Player";
	}
	
	
	void GetFriendImage(string senderID){
		if(!friendImages.ContainsKey(senderID)){
			LoadPictureAPI(Util.GetPictureURL(senderID, 128, 128), delegate(Texture pictureTexture) {
				if(pictureTexture != null){
					if(!friendImages.ContainsKey(senderID)){
						friendImages.Add(senderID, pictureTexture);
					}
				}
			});
		}
	}
	
	/// <summary>
	/// On error the same query is sent again and this callback handles its answer. On success it
	/// fills the profile, username and both raw friend lists, then builds the popup visibly or
	/// silently depending on OpenPopupOnLoggedIn.
	/// </summary>
	private void APICallback(FBResult result)
	{
		Util.Log("APICallback");
		
		if(result.Error != null)
		{
			Util.LogError(result.Error);
			// Let's just try again
			FB.API(meQueryString, HttpMethod.GET, APICallback);
			return;
		}
		
		profile = Util.DeserializeJSONProfile(result.Text);
		GameStateManager.Username = profile["first_name"];
		
		friends = Util.DeserializeJSONFriends(result.Text, false);
		invitableFriends = Util.DeserializeJSONFriends(result.Text, true);

		if(OpenPopupOnLoggedIn)
					OpenPopup();
		else
			OpenPopup(false);
		
		checkIfUserDataReady();
	}




	/// <summary>
	/// A null texture triggers another load of the player's picture; a real one is cached, marks
	/// haveUserPicture and may finish initial loading.
	/// </summary>
	void MyPictureCallback(Texture texture)
	{
		Util.Log("MyPictureCallback");
		
		if(texture == null) 
		{
			// Let's just try again
			LoadPictureAPI(Util.GetPictureURL(FB.UserId, 128, 128), this.MyPictureCallback);
			return;
		}
		
		GameStateManager.UserTexture = texture;
		
		if(!friendImages.ContainsKey(FB.UserId))
			friendImages.Add(FB.UserId,texture);
		
		haveUserPicture = true;
		
		checkIfUserDataReady();
	}
	
	/// <summary>
	/// Convert.ToInt32 accepts both the numeric value from the JSON and the string that
	/// ScoresCallback writes back.
	/// </summary>
	private int getScoreFromEntry(object obj) {
		Dictionary<string,object> entry = (Dictionary<string,object>) obj;
		return Convert.ToInt32(entry["score"]);
	}
	
	/// <summary>
	/// For the player's own entry the higher of server and local score wins; server 1200 and local
	/// 1500 store 1500 in the entry and in HighScore. Pictures are requested for every listed user
	/// not yet cached.
	/// </summary>
	void ScoresCallback(FBResult result)
	{
		Util.Log("ScoresCallback");
		
		if(result.Error != null)
		{
			Util.LogError(result.Error);
			return;
		}
		
		scores = new List<object>();
		
		var scoresList = Util.DeserializeScores(result.Text);
		
		foreach(object score in scoresList) {
			var entry = (Dictionary<string,object>) score;
			var user = (Dictionary<string,object>) entry["user"];
			
			string userId = (string)user["id"];
			
			if(string.Equals(userId, FB.UserId)) {
				// This entry is the current player
				
				int serverScore = getScoreFromEntry(entry);
				Util.Log("Local players score on server is " + serverScore);
				
				if(serverScore < GameStateManager.Score) {
					Util.Log("Locally overriding with just acquired score: " + GameStateManager.Score);
					serverScore = GameStateManager.Score;
				}
				
				entry["score"] = serverScore.ToString();
				GameStateManager.HighScore = serverScore;
			}
			
			scores.Add(entry);
			
			if(!friendImages.ContainsKey(userId)) {
				LoadPictureAPI(Util.GetPictureURL(userId, 128, 128), delegate(Texture pictureTexture) {
					if(pictureTexture != null){
						if(!friendImages.ContainsKey(userId))
							friendImages.Add(userId, pictureTexture);
					}
				});
			}
		}
		
		// Negating CompareTo sorts from highest to lowest score.
		scores.Sort(delegate(object firstObj, object secondObj) {
			return -getScoreFromEntry(firstObj).CompareTo(getScoreFromEntry(secondObj));
		});
	}
	
	
	/// <summary>
	/// Both the picture and the username must be present; whichever of the two callbacks arrives
	/// last moves loadingState to DONE.
	/// </summary>
	void checkIfUserDataReady()
	{
		Util.Log("checkIfUserDataReady");
		if(loadingState == LoadingState.WAITING_FOR_INITIAL_PLAYER_DATA &&
			haveUserPicture &&
			!string.IsNullOrEmpty(GameStateManager.Username))
		{
			Util.Log("user data ready");
			loadingState = LoadingState.DONE;
		}
	}
	
	/// <summary>
	/// Scores are queried again only after initial loading is done and the loaded scene index
	/// equals mainMenuLevel.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		Util.Log("OnLevelWasLoaded");
		if(level == mainMenuLevel && loadingState == LoadingState.DONE)
		{
			// We've returned to the main menu from a game session
			Util.Log("Returned to main menu");

			if(FB.IsLoggedIn)
				QueryScores();
		}
	}
	
	void OnApplicationFocus(bool hasFocus)
	{
		Util.Log("hasFocus " + (hasFocus ? "Y" : "N"));
	}
	
	/// <summary>
	/// With a 1280-pixel-wide screen and a width of 512, points with x above 768 are inside.
	/// </summary>
	private bool IsInTournamentArea(Vector2 p)
	{
		return p.x > Screen.width - tournamentWidth;
	}

	/// <summary>
	/// With tournamentLength 2000 and screen height 800 the offset stays within 0 to 1200; if the
	/// content is shorter than the screen, the upper bound is negative and the later check resets
	/// the offset to 0.
	/// </summary>
	private void ScrollTournament(float delta)
	{
		scrollPosition.y += delta;
		if(scrollPosition.y > (tournamentLength - Screen.height))
		{
			scrollPosition.y = (tournamentLength - Screen.height);
		}
		if(scrollPosition.y < 0)
		{
			scrollPosition.y = 0;
		}
	}
	
	/// <summary>
	/// Does nothing when logged out; the access token is appended to the request path.
	/// </summary>
	public void RefreshRequests(){
		if (FB.IsLoggedIn) {
			FB.API ("/me/apprequests?access_token=" + FB.AccessToken, HttpMethod.GET, RequestCallback);
		}
	}
	
	/// <summary>
	/// Toggles the session: logs in with profile, friends and email permissions, or logs out and
	/// reports false at once.
	/// </summary>
	public void LoginEventHandler(){
		if(!FB.IsLoggedIn){
			FB.Login("public_profile,user_friends,email",LoginCallback);
		}
		else
		{
				FB.Logout();
				if(LoggedInEvent != null)
					LoggedInEvent(false);
		}
		
	}
	/// <summary>
	/// Lays rows out in two columns: even indexes at x 0, odd ones at x -2.9, with the row moving
	/// down 1.1 after each odd index. In the invitable branch the index carries on into
	/// PlayingFriends, so with 3 invitable friends the first playing friend gets index 3 and fills
	/// the right column of the second row.
	/// </summary>
	void InstantiateFriendList(List<FriendsDetails> Friends, bool isInvitable){
		
		if(isInvitable){
			int i = 0;
			for(; i < Friends.Count; i++)
			{
				GameObject obj = Instantiate(FriendPrefab) as GameObject;
				
				obj.transform.parent = ScrollAreas[0].transform;
				
				if( i%2 == 0 ){
					obj.transform.localPosition = new Vector3(0, currentInviteY, 5);
				}
				else
				{
					obj.transform.localPosition = new Vector3(-2.9f, currentInviteY, 5);
				}
				
				GetImage nwObj = obj.GetComponent(typeof(GetImage)) as GetImage;
				
				nwObj.Name = Friends[i].FirstName;
				nwObj.ImageURL = Friends[i].ImageURL;
				nwObj.IsAnInvite = true;
				nwObj.ID = Friends[i].ID;
				nwObj.IsSelected = true;
				nwObj.IsExistedInAll = true;
				StartCoroutine(nwObj.LoadPictureEnumerator());	
				
				if(i%2 == 1){
					currentInviteY -= 1.1f;
				}
				
				invitationsBackup.Add(nwObj);
				
			}		
			// Playing friends are appended to the invite area as non-invites, read from the static
			// list rather than the parameter.
			for(int j = 0; j < PlayingFriends.Count; j++, i++)
			{
				
				GameObject obj = Instantiate(FriendPrefab) as GameObject;
				
				obj.transform.parent = ScrollAreas[0].transform;
				
				if( i%2 == 0 ){
					obj.transform.localPosition = new Vector3(0, currentInviteY, 5);
				}
				else
				{
					obj.transform.localPosition = new Vector3(-2.9f, currentInviteY, 5);
				}
				
				GetImage nwObj = obj.GetComponent(typeof(GetImage)) as GetImage;
				
				nwObj.Name = PlayingFriends[j].FirstName;
				nwObj.ImageURL = PlayingFriends[j].ImageURL;
				nwObj.IsAnInvite = false;
				nwObj.ID = PlayingFriends[j].ID;
				nwObj.IsSelected = true;
				nwObj.IsExistedInAll = true;
				StartCoroutine(nwObj.LoadPictureEnumerator());	
				
				if(i%2 == 1){
					currentInviteY -= 1.1f;
				}
				
				invitationsBackup.Add(nwObj);
				
			}
		}else
		{
			// Playing friends alone go into scroll area 1, and their components are collected in
			// asklifeIdsBackup.
			for(int i = 0; i < Friends.Count; i++)
			{
				GameObject obj = Instantiate(FriendPrefab) as GameObject;
				
				obj.transform.parent = ScrollAreas[1].transform;
				
				if( i%2 == 0 ){
					obj.transform.localPosition = new Vector3(0, currentNormalY, 5);
				}
				else
				{
					obj.transform.localPosition = new Vector3(-2.9f, currentNormalY, 5);
				}
				
				GetImage nwObj = obj.GetComponent(typeof(GetImage)) as GetImage;
				
				nwObj.Name = Friends[i].FirstName;
				nwObj.ImageURL = Friends[i].ImageURL;
				nwObj.IsAnInvite = false;
				nwObj.ID = Friends[i].ID;
				nwObj.IsSelected = true;
				nwObj.IsExistedInAll = false;
				StartCoroutine(nwObj.LoadPictureEnumerator());	
				
				if(i%2 == 1){
					currentNormalY -= 1.1f;
				}
				
				asklifeIdsBackup.Add(nwObj);
			}	
		}
	}
	
	/// <summary>
	/// The first successful call builds both friend lists and pictures; while data is missing and
	/// OpenPopupOnLoggedIn is set it tries again after a second. Later calls only clear the
	/// selected IDs and raise PopupEvent.
	/// </summary>
	public void OpenPopup(){

		if(!IsInstantiatedFriendsListPopup){
			if(friends == null || invitableFriends == null)
			{
				Debug.Log("No Friends found");
				if(OpenPopupOnLoggedIn)
					Invoke("OpenPopup", 1f);
				return;
			}
			OpenPopupOnLoggedIn = false;
			IsInstantiatedFriendsListPopup = true;
			Util.GetFriendList(friends, false);
			Util.GetFriendList(invitableFriends, true);
			Debug.Log("name friends count : " + PlayingFriends.Count + " : " + InvitableFriends.Count);
        
        
			for(int i = 0; i < PlayingFriends.Count; i++){
				Debug.Log("name : " + PlayingFriends[i].FirstName + " : " + i + " : " + PlayingFriends[i].ID);
						AddProfilePic(PlayingFriends[i].ID);
			}
			
			InstantiateFriendList(InvitableFriends, true);
			InstantiateFriendList(PlayingFriends, false);
			if(PopupEvent != null)
				PopupEvent();
		}
		else
		{
			
			OpenPopupOnLoggedIn = false;
			InvitionIds.Clear();
			AskLifeIds.Clear();
			
					if(PopupEvent != null)
						PopupEvent();
		}
	}
	
	
	public void MakeListSelected(){
		if (SelectFriendEvent != null) {
			SelectFriendEvent(true);
		}
	}
	
	/// <summary>
	/// Silent build used right after login: it builds the same rows and also calls
	/// GetPlayersIDWithLevel, but raises no PopupEvent and does not retry.
	/// </summary>
	public void OpenPopup(bool val){
		
		if(!IsInstantiatedFriendsListPopup){
			if(friends == null || invitableFriends == null)
			{
				return;
			}
			IsInstantiatedFriendsListPopup = true;
			Util.GetFriendList(friends,false);
			Util.GetFriendList(invitableFriends,true);
			Debug.Log("name friends count : " + PlayingFriends.Count + " : " + InvitableFriends.Count);
			
				parseScoreLoaderScript.GetPlayersIDWithLevel();
			
			for(int i = 0; i < PlayingFriends.Count; i++){
				AddProfilePic(PlayingFriends[i].ID);
			}
			
			InstantiateFriendList(InvitableFriends, true);
			InstantiateFriendList(PlayingFriends, false);
		}
	}
	
	/// <summary>
	/// Clears both recipient lists before notifying the rows, so selected IDs are collected afresh.
	/// </summary>
	private void SelectDeselectFriends(bool select){
		InvitionIds.Clear();
		AskLifeIds.Clear();
		if (SelectFriendEvent != null) {
			SelectFriendEvent(select);
		}
	}
	
	public void SendOrAcceptLives()
	{
		if(ActiveRequestsList == 0){
			SendLives();
		}else
		{
			AcceptLives();
		}
	}
	
	private void SendLives()
	{
		// The answered requests are deleted in lifeSentCallback, once the lives were sent.
		sendLife(SendLifeIds.ToArray());
	}
	
	/// <summary>
	/// Adds one life per accepted sender, then deletes those requests so they are not accepted
	/// twice.
	/// </summary>
	private void AcceptLives()
	{
		IsFBPopupOpened = false;
		acceptLife(AcceptLifeIds.Count);
		DeleteRequest(AcceptRequestIds.ToArray ());
	}
	
	/// <summary>
	/// Resets the four send and accept lists, then makes two passes over requestsDetails: requests
	/// exactly "Life" go to the send tab, and other requests containing "Life" go to the accept
	/// tab. Removed requests and all others are skipped, rows are 1.05 apart, and names over 10
	/// characters are cut to their first 10.
	/// </summary>
	public void ShowRequests()
	{
		SendLifeIds = new List<string>();
		SendRequestIds = new List<string>();
		AcceptLifeIds = new List<string>();
		AcceptRequestIds = new List<string>();
		RequestPopup = Instantiate(RequestListPopupPrefab) as GameObject;
        RequestPopup.transform.localPosition = new Vector3(0, 30, 0);
		TabSelector tabsSelectors = RequestPopup.GetComponentInChildren<TabSelector>();
		float currentSendY = 0f;
		float currentAcceptY = 0f;
		Vector3 currentPos = new Vector3(0, 0, 5);
		
		if(requestsDetails != null)
			{
						foreach(RequestData rd in requestsDetails) {
							
							if(RemovedRequestIDS.Contains(rd.RequestID))
								continue;
							
							string sendername = rd.SenderName;
							string info = rd.AskingFor;
							
							Debug.Log("info of the message ::" + info);
							
							if(info == "Life")
							{
								info = "Asked for life";
							}
							else
							{
								continue;
							}
							
							currentPos.y = currentSendY;
							
							
							GameObject obj = Instantiate(FriendRequestPrefab) as GameObject;
							
							obj.transform.parent = tabsSelectors.ScrollAreas[0].transform;
							
							obj.transform.localPosition = currentPos;
							
							Request nwObj = obj.GetComponent(typeof(Request)) as Request;
							
							
							nwObj.NameText.text = (sendername.Length > 10) ? sendername.Substring(0,10) : sendername;
							nwObj.InfoText.text	= "Asked for " + ObjectName;
							
							nwObj.IsExistedToSent = true;
							nwObj.IsSelected = true;
							nwObj.UserID = rd.SenderID;
							nwObj.RequestID = rd.RequestID;
							SendLifeIds.Add(nwObj.UserID);
							SendRequestIds.Add(nwObj.RequestID);
							
							
							Texture newTexture;
							
							if(friendImages.TryGetValue(rd.SenderID, out newTexture))
							{
								nwObj.ProfilePic.material.mainTexture = newTexture;
							}
							
							currentSendY -= 1.05f;
						}
				
			
			foreach(RequestData rd in requestsDetails) {
				
				if(RemovedRequestIDS.Contains(rd.RequestID))
					continue;
				
				string sendername = rd.SenderName;
				string info = rd.AskingFor;
				
				if(info == "Life")
				{
					continue;
				}
				else if(info.Contains("Life"))
				{
					info = "Gave you a life";
				}
				else
				{
					continue;
				}
				
				currentPos.y = currentAcceptY;
				
				
				GameObject obj = Instantiate(FriendRequestPrefab) as GameObject;
				
				obj.transform.parent = tabsSelectors.ScrollAreas[1].transform;
				
				obj.transform.localPosition = currentPos;
				
				Request nwObj = obj.GetComponent(typeof(Request)) as Request;
				
				
				nwObj.NameText.text = (sendername.Length > 10) ? sendername.Substring(0,10) : sendername;
				nwObj.InfoText.text	= "Gave you a " + ObjectName;
				
				nwObj.IsExistedToSent = false;
				nwObj.IsSelected = true;
				nwObj.UserID = rd.SenderID;
				nwObj.RequestID = rd.RequestID;
                AcceptLifeIds.Add(nwObj.UserID);
                AcceptRequestIds.Add(nwObj.RequestID);
				Texture newTexture;
				
				if(friendImages.TryGetValue(rd.SenderID, out newTexture))
				{
					nwObj.ProfilePic.material.mainTexture = newTexture;
				}
				currentAcceptY -= 1.05f;
			}
		
				// RequestPopupEvent fires only when request data exists; otherwise the popup is
				// left without rows.
				if(RequestPopupEvent != null)
					RequestPopupEvent();
		
			}
			else
			{
				Debug.Log("Reading Requests..");
			}
	}
	
	void askedForLife()
	{
		// Lets the dialog choose the recipients, at most 5, and asks them for the life object.
		FB.AppRequest( "Life",                   // required unless "to" is suggestions
		                          Facebook.OGActionType.AskFor,
		                          LifeObjectID,    // required for Ask and Send
		                          null,            // filters
		                          null,            // excluded ids
		                          5,              // max recipients can be null
		                      "Asking for lives",      // extra data to track
		                      "Can you give a life?",  // title
		                      appRequestCallback       // callback method
		                      );
	}
	
	/// <summary>
	/// Sends the ask-life request to the list chosen by ActiveFriendsList; an empty list sends
	/// nothing.
	/// </summary>
	private void AskLifeEventHandler()
	{
		if(ActiveFriendsList == 0){
			if(InvitionIds.Count>0)
			{
				FB.AppRequest( "Life",                   // required unless "to" is suggestions
				                          Facebook.OGActionType.AskFor,
				                          LifeObjectID,    // required for Ask and Send
				                          InvitionIds.ToArray(),   // recipients
				                          "Asking for life",      // extra data to track
				                          "Ask life",              // title
				                      appRequestCallback       // callback method
				                      );
			}else {
				Debug.Log("No invitation ids");
			}
        }
		else if( AskLifeIds.Count > 0){

			FB.AppRequest( "Life",                   // required unless "to" is suggestions
			                          Facebook.OGActionType.AskFor,
			                          LifeObjectID,    // required for Ask and Send
			                          AskLifeIds.ToArray(),   // recipients
			                          "Asking for life",      // extra data to track
			                          "Ask life",              // title
			                      appRequestCallback       // callback method
			                      );
		}
		else
		{
			Debug.Log("No Asklife ids");
		}
     }
   

    /// <summary>
    /// Invites the selected friends from the exit page; the answer goes to appRequestCallbackExit.
    /// </summary>
    public void InviteFriendsOnExitPage() {
		if (InvitionIds.Count > 0)
			FB.AppRequest ("Play And Invite", InvitionIds.ToArray (), null, null, null, "somedata", "Let's Play Jewels King", appRequestCallbackExit);
	} 
	
	/// <summary>
	/// An empty recipient array sends nothing; deleting the answered requests waits for
	/// lifeSentCallback.
	/// </summary>
	void sendLife(string[] to){
		if(to.Length > 0)
		{
			FB.AppRequest( "Accept Life",                   // required unless "to" is suggestions
				                          Facebook.OGActionType.Send,
				                          LifeObjectID,    // required for Ask and Send
				                          to,   // recipients
				                          "Life accepted",      // extra data to track
				                          "Donate Life",              // title
				                      lifeSentCallback       // callback method
				                      );
		}
	}
	/// <summary>
	/// The popup closes only when at least one life was added.
	/// </summary>
	void acceptLife(int i)
	{
		Util.Log(i + ObjectName +" added");
		if(i > 0) {
			CountTimer.Instance.AddLives (i);
			RequestPopup.GetComponentInChildren<ClosePopup>().DestroyThis();
		}

	}
	
	/// <summary>
	/// Empty form shared by every delete call.
	/// </summary>
	private Dictionary<string,string> formData = new Dictionary<string, string>();
	
	/// <summary>
	/// Issues an HTTP DELETE on the request ID and ignores the result.
	/// </summary>
	private void DeleteRequest(string requestID)
	{
			FB.API(requestID, HttpMethod.DELETE, null, formData);
	}
	
	
	/// <summary>
	/// Each ID is recorded before its delete is sent, so it is hidden at once even if the refresh
	/// that follows still returns it.
	/// </summary>
	private void DeleteRequest(string[] requestIDs)
	{
		if(RemovedRequestIDS == null){
			RemovedRequestIDS = new List<string>();
		}
		
		foreach(string rqID in requestIDs) {
			
			RemovedRequestIDS.Add(rqID);
			DeleteRequest(rqID);
		
		}
		RefreshRequests();
		updateFBMessagesText();
	}
	
	//Handle the response of the FB.AppRequest method
	private void appRequestCallback(FBResult result) {
		Util.Log("appRequestCallback");

		// ClosePopupEvent is raised before the result is read, so the friends popup closes whether
		// the request was sent or cancelled.
		ClosePopupEvent();
		if (result != null)
		{
			// The response JSON carries either a "cancelled" key or a "request" key; only
			// "request" sets the invited flag, closes the custom exit page and logs analytics.
			var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;

			object obj = 0;

			if(responseObject.TryGetValue ("cancelled", out obj)) {
				Util.Log("Request cancelled");
			} else if (responseObject.TryGetValue ("request", out obj)) {
				Util.Log("Request sent");
                PlayerPrefs.SetString("fbinvited", "true");

				gameConfigs.mee.CustomExitPage=false;
				GameConfigs2015.mee.customExitPageClose();
				InitializeParseUser.storeAnlyticsData("inviteN",false);
			}
		}
	}

	/// <summary>
	/// Same response handling, but the exit-page flags and analytics change only while the
	/// more-games view is showing.
	/// </summary>
	private void appRequestCallbackExit(FBResult result) {
		Util.Log("appRequestCallback");

		if (result != null)
		{
			var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;
			
			object obj = 0;
			
			if(responseObject.TryGetValue ("cancelled", out obj)) {
				Util.Log("Request cancelled");
			} else if (responseObject.TryGetValue ("request", out obj)) {
				Util.Log("Renlatia Invited on Exit...Request sent");
				if(WebViewTest.ismoreGamesShowing)
				{
					PlayerPrefs.SetString("fbinvited", "true");

					gameConfigs.mee.CustomExitPage=false;
					GameConfigs2015.mee.customExitPageClose();
					InitializeParseUser.storeAnlyticsData("inviteE",false);
				}
			}
		}
	}
	
	private void lifeSentCallback(FBResult result) {
            // The requests popup close event is raised before the result is read, whatever the
            // outcome.
            CloseRequestPopupEvent();

            if (result != null)
            {
                var responseObject = Json.Deserialize(result.Text) as Dictionary<string, object>;

                object obj = 0;

                if (responseObject.TryGetValue("cancelled", out obj))
                {
                    Util.Log("could not send life");
                }
                else if (responseObject.TryGetValue("request", out obj))
                {
                    // Only a life that was actually sent deletes the answered requests and
                    // refreshes them.
                    DeleteRequest(SendRequestIds.ToArray ());
                    RefreshRequests();
                    RequestPopup.GetComponentInChildren<ClosePopup>().DestroyThis();
                    Util.Log("Life sent");

                }


            }
        }

	/// <summary>
	/// Stores the texture in GameStateManager.FriendTexture.
	/// </summary>
	public static void FriendPictureCallback(Texture texture)
	{
		GameStateManager.FriendTexture = texture;
	}

	private delegate void LoadPictureCallback(Texture texture);

	/// <summary>
	/// Waits for the WWW download to finish, then passes its texture to the callback.
	/// </summary>
	private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
	{
		WWW www = new WWW(url);
		yield return www;
		callback(www.texture);
		
	}

	/// <summary>
	/// Two steps: the Graph call returns JSON holding the picture URL, then that URL is downloaded.
	/// On an API error the callback is not called at all.
	/// </summary>
	private void LoadPictureAPI(string url, LoadPictureCallback callback)
	{
		FB.API(url, HttpMethod.GET, delegate(FBResult result) {
			if(result.Error != null)
			{
				Util.LogError(result.Error);
				return;
			}
			string pictureUrl = Util.DeserializePictureURLString(result.Text);
			StartCoroutine(this.LoadPictureEnumerator(pictureUrl, callback));
		});
	}
	
	/// <summary>
	/// Downloads directly from a known URL, skipping the Graph lookup.
	/// </summary>
	private void LoadPictureURL(string url, LoadPictureCallback callback)
	{
		StartCoroutine(this.LoadPictureEnumerator(url, callback));
	}
	
	/// <summary>
	/// POSTs to the object's likes edge and only logs the result.
	/// </summary>
	public void Like(string likeID){
		FB.API(likeID + "/likes", HttpMethod.POST, delegate(FBResult result) {
									if(result.Error != null)
									{
										Util.LogError("Like error: " + result.Error);
									}else{
										Debug.Log("Renlatia like finished: ");
									}
			});
	}

	public static void LikeONFB(){
		Application.OpenURL("fb://page/YOUR_FACEBOOK_PAGE_ID");
	}
	
}
