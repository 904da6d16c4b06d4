using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

public class MironoLevelParserXML : MonoBehaviour {
	//All-time Variables to use in the game (don't change anything in this, if you didn't know that particular Info)
	public static int currentLevel;
	public static bool Dummies_ShowHelp=true;
	public	static bool GameIsReadyToplay=false;//level Data is loaded and Parsed 
	public static string pcolors="null";//tile orders
	private string str=string.Empty;
	public static MironoLevelParserXML mee;//self object to use elsewhere
	public static bool isanimalRescueGame=false;//all time Variable
	public bool isXMLFromResource=false;// if XML is ready to use from Resources
	internal static XmlDocument xmlDoc;

		/// <summary>
		/// This is shared by all levels. A field is only assigned when its attribute is present and
		/// non-empty, so otherwise it keeps the value from the previous level.
		/// </summary>
		public static LevelVO currentLevelVo=new LevelVO();
		void Awake()
		{
		int levelunlocked=PlayerPrefs.GetInt(StoreManager.levelsUnlockedStr,1);//if null by default starts at 1 and should be Stored
		if(InitializeParseUser.mee)
			{
			// The value is only pushed when an InitializeParseUser instance exists; locally it
			// defaults to 1.
			InitializeParseUser.mee.saveUserDataToParse(StoreManager.levelsUnlockedStr,levelunlocked);
			}
		//Calling Complete Users Database and updates level unlocked to the user network, starts at 1 MAX number
		}

			void Start () {
				mee=this;
				isanimalRescueGame=false;
				// xmlDoc is static, so a later instance skips loading and reuses the document that
				// is already parsed.
				if(xmlDoc==null)//Checks if game is already loaded for levels
					{
						if(isXMLFromResource)//If load local / resources folder booleasn is true
							{
							xmlDoc=new XmlDocument();
							TextAsset textAsset = (TextAsset)Resources.Load ("chocodata");//WE PROVIDED XML AT RESOURCES
							xmlDoc.LoadXml(textAsset.text);
							xmlReady();
							}
						else{
							StartCoroutine("loadchocodata");//loading Internt Based XML
							}
					}
				DontDestroyOnLoad (gameObject);
			}

		public static List<int>[] getMyBoardColumnsData(int levelNumber)
		{
				if(xmlDoc==null)// if its null quit function
					{
					return null;
					}

			isanimalRescueGame=false;
			levelNumber=LoadThisLevel.lvlnum;
			getMyLevelDataByIndex(levelNumber);//trAVERSING FRANMEWORK FOR LEVEL DATA
			XmlNode lvlNode=xmlDoc.SelectNodes("choco/"+currentLevelVo.myBoardID)[0];// SELECTED BOARD ID

		
			// These are four parallel lists with one entry per cell, row by row, in XML child
			// order. For example, 3 rows of "1234" give 12 entries in each list.
			List<int>[] allColumns=new List<int>[4];//order selectio
			List<int> panelList=new List<int>();//COLUM LIST
			List<int> pStrengthList=new List<int>();//COLUM LIST
			List<int> powerList=new List<int>();//COLUM LIST
			List<int> powerListColor=new List<int>();

			int wholepanelLength=0;
			currentLevelVo.bheight=lvlNode.ChildNodes.Count;
			currentLevelVo.isGlassToBreak=false;

		for(int i=0;i<lvlNode.ChildNodes.Count;i++)
		{
			string panelstr=lvlNode.ChildNodes[i].Attributes.GetNamedItem("panels").Value;
			string strenghstr=lvlNode.ChildNodes[i].Attributes.GetNamedItem("pStrength").Value;
			string powerstr=lvlNode.ChildNodes[i].Attributes.GetNamedItem("piecpowerary").Value;
		
			
			// showhelp is read by the getMyLevelDataByIndex call above, so that call must come
			// first. When showhelp is non-zero, every row needs a pieceColor string at least as
			// long as its panels.
			if(currentLevelVo.showhelp!=0)//added to avoid mistakes if not used
				{
				pcolors=lvlNode.ChildNodes[i].Attributes.GetNamedItem("pieceColor").Value;
				}
			if(panelstr.Contains("5"))
				{
				currentLevelVo.isGlassToBreak=true;//Set Instance Variable
				}
			if(wholepanelLength==0) wholepanelLength=panelstr.Length;

			// Every row must match the first row's digit count, and its pStrength and piecpowerary
			// strings must match that too. This chain shows at most one message per row, and
			// parsing goes on afterwards, a missing strength or power digit reading as 0.
			if(wholepanelLength!=strenghstr.Length){
					showMessage("Digits Error in "+ currentLevelVo.myBoardID);
				}else

			if(wholepanelLength!=powerstr.Length){
					showMessage("Digits Error in "+ currentLevelVo.myBoardID);
				}else

		if(wholepanelLength!=panelstr.Length){// IF XML not perfectly proper gets Error in Width of boards
			showMessage("Digits Error in "+ currentLevelVo.myBoardID);
			}

			if(currentLevelVo.bwidth<panelstr.Length){
				currentLevelVo.bwidth=panelstr.Length;
				
			}
				currentLevelVo.bwidth=panelstr.Length;
			
			for(int j=0;j<panelstr.Length;j++)
			{
				// Each character is one cell holding a single digit. Any non-digit makes int.Parse
				// throw.
				panelList.Add((int.Parse(panelstr[j].ToString())));
				pStrengthList.Add(j<strenghstr.Length ? int.Parse(strenghstr[j].ToString()) : 0);
				powerList.Add(j<powerstr.Length ? int.Parse(powerstr[j].ToString()) : 0);
				if(currentLevelVo.showhelp!=0){
				powerListColor.Add((int.Parse(pcolors[j].ToString())));
					}
				else{
					// Column 3 gets one entry per cell either way, so all four lists stay the same
					// length.
					powerListColor.Add(9);
				}
				
			}
		}
			allColumns[0]=panelList;
			allColumns[1]=pStrengthList;
			allColumns[2]=powerList;
			allColumns[3]=powerListColor;

		//ALL XML OBSTACLE TYPES INTEGRATED
		currentLevelVo.rockCount=0;
		currentLevelVo.lockCount=0;
		currentLevelVo.FrozenCount=0;
		currentLevelVo.BearCount=0;
		currentLevelVo.ShaddedpanelCount=0;

				// These counts are reset first because currentLevelVo is static and shared across
				// levels. Panel digits 4, 5, 3, 2 and 8 feed the rock, shaded, lock, frozen and
				// bear counts.
				foreach(int panel in panelList)
				{
					if(panel==4){
						currentLevelVo.rockCount++;
					}
					if(panel==5){
						currentLevelVo.ShaddedpanelCount++;
					}
					if(panel==3){
						currentLevelVo.lockCount++;
					}
						if(panel==2){
						currentLevelVo.FrozenCount++;
						}
						
						if(panel==8){
						currentLevelVo.BearCount++;
						}
				}
		print("rock count "+currentLevelVo.rockCount);
		return allColumns;
}// <--- getMyboardData

