/*
 * Drives whole races through scripted input and checks the results the timing system and `Memory`
 * end up holding. `ToTheStrip` starts a game and clicks through to a race mode. `Stage`, `Run` and
 * `Until` then work the car by waiting on the static beam, light and speed values between scripted
 * inputs. `Until` is the shared timing primitive: each test chains it with `Play` calls, so every
 * step waits for game state rather than a fixed frame count.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests
{
    // the player's start to the strip in a race mode, driving with the keys (LinuxPlayer)
    internal static Commands ToTheStrip(string mode)
    {
        Commands game = Game.Start();
        // The platform is set after `Game.Start` and before any frames are played.
        Application.platform = RuntimePlatform.LinuxPlayer;
        game.Play("frames 5\nclick Take It To The Garage\nclick Race\nclick " + mode + "\nframes 2");
        return game;
    }

    /// <summary>
    /// Plays one frame at a time until `done` holds, with a budget of `seconds * 50` frames (30f
    /// gives 1500). The closing assert makes a timeout fail the test.
    /// </summary>
    internal static void Until(Commands game, Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 50 && !done(); i++) { game.Play("frames 1"); }
        Assert.True(done());
    }

    // creep into stage and hold the brake there
    internal static void Stage(Commands game)
    {
        // Both the pre-stage and stage flags must be up before the brake is held.
        Until(game, () => StageLeft.StageL && PreStageLeft.PreStageL, 30f);
        game.Play("hold Space");
    }

    // full throttle, shifting at the top of first and second gear, off the throttle past the finish
    internal static void Run(Commands game)
    {
        Vehicle car = UnityEngine.Object.FindObjectOfType<Vehicle>();
        // Releases the brake before throttling, then shifts with Z once speed passes 55 and again
        // past 95.
        game.Play("let Space\nhold UpArrow");
        Until(game, () => car.VehicleSpeed > 55, 10f);
        game.Play("key Z");
        Until(game, () => car.VehicleSpeed > 95, 10f);
        game.Play("key Z");
        // Keeps the throttle on until the car is 10 units beyond `RaceDistance`, so the finish is
        // crossed under power.
        Until(game, () => car.transform.position.z > TimingSystem.RaceDistance + 10, 20f);
        game.Play("let UpArrow");
    }

    [Fact]
    public void AComputerRaceRunsToTheTimeSlip()
    {
        Commands game = ToTheStrip("Computer");
        Stage(game);
        // Launches only once the left light index reaches 5; the early-start test launches at 1.
        Until(game, () => TimingSystem.lightIndexL == 5, 40f);
        Run(game);
        // A positive `ETRight` shows the computer car has also finished.
        Until(game, () => Memory.ETRight > 0f, 30f);
        game.Play("hold Space");
        Until(game, () => UnityEngine.Object.FindObjectOfType<Vehicle>().GetComponent<Rigidbody>().velocity.z < 3f, 30f);
        // Cash is read before leaving the track, so the increase below is the prize paid on the
        // slip.
        int cash = Memory.ModCash;
        string slip = game.Play("click Back\nframes 3\nshow");

        Assert.Equal("TimeTicket", Memory.GameScreen);
        Assert.Equal("_Garage", Application.loadedLevelName);
        Assert.True(Memory.ETLeft > 0f && Memory.ETRight > 0f && Memory.MPHLeft > 0f && Memory.MPHRight > 0f);
        Assert.True(Memory.ETLeft < Memory.ETRight);
        Assert.Equal("Left", Memory.Winner);
        Assert.True(Memory.ModCash > cash);
        Assert.Contains(Memory.WinnerText, slip);
        // The slip prints the elapsed time with three decimals.
        Assert.Contains(Memory.ETLeft.ToString("0.000"), slip);

        game.Play("click Continue");
        Assert.Equal("RaceMenu", Memory.GameScreen);
    }

    [Fact]
    public void LeavingBeforeTheGreenIsARedLight()
    {
        Commands game = ToTheStrip("Computer");
        Stage(game);
        Until(game, () => TimingSystem.lightIndexL == 1, 40f);
        Run(game);
        // `Winner` stays empty until a result is decided.
        Until(game, () => Memory.Winner != string.Empty, 40f);
        Assert.True(Memory.ReactionLeft < 0f);
        Assert.Equal("Right", Memory.Winner);
    }

    [Fact]
    public void TheStageBeamHoldsItsFlagWhileTheCarIsInIt()
    {
        // Test And Tune with no brake held, so the car rolls through the stage beam and out of it.
        Commands game = ToTheStrip("Test And Tune");
        Until(game, () => StageLeft.StageL, 30f);
        Assert.True(PreStageLeft.PreStageL);
        Until(game, () => !StageLeft.StageL, 5f);
        Assert.True(UnityEngine.Object.FindObjectOfType<Vehicle>().transform.position.z > -1f);
    }

    [Fact]
    public void TheComputersCamshaftAddsItsHorsepower()
    {
        int[] horsepower = new int[2];
        for (int cam = 0; cam < 2; cam++)
        {
            Commands game = ToTheStrip("Computer");
            // Sets digit 86 of the competitor ID to 0, then to 2, and digit 89 to 0, leaving the
            // rest of the player's ID.
            Memory.CompetitorVehicleID = Memory.VehicleID.Substring(0, 86) + (cam * 2) + Memory.VehicleID.Substring(87, 2) + "0" + Memory.VehicleID.Substring(90);
            // Reloads the track directly so the computer car is built from the edited ID.
            Engine.OpenScene("_Track");
            game.Play("frames 2");
            VehicleComp computer = UnityEngine.Object.FindObjectOfType<VehicleComp>();
            // `hpnew` is private, so it is read through reflection.
            horsepower[cam] = (int)typeof(VehicleComp).GetField("hpnew", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(computer);
        }
        Assert.Equal(40, horsepower[1] - horsepower[0]);
    }

    [Fact]
    public void ATransBrakeHeldByTheFingerLetsGoWithIt()
    {
        Commands game = Game.Start();
        // Makes two purchases on the Tune > Timing screen before going to Test And Tune.
        game.Play("frames 5\nclick Take It To The Garage\nclick Tune\nclick Timing\nframes 2\nclick Purchase\nframes 2\nclick RightArrow\nframes 2\nclick Purchase\nframes 2"
            + "\nclick Back\nclick Back\nclick Race\nclick Test And Tune\nframes 2");
        Vehicle car = UnityEngine.Object.FindObjectOfType<Vehicle>();
        Until(game, () => StageLeft.StageL, 30f);
        // A press held at screen point (100, 1000) engages the trans brake while the car is
        // staged.
        game.Play("press 100 1000\nframes 5");
        Assert.True(car.TransBrake);
        game.Play("release\nframes 5");
        Assert.False(car.TransBrake);
    }
}
