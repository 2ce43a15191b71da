/*
 * Sells four consumable gold packs through Android in-app billing and credits them to the gold
 * counters in Memory. init registers the product IDs, attaches the billing event handlers and
 * loads the store. Once setup succeeds, product details are fetched and any gold pack still owned
 * is consumed. A successful purchase only starts a consume, and gold is added only when the
 * consume succeeds. All state is static, and IsInitialized keeps a second init call from
 * registering handlers again.
 */
using System;
using UnityEngine;


public class GooglePaymentManager : MonoBehaviour 
{

	/// <summary>
	/// These IDs are used in AddProduct, in both switch statements and in the inventory checks, so
	/// each must match in all of them.
	/// </summary>
	public const string Gold1  = "1gold";
	public const string Gold5  = "5gold";
	public const string Gold20  = "20gold";
	public const string Gold50  = "50gold";
	
	/// <summary>
	/// Set at the end of the first init; any later init call then does nothing.
	/// </summary>
	private static bool IsInitialized = false;
	
	//--------------------------------------
	//  INITIALIZE
	//-------------------------------------- 

	public static void init() {

		if(!IsInitialized) {

			AndroidInAppPurchaseManager manager = SA_Singleton<AndroidInAppPurchaseManager>.Instance;

			manager.AddProduct(Gold1);
			manager.AddProduct(Gold5);
			manager.AddProduct(Gold20);
			manager.AddProduct(Gold50);


			// The handlers are static and C# events are multicast, so subscribing twice would run
			// each handler twice per event; the IsInitialized guard prevents that.
			AndroidInAppPurchaseManager.ActionProductPurchased 		+= OnProductPurchased;
			AndroidInAppPurchaseManager.ActionProductConsumed 		+= OnProductConsumed;
			AndroidInAppPurchaseManager.ActionBillingSetupFinished 			+= OnBillingConnected;
				
				
			// The handlers are attached before LoadStore, so OnBillingConnected is already
			// listening when setup finishes.
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore();
			IsInitialized = true;
		}
	}

	//--------------------------------------
	//  PUBLIC METHODS
	//--------------------------------------
	public static void purchase(string SKU) {
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(SKU);
	}
	public static void consume(string SKU) {
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(SKU);
	}
	
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {

		// A SKU outside the four gold packs matches no case, so it is neither consumed nor
		// credited.
		switch(purchase.SKU) {
			case Gold1:
				consume(Gold1);
				break;
			case Gold5:
				consume(Gold5);
				break;
			case Gold20:
				consume(Gold20);
				break;
			case Gold50:
				consume(Gold50);
				break;
		}   			
	}

	/// <summary>
	/// Gold is credited here, after a consume succeeds. For example, consuming "20gold" raises both
	/// GoldCash and GoldCashTotal by 20.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		switch(purchase.SKU) {
			case Gold1:
				++Memory.GoldCash;
				++Memory.GoldCashTotal;    
				break;
			case Gold5:
				Memory.GoldCash = Memory.GoldCash + 5;
				Memory.GoldCashTotal = Memory.GoldCashTotal + 5;    
				break;
			case Gold20:
				Memory.GoldCash = Memory.GoldCash + 20;
				Memory.GoldCashTotal = Memory.GoldCashTotal + 20;    
				break;
			case Gold50:
				Memory.GoldCash = Memory.GoldCash + 50;
				Memory.GoldCashTotal = Memory.GoldCashTotal + 50;    
				break;
		}   
	}
	
	
	//--------------------------------------
	//  EVENTS
	//--------------------------------------
	

	private static void OnProductPurchased(BillingResult result) {
		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			// A failed purchase is shown in a native message with the response code and text.
			AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message );
		}
		
	}
	
	
	/// <summary>
	/// A failed consume adds no gold and shows no message.
	/// </summary>
	private static void OnProductConsumed (BillingResult result) {
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} else {
			
		}
		
	}
	
	
	private static void OnBillingConnected(BillingResult result) {
		// The handler removes itself, so it reacts to only one setup result.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if(result.isSuccess) {
			//Store connection is Successful. Next we loading product and customer purchasing details 
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished 	+= OnRetrieveProductsFinised;
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
			
			
		}
	}
	
	
	private static void OnRetrieveProductsFinised(BillingResult result) {	
		// This handler also removes itself after one result.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		if(result.isSuccess) {
			UpdateStoreData();
			
		} else {
			
		}
			
	}


	/// <summary>
	/// Any gold pack the inventory still shows as purchased is consumed here. Each one is then
	/// credited through OnProductConsumed like a new purchase.
	/// </summary>
	private static void UpdateStoreData() {

		foreach(GoogleProductTemplate p in SA_Singleton<AndroidInAppPurchaseManager>.instance.Inventory.Products) {
		}
		
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.Inventory.IsProductPurchased(Gold1)) {
			consume(Gold1);
		}	
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.Inventory.IsProductPurchased(Gold5)) {
			consume(Gold5);
		}	
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.Inventory.IsProductPurchased(Gold20)) {
			consume(Gold20);
		}	
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.Inventory.IsProductPurchased(Gold50)) {
			consume(Gold50);
		}	
	}
}