		static void getMyLevelDataByIndex(int ind)
		{
			XmlNode lvlNode = xmlDoc.SelectNodes("choco/lv"+ind.ToString())[0]; // read activeCandy number
			
			currentLevelVo.levelName= "lv"+ind.ToString();
			int activenums=(int.Parse(lvlNode.Attributes.GetNamedItem("activeObj").Value));
			
			// activeCandyNums only ever grows; a later level with fewer active objects does not
			// lower it.
			if(activenums>currentLevelVo.activeCandyNums)//FOR RARE CASE 
				{
				currentLevelVo.activeCandyNums=activenums;
				}

			currentLevelVo.myBoardID=lvlNode.Attributes.GetNamedItem("bid").Value;

			if(lvlNode.Attributes.GetNamedItem("score").Value.Length>0)
				 {
					string scorestr=lvlNode.Attributes.GetNamedItem("score").Value;
					
					// For example, "1200X" sets starsScoreNumber to 1200 and leaves score as it
					// was, while "1000" sets score to 1000 and starsScoreNumber to 2000.
					if(scorestr.Contains("X"))// It can Directly entered as string based X instead of hard coded
					 	{	
					    string truncstr=scorestr.Remove(scorestr.IndexOf("X")); // X Must be contained tho, delcare in XML
					    currentLevelVo.starsScoreNumber=int.Parse(truncstr);
						} 
						else
						{

						currentLevelVo.score=int.Parse(scorestr);
						currentLevelVo.starsScoreNumber=currentLevelVo.score *2; //3 stars is based on double number of score entered by default..
					}
					
				}	
				
			
			if(lvlNode.Attributes.GetNamedItem("moves").Value.Length>0)
				currentLevelVo.moves=int.Parse(lvlNode.Attributes.GetNamedItem("moves").Value);

			
			if(lvlNode.Attributes.GetNamedItem("timebase").Value.Length>0)
				currentLevelVo.timebase=int.Parse(lvlNode.Attributes.GetNamedItem("timebase").Value);

			// For example, "3_1" gives treasuresCount 3 and treasuresonStage 1. One or two
			// characters without '_' only log a message.
			if(lvlNode.Attributes.GetNamedItem("treasures").Value.Length>2){
				currentLevelVo.treasuresCount=int.Parse(lvlNode.Attributes.GetNamedItem("treasures").Value.Split('_')[0]);
				currentLevelVo.treasuresonStage=int.Parse(lvlNode.Attributes.GetNamedItem("treasures").Value.Split('_')[1]);
				}else if(lvlNode.Attributes.GetNamedItem("treasures").Value.Length>0 && lvlNode.Attributes.GetNamedItem("treasures").Value.Length<3 && !lvlNode.Attributes.GetNamedItem("treasures").Value.Contains("_")){

				print("Error in Treasure values should be like 3_1 or 4_2");
				}
			if(lvlNode.Attributes.GetNamedItem("charCheck")!=null){
				// Only the part before the first '_' is used, so "4_2" gives 4.
				currentLevelVo.CharCount=int.Parse(lvlNode.Attributes.GetNamedItem("charCheck").Value.Split('_')[0]);
				}else{
				currentLevelVo.CharCount=0;
				}
		
			if(lvlNode.Attributes.GetNamedItem("meregethings")!=null)
				{
				if(lvlNode.Attributes.GetNamedItem("meregethings").Value.Length>0)
					{
					currentLevelVo.mergeCount=int.Parse(lvlNode.Attributes.GetNamedItem("meregethings").Value);
					}
				}else{
				currentLevelVo.mergeCount=0;
				}
			
			
			print(" help there to show ?");
		    if(lvlNode.Attributes.GetNamedItem("showhelp")!=null)//added to avoid mistakes if not used
				{
				if(lvlNode.Attributes.GetNamedItem("showhelp").Value.Length>0)
					{
					currentLevelVo.showhelp=int.Parse(lvlNode.Attributes.GetNamedItem("showhelp").Value);
					}
				}

			// collecttarget must be present. For example, "2_0_5" gives [2,0,5]; empty segments
			// are skipped, so "" gives an empty list.
			string collectTrarget=lvlNode.Attributes.GetNamedItem("collecttarget").Value;
			string[] collectArray=new string[1];
				if(collectTrarget.Contains("_"))
					{
					collectArray=collectTrarget.Split('_');
					}else{
					collectArray[0]=collectTrarget;
					}

			if(collectArray.Length>0)
				{
					List<int> newLi=new List<int>();
					for(int i=0;i<collectArray.Length;i++)
					{
				    if(collectArray[i].Length>0)
					 	{
						newLi.Add(int.Parse(collectArray[i]));
						}
					}
				currentLevelVo.collectTargets=newLi;
				}
				
		}//<------ getMyLevelDataByIndex



