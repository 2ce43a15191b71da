// Stand-in for Stan's Assets Android Native billing (AndroidInAppPurchaseManager, AndroidInventory,
// BillingResult, GooglePurchaseTemplate, GoogleProductTemplate) and its AndroidMessage pop-up, as the game's
// GooglePaymentManager uses them. No money changes hands: the store connects and lists the products it was
// given, each on the next frame; every Purchase answers unpaid (a failed result). Only a test's own call,
// MarkPurchased, makes the store report a product bought; the game's code then consumes it and credits the gold.
// Answers are delivered at the start of the next frame (UnityEngine.Engine.Post), as the plugin's come from Java.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
    // Google Play billing response codes used in the answers.
    const int ResultOk = 0;
    const int ResultUserCanceled = 1;
    const int ResultBillingUnavailable = 3;
    const int ResultItemUnavailable = 4;
    const int ResultItemAlreadyOwned = 7;
    const int ResultItemNotOwned = 8;

    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;

    readonly List<string> skus = new List<string>();
    readonly AndroidInventory inventory = new AndroidInventory();
    bool connected;
    bool inventoryLoaded;

    static AndroidInAppPurchaseManager()
    {
        // a fresh world: the game's handlers go with it
        Engine.Reset += () => { ActionBillingSetupFinished = null; ActionRetrieveProducsFinished = null; ActionProductPurchased = null; ActionProductConsumed = null; };
    }

    public AndroidInventory Inventory { get { return inventory; } }

    public bool IsInventoryLoaded { get { return inventoryLoaded; } }

    public void AddProduct(string SKU)
    {
        if (!skus.Contains(SKU)) { skus.Add(SKU); }
    }

    public void LoadStore()
    {
        Engine.Post(FinishSetup);
    }

    public void RetrieveProducDetails()
    {
        if (!connected)
        {
            AnswerRetrieve(new BillingResult(ResultBillingUnavailable, "Billing service is not connected", null));
            return;
        }
        Engine.Post(FinishRetrieve);
    }

    public void Purchase(string SKU)
    {
        GooglePurchaseTemplate asked = new GooglePurchaseTemplate(SKU);
        if (!connected)
        {
            AnswerPurchase(new BillingResult(ResultBillingUnavailable, "Billing service is not connected", asked));
        }
        else if (!skus.Contains(SKU))
        {
            AnswerPurchase(new BillingResult(ResultItemUnavailable, "Requested product is not available for purchase", asked));
        }
        else if (inventory.IsProductPurchased(SKU))
        {
            AnswerPurchase(new BillingResult(ResultItemAlreadyOwned, "Item is already owned", asked));
        }
        else
        {
            AnswerPurchase(new BillingResult(ResultUserCanceled, "Payment not made", asked));
        }
    }

    public void Consume(string SKU)
    {
        GooglePurchaseTemplate owned = inventory.FindPurchase(SKU);
        if (owned == null)
        {
            AnswerConsume(new BillingResult(ResultItemNotOwned, "Item is not owned", new GooglePurchaseTemplate(SKU)));
            return;
        }
        inventory.Purchases.Remove(owned);
        AnswerConsume(new BillingResult(ResultOk, "Item consumed", owned));
    }

    // For tests: the store reports SKU bought and paid, as if the player had paid for it.
    public void MarkPurchased(string SKU)
    {
        if (inventory.IsProductPurchased(SKU))
        {
            AnswerPurchase(new BillingResult(ResultItemAlreadyOwned, "Item is already owned", new GooglePurchaseTemplate(SKU)));
            return;
        }
        GooglePurchaseTemplate bought = new GooglePurchaseTemplate(SKU);
        inventory.Purchases.Add(bought);
        AnswerPurchase(new BillingResult(ResultOk, "Purchase successful", bought));
    }

    void FinishSetup()
    {
        connected = true;
        Raise(ActionBillingSetupFinished, new BillingResult(ResultOk, "Setup successful", null));
    }

    void FinishRetrieve()
    {
        inventory.Products.Clear();
        foreach (string sku in skus) { inventory.Products.Add(new GoogleProductTemplate(sku)); }
        inventoryLoaded = true;
        Raise(ActionRetrieveProducsFinished, new BillingResult(ResultOk, "Inventory loaded", null));
    }

    // Each answer reads the event's handlers when it arrives, as the plugin raises its event then.
    static void AnswerRetrieve(BillingResult result) { Engine.Post(() => Raise(ActionRetrieveProducsFinished, result)); }
    static void AnswerPurchase(BillingResult result) { Engine.Post(() => Raise(ActionProductPurchased, result)); }
    static void AnswerConsume(BillingResult result) { Engine.Post(() => Raise(ActionProductConsumed, result)); }

    static void Raise(Action<BillingResult> handlers, BillingResult result)
    {
        if (handlers != null) { handlers(result); }
    }
}

public class AndroidInventory
{
    public readonly List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();
    internal readonly List<GooglePurchaseTemplate> Purchases = new List<GooglePurchaseTemplate>();

    public bool IsProductPurchased(string SKU)
    {
        return FindPurchase(SKU) != null;
    }

    internal GooglePurchaseTemplate FindPurchase(string SKU)
    {
        foreach (GooglePurchaseTemplate p in Purchases)
        {
            if (p.SKU == SKU) { return p; }
        }
        return null;
    }
}

public class BillingResult
{
    public BillingResult(int response, string message, GooglePurchaseTemplate purchase)
    {
        this.response = response;
        this.message = message;
        this.purchase = purchase;
    }

    public int response { get; private set; }
    public string message { get; private set; }
    public GooglePurchaseTemplate purchase { get; private set; }
    public bool isSuccess { get { return response == 0; } }
}

public class GooglePurchaseTemplate
{
    public GooglePurchaseTemplate(string SKU) { this.SKU = SKU; }
    public string SKU;
}

public class GoogleProductTemplate
{
    public GoogleProductTemplate(string SKU) { this.SKU = SKU; }
    public string SKU;
}

// The plugin's native Android message box: recorded, for the player to print and tests to read.
public class AndroidMessage
{
    public static readonly List<AndroidMessage> Shown = new List<AndroidMessage>();

    static AndroidMessage()
    {
        Engine.Reset += () => Shown.Clear();
    }

    public string title;
    public string message;

    public static AndroidMessage Create(string title, string message)
    {
        AndroidMessage m = new AndroidMessage();
        m.title = title;
        m.message = message;
        Shown.Add(m);
        Debug.Log("message box: " + title + ": " + message);
        return m;
    }
}
