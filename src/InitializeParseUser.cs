/*
 * Signs the device into a Parse account and keeps level progress, high scores and daily play
 * analytics in step between PlayerPrefs and the Parse user. The log-in continuations only set
 * flags and start saves, and Update acts on those flags: it saves location after log-in and syncs
 * levels after a Facebook link. saveUserDataToParse decides for each key whether the local or the
 * remote value wins, and storeAnlyticsData adds to one LevelsPlay row per day.
 */
using UnityEngine;
using System.Collections;
using Parse;
using System;
using System.Collections.Generic;
using System.Linq;


public class InitializeParseUser : MonoBehaviour {
	//THIS MUST ONLY HAPPEN ONCE IN THE GAME (ONE AT A TIME)


	public ParseUser user; 
	public static InitializeParseUser mee;
	
	[HideInInspector]
	public string userId; 
	
	bool SetParseDataToLocal=false;
	bool FacebookLinkParse = false;
	int outValue;
	void Start () {
		mee = this;
		string deviceId=string.Empty;


		userId= PlayerPrefs.GetString("userID",string.Empty);

		if(userId.Length==0){
			deviceId = SystemInfo.deviceUniqueIdentifier;
			// A new id is "T" plus the device identifier, cut to 15 characters, so the identifier
			// must be at least 14 characters long or Substring throws. A random GUID becomes the
			// password.
			string userIDNew="T"+deviceId;
			userIDNew=userIDNew.Substring(0,15);
			PlayerPrefs.SetString("userID",userIDNew);
			PlayerPrefs.SetString("userPass",Guid.NewGuid().ToString());
		}
		
		userId=PlayerPrefs.GetString("userID");
		// An account made before a password was kept still logs in with the user id.
		string userPass=PlayerPrefs.GetString("userPass",userId);
		

		user = new ParseUser() { 
			Username = userId, 
			Password = userPass
		};

		// The log-in continuation runs whether sign-up succeeded or failed, so an account created
		// on an earlier launch still logs in with the stored id and password.
		user.SignUpAsync().ContinueWith(t => {
			ParseUser.LogInAsync(userId,userPass).ContinueWith(tt => {
				if(tt.IsFaulted){
					Debug.LogWarning("Kestrel Parse log-in failed: "+tt.Exception);
					return;
				}

				if (!ParseUser.CurrentUser.ContainsKey("myname"))
				{
					ParseUser.CurrentUser["myname"] = userId;
					
				}
				SetParseDataToLocal=true;

				ParseUser.CurrentUser.SaveAsync();

				// The analytics tag "NU" or "OU" is sent only after this save completes, so
				// storeAnlyticsData can read the user's UpdatedAt to build its date number.
				ParseUser.CurrentUser.SaveAsync().ContinueWith(firstdata=> {
					if(GameConfigs2015.isNewUser){
						//newUserData
						storeAnlyticsData("NU");
					}
					else{
						Debug.Log("Storing old user data..");
						//old User Data
						storeAnlyticsData("OU");
					}
				});


				if(GameConfigs2015.myrefff.Length>2)
					saveReferrer(GameConfigs2015.myrefff);
			});

		});

		Debug.Log("Initialized ParseUser User="+ParseUser.CurrentUser);

	}

	public void saveReferrer(string referrer){
		saveUserDataToParse("myreferrer",referrer);
	}
	
	public void saveGeoLocation(ParseGeoPoint geoPoint){
		saveUserDataToParse("location",geoPoint);
		// The push tag is saved only when it is longer than two characters, the same test that is
		// used for the referrer.
		if(PushNotificationsAndroid.myPushTag.Length>2)
			saveUserDataToParse("pnid",PushNotificationsAndroid.myPushTag);
	}