	IEnumerator loadchocodata() {
		WWW www = new WWW("https://levels.example/jewellsking.xml");
		yield return www;
		// On any download error the bundled chocodata copy is loaded instead, so xmlReady runs on
		// either path.
		if(www.error==null)
			{
				xmlDoc=new XmlDocument();
				xmlDoc.LoadXml(www.text);
				xmlReady();
				
				int allboardslength=0;
				// The boards value is only logged; if parsing fails it stays 0.
				int.TryParse(xmlDoc.SelectNodes("choco")[0].Attributes.GetNamedItem("boards").Value,out allboardslength);
				print("XML loaded allboards found="+allboardslength);

			}else
				{
				print("btm xml error for choco..");
				showMessage("XML from Resources");
				xmlDoc=new XmlDocument();
				TextAsset textAsset = (TextAsset)Resources.Load ("chocodata");//WE PROVIDED XML
				xmlDoc.LoadXml(textAsset.text);
				xmlReady();
				}

	}//<--- loadchocodata


	void xmlReady () {
		GameIsReadyToplay=true;
		countLevels();
	}

		void countLevels(){
		// Counting starts at lv1 and stops at the first missing index. With lv1 to lv5 present and
		// lv6 missing, the total is 5. If no gap is found within the child count, the previous
		// value stays.
		for(int i=1;i<xmlDoc.SelectNodes("choco")[0].ChildNodes.Count;i++)
			{
				XmlNodeList levelNodes=xmlDoc.SelectNodes("choco/lv"+i.ToString());
				if(levelNodes==null || levelNodes.Count==0)
				{
					currentLevelVo.totalAvailbleLevels=i-1;
					break;
				}
			}
		getTotalLevels();
		}

	void getTotalLevels(){

			XmlNode totalLevelsNode=xmlDoc.SelectSingleNode("choco/totallevels");
			// totallevels count is read on its own and is not taken from the lv nodes counted
			// above. It must be set before StarsStringSet runs.
			loadState.totalLevels=int.Parse(totalLevelsNode.Attributes.GetNamedItem("count").Value);
			//Calling a local backup storage system to store level unlocked variable (and a best score per level, so after totalLevels is known).
			StoreManager.SetPrefs();
			loadState.StarsStringSet(); // in order to display correct many stars have not selected..

		 }// <------- getTotalLevels

	public static void showMessage(string str)
		 {
		 if(GameObject.Find("messageTxt")!=null)
				{
				GameObject.Find("messageTxt").GetComponent<TextMesh>().text=str;
				// Cancelling first restarts the timer, so the newest message stays up for the full
				// 4 seconds.
				mee.CancelInvoke("hidemsg");
				mee.Invoke("hidemsg",4);
				}
		 }//<------ showMessage

		void hidemsg()
		{
		if(GameObject.Find("messageTxt")!=null)
			{
				GameObject.Find("messageTxt").GetComponent<TextMesh>().text=string.Empty;
			}
		}//<---hidemsg

}// MironoLevelParserXML
