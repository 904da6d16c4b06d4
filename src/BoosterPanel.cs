/*
 * Drives a booster purchase popup for three boosters keyed by the strings ColorBomb, HR_Power and
 * VR_Power. DisplayBooster stores the chosen name in selectedButton. If that booster is owned, it
 * toggles it through SelectedBoosterAnim; if none is saved, it tweens in that booster's card with
 * the buy and close images. PurchaseBooster then reads selectedButton and either spends 25 coins
 * for 3 uses or sends the player to the store, and HidePanel tweens everything out. Coin and
 * booster counts live in StoreManager, while the dimming overlay and counters live on TargetBoard.
 */
using UnityEngine;


public class BoosterPanel : MonoBehaviour {

	/// <summary>
	/// Set by DisplayBooster and read by PurchaseBooster, so a purchase applies to the last booster
	/// displayed; any other value makes PurchaseBooster do nothing beyond logging.
	/// </summary>
	public static string selectedButton = "";
	public GameObject closebtn;

	public GameObject booster1;
	public GameObject booster2;
	public GameObject booster3;


	/// <summary>
	/// Assigned in Awake; PurchaseBooster routes its HidePanel calls through it.
	/// </summary>
	public static BoosterPanel obj;

	public GameObject buyImg;
	public GameObject closeImg;


	// Use this for initialization

	void Awake()
	{ 
		// Clears all three selection flags, then collapses every card and image to alpha 0 and
		// scale 0.8 within 0.1 s, so the tweens in DisplayBooster start from hidden.
		obj = this; 
		StoreManager.isBooster1_selected = 0;
		StoreManager.isBooster2_selected = 0;
		StoreManager.isBooster3_selected = 0;

		iTween.FadeTo(booster1,iTween.Hash("alpha",0,"time",0.1f));
		iTween.ScaleTo(booster1,iTween.Hash("x",0.8f,"y",0.8f,"time",0.1f));

		iTween.FadeTo(booster2,iTween.Hash("alpha",0,"time",0.1f));
		iTween.ScaleTo(booster2,iTween.Hash("x",0.8f,"y",0.8f,"time",0.1f));

		iTween.FadeTo(booster3,iTween.Hash("alpha",0,"time",0.1f));
		iTween.ScaleTo(booster3,iTween.Hash("x",0.8f,"y",0.8f,"time",0.1f));


		iTween.FadeTo(buyImg,iTween.Hash("alpha",0,"time",0.1f));
		iTween.ScaleTo(buyImg,iTween.Hash("x",0.8f,"y",0.8f,"time",0.1f));


		iTween.FadeTo(closeImg,iTween.Hash("alpha",0,"time",0.1f));
		iTween.ScaleTo(closeImg,iTween.Hash("x",0.8f,"y",0.8f,"time",0.1f));


	}




	/// <summary>
	/// Only plays clip 0 and dims the board; the cards stay hidden until DisplayBooster tweens them
	/// in.
	/// </summary>
	public void ShowPanel()
	{
		RPlayer.obj.PlayClip(0);


		TargetBoard.obj.ShowBlackImage();

	}



