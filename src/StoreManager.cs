/*
 * Static helpers that keep the player's coins and boosters in PlayerPrefs. On first run, a marker
 * key seeds a starting balance of 50 coins. Shop purchases go through CHECK_COINS_AND_DEDUCT with
 * one of the price fields and succeed only if the stored balance covers the price. Each coin
 * change is written straight to PlayerPrefs and sent out as a COINS_UPDATED event through
 * ListenerClass. There are three booster counts, each with its own key, and a separate eight-entry
 * booster array.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// initKEYS checks this key; while it reads back empty, it grants the starting coins and then
    /// writes a value, so the grant happens once.
    /// </summary>
    private static string prev_saved_key = "JewelsKing";

    public static string BOOSTER_KEY1 = "myBoosterKey1";
    public static string BOOSTER_KEY2 = "myBoosterKey2";
    public static string BOOSTER_KEY3 = "myBoosterKey3";
    public static int NoOfLives = 0;

    public const int LOLIPOP_UNLOCK_LVL = 4;
    public const int CHACOPLUS_UNLOCK_LVL = 6;
    public const int GRID_UNLOCK_LVL = 10;
    public const int MAGIC_UNLOCK_LVL = 12;
    public const int SWAP_UNLOCK_LVL = 15;

    public const string LOLIPOP_UNLOCK_LVL_STR = "IsLolipopUnlocked";
    public const string CHACOPLUS_UNLOCK_LVL_STR = "IsChacoplusUnlocked";
    public const string GRID_UNLOCK_LVL_STR = "IsGridUnlocked";
    public const string MAGIC_UNLOCK_LVL_STR = "IsMagicUnlocked";
    public const string SWAP_UNLOCK_LVL_STR = "IsSwapUnlocked";
    public const string BEST_SCORES = "HighScore";
    public const string FBLOGIN_FIRSTTIME = "FBLoginForFirstTime";
    /// <summary>
    /// Selection flags; GET_BOOSTERn_SELECTED reports a count only when the matching flag equals 1.
    /// </summary>
    public static int isBooster1_selected = 0;
    public static int isBooster2_selected = 0;
    public static int isBooster3_selected = 0;
    /// <summary>
    /// Cached balance, refreshed on reads; it is also the fallback passed to PlayerPrefs.GetInt
    /// when the coin key is absent.
    /// </summary>
    private static int coins = 0;
    private static bool temp;
    public static string KEY_COINS = "GAMEKEY4COINS";

    /// <summary>
    /// Prices in coins, each passed to CHECK_COINS_AND_DEDUCT by the matching GET wrapper below.
    /// </summary>
    public static int moves_amt = 25;
    public static int life_amt = 100;
    public static int time_amt = 25;
    public static int row_amt = 75;
    public static int column_amt = 100;
    public static int colorBomb_amt = 125;
    public static int removeSingleEle_amt = 50;
    public static int lolypop_amt = 100;
    public static int magicball_amt = 100;
    public static int chocopluspwr_amt = 100;
    public static int freeswitch_amt = 100;
    public static int chocogrid_amt = 100;
    public static int colorchanger_amt = 100;

	public static string LOLYPOP = "loly_pwr";
	public static string MAGICBALL = "magic_pwr";
	public static string ROCKET_H = "rocketH_pwr";
	public static string ROCKET_V = "rocketV_pwr";
	public static string CHOCO_PLUS_PWR = "chocoplus_pwr";
	public static string FREESWITCH="freeSwitch_pwr";
	public static string CHOCOGRID = "chocogrid_pwr";
	public static string COLORCHANGER = "colorchanger_pwr";

    public static string levelstarsStr = "levelstarsdata_87";
    public static string levelsUnlockedStr = "levelsUnlock_87";

    public static string inboosterkey = "BOOSTERSPASTRY";

    void Awake()
    {
        initKEYS();
    }
    public static int[] getBoosterArray()
    {
        // The first call stores and returns eight entries of 3; later calls return whatever array
        // was last saved.
        int[] arr = new int[0];
        if (!PlayerPrefs.HasKey(inboosterkey))
        {
            arr = new int[8]{ 3, 3, 3, 3, 3,3, 3,3 };
            PlayerPrefsX.SetIntArray(inboosterkey, arr);
        }
        else
        {
            arr = PlayerPrefsX.GetIntArray(inboosterkey);
        }
        return arr;
    }
    public static void saveBoosterArray(int[] arr)
    {
        PlayerPrefsX.SetIntArray(inboosterkey, arr);
    }
    /// <summary>
    /// Writes default values only for keys that are absent, so it can be called repeatedly without
    /// resetting progress.
    /// </summary>
    public static void SetPrefs()
	{
		if (!PlayerPrefs.HasKey(StoreManager.levelsUnlockedStr))
		{
            PlayerPrefs.SetInt(StoreManager.levelsUnlockedStr, 1);
        }
        if (!PlayerPrefs.HasKey(BEST_SCORES))
        {
            // Builds an array from PlayerPrefsX using 0 and loadState.totalLevels and writes it
            // back, so the key exists afterwards.
            int[] arr = PlayerPrefsX.GetIntArray(BEST_SCORES, 0, loadState.totalLevels);
            PlayerPrefsX.SetIntArray(BEST_SCORES, arr);
        }
	}

    private static void initKEYS()
    {
        if (PlayerPrefs.GetString(prev_saved_key) == string.Empty)
        {
            PlayerPrefs.SetInt(KEY_COINS, 50);
            PlayerPrefs.SetString(prev_saved_key, "datasaved");
        }
    }

    public static int GET_BOOSTER1_SAVED()
    {
        return PlayerPrefs.GetInt(BOOSTER_KEY1);
    }
    /// <summary>
    /// Values above 3 are logged as an error and not stored; the same rule applies to SET_BOOSTER2
    /// and SET_BOOSTER3.
    /// </summary>
    public static void SET_BOOSTER1(int num)
    {
        if (num > 3)
        {
            Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
            return;
        }
        PlayerPrefs.SetInt(BOOSTER_KEY1, num);
    }
    public static void DEDUCT_A_BOOSTER1()
    {
        int bstr1 = PlayerPrefs.GetInt(BOOSTER_KEY1);
        // Stops at 0, but the value is written back even when it was already 0.
        if (bstr1 > 0)
        {
            bstr1--;
        }
        PlayerPrefs.SetInt(BOOSTER_KEY1, bstr1);
    }
    public static int GET_BOOSTER1_SELECTED()
    {
        int bstr1 = 0;
        // For example, saved 2 with the flag at 1 returns 2; with the flag at 0, or nothing saved,
        // it returns 0.
        if (GET_BOOSTER1_SAVED() > 0 && isBooster1_selected == 1)
        {
            bstr1 = GET_BOOSTER1_SAVED();
        }
        return bstr1;
    }

    public static int GET_BOOSTER2_SAVED()
    {
        return PlayerPrefs.GetInt(BOOSTER_KEY2);
    }
    public static void SET_BOOSTER2(int num)
    {
        if (num > 3)
        {
            Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
            return;
        }
        PlayerPrefs.SetInt(BOOSTER_KEY2, num);
    }
    public static void DEDUCT_A_BOOSTER2()
    {
        int bstr2 = PlayerPrefs.GetInt(BOOSTER_KEY2);
        if (bstr2 > 0)
        {
            bstr2--;
        }
        PlayerPrefs.SetInt(BOOSTER_KEY2, bstr2);
    }
    public static int GET_BOOSTER2_SELECTED()
    {
        int bstr2 = 0;
        if (GET_BOOSTER2_SAVED() > 0 && isBooster2_selected == 1)
        {
            bstr2 = GET_BOOSTER2_SAVED();
        }
        return bstr2;
    }
    public static int GET_BOOSTER3_SAVED()
    {
        return PlayerPrefs.GetInt(BOOSTER_KEY3);
    }
    public static void SET_BOOSTER3(int num)
    {
        if (num > 3)
        {
            Debug.LogError("MAX 3 BOOSTERS POSSIBLE TO SET");
            return;
        }
        PlayerPrefs.SetInt(BOOSTER_KEY3, num);
    }
    public static void DEDUCT_A_BOOSTER3()
    {
        int bstr3 = PlayerPrefs.GetInt(BOOSTER_KEY3);
        if (bstr3 > 0)
        {
            bstr3--;
        }
        PlayerPrefs.SetInt(BOOSTER_KEY3, bstr3);
    }
    public static int GET_BOOSTER3_SELECTED()
    {
        int bstr3 = 0;
        if (GET_BOOSTER3_SAVED() > 0 && isBooster3_selected == 1)
        {
            bstr3 = GET_BOOSTER3_SAVED();
        }
        return bstr3;
    }

    /**
	 * Show the coins here...
	 */
    public static int SHOWCOINS()
    {
        // Calls initKEYS first, so the starting coins exist even if no StoreManager Awake has run
        // yet.
        initKEYS();
        coins = PlayerPrefs.GetInt(KEY_COINS);
        return coins;
    }

    public static bool GETMOVES()
    {
        // Each wrapper returns false and leaves the balance unchanged when the player cannot
        // afford the price.
        return CHECK_COINS_AND_DEDUCT(moves_amt);
    }
    public static bool GETTIME()
    {
        return CHECK_COINS_AND_DEDUCT(time_amt);
    }
    public static bool GETLIVES()
    {
        return CHECK_COINS_AND_DEDUCT(life_amt);
    }

    public static bool GETROWCLEAR_BOOSTER()
    {
        return CHECK_COINS_AND_DEDUCT(row_amt);
    }
    public static bool GETCOLUMNCLEAR_BOOSTER()
    {
        return CHECK_COINS_AND_DEDUCT(column_amt);
    }
    public static bool GETCOLOR_BOOSTER()
    {
        return CHECK_COINS_AND_DEDUCT(colorBomb_amt);
    }
    public static bool GET_LOLYPOP()
    {
        return CHECK_COINS_AND_DEDUCT(lolypop_amt);
    }
    public static bool GET_MAGICALBALL()
    {
        return CHECK_COINS_AND_DEDUCT(magicball_amt);
    }
    public static bool GET_CHOCOPLUSPOWER()
    {
        return CHECK_COINS_AND_DEDUCT(chocopluspwr_amt);
    }
    public static bool GET_FREESWITCH()
    {
        return CHECK_COINS_AND_DEDUCT(freeswitch_amt);
    }
    public static bool GET_CHOCOGRID()
    {
        return CHECK_COINS_AND_DEDUCT(chocogrid_amt);
    }
    public static bool GET_COLORCHANGER()
    {
        return CHECK_COINS_AND_DEDUCT(colorchanger_amt);
    }

    public static bool CHECK_COINS_AND_DEDUCT(int deductCoins)
    {
        bool canDeduct = false;
        //get coins from prefs
        coins = PlayerPrefs.GetInt(KEY_COINS, coins);

        // The price may equal the balance: 100 coins buying at 100 leaves 0 and returns true,
        // while 80 coins returns false with nothing written and no event sent.
        if (coins >= deductCoins)
        {
            canDeduct = true;
            //deduct coins
            coins = coins - deductCoins;
            //store coins in prefs
            PlayerPrefs.SetInt(KEY_COINS, coins);

            //signal events
            ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, null);
        }
        else
        {
            canDeduct = false;
        }

        return canDeduct;
    }
    /**
	 * this function save the Coins value to save shared preferences
	 */
    public static void SaveCoins(int _coins)
    {
        // Replaces the balance rather than adding to it, and does not refresh the cached coins
        // field; callers such as Spinit work out the new total themselves.
        PlayerPrefs.SetInt(KEY_COINS, _coins);
        //signal event
        ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, null);
    }

    public static void AddCoins(int tcoins)
    {
        // Reads the stored balance, adds the amount and stores the sum, then sends the same
        // COINS_UPDATED event.
        coins = PlayerPrefs.GetInt(KEY_COINS, coins);
        coins += tcoins;
        PlayerPrefs.SetInt(KEY_COINS, coins);
        //signal event
        ListenerClass.sendEventTypeOf(M3MEvents.COINS_UPDATED, null);
    }
}
