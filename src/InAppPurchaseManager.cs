/*
 * Connects to Google Play in-app billing at start and turns consumable coin packs into coins.
 * Start initialises the billing plugin and subscribes the handlers. A successful purchase is
 * consumed at once, and coins are granted only in the consume-success callback, by matching the
 * product id against allSkus. A failed purchase queries the inventory for every SKU, and any owned
 * items found there are consumed too, so leftover purchases are still credited. The inventory
 * result also stores the SKU list in storeProducts.
 */
using UnityEngine;
using System.Collections.Generic;


public class InAppPurchaseManager : MonoBehaviour
{
	/// <summary>
	/// The order matters, because each index maps to a coin amount in
	/// consumePurchaseSucceededEvent; reordering the list changes the rewards.
	/// </summary>
	public static string[] allSkus = new string[] {
		"com.timuzsolutions.jewelsking.stack",
		"com.timuzsolutions.jewelsking.jar",
		"com.timuzsolutions.jewelsking.basket", 
		"com.timuzsolutions.jewelsking.cart",
		"com.timuzsolutions.jewelsking.chest",
		"com.timuzsolutions.jewelsking.wagon"};
	
	
	/// <summary>
	/// Stays null until the first successful inventory query.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts;
	
	
	void Start()
	{
		string key = @"your public key from the Android developer portal here";
		key=@"YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
			
		GoogleIAB.init( key );
		
		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		print ("Baluetm initialize the store");
	}
	
	
	void billingSupportedEvent()
	{
		Debug.Log( "Balutm billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "Balutm billingNotSupportedEvent: " + error );
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("Balutm purchased Item=" + purchase.productId);
		// Coins are not added here; they are added only when the consume call succeeds.
		GoogleIAB.consumeProduct(purchase.productId);
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
		
		//to verify if some purchases were updated
		GoogleIAB.queryInventory( allSkus);
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		storeProducts = skus;
		Debug.Log(string.Format("queryInventorySucceededEvent.=="));
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		foreach (GooglePurchase p in purchases){
			Debug.Log ("Balutm found owned Item Warning..###"+p.productId);
			// Owned, unconsumed items are consumed here, which leads to
			// consumePurchaseSucceededEvent crediting their coins.
			GoogleIAB.consumeProduct(p.productId);
		}
		
		foreach (GoogleSkuInfo s in skus){
			Debug.Log ("Balutm found items and price ="+s.price);
		}		
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("Balutm mycoins before="+StoreManager.SHOWCOINS());
		Debug.Log("consumePurchaseSucceededEvent: " + purchase.productId );
		// Every consumed purchase sets this flag, whatever the product.
		PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		// For example, the third id in allSkus gives 275 coins. An id that is not in the list
		// gives no coins but still sets the flag above.
		if (purchase.productId==allSkus[0]){
	   		StoreManager.AddCoins(25);
		}else
		if (purchase.productId==allSkus[1]){
			StoreManager.AddCoins(135);
		}else
		if (purchase.productId==allSkus[2]){
			StoreManager.AddCoins(275);
		}else
		if (purchase.productId==allSkus[3]){
			StoreManager.AddCoins(575);
		}else	
		if (purchase.productId==allSkus[4]){
			StoreManager.AddCoins(1475);
		}else
		if (purchase.productId==allSkus[5]){
			StoreManager.AddCoins(3125);
		}
		Debug.Log("Balutm mycoins after purchase="+StoreManager.SHOWCOINS());
	}
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log("consumePurchaseFailedEvent: " + error );
	}
	
}