	public void HidePanel(bool isPurchased,bool isOpenedBuyCoins)
	{



		// Stopping each object's tweens first keeps the delayed show tweens from DisplayBooster (1
		// to 1.5 s) from running after the hide; each piece then shrinks to 0.7 and fades out in
		// 0.1 s.
		iTween.Stop(closeImg);
		iTween.ScaleTo(closeImg,iTween.Hash("x",0.7f,"y",0.7f,"time",0.1f,"easetype","easeOutBack"));
		iTween.FadeTo(closeImg,iTween.Hash("alpha",0,"time",0.1f));


		iTween.Stop(buyImg);
		iTween.ScaleTo(buyImg,iTween.Hash("x",0.7f,"y",0.7f,"time",0.1f,"easetype","easeOutBack"));
		iTween.FadeTo(buyImg,iTween.Hash("alpha",0,"time",0.1f));

		iTween.Stop(booster1);
		iTween.Stop(booster2);
		iTween.Stop(booster3);


		iTween.ScaleTo(booster1,iTween.Hash("x",0.7f,"y",0.7f,"time",0.1f,"easetype","easeOutBack"));
		iTween.FadeTo(booster1,iTween.Hash("alpha",0,"time",0.1f));

		iTween.ScaleTo(booster2,iTween.Hash("x",0.7f,"y",0.7f,"time",0.1f,"easetype","easeOutBack"));
		iTween.FadeTo(booster2,iTween.Hash("alpha",0,"time",0.1f));

		iTween.ScaleTo(booster3,iTween.Hash("x",0.7f,"y",0.7f,"time",0.1f,"easetype","easeOutBack"));
		iTween.FadeTo(booster3,iTween.Hash("alpha",0,"time",0.1f));

		// Moves the panel to y 20 after 0.2 s, once the fades are done; DisplayBooster snaps it
		// back to y 0.
		iTween.MoveTo(gameObject,iTween.Hash("y",20f,"time",0.1,"delay",0.2f,"easetype","linear"));

		// isPurchased shows the purchase confirmation page; isOpenedBuyCoins true means the store
		// is about to open, so the level popup is not restored.
		if(isPurchased)
		{
			TargetBoard.obj.ShowPurchaseDonePage();

		}

		if(!isOpenedBuyCoins)
		{

			// showpopup runs after the hide has started and brings back the level elements,
			// re-enabling the camera scrolling that DisplayBooster turned off.
			Invoke("showpopup",0.25f);

		}

	}

	void showpopup()
	{
				TargetBoard.obj.ShowElements (MironoLevelParserXML.currentLevel);

		if(SliderControlHorizontal.mee)
		{
			SliderControlHorizontal.mee.IsScrollCameraActive = true;
		}






	}

	/// <summary>
	/// Invoked by name one second after a failed purchase; opens the store page and starts its
	/// button animation.
	/// </summary>
	void Showstore()
	{
		TargetBoard.obj.ShowStorepage();
		StorePageAnim.obj.ShowButtonAnim();


	}




