/*
 * Registers four gold-coin product ids with the iOS in-app purchase manager and credits Memory's
 * gold when a purchase completes. init must run first: it adds the ids, subscribes
 * OnTransactionComplete and loads the store, and IsInitialized makes later calls do nothing, so
 * the handler is subscribed once. A purchased transaction's product id picks the coin count added
 * to both GoldCash and GoldCashTotal; a failed one shows its error in a native pop-up, and other
 * states are ignored.
 */
using System;
using UnityEngine;


public class PaymentManager : MonoBehaviour 
{

	public const string Gold1  = "1GoldModCoin";
	public const string Gold5  = "5GoldModCoins";
	public const string Gold20  = "20GoldModCoins";
	public const string Gold50  = "50GoldModCoins";
	
	private static bool IsInitialized = false;
	
	//--------------------------------------
	//  INITIALIZE
	//-------------------------------------- 

	public static void init() {

		if(!IsInitialized) {

			IOSInAppPurchaseManager manager = IOSInAppPurchaseManager.Instance;

			manager.addProductId(Gold1);
			manager.addProductId(Gold5);
			manager.addProductId(Gold20);
			manager.addProductId(Gold50);

			IOSInAppPurchaseManager.OnTransactionComplete 		+= OnTransactionComplete;

			IOSInAppPurchaseManager.Instance.loadStore();
			IsInitialized = true;
		}
	}

	private static void OnProcessingPurchasedProduct(string productIdentifier) {
		// A product id other than the four constants credits nothing; for example, Gold20 adds 20
		// to each counter.
		switch(productIdentifier) {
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

	private static void OnTransactionComplete(IOSStoreKitResponse response) {
		if(response.state == InAppPurchaseState.Purchased) {
			OnProcessingPurchasedProduct(response.productIdentifier);
		} else if(response.state == InAppPurchaseState.Failed) {
			IOSNativePopUpManager.showMessage("Product Purchase Failed", response.error.Description);
		}
	}
}
