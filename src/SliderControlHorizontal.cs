/*
 * Shows a horizontally scrolling row of leaderboard tiles for one level, built from a list of
 * ParseUser records. createStoredLevels makes one tile per user and sets the scroll limits. It
 * also finds the first user the current player has just beaten and publishes that user's details
 * through static fields. Update lets the row be dragged with the mouse when a press starts on a
 * collider tagged ParseProfile, then lets it glide and clamps it to the limits. HideMe and
 * destroyObjects remove the tiles and reset the state so the row can be built again.
 */
using UnityEngine;
using System;
using Parse;
using System.Collections.Generic;
public class SliderControlHorizontal : MonoBehaviour {
	public static bool IsForcedHide;
	public GameObject sliderpage;
	bool mousedown;
	public float inix , finx , diff , outspeed ;
	Vector3 sliderpos;
	bool directclick ;
	string clickedon = string.Empty;
	public Texture[] aa;
	public static SliderControlHorizontal mee;
	public GameObject[] itemArray;
	public GameObject refObj;
	public int totalButtons=10;
	public float gapBetween=5f;
	public float tilesShowing=3f;
	public Texture2D RandomProfilePic;
	public int levelNumber;
	public IEnumerable<ParseUser> usersList;
	public bool itemsCreated;
	int resultIndex=-1;
	public Camera ScrollCamera;
	Ray ray;
	RaycastHit hit;
	float yDeff = -0.09f;
	BoxCollider ScrollerCollider;
	public float topLimit=0.2f;
	public float bottomLimit = 0.4f;
	float maxXLimit;
	float minXLimit;
	string[] allCreatedItes;
	