	/// <summary>
	/// Price is a flat 25 coins for 3 uses, allowed only when that booster's saved count is 0 or
	/// less. Example: 40 coins and 0 saved leaves 15 coins and a count of 3. With 20 coins, or any
	/// uses still saved, the panel hides, the target is hidden and the store opens after 1 s.
	/// </summary>
	public void PurchaseBooster()
	{


		

		print(selectedButton + ":= selectedButton");
		
		int initialCount = StoreManager.SHOWCOINS();
		
		if(selectedButton == "ColorBomb")
		{
			
			if(initialCount >= 25 && StoreManager.GET_BOOSTER1_SAVED() <= 0)
				
			{
				
				initialCount -= 25;
				

				// Sets the count to 3 rather than adding to it, matching the precondition that
				// none are left.
				StoreManager.SET_BOOSTER1(3);

				StoreManager.SaveCoins(initialCount);
				
				
				// Swaps the plus icon for a counter showing the new saved count.
				TargetBoard.obj.BS_PlusImg1.SetActive(false);
				
				TargetBoard.obj.Booster1_plustext.SetActive(true);
				
				TargetBoard.obj.Booster1_plustext.GetComponent<TextMesh>().text = StoreManager.GET_BOOSTER1_SAVED().ToString();

			print("show Booster text...Mira");

				
				obj.HidePanel( true,false);
				
				
				
			}
			
			else
			{

		       // Passing true for isOpenedBuyCoins keeps showpopup from firing, since the store
		       // replaces the level view.
		       obj.HidePanel(false,true);

				TargetBoard.obj.HideTarget();

				Invoke("Showstore",1f);


			}
			
			

			
			
			
		}



		// HR_Power spends on saved booster 3 but updates TargetBoard's second plus image and
		// counter.
		if(selectedButton == "HR_Power")
		{
			
			if(initialCount >= 25 && StoreManager.GET_BOOSTER3_SAVED() <= 0)
				
			{
				
				initialCount -= 25;
				
				StoreManager.SET_BOOSTER3(3);

				StoreManager.SaveCoins(initialCount);
				
				
				TargetBoard.obj.BS_PlusImg2.SetActive(false);
				
				TargetBoard.obj.Booster2_plustext.SetActive(true);
				
				TargetBoard.obj.Booster2_plustext.GetComponent<TextMesh>().text = StoreManager.GET_BOOSTER3_SAVED().ToString();

				obj.HidePanel(true,false);
				
				
			}
			
			else
			{
				
				print("NEED TO SHOW STORE..");

				obj.HidePanel(false,true);

				TargetBoard.obj.HideTarget();

				Invoke("Showstore",1f);


			}
			
			
			
			
			
		}




		// VR_Power spends on saved booster 2 and updates TargetBoard's third plus image and
		// counter.
		if(selectedButton == "VR_Power")
		{
			
			if(initialCount >= 25 && StoreManager.GET_BOOSTER2_SAVED() <= 0)
				
			{
				
				initialCount -= 25;
				
				StoreManager.SET_BOOSTER2(3);

				StoreManager.SaveCoins(initialCount);
				
				
				TargetBoard.obj.BS_PlusImg3.SetActive(false);
				
				TargetBoard.obj.Booster3_plustext.SetActive(true);
				
				TargetBoard.obj.Booster3_plustext.GetComponent<TextMesh>().text = StoreManager.GET_BOOSTER2_SAVED().ToString();


				
				obj.HidePanel(true,false);
				
				
			}
			
			else
			{
				
				print("NEED TO SHOW STORE..");

				obj.HidePanel(false,true);


				TargetBoard.obj.HideTarget();

				Invoke("Showstore",1f);
			}
			
			
			
			
			
		}




		


	}




	/// <summary>
	/// Undoes the dimming from ShowPanel or DisplayBooster without touching the cards.
	/// </summary>
	public void HideSelectBooster()
	{

		TargetBoard.obj.HideBlackImage();

	}


	/// <summary>
	/// Invoked by name half a second after DisplayBooster hides the target.
	/// </summary>
	void showBlackImg()
	{

		TargetBoard.obj.ShowBlackImage();

	}





