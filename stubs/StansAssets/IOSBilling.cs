// Stand-in for Stan's Assets iOS Native store (IOSInAppPurchaseManager, IOSStoreKitResponse, InAppPurchaseState)
// and the plugin's example class PaymentManagerExample. No money changes hands: the store loads the product ids
// it was given on the next frame; every buyProduct answers unpaid (a Failed transaction). Only a test's own call,
// MarkPurchased, completes a transaction as Purchased. Answers arrive at the start of the next frame
// (UnityEngine.Engine.Post), as the plugin's come from StoreKit.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum InAppPurchaseState { Purchased, Failed }

public class IOSStoreKitResponse
{
    public string productIdentifier;
    public InAppPurchaseState state;
    public ISN_Error error;
}

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
    // StoreKit error codes used in the answers.
    const int ErrorUnknown = 0;
    const int ErrorPaymentCancelled = 2;
    const int ErrorStoreProductNotAvailable = 5;

    public static event Action<IOSStoreKitResponse> OnTransactionComplete;

    readonly List<string> productIds = new List<string>();
    readonly List<string> loadedIds = new List<string>();
    bool storeLoaded;

    static IOSInAppPurchaseManager()
    {
        // a fresh world: the game's handlers go with it
        Engine.Reset += () => { OnTransactionComplete = null; };
    }

    public bool IsStoreLoaded { get { return storeLoaded; } }

    public void addProductId(string productId)
    {
        if (!productIds.Contains(productId)) { productIds.Add(productId); }
    }

    public void loadStore()
    {
        Engine.Post(FinishLoad);
    }

    public void buyProduct(string productId)
    {
        if (!storeLoaded)
        {
            Answer(Failed(productId, ErrorUnknown, "Store is not loaded"));
        }
        else if (!loadedIds.Contains(productId))
        {
            Answer(Failed(productId, ErrorStoreProductNotAvailable, "Product is not available"));
        }
        else
        {
            Answer(Failed(productId, ErrorPaymentCancelled, "Payment not made"));
        }
    }

    // For tests: the transaction for productId completes as Purchased, as if the player had paid for it.
    public void MarkPurchased(string productId)
    {
        IOSStoreKitResponse response = new IOSStoreKitResponse();
        response.productIdentifier = productId;
        response.state = InAppPurchaseState.Purchased;
        Answer(response);
    }

    void FinishLoad()
    {
        loadedIds.Clear();
        loadedIds.AddRange(productIds);
        storeLoaded = true;
    }

    static IOSStoreKitResponse Failed(string productId, int code, string description)
    {
        IOSStoreKitResponse response = new IOSStoreKitResponse();
        response.productIdentifier = productId;
        response.state = InAppPurchaseState.Failed;
        response.error = new ISN_Error(code, description);
        return response;
    }

    // The event's handlers are read when the answer arrives.
    static void Answer(IOSStoreKitResponse response)
    {
        Engine.Post(() =>
        {
            if (OnTransactionComplete != null) { OnTransactionComplete(response); }
        });
    }
}

// The plugin's example payment class: the game's gold store calls buyItem.
public class PaymentManagerExample
{
    public static void buyItem(string productId)
    {
        IOSInAppPurchaseManager.Instance.buyProduct(productId);
    }
}
