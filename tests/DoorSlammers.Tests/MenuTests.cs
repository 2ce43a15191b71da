/*
 * Checks the garage menus through clicks and through the text that the show command prints. The
 * tests cover moving between screens, the Body menu's paint offers, a pop-up and the profile card.
 * Several tests set Memory or MainMenu fields directly, then advance a frame so the menu redraws
 * with them.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static Commands InTheGarage()
    {
        Commands game = Game.Start();
        game.Play("frames 5\nclick Take It To The Garage");
        return game;
    }

    [Fact]
    public void MainToAFamilyToASubScreenAndBackTwice()
    {
        Commands game = InTheGarage();
        // This is set beforehand so the test can see that opening Tires resets it to 1.
        Memory.PartIndex = 4;
        game.Play("click Chassis\nclick Tires");
        Assert.Equal("ChassisTires", Memory.GameScreen);
        Assert.Equal(1, Memory.PartIndex);
        game.Play("click Back");
        Assert.Equal("ChassisMenu", Memory.GameScreen);
        game.Play("click Back");
        Assert.Equal("Main", Memory.GameScreen);
        Assert.Contains("$10000 Cash", game.Play("show"));
    }

    [Fact]
    public void BodyMenuOffersThePaintPurchasesOnlyWithoutCustomPaint()
    {
        Commands game = InTheGarage();
        Assert.Contains("Buy Paint", game.Play("click Body\nshow"));
        // Putting 3 at index 35 of VehicleID hides Buy Paint on the next frame, and Paint then
        // opens PaintSprayBody directly.
        Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36);
        string menu = game.Play("frames 1\nshow");
        Assert.DoesNotContain("Buy Paint", menu);
        game.Play("click Paint");
        Assert.Equal("PaintSprayBody", Memory.GameScreen);
    }

    [Fact]
    public void APopUpShowsUntilOK()
    {
        Commands game = InTheGarage();
        MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
        Assert.Contains("Not Enough Cash", game.Play("frames 1\nshow"));
        game.Play("click OK");
        Assert.Equal(string.Empty, MainMenu.PopUpText);
        Assert.DoesNotContain("Not Enough Cash", game.Play("show"));
    }

    [Fact]
    public void TheProfileCardShowsThePlayersOwnRecord()
    {
        Commands game = InTheGarage();
        string card = game.Play("click Profile\nframes 2\nshow");
        // show prints each control as its quoted text followed by its style in brackets. A zero
        // round-win count is drawn in TextShadow and a nonzero one in Text.
        Assert.Contains("\"Guest\" [Name]", card);
        Assert.Contains("\"License Class: None\" [Text]", card);
        Assert.Contains("\"Round Wins: 0\" [TextShadow]", card);

        // what a won race and a license test leave in Memory
        Memory.TotalWins = 1;
        Memory.TournamentWins = 1;
        // Class 3 reads as Super Pro on the card.
        Memory.LicenseClass = 3;
        Memory.LowET = 11.02f;
        Memory.TopMPH = 121;
        card = game.Play("frames 1\nshow");
        Assert.Contains("\"Round Wins: 1\" [Text]", card);
        Assert.Contains("\"Tournament Wins: 1\" [Text]", card);
        Assert.Contains("\"License Class: Super Pro\" [Text]", card);
        Assert.Contains("\"Elapsed Time (1/4): 11.02 sec\" [TextShadow]", card);
        Assert.Contains("\"Top Speed (1/4): 121 mph\" [Text]", card);
    }
}
