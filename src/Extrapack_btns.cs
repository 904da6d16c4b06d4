/*
 * Each booster button on the strip shares the static selection state: a click selects or deselects
 * that booster, or opens the purchase confirmation when its count in ExtraPack.powerPacks is zero.
 * ConformPurchasesBooster then acts on whatever name the last click left in selectedPowerIs, tries
 * the StoreManager purchase, adds 3 on success, saves the counts and clears the name. Because the
 * fields are static, every button instance reads and resets the same selectedPowerIs and
 * clickcount, and Start on any button clears them for all.
 */
using UnityEngine;

public class Extrapack_btns : MonoBehaviour {

	// Use this for initialization
	void Start () {


		selectedPowerIs = "None";
		// A level starts with no booster selected, also when the last one was left with one selected.
		clickcount = new int[8];
	}
	
	/// <summary>
	/// Holds the name of the last clicked booster button, or "None"; it stays set while the
	/// purchase confirmation is open, which is what ConformPurchasesBooster later reads.
	/// </summary>
	public static string selectedPowerIs="None";
	public static string powerOnpanel="None";
	/// <summary>
	/// One entry per booster, matching the powerPacks indexes; a nonzero entry means that booster
	/// is currently selected.
	/// </summary>
	static int[] clickcount = new int[8];

	/// <summary>
	/// Resets only the name; clickcount and the strip highlight stay as they are.
	/// </summary>
	public static void ClearPurchases()
	{
		selectedPowerIs="None";
	}

	/// <summary>
	/// Drops every highlight through BoosterStrip and zeroes all counters, so callers can then mark
	/// one booster and at most one stays counted as selected.
	/// </summary>
	public static void clearSelections()
	{


		BoosterStrip.obj.HiLightDownToNorm ();
		for (int i=0; i<clickcount.Length; i++) {
			clickcount[i]=0;
		}
	}
	
	
	/// <summary>
	/// With selectedPowerIs at "None" no branch runs, but the counts are still saved and the name
	/// cleared below.
	/// </summary>
	public static void ConformPurchasesBooster()
	{
		// Each branch tries the store purchase; on success it adds 3 to that booster and reports
		// it, otherwise it opens the purchase page.
		if(selectedPowerIs == StoreManager.LOLYPOP)
		{
			if(StoreManager.GET_LOLYPOP())
			{
				// For example, a count of 0 becomes 3 after a successful purchase.
				ExtraPack.powerPacks[0] = ExtraPack.powerPacks[0] + 3;

				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.LOLYPOP);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			// Runs on both outcomes, so the confirmation closes even when the purchase page opens
			// instead.
			BoosterStrip.obj.HidePurchaseConform();
		}
		
		if(selectedPowerIs == StoreManager.MAGICBALL)
		{
			if(StoreManager.GET_MAGICALBALL())
			{
				ExtraPack.powerPacks[1] = ExtraPack.powerPacks[1] + 3;

				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.MAGICBALL);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}

		if(selectedPowerIs == StoreManager.ROCKET_H)
		{
			if(StoreManager.GETROWCLEAR_BOOSTER())
			{
				ExtraPack.powerPacks[2] = ExtraPack.powerPacks[2] + 3;
				
				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.ROCKET_H);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}
		
		if(selectedPowerIs == StoreManager.ROCKET_V)
		{
			if(StoreManager.GETCOLUMNCLEAR_BOOSTER())
			{
				ExtraPack.powerPacks[3] = ExtraPack.powerPacks[3] + 3;
				
				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.ROCKET_V);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}
		


		if(selectedPowerIs == StoreManager.CHOCO_PLUS_PWR)
		{
			if(StoreManager.GET_CHOCOPLUSPOWER())
			{
				ExtraPack.powerPacks[4] = ExtraPack.powerPacks[4] + 3;

				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.CHOCO_PLUS_PWR);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}

		if(selectedPowerIs == StoreManager.FREESWITCH)
		{
			if(StoreManager.GET_FREESWITCH())
			{
				ExtraPack.powerPacks[5] = ExtraPack.powerPacks[5] + 3;
				
				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.FREESWITCH);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}

		if(selectedPowerIs == StoreManager.CHOCOGRID)
		{
			if(StoreManager.GET_CHOCOGRID())
			{
				ExtraPack.powerPacks[6] = ExtraPack.powerPacks[6] + 3;
				
				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.CHOCOGRID);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}

		if(selectedPowerIs == StoreManager.COLORCHANGER)
		{
			if(StoreManager.GET_COLORCHANGER())
			{
				ExtraPack.powerPacks[7] = ExtraPack.powerPacks[7] + 3;
				
				ListenerClass.sendEventTypeOf (M3MEvents.POWERUP_BUY_STATUS, StoreManager.COLORCHANGER);
			}
			else
			{
				PopUpNavigator.obj.ShowPurchasePage ();
			}
			BoosterStrip.obj.HidePurchaseConform();
		}


		// Counts are saved after every attempt, whether or not a purchase succeeded.
		StoreManager.saveBoosterArray (ExtraPack.powerPacks);	
		// Clearing the name after saving means a second call without a new click buys nothing.
		ClearPurchases ();
	}

