/*
 * Covers the first start of a new player and what later starts read back from PlayerPrefs. Cars
 * are saved under keys carrying the slot number from `CarIndex`, such as `PlateID1` or
 * `VehicleID2`. A test can reuse one prefs file across two `Game.Start` calls to see the saved
 * state loaded again.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void IntroGivesANewPlayerTheStarterCarAndLoadsTheGarage()
    {
        Commands game = Game.Start();
        game.Play("frames 3");
        Assert.Equal("_Garage", Application.loadedLevelName);
        // Every new player gets this exact starter vehicle ID.
        Assert.Equal("0100000200023010001000100099075050000000010000000000325215210010010010000015155050000000000000000000", Memory.VehicleID);
        // Plates are two or three digits, a dash and three capitals, as in "77-XYZ".
        Assert.Matches(@"^\d{2,3}-[A-Z]{3}$", Memory.PlateID);
        Assert.Equal("GarageAllCars", Memory.GameScreen);
    }

    [Fact]
    public void ANewPlayerTakesTheCarIntoSlotOneAndASecondStartFindsIt()
    {
        string prefs = Game.TempFile();
        Commands game = Game.Start(prefs);
        Assert.Contains("Take It To The Garage", game.Play("frames 5\nshow"));
        string plate = Memory.PlateID;
        // Confirming the intro car stores it in slot 1 and moves to the Main screen.
        Assert.Contains("screen Main", game.Play("click Take It To The Garage\nframes 2"));
        Assert.Equal(1, PlayerPrefs.GetInt("CarIndex"));
        Assert.Equal(plate, PlayerPrefs.GetString("PlateID1"));

        // the same PlayerPrefs, a new start: straight to Main with the same car
        game = Game.Start(prefs);
        game.Play("frames 5");
        Assert.Equal("Main", Memory.GameScreen);
        Assert.Equal(plate, Memory.PlateID);
        Assert.StartsWith("01", Memory.VehicleID);
    }

    [Fact]
    public void MemorySavesAChangedModCashAndReadsASavedCarBack()
    {
        string prefs = Game.TempFile();
        // The first start only creates the prefs file; slot 2 is written directly before the
        // second start reads it.
        Game.Start(prefs);
        PlayerPrefs.SetInt("CarIndex", 2);
        PlayerPrefs.SetString("VehicleID2", "0200000200023010001000100099075050000000010000000000325215210010010010000015155050000000000000000000");
        PlayerPrefs.SetString("PlateID2", "77-XYZ");
        PlayerPrefs.SetInt("Horsepower2", 431);
        Commands game = Game.Start(prefs);
        game.Play("frames 3");
        Assert.Equal(2, Memory.CarIndex);
        Assert.Equal("77-XYZ", Memory.PlateID);
        Assert.Equal(431, Memory.Horsepower);
        Assert.StartsWith("02", Memory.VehicleID);

        Memory.ModCash = 1234;
        // A changed `ModCash` is written to PlayerPrefs within one frame.
        game.Play("frames 1");
        Assert.Equal(1234, PlayerPrefs.GetInt("ModCash"));
    }

    [Fact]
    public void TwoNewPlayersDrawTwoPlates()
    {
        // Each start without a prefs file is a new player that draws its own plate.
        Game.Start().Play("frames 3");
        string plate = Memory.PlateID;
        Game.Start().Play("frames 3");
        Assert.NotEqual(plate, Memory.PlateID);
    }
}