	/// <summary>
	/// An owned booster (saved count 1 or more) is toggled: a selection flag of 1 or more deselects
	/// it, otherwise it is shown as selected. With none saved, the buy popup opens instead.
	/// </summary>
	public void DisplayBooster(string BoosterName)
	{

		TargetBoard.obj.ShowBlackImage();


		selectedButton = "";

		selectedButton = BoosterName;

				if(BoosterName == "ColorBomb")
		{





			if(StoreManager.GET_BOOSTER1_SAVED() >= 1)
			{






				if(StoreManager.isBooster1_selected >= 1)
				{


					SelectedBoosterAnim.obj.DeslectColorBooster();




				}



				else
				{

					SelectedBoosterAnim.obj.ShowColorBooster();


				}


	
				

			}

			else
			{

				TargetBoard.obj.HideTarget();

				Invoke("showBlackImg",0.5f);


				// Snaps the panel back to y 0, undoing HidePanel's move to y 20, before the cards
				// grow in.
				gameObject.transform.position = new Vector3(gameObject.transform.position.x,0,gameObject.transform.position.z);




				
				
				// The card appears after 1 s and the buy and close images after 1.5 s, growing
				// with an elastic ease from the scale left by Awake or HidePanel.
				iTween.ScaleTo(booster1,iTween.Hash("x",1,"y",1,"time",1.5f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(booster1,iTween.Hash("alpha",1,"time",0.2,"delay",1f,"easetype","easeincubic"));






				iTween.ScaleTo(buyImg,iTween.Hash("x",0.9f,"y",0.9f,"time",1.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(buyImg,iTween.Hash("alpha",1,"time",0.2,"delay",1.5f,"easetype","easeincubic"));




				iTween.ScaleTo(closeImg,iTween.Hash("x",0.9f,"y",0.9f,"time",1.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(closeImg,iTween.Hash("alpha",1,"time",0.2,"delay",1.5f,"easetype","easeincubic"));





				// Camera scrolling stays off while the popup is open; showpopup turns it back on.
				if(SliderControlHorizontal.mee)
				{
					SliderControlHorizontal.mee.IsScrollCameraActive = false;
				}
			}





		}
		
		

		// Same flow as ColorBomb, but using saved booster 3, its flag and the booster2 card.
		if(BoosterName == "HR_Power")
		{
			
			if(StoreManager.GET_BOOSTER3_SAVED() >= 1)
			{

				if(StoreManager.isBooster3_selected >= 1)
				{
						
						
					SelectedBoosterAnim.obj.DeselectHorizontalPower();
						
						
					
				}
					
					
					
				else
				{
						
					SelectedBoosterAnim.obj.ShowHorizontalPower();
						
						
				}

				
				

				
			}
			else
			{


				TargetBoard.obj.HideTarget();

				Invoke("showBlackImg",0.5f);
				
				
				gameObject.transform.position = new Vector3(gameObject.transform.position.x,0,gameObject.transform.position.z);
				
				
				
				
				
				iTween.ScaleTo(booster2,iTween.Hash("x",1,"y",1,"time",1.5f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(booster2,iTween.Hash("alpha",1,"time",0.2,"delay",1f,"easetype","easeincubic"));
				
				
				
				
				
				
				iTween.ScaleTo(buyImg,iTween.Hash("x",0.9f,"y",0.9f,"time",1.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(buyImg,iTween.Hash("alpha",1,"time",0.2,"delay",1.5f,"easetype","easeincubic"));
				
				
				
				
				iTween.ScaleTo(closeImg,iTween.Hash("x",0.9f,"y",0.9f,"time",1.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(closeImg,iTween.Hash("alpha",1,"time",0.2,"delay",1.5f,"easetype","easeincubic"));


				if(SliderControlHorizontal.mee)
				{
					SliderControlHorizontal.mee.IsScrollCameraActive = false;
				}

			}




		}




		// Same flow, but using saved booster 2, its flag and the booster3 card.
		if(BoosterName == "VR_Power")
		{
			
			if(StoreManager.GET_BOOSTER2_SAVED() >= 1)
			{

				if(StoreManager.isBooster2_selected >= 1)
				{
					
					
					SelectedBoosterAnim.obj.DeselectVerticlePower();
					
					
					
				}
				
				
				
				else
				{
					
					SelectedBoosterAnim.obj.ShowVerticlePower();
					
					
				}

				
				

				
			}
			else
			{

				TargetBoard.obj.HideTarget();

				Invoke("showBlackImg",0.5f);
				
				
				gameObject.transform.position = new Vector3(gameObject.transform.position.x,0,gameObject.transform.position.z);
				
				
				
				
				
				iTween.ScaleTo(booster3,iTween.Hash("x",1,"y",1,"time",1.5f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(booster3,iTween.Hash("alpha",1,"time",0.2,"delay",1f,"easetype","easeincubic"));
				
				
				
				
				
				
				iTween.ScaleTo(buyImg,iTween.Hash("x",0.9f,"y",0.9f,"time",1.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(buyImg,iTween.Hash("alpha",1,"time",0.2,"delay",1.5f,"easetype","easeincubic"));
				
				
				
				
				iTween.ScaleTo(closeImg,iTween.Hash("x",0.9f,"y",0.9f,"time",1.5f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic));
				
				iTween.FadeTo(closeImg,iTween.Hash("alpha",1,"time",0.2,"delay",1.5f,"easetype","easeincubic"));


				if(SliderControlHorizontal.mee)
				{
					SliderControlHorizontal.mee.IsScrollCameraActive = false;
				}

			}




		}


		}








}
