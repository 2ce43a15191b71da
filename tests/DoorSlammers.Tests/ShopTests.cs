/*
 * Buys and installs parts through the garage menus and credits gold-coin purchases on Android and
 * iPhone. Each test asserts on `Memory`'s cash and on the vehicle ID string, whose single digits
 * change when parts are bought, installed or removed. `InTheGarage` starts each test in the
 * garage. A `prefs` file shared between two starts lets a test check what survives a restart.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// With null prefs the start gets no file from the test.
    /// </summary>
    static Commands InTheGarage(string prefs = null)
    {
        Commands game = Game.Start(prefs);
        game.Play("frames 5\nclick Take It To The Garage");
        return game;
    }

    /// <summary>
    /// Reads one character of the vehicle ID at `index`.
    /// </summary>
    static string Digit(int index) { return Memory.VehicleID.Substring(index, 1); }

    [Fact]
    public void ABlockBoughtWithCashIsInstalledAndStaysAfterARestart()
    {
        string prefs = Game.TempFile();
        Commands game = InTheGarage(prefs);
        game.Play("click Engine\nclick Block\nframes 2");
        string car = Memory.VehicleID;
        int horsepower = Memory.Horsepower;
        game.Play("click Purchase\nframes 2");
        // A new player has 10000 cash and the block costs 2500.
        Assert.Equal(10000 - 2500, Memory.ModCash);
        Assert.NotEqual(car, Memory.VehicleID);
        Assert.True(Memory.Horsepower > horsepower);
        string bought = Memory.VehicleID;

        // A second start on the same prefs file skips the intro click and goes straight to the
        // Engine menu.
        game = Game.Start(prefs);
        game.Play("frames 5\nclick Engine\nclick Block\nframes 2");
        Assert.Equal(bought, Memory.VehicleID);
        Assert.Contains("\"Installed\"", game.Play("show"));
    }

    [Fact]
    public void APurchaseTheCashCannotPayShowsThePopUp()
    {
        Commands game = InTheGarage();
        // 100 cash is too little for the block, so the purchase must not change the vehicle ID.
        Memory.ModCash = 100;
        string car = Memory.VehicleID;
        game.Play("click Engine\nclick Block\nframes 2\nclick Purchase\nframes 1");
        Assert.Equal("Not Enough Cash. Would You Like To Add Gold Coins?", MainMenu.PopUpText);
        Assert.Equal(car, Memory.VehicleID);
        Assert.Contains("Not Enough Cash", game.Play("show"));
    }

    [Fact]
    public void ATurboControllerIsBoughtRemovedAndInstalledAgain()
    {
        Commands game = InTheGarage();
        // Digits 95–96 are forced to "50" before buying, and the purchase then sets digit 96 to 1
        // at a cost of 2000.
        Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + "50" + Memory.VehicleID.Substring(97);
        game.Play("click Tune\nclick Control\nframes 2\nclick Purchase\nframes 2");
        Assert.Equal("1", Digit(96));
        Assert.Equal(10000 - 2000, Memory.ModCash);
        game.Play("click Install\nframes 2");
        // Installing sets digits 93–94 to "01".
        Assert.Equal("01", Memory.VehicleID.Substring(93, 2));
        game.Play("click Remove\nframes 2");
        Assert.Equal("0", Digit(96));
        // no boost program left to control the boost, as with no controller
        Assert.Equal("00", Memory.VehicleID.Substring(93, 2));
        game.Play("click Install\nframes 2");
        Assert.Equal("1", Digit(96));
        // Installing again costs nothing; cash is still 8000.
        Assert.Equal(10000 - 2000, Memory.ModCash);
    }

    [Fact]
    public void AnOrderIsAnsweredUnpaid()
    {
        Commands game = InTheGarage();
        // No purchase is marked, so the order fails and no gold is credited.
        game.Play("click Gold\nframes 3\nclick Order 3\nframes 2");
        Assert.Contains(AndroidMessage.Shown, m => m.title == "Product Purchase Failed");
        Assert.Equal(0, Memory.GoldCash);
    }

    [Fact]
    public void GoldBoughtOnAndroidIsConsumedAndCredited()
    {
        Commands game = InTheGarage();
        game.Play("click Gold\nframes 3");
        // The purchase is marked only after the Gold screen has had frames to open the store.
        SA_Singleton<AndroidInAppPurchaseManager>.Instance.MarkPurchased(GooglePaymentManager.Gold5);
        game.Play("frames 3");
        Assert.Equal(5, Memory.GoldCash);
        Assert.Equal(5, Memory.GoldCashTotal);
        // After crediting, the product is no longer purchased in the inventory, and the total is
        // written to PlayerPrefs.
        Assert.False(SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased(GooglePaymentManager.Gold5));
        Assert.Equal(5, PlayerPrefs.GetInt("GoldCash"));
    }

    [Fact]
    public void GoldBoughtOnIPhoneIsCreditedThroughPaymentManager()
    {
        Commands game = Game.Start();
        // Setting the platform before the first frames routes the Gold screen through the iOS
        // store.
        Application.platform = RuntimePlatform.IPhonePlayer;
        game.Play("frames 5\nclick Take It To The Garage\nclick Gold\nframes 3");
        Assert.DoesNotContain("Store Not Loaded", game.Play("show"));
        // The product ID "20GoldModCoins" is credited as 20 coins.
        IOSInAppPurchaseManager.Instance.MarkPurchased("20GoldModCoins");
        game.Play("frames 2");
        Assert.Equal(20, Memory.GoldCash);
        Assert.Equal(20, Memory.GoldCashTotal);
    }
}