	public static bool[] locks = new bool[]{false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	public static bool levelsCreated;
	public static float ScoreScrollerY = -0.3f;
	List<string> displayedIds;
	public static Texture beatedPic;
	public static int CurrentPlayerLevelScore; 
	public static int CurrentPlayerLevelBestScore;
	
	public static string beatedScore = string.Empty;
	public static string beatedPersonName = string.Empty;
	public static string beatedPushtoken = "APA91bF";
	public static string beatedPicurl = string.Empty;
	public static bool CameFromLevelComplete=false;
	public static float vOffselt, hOffselt, currentFingerPosX;
	public static int TapDots; public static bool UseParticles;
	
	void Awake()
	{
		mee = this;
		Input.multiTouchEnabled=false;
		levelsCreated=false;
		ScrollerCollider = GetComponentInChildren<BoxCollider>();
		// The scroller collider stays off until tiles exist; createStoredLevels turns it back on.
		ScrollerCollider.gameObject.SetActive(false);
	}
	
	public void HideMe()
	{
		FBMainMenu.ShoouldShowScores = false;
		IsForcedHide = true;		
		parseScoreLoaderScript.obj. callSlider = false;
		parseScoreLoaderScript.obj.visibleList = false;
		ScrollerCollider.gameObject.SetActive(false);
        destroyObjects();
    }


    public bool IsScrollCameraActive
	{
		get {return ScrollCamera.gameObject.activeSelf;}
		set {ScrollCamera.gameObject.SetActive(value);}
	}

	void Update () 
	{
		ray = ScrollCamera.ScreenPointToRay (Input.mousePosition);
		if(itemsCreated)
		{
			if(mousedown)
			{
				finx = Input.mousePosition.x;
				diff = finx - inix;
				inix = finx;
				// The drag is measured in screen pixels per frame, so a 50-pixel move shifts the
				// row by 0.5 units.
				outspeed = diff*0.01f;
				sliderpos = sliderpage.transform.position;
				sliderpos.x = sliderpos.x + outspeed ;

				if(sliderpos.x < minXLimit)
					sliderpos.x = minXLimit ;

				if(sliderpos.x > maxXLimit)
					sliderpos.x = maxXLimit ;
				sliderpage.transform.position = sliderpos;

				// Moving more than 5 pixels in one frame turns a tap into a drag.
				if(diff > 5f || diff < -5f)
				{
					directclick = false ;
				}
			}
			else
			{
				sliderpos = sliderpage.transform.position;
				// After release the speed falls tenfold each frame (0.5, 0.05, 0.005), so the
				// glide stops almost at once.
				outspeed*=0.1f;
				sliderpos.x += outspeed ;

				if(sliderpos.x < minXLimit)
					sliderpos.x = minXLimit ;

				if(sliderpos.x > maxXLimit)
					sliderpos.x = maxXLimit ;
				sliderpage.transform.position = sliderpos;
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				mousedown = false ;
				if(directclick)
				{
					for(int j = 1 ; j<totalButtons+1 ; j++)
					{
						if(clickedon == "Button"+j)
						{
							break;
						}
					}
				}
				directclick = false;
				clickedon = "none";
			}
			
			
			if(Input.GetMouseButtonDown(0))
			{
				float yo = Input.mousePosition.y/Screen.height;
				if( Physics.Raycast (ray, out hit))
				{
					Debug.Log("slider controllder hit.collider name "+hit.collider.name+"::tag::"+hit.collider.tag);
					if (hit.collider.tag == "ParseProfile")
					{
						mousedown = true ;
						inix = Input.mousePosition.x;
					}
				}
				
				// Each tile's screen rectangle is tested, and the last one containing the pointer
				// is recorded as a possible direct click.
				for(int i=1;i<totalButtons+1;i++)
				{
					if(itemArray [i-1].guiTexture.GetScreenRect().Contains(Input.mousePosition))
					{
						clickedon="Button"+i;
						directclick = true ;
					}
				}

			}
		}
	}
	
	
	
	
	public void createStoredLevels()
	{
		displayedIds=new List<string>();
		// itemArray is sized from totalButtons before skipped duplicates lower that count.
		itemArray = new GameObject[totalButtons];
		resultIndex=0;
		beatedPersonName = string.Empty;

		// Hiding can be forced before the list is built; the reset above still happens.
		if (IsForcedHide)
			return;
		
		foreach (ParseUser player in usersList)
		{
			// Scores are read from a per-level key, such as "level3" when levelNumber is 3.
			int levelScore= player.Get<int>("level"+levelNumber);
			string name=player.Get<string>("myname");
			string facebookid=string.Empty;
			if(FB.IsLoggedIn)
			{
				facebookid=player.Get<string>("FBUserID");
				if(facebookid==FB.UserId)
				{
					name =FBMainMenu.Instance.GetPlayerName(facebookid);
				}
			}
			
			Debug.Log("slider playerName::: "+name+":::player level"+levelNumber+"score:::"+levelScore+"::currentPlayerScore:"+CurrentPlayerLevelScore+"::beatedPersonName:"+beatedPersonName);
			if(FB.IsLoggedIn)
			{
				// When a Facebook id repeats, its entry is skipped and totalButtons is lowered, so
				// the scroll limits match the tiles actually made.
				if(displayedIds.Contains(facebookid))
				{
					Debug.Log("slider displayedIds true");
					totalButtons--;
					continue;
				}
				
				Debug.Log("slider displayedIds after condition");
				displayedIds.Add(facebookid);
			}			
			
			Debug.Log("--- currentPlayerScore:::"+CurrentPlayerLevelScore);
			
			// Best 100 and current 150: a user with 120 counts as beaten, but users with 100 or
			// 150 do not. Only the first match is kept, and the player's own entry is excluded.
			if((CurrentPlayerLevelScore>=CurrentPlayerLevelBestScore) && (levelScore< CurrentPlayerLevelScore && levelScore>CurrentPlayerLevelBestScore) && beatedPersonName==string.Empty &&(FB.UserId != facebookid)){
				beatedPersonName=name;
				beatedScore=levelScore.ToString();
				beatedPic=FBMainMenu.Instance.GetProfilePic(facebookid);
				print("Balutm got beated details="+beatedPersonName +" score="+beatedScore);
				if(player.ContainsKey("pnid"))
					beatedPushtoken=player.Get<string>("pnid");
				beatedPicurl= Util.GetPictureURL(facebookid, null, null, null);
				levelCompleteScriptNSR.obj.showFBCompareScreen = true;
				if(onMouseDownFun.LevelCompleted){
					LcFBShare.Obj.ShowFBpopupLc(beatedScore, beatedPersonName,beatedPic);
				}
					print ("got beated details::"+levelCompleteScriptNSR.obj.showFBCompareScreen);
			}
			
			itemArray[resultIndex] = Instantiate(refObj) as GameObject;						
			itemArray[resultIndex].transform.parent = sliderpage.transform ;						
			// Tiles are placed gapBetween apart along local x, in the order of usersList.
			itemArray[resultIndex].transform.localPosition = new Vector3(resultIndex*gapBetween,0,0);						
			itemArray[resultIndex].name = "Button"+resultIndex;						
			itemArray[resultIndex].GetComponent<LevelTile>()._name.text = (name.Length >= 6) ? name.Substring(0,6) : name;						
			itemArray[resultIndex].GetComponent<LevelTile>()._score.text=string.Empty+levelScore;						
			if(FB.IsLoggedIn)
			{								
				itemArray[resultIndex].GetComponent<LevelTile>()._profilePic.material.mainTexture=FBMainMenu.Instance.GetProfilePic(facebookid);
			}						
			else						
			{							
				// Random.Range with int arguments excludes the upper bound, so it returns 0 or 1;
				// about half of the tiles get the stock background.
				int randomIndex=UnityEngine.Random.Range(0,2);							
				if(randomIndex==1)								
				itemArray[resultIndex].GetComponent<LevelTile>()._profilePicBG.material.mainTexture=RandomProfilePic;						
			}						
			resultIndex++;
		}
		itemsCreated = true;		
		ScrollerCollider.gameObject.SetActive(true);		
		// With gapBetween 5 and 10 tiles, minXLimit is 5 - 7*5 = -30 and maxXLimit is 6, so the
		// row can scroll until the last three tiles show.
		if(totalButtons >= 3)
			minXLimit = (gapBetween) - ( (totalButtons-3) * gapBetween);
		else			
			minXLimit =gapBetween+1f;
		
		maxXLimit = (gapBetween)+ 1f;		
		
		Debug.Log("minXLimit"+minXLimit);		
		Debug.Log("maxXLimit"+maxXLimit);		
		// The row starts at maxXLimit, so the first tile is visible.
		transform.position = new Vector3(maxXLimit,ScoreScrollerY,transform.position.z);
		if(IsForcedHide)		
		{			
			mee.HideMe();		
		}		
	}
	
	public void destroyObjects()
	{
		Debug.Log("SliderControlHorizontal destroyObjects");
		LevelTile[] children = transform.GetComponentsInChildren<LevelTile>(); for (var i = 0;  i < children.Length;  ++i) {
            Destroy(children [i].gameObject);
        }
		itemsCreated = false;		
		itemArray = null;		
		// totalButtons is reset to 0, so it must be set again before the next createStoredLevels
		// call, which sizes itemArray from it.
		totalButtons = 0;		
		mousedown = false;        
		inix = 0;        
		finx = 0;        
		diff = 0;        
		outspeed = 0;        
		minXLimit = 0;        
		maxXLimit = 0;        
		resultIndex = -1;        
		directclick = false;				
		transform.position=Vector3.zero;
		
	}
}