	void Update(){
		if(SetParseDataToLocal){
			SetParseDataToLocal=false;
			saveGeoLocation(MironoLocation.myGeoPoint);
		}

		if(FacebookLinkParse){
			FacebookLinkParse = false;
			SetUnlockedLevels();
			if(FBMainMenu.ShoouldShowScores){
				
				FBMainMenu.ShoouldShowScores = false;
				if(Application.loadedLevelName=="levelSelection")
					SliderControlHorizontal.ScoreScrollerY=-0.3f;
				else
					SliderControlHorizontal.ScoreScrollerY=-0.2f;
				parseScoreLoaderScript.obj.getAllScoresFromParse(TargetBoard.obj.LevelNo);
			}
		}
	}
	/// <summary>
	/// Merges the star string, which holds one digit per level. At each index it keeps the higher
	/// digit of local and remote, and it pads with '0' up to loadState.totalLevels. For example,
	/// local "312" and remote "2301" with five levels give "33210". Any non-digit character makes
	/// int.Parse throw.
	/// </summary>
	public void SetStarsFromParse(){
		string myStars = PlayerPrefs.GetString(StoreManager.levelstarsStr,string.Empty);
		char[] LocalStars = myStars.ToCharArray();

		if(ParseUser.CurrentUser.ContainsKey(StoreManager.levelstarsStr)){
			
			string NewStar=string.Empty;
			string parseStars=ParseUser.CurrentUser.Get<string>(StoreManager.levelstarsStr);
			char[] ParseStars = parseStars.ToCharArray();

			for(int i=0;i<loadState.totalLevels;i++){

				if(LocalStars.Length>=ParseStars.Length){
					if(i>=ParseStars.Length){
						if(i>=LocalStars.Length){
							NewStar+="0";
						}
						else{
							NewStar+=LocalStars[i];
						}
					}
					else if(int.Parse(LocalStars[i].ToString())<int.Parse(ParseStars[i].ToString())){
						NewStar+=ParseStars[i];
					}
					else{
						NewStar+=LocalStars[i];
					}
				}
				else{
					if(i>=LocalStars.Length){
						if(i>=ParseStars.Length){
							NewStar+="0";
						}
						else{
							NewStar+=ParseStars[i];
						}
					}
					else if(int.Parse(LocalStars[i].ToString())<int.Parse(ParseStars[i].ToString())){
						NewStar+=ParseStars[i];
					}
					else{
						NewStar+=LocalStars[i];
					}
				}
			}
			PlayerPrefs.SetString(StoreManager.levelstarsStr,NewStar);
			
		}
		else{
			saveUserDataToParse(StoreManager.levelstarsStr,PlayerPrefs.GetString(StoreManager.levelstarsStr,string.Empty));
		}
		
		char[] stars = PlayerPrefs.GetString(StoreManager.levelstarsStr).ToCharArray();
		
		// Counts the leading levels that have a non-zero star digit, so "33210" gives 3. If the
		// stored unlocked count is lower, it is raised and pushed through saveUserDataToParse.
		int uknownLevel=0;
		for(;uknownLevel<stars.Length;uknownLevel++){
			if(int.Parse(stars[uknownLevel].ToString())<=0){
				break;
			}
		}
		
		if(PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr)<uknownLevel){
			PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr,uknownLevel);
			saveUserDataToParse(StoreManager.levelsUnlockedStr,uknownLevel);
		}
	}



	/// <summary>
	/// Keeps the higher of the local unlocked-level count (default 1) and the remote one, and
	/// uploads the local count when the remote key is missing. It then merges the stars, which can
	/// raise the count again.
	/// </summary>
	private void SetUnlockedLevels(){

		int myLevelsUnLocked = PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr,1);
		Debug.Log("Set unlocked : "+myLevelsUnLocked);
		if(ParseUser.CurrentUser.ContainsKey(StoreManager.levelsUnlockedStr)){
			int prevLevels=ParseUser.CurrentUser.Get<int>(StoreManager.levelsUnlockedStr);
			Debug.Log("Set unlocked from parse : "+prevLevels);
			if(prevLevels>myLevelsUnLocked){
				PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr,prevLevels);
			}
			
		}
		else{
			saveUserDataToParse(StoreManager.levelsUnlockedStr,myLevelsUnLocked);
		}

		SetStarsFromParse();

		if(FBMainMenu.OpenLevelSelectionOnLoggedIn)
		{
			Loading.levelName = "LevelSelection";
			Application.LoadLevel("ValtanexLoading");
		}
		FBMainMenu.OpenPopupOnLoggedIn = false;
	}

	public IEnumerator LinkFacebookUser(float f){
		
		yield return new WaitForSeconds(f);
	
		if (FB.IsLoggedIn) {
			if(!ParseFacebookUtils.IsLinked(user)){
				Debug.Log("user linking to facebook "+ParseUser.CurrentUser.IsAuthenticated);
				Debug.Log("FBUserID::"+FB.UserId);
				ParseFacebookUtils.LinkAsync(ParseUser.CurrentUser, FB.UserId, FB.AccessToken, FB.AccessTokenExpiresAt).ContinueWith(t => {

					ParseFacebookUtils.LogInAsync(FB.UserId, FB.AccessToken, FB.AccessTokenExpiresAt).ContinueWith(tt => {

						//get the oldUser and do your work
						getOldUser();
						
						// Only a fresh link sets this flag, so when the account is already linked,
						// Update never runs SetUnlockedLevels.
						FacebookLinkParse = true;
					});

				});


			}
			else{
			
				Debug.Log("Already linked with facebook parse...");
				getOldUser();
			}

			saveUserDataToParse("FBUserID",FB.UserId);


				FBMainMenu.FindNameAndSetToParse(FB.UserId);

		}

	}
	
	
	public void getOldUser(){

		// The query will search for a ParseUser with the facebook username given.
		
		ParseUser OldUser = ParseUser.CurrentUser;
		// Finds the users whose FBUserID matches the Facebook id. Each match is only written to
		// the log with its level1 value.
		var query = ParseUser.Query.WhereEqualTo("FBUserID", FB.UserId);
		
		query.FindAsync().ContinueWith(t => {
			foreach (ParseUser YOLD in t.Result)
			{
				Debug.Log("Got Old User");
				OldUser=YOLD;
				Debug.Log("Old user score is "+OldUser.Get<int>("level1"));
				
			}

		});



	}
		

	public void saveUserDataToParse(string key, object value){
		if(ParseUser.CurrentUser==null){
			Debug.LogWarning("Kestrel Parse User is Null Can't save Data..");
			return;
		}
		// Score keys contain "level" but are neither the stars key nor the unlocked key. Score
		// keys shorter than 10 characters also count a play in analytics.
		if(key.Contains("level") && key!=StoreManager.levelstarsStr && key!=StoreManager.levelsUnlockedStr){
			if(key.Contains("level") && key.Length<10){
				Debug.Log("Level complete analytics");
				storeAnlyticsData(key);
			}
			if(ParseUser.CurrentUser.ContainsKey(key) 
			   && int.Parse(ParseUser.CurrentUser[key].ToString())>(int)(value)){
				int[] myscoreHigh = PlayerPrefsX.GetIntArray("HighScore",0,loadState.totalLevels);
				Debug.Log("This is the key name :: "+key);
				myscoreHigh[int.Parse(key.Substring(5))-1]=int.Parse(ParseUser.CurrentUser[key].ToString());
				PlayerPrefsX.SetIntArray("HighScore",myscoreHigh);
				Debug.Log("current levelscore can't push to parse <<::"+key +"::"+value);
				return;
			}
		}
		
		if(key==StoreManager.levelsUnlockedStr){
			int prevScore=0;
			if(ParseUser.CurrentUser.ContainsKey(key)){
				if(int.TryParse(ParseUser.CurrentUser[key].ToString(),out prevScore)){
					// This compares against the PlayerPrefs value, not against value. A lower
					// remote count is replaced; otherwise a player logged in to Facebook takes the
					// remote count locally. A missing or unparsable remote value is overwritten.
					if(prevScore<PlayerPrefs.GetInt(key)){ //always higher score is allowed
						ParseUser.CurrentUser[key] = value;
					}
					else if(FB.IsLoggedIn){
						PlayerPrefs.SetInt(key,int.Parse(ParseUser.CurrentUser[key].ToString()));
					}
				}
				else{
					ParseUser.CurrentUser[key] = value;
				}
			}
			else{
				ParseUser.CurrentUser[key] = value;
			}
			
			
			if(key.Contains("level") && key.Length<10){
				Debug.Log("Level complete analytics");
				storeAnlyticsData(key);
			}
			ParseUser.CurrentUser.SaveAsync();
			return;
		}
		else{
			ParseUser.CurrentUser[key] = value;
		}
		

		// After the save completes, the user is fetched again. When the player is logged in to
		// Facebook, the list of player ids for each level is also refreshed.
		ParseUser.CurrentUser.SaveAsync().ContinueWith(t => {
			ParseUser.CurrentUser.FetchAsync();
		});
		
		if(FB.IsLoggedIn){
			parseScoreLoaderScript.GetPlayersIDWithLevel();
		}
	}
	
	public static string xmlText="";
	private void forlocalXML()
	{

		TextAsset inputData = (TextAsset)Resources.Load("RunRun2LevelData");

		xmlText = inputData.text;
		Debug.Log("taken from locka"+inputData.text);
	}
	



	/// <summary>
	/// Adds to today's LevelsPlay row. Plain keys get a counter, and level keys get a
	/// "played_failed" string: "3_1" becomes "4_1" on a play and "3_2" when IsLevelFail is true. A
	/// new level key starts at "1_0" or "0_1".
	/// </summary>
	public static void storeAnlyticsData(string key,bool IsLevelFail=false){
		if(ParseUser.CurrentUser==null){
			Debug.LogWarning("Kestrel Parse User is Null Can't save Data..");
			return;
		}
		ParseObject todayDateObj=null;
		int myUpDate=getDateFromParse();
		Debug.Log("kestrel got myUpDate="+myUpDate);
		// Fetches the rows from the previous date number onward and keeps the one whose OnDate
		// equals today's. If none matches, a new row is created.
		var query = ParseObject.GetQuery("LevelsPlay").WhereGreaterThanOrEqualTo("OnDate", myUpDate-1);
		
		query.FindAsync().ContinueWith(t => {
			foreach (ParseObject result in t.Result)
			{
				if(result.Get<int>("OnDate")==myUpDate){
					todayDateObj=result;
				}
			}
			if(todayDateObj==null){
				Debug.Log("Kestrel created Today Analytics"+myUpDate);
				//alwaysCreate New
				todayDateObj = new ParseObject("LevelsPlay");
				todayDateObj["OnDate"]=myUpDate;
			}
			else{
				Debug.Log("Kestrel Today Already there Analytics");
			}
			
			if(!key.Contains("level")){
				
				Debug.Log("Should come here to save player analytics");
				if(todayDateObj.ContainsKey(key)){
					todayDateObj.Increment(key);
				}
				else{
					todayDateObj[key]=1;
				}
			}
			else{
				Debug.Log("Should come here to save analytics of levels..");
				if(!IsLevelFail){
					//increment Played Count
					if(todayDateObj.ContainsKey(key)){
						todayDateObj[key]=(int.Parse((todayDateObj[key].ToString().Split('_')[0]))+1)+"_"+todayDateObj[key].ToString().Split('_')[1];
					}
					else{
						todayDateObj[key]="1_0";
					}
					
					
				}
				else{
					//increment fail Count
					if(todayDateObj.ContainsKey(key)){
						todayDateObj[key]=todayDateObj[key].ToString().Split('_')[0]+"_"+
							(int.Parse((todayDateObj[key].ToString().Split('_')[1]))+1);
					}
					else{
						todayDateObj[key]="0_1";
					}
				}
				
				
				
				
				
			}
			if(key=="NU" || key=="OU"){
				if(GameConfigs2015.isFullMsgCame){
					
					if(todayDateObj.ContainsKey("fullL")){
						todayDateObj.Increment("fullL");
					}
					else{
						todayDateObj["fullL"]=1;
					}
				}
			}
			todayDateObj.SaveAsync();
			
		});
	}

	
	/// <summary>
	/// Builds the date number as year*10000 + month*100 + day from the user's UpdatedAt, so month
	/// 3, day 2 adds 302. Value throws when UpdatedAt is null.
	/// </summary>
	private static int getDateFromParse(){
		Debug.Log("Kestrel currentUsertime="+ParseUser.CurrentUser.UpdatedAt.ToString());
		DateTime updatedAt = ParseUser.CurrentUser.UpdatedAt.Value;
		return updatedAt.Year*10000+updatedAt.Month*100+updatedAt.Day;
		
	}
}