	/// <summary>
	/// Unity calls this when the mouse or touch is released over the same collider it was pressed
	/// on.
	/// </summary>
	void OnMouseUpAsButton()
	{
		// No booster can be selected once the level has finished.
		if (WinningConditions.islevelfinish) {
		
			return;
		}

		// The button's GameObject name must equal a StoreManager booster name for any branch to
		// match.
		selectedPowerIs = name;

		if(selectedPowerIs == StoreManager.LOLYPOP)
		{
			print ("value in CCCCCCCCCCCCCCCCCCCCC" + clickcount[0]);
			// When this booster's enabled flag is off, the click does nothing more, though
			// selectedPowerIs keeps the booster's name.
			if (BoosterStrip.LolyPopEnabled) {
				print ("enableddddd");
				if (ExtraPack.powerPacks [0] > 0) {
					print ("packssss");
					// First click clears other selections and highlights this one; a second click
					// on the same booster deselects it.
					if (clickcount [0] <= 0) {
						clearSelections ();	
						clickcount [0]++;
						print ("highlightttttt");
							BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						// Trace with 2 lollipops: first click finds clickcount[0] at 0, clears
						// others, sets it to 1 and highlights; a second click finds 1, sets the
						// name to "None" and clearSelections zeroes it back. Setting "None" also
						// keeps the later if blocks from matching, since they are separate ifs and
						// not else-ifs.
						selectedPowerIs = "None";
						Extrapack_btns.clearSelections ();
					}
				} else {
					// With no boosters left, the purchase confirmation opens instead.
					BoosterStrip.obj.ShowPurchaseConform (1);
				}
			}
		}


		if(selectedPowerIs == StoreManager.MAGICBALL)
		{
			if (BoosterStrip.MagicStickEnabled) {

				if (ExtraPack.powerPacks [1] > 0) {
					// Same select-or-toggle pattern as the lollipop branch, using slot 1 of both
					// powerPacks and clickcount.
					if (clickcount [1] <= 0) {
						clearSelections();	
						clickcount[1]++;
							BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						selectedPowerIs = "None";
						Extrapack_btns.clearSelections ();
					}
				} else {
						// The number passed differs per booster and is only read by
						// BoosterStrip.ShowPurchaseConform.
						BoosterStrip.obj.ShowPurchaseConform (2);	
				}
			}
		}

		if(selectedPowerIs == StoreManager.ROCKET_H)
		{

			if (BoosterStrip.RocketHEnabled) {
				if (ExtraPack.powerPacks [2] > 0) {
					// Slot 2 of powerPacks and clickcount belongs to ROCKET_H here and in
					// ConformPurchasesBooster; the two must stay matched.
					if (clickcount [2] <= 0) {
							clearSelections ();	
							clickcount [2]++;
							BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						selectedPowerIs = "None";
							Extrapack_btns.clearSelections ();
					}
				} else {
						BoosterStrip.obj.ShowPurchaseConform (8);
				}
			}
		}

		if(selectedPowerIs == StoreManager.ROCKET_V)
		{

			if (BoosterStrip.RocketVEnabled) {
				if (ExtraPack.powerPacks [3] > 0) {
					// Slot 3 serves ROCKET_V; this branch calls clearSelections without the class
					// prefix, which is the same static method.
					if (clickcount [3] <= 0) {
							clearSelections ();	
							clickcount [3]++;
                            BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						selectedPowerIs = "None";
							clearSelections ();
					}
				} else {
                        BoosterStrip.obj.ShowPurchaseConform (8);
				}
			}
		}

		


		if(selectedPowerIs == StoreManager.CHOCO_PLUS_PWR)
		{
			if (BoosterStrip.ChacoPlusEnabled) {
				if (ExtraPack.powerPacks [4] > 0) {
					// From CHOCO_PLUS_PWR on, slots 4 to 7 follow the order of the branches in
					// ConformPurchasesBooster.
					if (clickcount [4] <= 0) {
						clearSelections ();	
						clickcount [4]++;	
							BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						selectedPowerIs = "None";
						clearSelections ();
					}
				} else {
                     BoosterStrip.obj.ShowPurchaseConform (3);

				}
			}
		}

		if(selectedPowerIs == StoreManager.FREESWITCH)
		{
			if (BoosterStrip.FreeSwitchEnabled) {
				if (ExtraPack.powerPacks [5] > 0) {
					if (clickcount [5] <= 0) {
						clearSelections ();	
						clickcount [5]++;	
							BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						selectedPowerIs = "None";
							clearSelections ();
					}
				} else {
                      BoosterStrip.obj.ShowPurchaseConform (4);
				}
			}
		}

		if(selectedPowerIs == StoreManager.CHOCOGRID)
		{
			if (BoosterStrip.ChacoGridEnabled) {
				if (ExtraPack.powerPacks [6] > 0) {
					if (clickcount [6] <= 0) {
						clearSelections ();	
						clickcount [6]++;	
							BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						selectedPowerIs = "None";
							clearSelections ();
					}
				} else {
                    BoosterStrip.obj.ShowPurchaseConform (5);
				}
			}
		}

		if(selectedPowerIs == StoreManager.COLORCHANGER)
		{
			if (BoosterStrip.ColorChangerEnabled) {
				if (ExtraPack.powerPacks [7] > 0) {
					// The final branch; if selectedPowerIs matched no booster name, the click
					// leaves it holding the button's name with no other effect.
					if (clickcount [7] <= 0) {
						clearSelections ();	
						clickcount [7]++;
							BoosterStrip.obj.HiLightIcon (selectedPowerIs);
					} else {
						selectedPowerIs = "None";
							clearSelections ();
					}
				} else {
                        BoosterStrip.obj.ShowPurchaseConform (8);
				}
			}
		}
	
	}
}
