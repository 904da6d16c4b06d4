using UnityEngine;

public class ExtraPack : MonoBehaviour {
	public TextMesh[] specialPacks_txt;
	public GameObject[] specialPacks_btns;
	public GameObject colorchangerPwr;
	public static ExtraPack mee;//made this classs singleton because other class is calling this class objects data.

	int randomcheck;

	public static  bool Switchfreely = false;
	
	public static int ColorPowerNumber = 0;
	/// <summary>
	/// Indexed 0..7 by booster type; Extrapack_btns adds 3 to an entry per purchase.
	/// </summary>
	public static int[] powerPacks = new int[]{};


	private static GameManager  gm
	{
		get{
			return JMFUtils.gm;
		}
	}

	// Use this for initialization
	void Start () {

		powerPacks = StoreManager.getBoosterArray ();

		//initializing the prefs with array of pack numbers 
		if (!PlayerPrefs.HasKey ("powerPacks")) {
						// Writes the default array only when no saved value exists, so existing
						// counts are kept.
						PlayerPrefsX.SetIntArray ("powerPacks", powerPacks);
				}
		
		updatePowerpackText ();
	}
	void Awake()
	{
		mee = this;
	}
	public void colorbomb(){
		
		// Range upper bound is exclusive, so the result is 0..activeCandyNums inclusive and
		// indexes the first piece type's skins.
		ColorPowerNumber = Random.Range (0, MironoLevelParserXML.currentLevelVo.activeCandyNums + 1);
		colorchangerPwr.gameObject.GetComponent<SpriteRenderer> ().sprite = gm.pieceTypes [0].skin [ColorPowerNumber].GetComponent<SpriteRenderer> ().sprite;
	}

	public void updatePowerpackText()
	{
		for(int i=0;i<specialPacks_txt.Length;i++)
		{
			// Zero or negative counts show "+" so the player can buy more.
			if(powerPacks[i]>0)
			{
				specialPacks_txt[i].text = powerPacks[i]+"";
			}
			else
				specialPacks_txt[i].text = "+";
		}
	}
}
