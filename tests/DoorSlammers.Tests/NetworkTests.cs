using System;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    // Two programs connected by Photon, played in one: the right-lane player's car writes its state, and the
    // left-lane player's copy of that car (not its own) reads it.
    [Fact]
    public void TheRightLaneCarsStateArrivesInTheRightLaneOfTheOtherProgram()
    {
        Commands game = RaceTests.ToTheStrip("Bracket");
        // Right is set before the track opens, so the car is placed in the right lane, at x above
        // 0.
        Memory.Lane = "Right";
        Engine.OpenScene("_Track");
        game.Play("frames 2");
        ThirdPersonNetwork car = UnityEngine.Object.FindObjectOfType<ThirdPersonNetwork>();
        Assert.True(car.transform.position.x > 0f);

        // the sender: staged, its run finished, driven on to z 50
        Memory.UserName = "Slammer"; Memory.DialIn = 10.5f;
        PreStageRight.PreStageR = true; StageRight.StageR = true;
        Memory.ReactionRight = 0.512f; Memory.ETRight = 10.612f; Memory.MPHRight = 128.4f;
        Vector3 start = car.transform.position;
        Vector3 sent = start + new Vector3(0f, 0f, 70f);
        car.transform.position = sent;
        // A writing stream with no data.
        PhotonStream writing = new PhotonStream(true, null);
        Engine.Call(car, "OnPhotonSerializeView", new object[] { writing, default(PhotonMessageInfo) });

        // the receiver: the left-lane program, its copy of the car still at the start line
        Memory.Lane = "Left";
        PreStageRight.PreStageR = false; StageRight.StageR = false;
        // The receiving program's values are cleared, so the checks below can pass only through
        // the stream.
        Memory.ReactionRight = 0f; Memory.ETRight = 0f; Memory.MPHRight = 0f;
        car.transform.position = start;
        // Not owning the view makes the second call read the stream instead of writing it.
        car.GetComponent<PhotonView>().isMine = false;
        Engine.Call(car, "OnPhotonSerializeView", new object[] { new PhotonStream(false, writing.ToArray()), default(PhotonMessageInfo) });

        Assert.True(PreStageRight.PreStageR && StageRight.StageR);
        Assert.Equal(0.512f, Memory.ReactionRight);
        Assert.Equal(10.612f, Memory.ETRight);
        Assert.Equal(128.4f, Memory.MPHRight);
        Assert.Equal("Slammer", Memory.CompetitorName);
        Assert.Equal(10.5f, Memory.DialSettingCompetitor);

        game.Play("frames 5");
        // After 5 frames the copy has moved more than 10 toward the sent position but not reached
        // it. It follows the received position over frames rather than jumping onto it.
        Assert.True(car.transform.position.z > start.z + 10f && car.transform.position.z < sent.z);
    }
}
