/*
 * Runs whole races in each race mode from the strip, then checks what the timing system and Memory
 * hold afterwards. The checks cover license class, winner texts, tournament rounds and purses,
 * battle pay, dial resets and the street's blinking lights. RaceTests supplies the staging, launch
 * and waiting helpers, and Race chains them into one full pass that ends on the slip. Where a
 * second player is needed, the test writes that player's stage flags and run into PreStageRight,
 * StageRight and Memory by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ModeTests
{
    // staged, launched on the green, run through the finish; then the slip after Back
    static void Race(Commands game, float greenWithin = 40f)
    {
        RaceTests.Stage(game);
        // greenWithin is the limit given to RaceTests.Until for the left tree to reach light index
        // 5. The other waits use fixed limits.
        RaceTests.Until(game, () => TimingSystem.lightIndexL == 5, greenWithin);
        RaceTests.Run(game);
        RaceTests.Until(game, () => Memory.Winner != string.Empty, 40f);
        game.Play("hold Space");
        RaceTests.Until(game, () => Object.FindObjectOfType<Vehicle>().GetComponent<Rigidbody>().velocity.z < 3f, 30f);
        game.Play("click Back\nlet Space\nframes 3");
    }

    [Fact]
    public void ALicenseTestPassedRaisesTheClass()
    {
        Commands game = RaceTests.ToTheStrip("License");
        Race(game);
        Assert.Equal("License Test Pass, Street License Earned", Memory.AnalysisText);
        Assert.Equal(1, Memory.LicenseClass);
        Assert.Equal(1, PlayerPrefs.GetInt("LicenseClass"));
    }

    [Fact]
    public void AnOnlineModeAloneStartsTheTreeAfterItsCountdown()
    {
        Commands game = RaceTests.ToTheStrip("Bracket");
        RaceTests.Stage(game);
        // Running alone online, the tree must wait more than 10 of Time.time after staging before
        // its first light. The right lane's index ends at 6, and the winner text reports a foul on
        // the right.
        float staged = Time.time;
        RaceTests.Until(game, () => TimingSystem.lightIndexL > 0, 20f);
        Assert.True(Time.time - staged > 10f);
        Assert.Equal(6, TimingSystem.lightIndexR);
        // The tree is already lit by now, so a limit of 5 is enough to reach the green.
        Race(game, 5f);
        Assert.Equal("<<<< WIN LEFT, FOUL RIGHT", Memory.WinnerText);
    }

    [Fact]
    public void ABreakoutUnderTheDialLosesTheBracket()
    {
        Commands game = RaceTests.ToTheStrip("Bracket");
        // The left car runs a 12 dial against the other car's 13. The left loses by running
        // quicker than its own dial, as the checks after the run confirm.
        Memory.DialIn = 12f;
        Memory.DialSettingCompetitor = 13f;
        RaceTests.Stage(game);
        // the other program's car staged in the right lane, as its stream tells this one
        PreStageRight.PreStageR = true;
        StageRight.StageR = true;
        RaceTests.Until(game, () => TimingSystem.lightIndexL == 5, 40f);
        RaceTests.Run(game);
        RaceTests.Until(game, () => Memory.ETLeft > 0f, 5f);
        // its run arrives: off the beams, 13.2 on its 13.0 dial
        PreStageRight.PreStageR = false;
        StageRight.StageR = false;
        Memory.ReactionRight = 0.05f;
        Memory.ETRight = 13.2f;
        Memory.MPHRight = 100f;
        RaceTests.Until(game, () => Memory.Winner != string.Empty, 5f);
        Assert.True(Memory.ETLeft < Memory.DialLeft);
        Assert.Equal("BREAKOUT LEFT, WIN RIGHT >>>>", Memory.WinnerText);
    }

    [Fact]
    public void WinningTheLastRoundWinsTheTournamentAndItsPurse()
    {
        Commands game = RaceTests.ToTheStrip("Quick Tournament");
        Race(game);
        Assert.Equal(2, Memory.RoundNumber);
        game.Play("click Continue\nframes 2");
        Assert.Equal("_Track", Application.loadedLevelName);
        Assert.Contains(Memory.Round2[0], game.Play("frames 2\nshow"));

        // Jumping RoundNumber to 4 makes the next race the final. Winning it moves the round to 5,
        // counts a tournament win and pays at least 1000.
        Memory.RoundNumber = 4;
        int cash = Memory.ModCash;
        Race(game);
        Assert.Equal(5, Memory.RoundNumber);
        Assert.Equal(1, Memory.TournamentWins);
        Assert.True(Memory.ModCash >= cash + 1000);
        game.Play("click Continue");
        Assert.Equal("RaceMenu", Memory.GameScreen);
    }

    [Fact]
    public void ABattleAtAnEighthMilePaysTwiceTheWager()
    {
        Commands game = Game.Start();
        // This is set after Start, which sets Android. The Battle then takes 500 from the starting
        // cash as its wager, and its eighth mile is a RaceDistance of 214.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Memory.BattleSetup = "1010011000500----";
        game.Play("frames 5\nclick Take It To The Garage\nclick Race\nclick Battle\nframes 2");
        Assert.Equal(10000 - 500, Memory.ModCash);
        Assert.Equal(214, TimingSystem.RaceDistance);
        Race(game);
        Assert.True(Memory.ETLeft > 0f && Memory.ETLeft < 8f);
        Assert.Equal("Left", Memory.Winner);
        // The win pays twice the 500 wager: at least 1000 above the 9500 left after paying it.
        Assert.True(Memory.ModCash >= 10000 - 500 + 1000);
    }

    [Fact]
    public void TheOutlawFinalPaysTheOutlawPurse()
    {
        Commands game = RaceTests.ToTheStrip("Outlaw Tournament");
        Memory.RoundNumber = 4;
        int cash = Memory.ModCash;
        Race(game);
        Assert.Equal("Left", Memory.Winner);
        Assert.Equal(20000, TimingSystem.RoundMoneyRoundWin);
        Assert.True(Memory.ModCash >= cash + 20000);
    }

    [Fact]
    public void ProHeadsUpAloneRunsTheFullTree()
    {
        Commands game = RaceTests.ToTheStrip("Pro Heads Up");
        RaceTests.Stage(game);
        RaceTests.Until(game, () => TimingSystem.lightIndexL == 5, 40f);
        // Once the left tree reaches light 5, Space is let go and UpArrow held, so the reaction
        // time comes out positive.
        game.Play("let Space\nhold UpArrow");
        RaceTests.Until(game, () => Memory.ReactionLeft != 0f, 5f);
        Assert.True(Memory.ReactionLeft > 0f);
    }

    [Fact]
    public void ABracketsDialsAreClearedForTheNextMode()
    {
        Commands game = RaceTests.ToTheStrip("Bracket");
        RaceTests.Until(game, () => Memory.DialLeft > 0f, 5f);
        // back to the race menu, as the slip's Continue leads there
        Engine.OpenScene("_Garage");
        game.Play("frames 2\nclick Pro Tournament\nframes 20");
        Assert.Equal(0f, Memory.DialLeft);
        Assert.Equal(0f, Memory.DialRight);
    }

    [Fact]
    public void TheStreetsLightPolesBlink()
    {
        Commands game = Game.Start();
        game.Play("frames 5\nclick Take It To The Garage\nclick Race\nclick City Street\nclick Test And Tune\nframes 2");
        LensFlare pole = Object.FindObjectOfType<TimingSystemLights>().YellowFlare1A;
        System.Collections.Generic.HashSet<float> seen = new System.Collections.Generic.HashSet<float>();
        for (int i = 0; i < 60; i++) { game.Play("frames 1"); seen.Add(pole.brightness); }
        // The brightness values seen over 60 frames are sorted and compared to 0 then 1, so both
        // values must appear and no other.
        Assert.Equal(new[] { 0f, 1f }, seen.OrderBy(b => b));
    }
}
