/*
 * Loads Facebook friends' progress and per-level scores from Parse to feed a level slider.
 * SetAppFriendsArray gathers the user's and friends' Facebook IDs into a static array that both
 * the level query and the score query filter on. The level query rebuilds a static list of friends
 * on other levels plus the player. The score query stores its results and raises flags that Update
 * turns into a createSlider call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;

public class parseScoreLoaderScript : MonoBehaviour {
	
	int noOfItems;
	public bool callSlider;
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static parseScoreLoaderScript obj;
	public bool visibleList;
	//AppFriends
	private static string[] AppFriendsIDAry;
	
	/// <summary>
	/// Compared against each friend's level; friends at this same level are left out of the list.
	/// </summary>
	public static int PlayerCurrentLevel;
	
	
	/// <summary>
	/// Stays null until the first level query succeeds, and is replaced as a whole on each later
	/// result.
	/// </summary>
	private static List<AppFriends> currentPlayingFriends;
	
	void Awake(){
		obj = this;
	}
	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// The query callback only sets flags; this check, run each frame, clears callSlider first so
	/// createSlider is scheduled once per result.
	/// </summary>
	void Update(){
		if(callSlider && visibleList){
			Debug.Log("--------------- creating slider objects------------");
			callSlider = false;
			Invoke("createSlider",0f);
		}
	}

	/// <summary>
	/// The user's own ID goes first, then every ID from FBMainMenu.AppFriendIds. Without this call
	/// the array stays null, so both queries are skipped.
	/// </summary>
	public void SetAppFriendsArray ()
	{
		List<string> tmpAppFBFriends = new List <string>();
		tmpAppFBFriends.Add(FB.UserId);
			
		foreach (string tmpFriendID in FBMainMenu.AppFriendIds) {
			tmpAppFBFriends.Add(tmpFriendID);
		}

		AppFriendsIDAry = tmpAppFBFriends.ToArray();

		Debug.Log("found ParseFB frnds Count=" + AppFriendsIDAry.Length);
		
		GetPlayersIDWithLevel();
	}
	
	/// <summary>
	/// While the list is null, the getter starts a query but still returns null on this call.
	/// </summary>
	public static List<AppFriends> CurrentPlayingFriends
	{
		get{
			if(currentPlayingFriends == null)
			{
				GetPlayersIDWithLevel();
				Debug.Log("No Friends are playing this game");
			}
			return currentPlayingFriends;
		}
	}
	
	public static void GetPlayersIDWithLevel()
	{
		Debug.Log("--- Getting Current Level FB Frnds Pos--- ");
		// With a null or empty ID array no query is sent and the list keeps its old value.
		if(AppFriendsIDAry != null && AppFriendsIDAry.Length > 0)
		{
			
			var query = ParseUser.Query.WhereContainedIn("FBUserID",AppFriendsIDAry).WhereExists(StoreManager.levelsUnlockedStr);
			query.FindAsync().ContinueWith(t => {
				if(t.IsFaulted){
					Debug.LogError("Friends' levels query failed: " + t.Exception);
					return;
				}
				addingAppPlayers(t.Result);
			});
		}
	}
	private static void addingAppPlayers(IEnumerable<ParseUser> friends)
	{
		// The list is rebuilt on every result, and readers get it once it is full. Friends at the
		// player's own level and the user's own record are skipped, then the player is appended last.
		List<AppFriends> playingFriends = new List<AppFriends>();
		Debug.Log("friends : " + friends);
		foreach(var Person in friends)
		{
			int LevelNo = Person.Get<int>(StoreManager.levelsUnlockedStr);
			string FBUserID = Person.Get<string>("FBUserID");
			// Example: with PlayerCurrentLevel 5, a friend at level 5 is skipped and one at level
			// 7 is added.
			if(PlayerCurrentLevel == LevelNo || FBUserID == FB.UserId)continue;
			
			AppFriends Pobj = new AppFriends();
			Pobj.CurrentLevel = LevelNo;
			Pobj.FBUserID = FBUserID;
			Debug.Log ("friends : " + FBUserID + " levels " + LevelNo);
			playingFriends.Add(Pobj);
			
			Debug.Log("Level No : " + LevelNo + " FB User ID : " + FBUserID);
		}
		AppFriends Pobj1 = new AppFriends();
		Pobj1.CurrentLevel = PlayerCurrentLevel;
		Pobj1.FBUserID = FB.UserId;
		playingFriends.Add(Pobj1);
		currentPlayingFriends = playingFriends;
	}
	
	private int LevelNo;
	IEnumerable<ParseUser> results;
	/// <summary>
	/// Clears the slider before any check, so an early return leaves it empty.
	/// </summary>
	public void getAllScoresFromParse(int missionNo){
		Debug.Log("----- getAllScoresFromParse----missionNo:"+missionNo+"AppFriends="+AppFriendsIDAry);
		SliderControlHorizontal.mee.destroyObjects ();
		if (!FB.IsLoggedIn) {
			return;
		}
		
		SliderControlHorizontal.IsForcedHide = false;
		LevelNo = missionNo;
		ParseQuery<ParseUser> query = null;

		if(FB.IsLoggedIn){
			Debug.Log ("Yes logged in To FB");
			// No friend IDs means no query, and the slider stays cleared.
			if (AppFriendsIDAry != null && AppFriendsIDAry.Length > 0) {
				// The field name is built from the mission, e.g. missionNo 3 gives "level3",
				// sorted highest first.
				query = ParseUser.Query.WhereExists("level"+missionNo).WhereContainedIn ("FBUserID", AppFriendsIDAry).OrderByDescending("level"+missionNo);
			} else {
				return;
			}

		}else{
			Debug.Log ("Not logged in To FB");
			query = ParseUser.Query.WhereExists("level"+missionNo).OrderByDescending("level"+missionNo).Limit(10);
		}
		
		query.FindAsync().ContinueWith(t =>
		                               {
			if(t.IsFaulted){
				Debug.LogError("Friends' scores query failed: " + t.Exception);
				return;
			}
			// Kept in a field because createSlider runs later, from a frame callback, and reads it
			// there.
			results = t.Result;

			noOfItems=0;
			Debug.Log ("got some result=" + results);
			// noOfItems ends as the number of returned users, e.g. four friends with a "level3"
			// value give 4.
			foreach (var user in results) {
				int score = user.Get<int>("level"+missionNo);
				string name = user.Get<string>("myname");
				if(FB.IsLoggedIn){
					string userID =  user.Get<string>("FBUserID");
				}
				noOfItems++;
				Debug.Log("no of items : " + noOfItems);
			}
			visibleList = true;
			callSlider = true;
			Debug.Log("Create slider and visible list : " +  callSlider + " : " + visibleList);
		});
	}
	/// <summary>
	/// Finds the object named "LevelSlider" and hands it the count, the level and the stored
	/// results before building it.
	/// </summary>
	public void createSlider(){
		Debug.Log ("creating sliderController:::"+noOfItems);
		SliderControlHorizontal SliderCont = GameObject.Find ("LevelSlider").GetComponent<SliderControlHorizontal> ();
		SliderCont.totalButtons = noOfItems;
		SliderCont.levelNumber = LevelNo;
		SliderCont.usersList = results;
		SliderCont.createStoredLevels ();
	}
}
/// <summary>
/// One entry in the playing-friends list: a level and a Facebook ID. FBProfilePic is not set here.
/// </summary>
public class AppFriends
{
	public int CurrentLevel;
	public string FBUserID;
	public Texture FBProfilePic;
}
