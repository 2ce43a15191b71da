/*
 * Runs the start tree, timing and result logic for a two-lane drag race as a Unity MonoBehaviour,
 * sharing almost all of its state through static fields on Memory and on the staging classes.
 * Update moves each lane's light state (lightIndexL, lightIndexR) forward from staging time and
 * PhotonNetwork.time. It also captures reaction, 60-foot, eighth and quarter times and adds up
 * round money. FixedUpdate turns those stored numbers into a winner, foul text and the trackside
 * signs. OnGUI only reads the light states to draw tree overlays and set bulb and flare
 * brightness. ResetStats runs from Start and whenever the static ResetGameStats flag is raised,
 * and returns every timer, light state, flare and sign to idle so the next pass can begin.
 */
using UnityEngine;

public class TimingSystem : MonoBehaviour
{
    /// <summary>
    /// Loaded from Resources in Start and applied at the top of every OnGUI call; GUI.Label looks
    /// up its custom styles by name, such as "Tree", "YellowOn" and "TimeSlipTextCent" followed by
    /// the screen width.
    /// </summary>
    private GUISkin gSkin;

    /// <summary>
    /// Stage bulb objects come in lit/unlit pairs, and on the two track scenes OnGUI enables
    /// exactly one renderer of each pair to match the staging flags.
    /// </summary>
    public GameObject PreStageL, StageL, PreStageR, StageR, PreStageLOff, StageLOff, PreStageROff, StageROff;
    /// <summary>
    /// The sign objects carry TextMesh components that FixedUpdate writes and ResetStats blanks.
    /// ResetStats moves Flashlight. Update reads the tire temperature from Vehicle's Vehicle
    /// component when it captures a reaction time.
    /// </summary>
    public GameObject ETSignLeft, ETSignRight, MPHSignLeft, MPHSignRight, WinSignLeft, WinSignRight, Flashlight, Vehicle;

    /// <summary>
    /// These are the tree bulbs per lane (three ambers, green, red) plus twelve win flares per
    /// lane. This class switches every one of them only by setting brightness to 0 or 1; it
    /// recolours the third amber as well.
    /// </summary>
    public LensFlare YellowL1, YellowL2, YellowL3, GreenL, RedL, YellowR1, YellowR2, YellowR3, GreenR, RedR, LeftFlare1, LeftFlare2, LeftFlare3, LeftFlare4,
        LeftFlare5, LeftFlare6, LeftFlare7, LeftFlare8, LeftFlare9, LeftFlare10, LeftFlare11, LeftFlare12, RightFlare1, RightFlare2, RightFlare3, RightFlare4,
        RightFlare5, RightFlare6, RightFlare7, RightFlare8, RightFlare9, RightFlare10, RightFlare11, RightFlare12;

    /// <summary>
    /// Animation clock shared by the win chase and the locked-car blink. It grows by 5 per second
    /// once a winner is set and by 1.5 per second while Memory.LockedCar is set. Each 0.5 band
    /// picks one win flare in Update.
    /// </summary>
    private float WinFlareCount;

    /// <summary>
    /// ResetStats sets this to 214 or 426 from the Battle setup string. While it is 426, ResetStats
    /// also moves the Flashlight.
    /// </summary>
    public static int RaceDistance = 426;
    /// <summary>
    /// Per-lane tree state. 0 is idle. 1 starts the stepped path 2, 3, 4 (one amber each) to 5
    /// (green). 7 starts the short path, which goes to 8 (all three ambers) and then to 5. 6 is
    /// red. OnGUI draws states 2 to 6 and 8; states 0, 1 and 7 add nothing over the base tree.
    /// </summary>
    public static int lightIndexL = 0;
    public static int lightIndexR = 0;
    /// <summary>
    /// Distance-marker flags for each lane. This class only clears them in ResetStats. Update reads
    /// them and records a time once, while the matching Memory value is still 0.
    /// </summary>
    public static bool SixtyFootL, EightFinishL, QtrFinishL;
    public static bool SixtyFootR, EightFinishR, QtrFinishR;
    /// <summary>
    /// Countdown in seconds before a lone staged car gets its tree started in multiplayer modes.
    /// Start's call to ResetStats replaces this 10 with 12. Update decrements it and starts the
    /// tree once it drops below -1, and OnGUI shows it from 8 down.
    /// </summary>
    public static float TreeCountStart = 10;
    /// <summary>
    /// Extra seconds a lane must stay staged before its tree can start. This class never assigns it
    /// and only adds it to the staging threshold 1 + TreeDelay + TreeSync.
    /// </summary>
    public static float TreeDelay;

    /// <summary>
    /// PhotonNetwork.time at which a lane left the stage beam after its tree moved past state 1.
    /// The 60-foot, eighth and quarter times are all measured from it. A value of 0 means the car
    /// has not launched.
    /// </summary>
    private double RaceTimerL, RaceTimerR;
    /// <summary>
    /// The StageCountStart fields collect seconds spent staged while the lane is idle. The
    /// StageCount fields hold the network time that the tree steps and the reaction time count
    /// from; it may lie in the future when a dial-in offset is added. A value of 0 means the
    /// sequence has not started.
    /// </summary>
    public static double StageCountStartLeft, StageCountLeft, StageCountStartRight, StageCountRight;
    /// <summary>
    /// Random per-lane offsets in the range -0.015 to 0.015, drawn by ResetStats and added to every
    /// reaction-time calculation for that lane during the pass.
    /// </summary>
    public static double ReactionAdjustLeft, ReactionAdjustRight;
    /// <summary>
    /// Set once the shared reaction reduction in Update has been applied, so that reduction runs a
    /// single time per pass; ResetStats clears it.
    /// </summary>
    private bool ReactionAdjust;

    /// <summary>
    /// Money tallies for the current round. Update adds burnout and reaction amounts and can zero
    /// the courtesy amount. ResetStats restores them (courtesy to 100, the rest to 0) except in
    /// tournament rounds after the first, where they carry over.
    /// </summary>
    public static int RoundMoneyBurnout, RoundMoneyCourtesy, RoundMoneyReaction, RoundMoneyShifting, RoundMoneyFullPass, RoundMoneySafeStop, RoundMoneyStreak, RoundMoneyRoundWin;

    /// <summary>
    /// Any code can raise this to make the next Update call ResetStats, which lowers it again.
    /// </summary>
    public static bool ResetGameStats;
    /// <summary>
    /// Extra seconds added to the staging threshold. ResetStats sets it to 0, and nothing else in
    /// this class changes it.
    /// </summary>
    private float TreeSync;

    /// <summary>
    /// Lane whose red light decided the result. When both lanes later show red, the analysis text
    /// can then name the lane that fouled first.
    /// </summary>
    private string RedFirst = string.Empty;
    /// <summary>
    /// Lane whose centre-line crossing decided the result. The both-crossed branch of FixedUpdate
    /// uses it to name the first lane to cross.
    /// </summary>
    private string CrossFirst = string.Empty;
    /// <summary>
    /// Makes the leave-room block in Update run only once per pass; ResetStats clears it.
    /// </summary>
    private bool LeftRoomHandled;

    /// <summary>
    /// Loads the skin, turns all tree bulbs off, hides the lit stage bulbs on the track scenes,
    /// resets all race state and then resumes Photon message dispatch.
    /// </summary>
    void Start()
    {
        gSkin = Resources.Load("GUI_Timing") as GUISkin;

        YellowL1.brightness = 0;
        YellowL2.brightness = 0;
        YellowL3.brightness = 0;
        GreenL.brightness = 0;
        RedL.brightness = 0;
        YellowR1.brightness = 0;
        YellowR2.brightness = 0;
        YellowR3.brightness = 0;
        GreenR.brightness = 0;
        RedR.brightness = 0;

        // Only the _Track and _Rockingham scenes drive the 3D stage bulbs; OnGUI turns these
        // renderers back on as the staging flags change.
        if (Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
        {
            PreStageL.GetComponent<Renderer>().enabled = false;
            StageL.GetComponent<Renderer>().enabled = false;
            PreStageR.GetComponent<Renderer>().enabled = false;
            StageR.GetComponent<Renderer>().enabled = false;
        }

        ResetStats();
        // Message dispatch resumes only after ResetStats has run, so queued network messages are
        // handled after the reset rather than before it.
        PhotonNetwork.isMessageQueueRunning = true;
        
    }

	/// <summary>
	/// Awake runs before Start, so Memory.TimeCheck already holds 4 when the first Update compares
	/// it with 2 in the leave-room check.
	/// </summary>
	void Awake()
	{
		Memory.TimeCheck = 4;
	}
	
    void Update()
    {
		// Leave-room handling for a guest. The block fires when the player is not the host, no
		// competitor vehicle ID is set, and Memory.TimeCheck has fallen to 2 or below (this class
		// only ever sets it to 4). It then stops recording and replay, sends the player to the
		// race menu and leaves the Photon room, once per pass.
		if (!Memory.IsHost && Memory.CompetitorVehicleID == string.Empty && Memory.TimeCheck <= 2 && !LeftRoomHandled)
		{
			LeftRoomHandled = true;
			Memory.Record = false;
			Memory.Replay = false;
			Memory.LoadingText = string.Empty;

			if (Memory.GameSubScreen == "Battle")
			{
				// Substring(9, 4) needs a BattleSetup of at least 13 characters, and int.Parse
				// needs those four characters to form an integer; otherwise an exception ends this
				// Update before the room is left. The parsed amount is added to ModCash.
				Memory.ModCash += int.Parse(Memory.BattleSetup.Substring(9,4));
			}
			
			Memory.GameScreen = "RaceMenu";
			PhotonNetwork.LeaveRoom();
		}

        // Wraps WinFlareCount. When the car is not locked, it restarts after passing 6.5, just
        // past the 5.5 band that lights the twelfth flare. When locked, it restarts after 1.5 and
        // otherwise grows 1.5 per second. That gives the one-second cycle OnGUI uses to blink the
        // red bulbs: about 0.5 s off (below 0.75) and then 0.5 s on.
        if (!Memory.LockedCar && WinFlareCount > 6.5f)
        {
            WinFlareCount = 0;
        }
        else if (Memory.LockedCar && WinFlareCount > 1.5f)
        {
            WinFlareCount = 0;
        }
        else if (Memory.LockedCar)
        {
            WinFlareCount += 1.5f * Time.deltaTime;
        }

        // Win chase. Every flare of the winning lane is switched off and then only the flare for
        // the current 0.5 band is lit, so one light seems to travel. Example: at 5 per second the
        // count reaches 2.3 after 0.46 s, which falls in the band above 2 and lights LeftFlare5.
        if (Memory.Winner == "Left")
        {
            WinFlareCount += 5 * Time.deltaTime;

            LeftFlare1.brightness = 0;
            LeftFlare2.brightness = 0;
            LeftFlare3.brightness = 0;
            LeftFlare4.brightness = 0;
            LeftFlare5.brightness = 0;
            LeftFlare6.brightness = 0;
            LeftFlare7.brightness = 0;
            LeftFlare8.brightness = 0;
            LeftFlare9.brightness = 0;
            LeftFlare10.brightness = 0;
            LeftFlare11.brightness = 0;
            LeftFlare12.brightness = 0;

            // The thresholds are tested from the highest down, so the first match is the only
            // flare lit; testing them upward would always stop at the band above 0.
            if (WinFlareCount > 5.5f)
            {
                LeftFlare12.brightness = 1;
            }
            else if (WinFlareCount > 5)
            {
                LeftFlare11.brightness = 1;
            }
            else if (WinFlareCount > 4.5f)
            {
                LeftFlare10.brightness = 1;
            }
            else if (WinFlareCount > 4)
            {
                LeftFlare9.brightness = 1;
            }
            else if (WinFlareCount > 3.5f)
            {
                LeftFlare8.brightness = 1;
            }
            else if (WinFlareCount > 3)
            {
                LeftFlare7.brightness = 1;
            }
            else if (WinFlareCount > 2.5f)
            {
                LeftFlare6.brightness = 1;
            }
            else if (WinFlareCount > 2)
            {
                LeftFlare5.brightness = 1;
            }
            else if (WinFlareCount > 1.5f)
            {
                LeftFlare4.brightness = 1;
            }
            else if (WinFlareCount > 1)
            {
                LeftFlare3.brightness = 1;
            }
            else if (WinFlareCount > 0.5f)
            {
                LeftFlare2.brightness = 1;
            }
            else if (WinFlareCount > 0)
            {
                LeftFlare1.brightness = 1;
            }
        }
        else if (Memory.Winner == "Right")
        {
            // Same chase for the right lane. The left lane's win flares keep whatever brightness
            // they last had, and ResetStats zeroes them.
            WinFlareCount += 5 * Time.deltaTime;

            RightFlare1.brightness = 0;
            RightFlare2.brightness = 0;
            RightFlare3.brightness = 0;
            RightFlare4.brightness = 0;
            RightFlare5.brightness = 0;
            RightFlare6.brightness = 0;
            RightFlare7.brightness = 0;
            RightFlare8.brightness = 0;
            RightFlare9.brightness = 0;
            RightFlare10.brightness = 0;
            RightFlare11.brightness = 0;
            RightFlare12.brightness = 0;

            if (WinFlareCount > 5.5f)
            {
                RightFlare12.brightness = 1;
            }
            else if (WinFlareCount > 5)
            {
                RightFlare11.brightness = 1;
            }
            else if (WinFlareCount > 4.5f)
            {
                RightFlare10.brightness = 1;
            }
            else if (WinFlareCount > 4)
            {
                RightFlare9.brightness = 1;
            }
            else if (WinFlareCount > 3.5f)
            {
                RightFlare8.brightness = 1;
            }
            else if (WinFlareCount > 3)
            {
                RightFlare7.brightness = 1;
            }
            else if (WinFlareCount > 2.5f)
            {
                RightFlare6.brightness = 1;
            }
            else if (WinFlareCount > 2)
            {
                RightFlare5.brightness = 1;
            }
            else if (WinFlareCount > 1.5f)
            {
                RightFlare4.brightness = 1;
            }
            else if (WinFlareCount > 1)
            {
                RightFlare3.brightness = 1;
            }
            else if (WinFlareCount > 0.5f)
            {
                RightFlare2.brightness = 1;
            }
            else if (WinFlareCount > 0)
            {
                RightFlare1.brightness = 1;
            }
        }

        // Handled before any staging or timing logic, so the rest of this frame already runs on
        // the reset values.
        if (ResetGameStats)
        {
            ResetStats();
        }

        // Staging timer. It collects seconds while the lane is staged and idle, and falls back to
        // 0 the moment the car leaves stage before its tree starts, so the threshold needs
        // continuous staging.
        if (StageLeft.StageL && lightIndexL == 0)
        {
            StageCountStartLeft += Time.deltaTime;
        }
        else if (!StageLeft.StageL && lightIndexL == 0)
        {
            StageCountStartLeft = 0;
        }

        // Solo start for test-and-tune and license. After more than 1 + TreeDelay + TreeSync
        // seconds staged (1.5 s with TreeDelay 0.5 and TreeSync 0), this lane enters state 1 timed
        // from now. The opposite lane is set to 6, the red state, which stops the right-lane solo
        // start and both two-lane starts, since they need that lane at 0.
        if (StageCountStartLeft > (1 + TreeDelay + TreeSync) && lightIndexL == 0 && StageLeft.StageL)
        {
            if (Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License")
            {
                lightIndexL = 1;
                StageCountLeft = PhotonNetwork.time;
                lightIndexR = 6;
            }
        }

        if (StageRight.StageR && lightIndexR == 0)
        {
            StageCountStartRight += Time.deltaTime;
        }
        else if (!StageRight.StageR && lightIndexR == 0)
        {
            StageCountStartRight = 0;
        }

        // Mirror of the left-lane solo start. If both lanes cross the threshold in the same frame,
        // the left block runs first, and its setting of lightIndexR to 6 keeps this one from
        // firing.
        if (StageCountStartRight > (1 + TreeDelay + TreeSync) && lightIndexR == 0 && StageRight.StageR)
        {
            if (Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License")
            {
                lightIndexR = 1;
                StageCountRight = PhotonNetwork.time;
                lightIndexL = 6;
            }
        }

        // Two-lane start once both lanes are staged past the threshold and idle. The first mode
        // group runs the stepped path with a handicap: the lane with the smaller dial-in starts
        // later by the difference. Example: DialLeft 10.50 and DialRight 9.80 give StageCountLeft
        // = now and StageCountRight = now + 0.70, so the right tree and its reaction timing run
        // 0.70 s behind.
        if (StageCountStartLeft > (1 + TreeDelay + TreeSync) && StageCountStartRight > (1 + TreeDelay + TreeSync) && lightIndexL == 0 && StageLeft.StageL && lightIndexR == 0 && StageRight.StageR)
        {
            if ((Memory.GameSubScreen == "Computer" || Memory.GameSubScreen == "StreetTournament" || Memory.GameSubScreen == "ProTournament" || Memory.GameSubScreen == "SuperProTournament" || Memory.GameSubScreen == "Bracket" || Memory.GameSubScreen == "ProBracket") ||
                (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(0, 1) == "0" && Memory.BattleSetup.Substring(2, 1) == "0") || (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(1, 1) == "1"))
            {
                lightIndexL = 1;
                lightIndexR = 1;

                if (Memory.DialLeft > Memory.DialRight)
                {
                    StageCountRight = PhotonNetwork.time + Memory.DialLeft - Memory.DialRight;
                }
                else
                {
                    StageCountRight = PhotonNetwork.time;
                }

                if (Memory.DialRight > Memory.DialLeft)
                {
                    StageCountLeft = PhotonNetwork.time + Memory.DialRight - Memory.DialLeft;
                }
                else
                {
                    StageCountLeft = PhotonNetwork.time;
                }
            }
            else if ((Memory.GameSubScreen == "RadialTournament" || Memory.GameSubScreen == "OutlawTournament" || Memory.GameSubScreen == "ProHeadsUp")
                || (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(0, 1) == "1" && Memory.BattleSetup.Substring(1, 1) == "1"))
            {
                // Second mode group: the same stepped path, but both lanes count from the same
                // moment with no dial-in offset.
                lightIndexL = 1;
                lightIndexR = 1;
                StageCountRight = PhotonNetwork.time;
                StageCountLeft = PhotonNetwork.time;
            }
        }

        // Start for Battle setups whose characters at indexes 0, 1 and 2 are 0, 0 and 1. Both
        // lanes enter state 7, the short path, with the same dial-in offset as the handicap start.
        // A lane already started above is no longer 0, so only one start applies per frame.
        if (StageCountStartLeft > (1 + TreeDelay + TreeSync) && StageCountStartRight > (1 + TreeDelay + TreeSync) && lightIndexL == 0 && StageLeft.StageL && lightIndexR == 0 && StageRight.StageR && Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(0, 1) == "0" && Memory.BattleSetup.Substring(1, 1) == "0" && Memory.BattleSetup.Substring(2, 1) == "1")
        {
            lightIndexL = 7;
            lightIndexR = 7;

            if (Memory.DialLeft > Memory.DialRight)
            {
                StageCountRight = PhotonNetwork.time + Memory.DialLeft - Memory.DialRight;
            }
            else
            {
                StageCountRight = PhotonNetwork.time;
            }

            if (Memory.DialRight > Memory.DialLeft)
            {
                StageCountLeft = PhotonNetwork.time + Memory.DialRight - Memory.DialLeft;
            }
            else
            {
                StageCountLeft = PhotonNetwork.time;
            }
        }
        else if (StageCountStartLeft > (1 + TreeDelay + TreeSync) && StageCountStartRight > (1 + TreeDelay + TreeSync) && lightIndexL == 0 && StageLeft.StageL && lightIndexR == 0 && StageRight.StageR)
        {
            if ((Memory.GameSubScreen == "QuickTournament" || Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "Index") || (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(0, 1) == "1" && Memory.BattleSetup.Substring(1, 1) == "0"))
            {
                // State-7 start with no handicap: both lanes count from the same network time.
                lightIndexL = 7;
                lightIndexR = 7;
                StageCountRight = PhotonNetwork.time;
                StageCountLeft = PhotonNetwork.time;
            }
        }

        // Lone-car countdown for multiplayer modes. It runs while one lane is staged, the other is
        // not, and the other lane's tree is below state 2. Once TreeCountStart passes -1, the
        // staged lane starts alone: state 7 for HeadsUp, Index or Battle with setup character 2
        // equal to 1, otherwise state 1. The empty lane goes red. Starting from 12, that is just
        // over 13 seconds of waiting.
        if (StageLeft.StageL && !StageRight.StageR && lightIndexR < 2 && Memory.GameSubScreen != "TandT" && Memory.GameSubScreen != "Computer" && Memory.GameSubScreen != "License" && !Memory.GameSubScreen.Contains("Tournament"))
        {
            // Within this class only ResetStats restores TreeCountStart, so separate waiting
            // spells in one pass add up toward the start.
            TreeCountStart -= Time.deltaTime;

            if (TreeCountStart < -1)
            {
                if (Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "Index" || (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(2, 1) == "1"))
                {
                    lightIndexL = 7;
                }
                else
                {
                    lightIndexL = 1;
                }

                StageCountLeft = PhotonNetwork.time;
                lightIndexR = 6;
            }
        }
        else if (StageRight.StageR && !StageLeft.StageL && lightIndexL < 2 && Memory.GameSubScreen != "TandT" && Memory.GameSubScreen != "Computer" && Memory.GameSubScreen != "License" && !Memory.GameSubScreen.Contains("Tournament"))
        {
            TreeCountStart -= Time.deltaTime;

            if (TreeCountStart < -1)
            {
                if (Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "Index" || (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(2, 1) == "1"))
                {
                    lightIndexR = 7;
                }
                else
                {
                    lightIndexR = 1;
                }

                StageCountRight = PhotonNetwork.time;
                lightIndexL = 6;
            }
        }

        // Once both reaction times exist, both are lowered by the same amount. The amount is the
        // smaller time minus a random 0 to 0.02, clamped to 0 to 0.02 and rounded to milliseconds.
        // The gap between lanes stays the same and the smaller time stays at or above zero.
        // Example: Left 0.015, Right 0.080 and a random 0.005 give 0.010, leaving 0.005 and 0.070.
        if (Memory.ReactionLeft > 0 && Memory.ReactionRight > 0 && !ReactionAdjust)
        {
            // This local has the same name as the bool field, which is why the field is set
            // through this.ReactionAdjust below.
            float ReactionAdjust;

            if (Memory.ReactionLeft <= Memory.ReactionRight)
            {
                ReactionAdjust = Mathf.Clamp(Memory.ReactionLeft - Random.Range(0f, 0.02f), 0f, 0.02f);
            }
            else
            {
                ReactionAdjust = Mathf.Clamp(Memory.ReactionRight - Random.Range(0f, 0.02f), 0f, 0.02f);
            }

            Memory.ReactionLeft = Memory.ReactionLeft - (Mathf.RoundToInt(ReactionAdjust * 1000f)/1000f);
            Memory.ReactionRight = Memory.ReactionRight - (Mathf.RoundToInt(ReactionAdjust * 1000f) / 1000f);
            
            this.ReactionAdjust = true;
        }

        // RT capture left lane
        if (StageCountLeft > 0 && !StageLeft.StageL && Memory.ReactionLeft == 0 && Memory.Lane == "Left" && RoundMoneyReaction != 1000)
        {
            // Runs in the frame the user's left-lane car leaves the stage beam after its tree
            // started. Reaction is the time since StageCountLeft, minus the green offset (3 s on
            // the stepped path, 1.6 s on the state-7 path), plus the lane's random adjust, rounded
            // to milliseconds. A negative result becomes a red light later in this Update.
            if (lightIndexL > 3 && Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(2, 1) == "1")
            {
                Memory.ReactionLeft = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountLeft - 1.6f + ReactionAdjustLeft) * 1000f) / 1000f;
            }
            else if (lightIndexL > 2 && (Memory.GameSubScreen != "HeadsUp" && Memory.GameSubScreen != "QuickTournament" && Memory.GameSubScreen != "Index"))
            {
                // Example: with StageCountLeft 100.000 and adjust +0.005, leaving at network time
                // 103.045 gives 0.050, while leaving at 102.700 gives -0.295, a red light. Leaving
                // while the stepped tree is still at state 1 or 2 takes the -9.999 branch instead.
                Memory.ReactionLeft = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountLeft - 3f + ReactionAdjustLeft) * 1000f) / 1000f;
            }
            else if (Memory.GameSubScreen != "HeadsUp" && Memory.GameSubScreen != "QuickTournament" && Memory.GameSubScreen != "Index")
            {
                Memory.ReactionLeft = -9.999f;
            }
            else if (lightIndexL > 3)
            {
                // In HeadsUp, QuickTournament and Index a launch at state 3 or below matches no
                // branch here, so ReactionLeft stays 0 and the band check below treats it as
                // exactly zero.
                Memory.ReactionLeft = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountLeft - 1.6f + ReactionAdjustLeft) * 1000f) / 1000f;
            }

            // Burnout bonus of 100 when the vehicle's TireTemp lies strictly between 35 and 135 at
            // the moment of launch; it is added once per capture.
            if (Vehicle.GetComponent<Vehicle>().TireTemp > 35 && Vehicle.GetComponent<Vehicle>().TireTemp < 135)
            {
                RoundMoneyBurnout += 100;
            }

            // Reaction money bands. Exactly 0 sets the tally to 1000, which also fails the != 1000
            // guard above so the capture does not repeat. Above 0 and under 0.030 adds 100. From
            // 0.030 to under 0.100 adds 50. Slower or negative times add nothing, so the 0.050
            // example earns 50.
            if (Memory.ReactionLeft == 0)
            {
                RoundMoneyReaction = 1000;
            }
            else if (Memory.ReactionLeft > 0 && Memory.ReactionLeft < 0.030f)
            {
                RoundMoneyReaction += 100;
            }
            else if (Memory.ReactionLeft >= 0.030f && Memory.ReactionLeft < 0.100f)
            {
                RoundMoneyReaction += 50;
            }
        }
        else if (!(Memory.GameSubScreen == "Bracket" || Memory.GameSubScreen == "ProBracket" || Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "ProHeadsUp" || Memory.GameSubScreen == "Index" || Memory.GameSubScreen == "Battle") && // then we're probably doing single player
                StageCountLeft > 0 && !StageLeft.StageL && Memory.ReactionLeft == 0 && Memory.Lane == "Right") // and the other guy is in the other lane
        {
            // manually set the reaction time
            if ((Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament")) && Memory.GameSubScreen != "QuickTournament") // vs computer or tournaments
            {
                // When the user drives the right lane, the left lane's reaction is taken here with
                // the same formula but without the red-light money and burnout rules. The 3 s
                // offset applies to Computer and to tournaments other than QuickTournament, and
                // 1.6 s to QuickTournament.
                Memory.ReactionLeft = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountLeft - 3 + ReactionAdjustLeft) * 1000f) / 1000f;
            }
            else if (Memory.GameSubScreen == "QuickTournament")
            {
                Memory.ReactionLeft = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountLeft - 1.6f + ReactionAdjustLeft) * 1000f) / 1000f;
            }
        }

        // RT capture right lane
        if (StageCountRight > 0 && !StageRight.StageR && Memory.ReactionRight == 0 && Memory.Lane == "Right" && RoundMoneyReaction != 1000)
        {
            // Mirror of the left-lane capture for a user in the right lane. Burnout and reaction
            // money go into the same shared tallies, since Memory.Lane lets only one of the two
            // captures run.
            if (lightIndexR > 3 && Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(2, 1) == "1")
            {
                Memory.ReactionRight = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountRight - 1.6f + ReactionAdjustRight) * 1000f) / 1000f;
            }
            else if (lightIndexR > 2 && (Memory.GameSubScreen != "HeadsUp" && Memory.GameSubScreen != "QuickTournament" && Memory.GameSubScreen != "Index"))
            {
                Memory.ReactionRight = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountRight - 3f + ReactionAdjustRight) * 1000f) / 1000f;
            }
            else if (Memory.GameSubScreen != "HeadsUp" && Memory.GameSubScreen != "QuickTournament" && Memory.GameSubScreen != "Index")
            {
                Memory.ReactionRight = -9.999f;
            }
            else if (lightIndexR > 3)
            {
                Memory.ReactionRight = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountRight - 1.6f + ReactionAdjustRight) * 1000f) / 1000f;
            }

            if (Vehicle.GetComponent<Vehicle>().TireTemp > 35 && Vehicle.GetComponent<Vehicle>().TireTemp < 135)
            {
                RoundMoneyBurnout += 100;
            }

            if (Memory.ReactionRight == 0)
            {
                RoundMoneyReaction = 1000;
            }
            else if (Memory.ReactionRight > 0 && Memory.ReactionRight < 0.030f)
            {
                RoundMoneyReaction += 100;
            }
            else if (Memory.ReactionRight >= 0.030f && Memory.ReactionRight < 0.100f)
            {
                RoundMoneyReaction += 50;
            }
        }
        else if (!(Memory.GameSubScreen == "Bracket" || Memory.GameSubScreen == "ProBracket" || Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "ProHeadsUp" || Memory.GameSubScreen == "Index" || Memory.GameSubScreen == "Battle") && // then we're probably doing single player
                StageCountRight > 0 && !StageRight.StageR && Memory.ReactionRight == 0 && Memory.Lane == "Left") // and the other guy is in the other lane
        {
            // manually set the reaction time
            if ((Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament")) && Memory.GameSubScreen != "QuickTournament") // vs computer or tournaments
            {
                // Opponent-lane reaction for a user in the left lane, using the same mode rules as
                // the left-lane version.
                Memory.ReactionRight = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountRight - 3 + ReactionAdjustRight) * 1000f) / 1000f;
            }
            else if (Memory.GameSubScreen == "QuickTournament")
            {
                Memory.ReactionRight = Mathf.RoundToInt((float)(PhotonNetwork.time - StageCountRight - 1.6f + ReactionAdjustRight) * 1000f) / 1000f;
            }
        }

        // The courtesy money drops from 100 to 0 when the user's car sits staged (speed under 1)
        // while the other lane has not pre-staged and neither tree has reached state 2. The
        // right-lane test also requires ReactionLeft to still be 0.
        if (Memory.Lane == "Left" && StageLeft.StageL && Memory.VehicleSpeedLeft < 1 && !PreStageRight.PreStageR && lightIndexL < 2 && lightIndexR < 2)
        {
            RoundMoneyCourtesy = 0;
        }
        else if (Memory.Lane == "Right" && StageRight.StageR && Memory.VehicleSpeedRight < 1 && !PreStageLeft.PreStageL && Memory.ReactionLeft == 0 && lightIndexL < 2 && lightIndexR < 2)
        {
            RoundMoneyCourtesy = 0;
        }

        // Left tree timing, counted from StageCountLeft. On the stepped path, state 1 goes to 2
        // after 1.5 s, 2 to 3 after 2 s, 3 to 4 after 2.5 s, and 4 to green after 3 s. On the
        // short path, 7 goes to 8 after 1 s and 8 to green after 1.5 s. The else-if chain makes at
        // most one step per frame, each step needs the car still staged, and leaving state 1 or 7
        // also needs the other lane past 0.
        if (PhotonNetwork.time > (StageCountLeft + 3) && lightIndexL == 4 && StageLeft.StageL)
        {
            lightIndexL = 5;
        }
        else if (PhotonNetwork.time > (StageCountLeft + (2 + 0.5)) && lightIndexL == 3 && StageLeft.StageL)
        {
            lightIndexL = 4;
        }
        else if (PhotonNetwork.time > (StageCountLeft + 2) && lightIndexL == 2 && StageLeft.StageL)
        {
            lightIndexL = 3;
        }
        else if (PhotonNetwork.time > (StageCountLeft + (1 + 0.5)) && lightIndexL == 1 && lightIndexR > 0 && StageLeft.StageL)
        {
            lightIndexL = 2;
        }
        else if (PhotonNetwork.time > (StageCountLeft + (1 + 0.5)) && lightIndexL == 8 && lightIndexR > 0 && StageLeft.StageL)
        {
            lightIndexL = 5;
        }
        else if (PhotonNetwork.time > (StageCountLeft + 1) && lightIndexL == 7 && lightIndexR > 0 && StageLeft.StageL)
        {
            lightIndexL = 8;
        }

        // The launch moment is stored once: the first frame the car is out of stage after its tree
        // moved past state 1. States 6, 7 and 8 qualify as well.
        if (!StageLeft.StageL && lightIndexL > 1 && RaceTimerL == 0)
        {
            RaceTimerL = PhotonNetwork.time;
        }

        if (PhotonNetwork.time > (StageCountRight + 3) && lightIndexR == 4 && StageRight.StageR)
        {
            lightIndexR = 5;
        }
        else if (PhotonNetwork.time > (StageCountRight + (2 + 0.5)) && lightIndexR == 3 && StageRight.StageR)
        {
            lightIndexR = 4;
        }
        else if (PhotonNetwork.time > (StageCountRight + 2) && lightIndexR == 2 && StageRight.StageR)
        {
            lightIndexR = 3;
        }
        else if (PhotonNetwork.time > (StageCountRight + (1 + 0.5)) && lightIndexR == 1 && lightIndexL > 0 && StageRight.StageR)
        {
            lightIndexR = 2;
        }
        else if (PhotonNetwork.time > (StageCountRight + (1 + 0.5)) && lightIndexR == 8 && lightIndexL > 0 && StageRight.StageR)
        {
            lightIndexR = 5;
        }
        else if (PhotonNetwork.time > (StageCountRight + 1) && lightIndexR == 7 && lightIndexL > 0 && StageRight.StageR)
        {
            lightIndexR = 8;
        }

        if (!StageRight.StageR && lightIndexR > 1 && RaceTimerR == 0)
        {
            RaceTimerR = PhotonNetwork.time;
        }

        // red light left
        if (Memory.ReactionLeft < 0)
        {
            // A negative reaction puts the lane at state 6 every frame. This runs after the tree
            // stepping, so red replaces any amber reached in the same frame.
            lightIndexL = 6;
        }

        // red light right
        if (Memory.ReactionRight < 0)
        {
            lightIndexR = 6;
        }

        // A car that has left stage with a reaction of 0 or more is shown green whatever state its
        // tree had reached; red and green cannot both apply because they need opposite signs.
        if (Memory.ReactionLeft >= 0 && StageCountLeft > 0 && !StageLeft.StageL)
        {
            lightIndexL = 5;
        }

        if (Memory.ReactionRight >= 0 && StageCountRight > 0 && !StageRight.StageR)
        {
            lightIndexR = 5;
        }

        // 60 ft left lane check
        if (SixtyFootL && Memory.SixtyFootLeftTime == 0 && Memory.Lane == "Left")
        {
            // Elapsed time from the stored launch, kept only while the Memory value is still 0, so
            // the first frame the flag is seen wins. Unlike the ET values below, it is not
            // rounded.
            Memory.SixtyFootLeftTime = (float)(PhotonNetwork.time - RaceTimerL);
        }
        else if (SixtyFootL && Memory.SixtyFootLeftTime == 0 && Memory.Lane == "Right")
        {
            // For the opponent's lane this class records times only in Computer and tournament
            // modes; in other modes it leaves them at 0.
            if (Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament"))
            {
                Memory.SixtyFootLeftTime = (float)(PhotonNetwork.time - RaceTimerL); // AI calculation
            }
        }

        // 60 ft right lane check
        if (SixtyFootR && Memory.SixtyFootRightTime == 0 && Memory.Lane == "Right")
        {
            Memory.SixtyFootRightTime = (float)(PhotonNetwork.time - RaceTimerR);
        }
        else if (SixtyFootR && Memory.SixtyFootRightTime == 0 && Memory.Lane == "Left")
        {
            if (Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament"))
            {
                Memory.SixtyFootRightTime = (float)(PhotonNetwork.time - RaceTimerR); // AI calculation
            }
        }

        // eighth mile right lane check
        if (EightFinishR && Memory.ETRightEight == 0 && Memory.Lane == "Right")
        {
            // ET is rounded to milliseconds and MPH to hundredths. Example: a launch stored at
            // 200.000 and the flag seen at 211.2346 give an ET of 11.235.
            Memory.ETRightEight = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerR) * 1000f) / 1000f;
            Memory.MPHRightEight = Mathf.RoundToInt(Memory.VehicleSpeedRight * 100f) / 100f;
        }
        else if (EightFinishR && Memory.ETRightEight == 0 && Memory.Lane == "Left")
        {
            if (Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament"))
            {
                Memory.ETRightEight = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerR) * 1000f) / 1000f; // AI calculation
                // The opponent lane's speed is read from VehicleComp rather than Memory.
                Memory.MPHRightEight = Mathf.RoundToInt(VehicleComp.VehicleSpeedRight * 100f) / 100f;
            }
        }

        // quarter mile right lane check
        if (QtrFinishR && Memory.ETRight == 0 && Memory.Lane == "Right")
        {
            // The quarter-mile ET stored here is the value FixedUpdate tests with ETRight > 0 to
            // decide finishes and winners.
            Memory.ETRight = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerR) * 1000f) / 1000f;
            Memory.MPHRight = Mathf.RoundToInt(Memory.VehicleSpeedRight * 100f) / 100f;
        }
        else if (QtrFinishR && Memory.ETRight == 0 && Memory.Lane == "Left")
        {
            if (Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament"))
            {
                Memory.ETRight = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerR) * 1000f) / 1000f; // AI calculation
                Memory.MPHRight = Mathf.RoundToInt(VehicleComp.VehicleSpeedRight * 100f) / 100f;
            }
        }

        // eighth mile left lane check
        if (EightFinishL && Memory.ETLeftEight == 0 && Memory.Lane == "Left")
        {
            Memory.ETLeftEight = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerL) * 1000f) / 1000f;
            Memory.MPHLeftEight = Mathf.RoundToInt(Memory.VehicleSpeedLeft * 100f) / 100f;
        }
        else if (EightFinishL && Memory.ETLeftEight == 0 && Memory.Lane == "Right")
        {
            if (Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament"))
            {
                Memory.ETLeftEight = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerL) * 1000f) / 1000f; // AI calculation
                Memory.MPHLeftEight = Mathf.RoundToInt(VehicleComp.VehicleSpeedLeft * 100f) / 100f;
            }
        }

        // quarter mile left lane check
        if (QtrFinishL && Memory.ETLeft == 0 && Memory.Lane == "Left")
        {
            // Left-lane quarter-mile ET and MPH, the values FixedUpdate waits for before judging
            // the left lane.
            Memory.ETLeft = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerL) * 1000f) / 1000f;
            Memory.MPHLeft = Mathf.RoundToInt(Memory.VehicleSpeedLeft * 100f) / 100f;
        }
        else if (QtrFinishL && Memory.ETLeft == 0 && Memory.Lane == "Right")
        {
            if (Memory.GameSubScreen == "Computer" || Memory.GameSubScreen.Contains("Tournament"))
            {
                Memory.ETLeft = Mathf.RoundToInt((float)(PhotonNetwork.time - RaceTimerL) * 1000f) / 1000f; // AI calculation
                Memory.MPHLeft = Mathf.RoundToInt(VehicleComp.VehicleSpeedLeft * 100f) / 100f;
            }
        }
    }

    /// <summary>
    /// Decides the result at the fixed-step rate from values Update has stored in Memory. Most
    /// branches require an empty Memory.Winner, so the first decision stands until ResetStats
    /// clears it.
    /// </summary>
    void FixedUpdate()
    {
        // double foul left lane wins
        if (Memory.Lane == "Left" && Memory.VehicleSpeedLeft < 5 && Memory.ETLeft > 0 && Memory.ETRight == 0 && Memory.Winner == string.Empty)
        {
            // Non-finish rule for a user in the left lane. Once that car has an ET and has slowed
            // below 5 while the right lane has no ET, every right-lane number is cleared and left
            // wins. Only the left lane's over/under and package are computed.
            Memory.ReactionRight = 0;
            Memory.SixtyFootRightTime = 0;
            Memory.ETRightEight = 0;
            Memory.MPHRightEight = 0;
            Memory.ETRight = 0;
            Memory.MPHRight = 0;
            Memory.RightLaneOverUnder = 0;
            Memory.RightLaneTotalPackage = 0;

            Memory.Winner = "Left";
            Memory.WinnerText = "<<<< WIN LEFT, FOUL RIGHT";

            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            Memory.AnalysisText += "Right Lane Does Not Finish Race Giving Automatic Win to the Left Lane";

            // Over/under is ET minus dial-in; the total package adds its absolute value to the
            // absolute reaction time, each part rounded to milliseconds. Example: ET 10.062, dial
            // 10.00 and reaction 0.041 give an over/under of 0.062 and a package of 0.103.
            Memory.LeftLaneOverUnder = Mathf.RoundToInt((Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f;
            Memory.LeftLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f);
        }
        else if (Memory.Lane == "Right" && Memory.VehicleSpeedRight < 5 && Memory.ETRight > 0 && Memory.ETLeft == 0 && Memory.Winner == string.Empty)
        {
            // Mirror for a user in the right lane: the left lane's numbers are cleared and only
            // the right lane's over/under and package are computed.
            Memory.ReactionLeft = 0;
            Memory.SixtyFootLeftTime = 0;
            Memory.ETLeftEight = 0;
            Memory.MPHLeftEight = 0;
            Memory.ETLeft = 0;
            Memory.MPHLeft = 0;
            Memory.LeftLaneOverUnder = 0;
            Memory.LeftLaneTotalPackage = 0;

            Memory.Winner = "Right";
            Memory.WinnerText = "FOUL LEFT, WIN RIGHT >>>>";

            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            Memory.AnalysisText += "Left Lane Does Not Finish Race Giving Automatic Win to the Right Lane";

            Memory.RightLaneOverUnder = Mathf.RoundToInt((Memory.ETRight - Memory.DialRight) * 1000f) / 1000f;
            Memory.RightLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETRight - Memory.DialRight) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f);
        }

        // Test-and-tune and license passes show only the user's reaction on that lane's ET sign
        // plus a W on that side, with both MPH signs blank.
        if (Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License")
        {
            if (Memory.Lane == "Left")
            {
                ETSignLeft.GetComponent<TextMesh>().text = Memory.ReactionLeft.ToString("0.000");
                ETSignRight.GetComponent<TextMesh>().text = string.Empty;
                MPHSignLeft.GetComponent<TextMesh>().text = string.Empty;
                MPHSignRight.GetComponent<TextMesh>().text = string.Empty;
                WinSignLeft.GetComponent<TextMesh>().text = "W";
                WinSignRight.GetComponent<TextMesh>().text = string.Empty;
            }
            else if (Memory.Lane == "Right")
            {
                ETSignLeft.GetComponent<TextMesh>().text = string.Empty;
                ETSignRight.GetComponent<TextMesh>().text = Memory.ReactionRight.ToString("0.000");
                MPHSignLeft.GetComponent<TextMesh>().text = string.Empty;
                MPHSignRight.GetComponent<TextMesh>().text = string.Empty;
                WinSignLeft.GetComponent<TextMesh>().text = string.Empty;
                WinSignRight.GetComponent<TextMesh>().text = "W";
            }
        }
        else
        {
            // Race modes show the ET once it is recorded and the dial-in before that. MPH keeps
            // two decimals on the two track scenes and is a whole number elsewhere.
            if (Memory.ETLeft > 0)
            {
                ETSignLeft.GetComponent<TextMesh>().text = Memory.ETLeft.ToString("0.000");

                if (Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
                {
                    MPHSignLeft.GetComponent<TextMesh>().text = Memory.MPHLeft.ToString("0.00");
                }
                else
                {
                    MPHSignLeft.GetComponent<TextMesh>().text = Memory.MPHLeft.ToString("0");
                }
            }
            else
            {
                ETSignLeft.GetComponent<TextMesh>().text = Memory.DialLeft.ToString("0.00");
                MPHSignLeft.GetComponent<TextMesh>().text = string.Empty;
            }

            if (Memory.ETRight > 0)
            {
                ETSignRight.GetComponent<TextMesh>().text = Memory.ETRight.ToString("0.000");

                if (Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
                {
                    MPHSignRight.GetComponent<TextMesh>().text = Memory.MPHRight.ToString("0.00");
                }
                else
                {
                    MPHSignRight.GetComponent<TextMesh>().text = Memory.MPHRight.ToString("0");
                }
            }
            else
            {
                ETSignRight.GetComponent<TextMesh>().text = Memory.DialRight.ToString("0.00");
                MPHSignRight.GetComponent<TextMesh>().text = string.Empty;
            }

            // Only the winner's W is written; the other side keeps its earlier text, which
            // ResetStats blanks at the start of each pass.
            if (Memory.Winner == string.Empty)
            {
                WinSignLeft.GetComponent<TextMesh>().text = string.Empty;
                WinSignRight.GetComponent<TextMesh>().text = string.Empty;
            }
            else if (Memory.Winner == "Left")
            {
                WinSignLeft.GetComponent<TextMesh>().text = "W";
            }
            else
            {
                WinSignRight.GetComponent<TextMesh>().text = "W";
            }
        }

        // While either lane is red, the over/under and package are refreshed every fixed step, so
        // they follow ET values that arrive after the foul was decided.
        if (Memory.GameSubScreen != "TandT" && Memory.GameSubScreen != "License")
        {
            // win/loss analysis
            if (lightIndexL == 6 || lightIndexR == 6) // red light fouls left and right
            {
                Memory.LeftLaneOverUnder = Mathf.RoundToInt((Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f;
                Memory.RightLaneOverUnder = Mathf.RoundToInt((Memory.ETRight - Memory.DialRight) * 1000f) / 1000f;

                Memory.LeftLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f);
                Memory.RightLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETRight - Memory.DialRight) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f);
            }
        }

        // win/loss analysis
        if (Memory.GameSubScreen == "TandT" && Memory.ETLeft > 0 && Memory.Winner == string.Empty)
        {
            // Only the first matching branch runs per step, so the order sets priority:
            // test-and-tune finish, left then right centre-line crossing, license check, left then
            // right red light, both red, both crossed, then the handicap and heads-up comparisons.
            // In test-and-tune the first lane to post an ET wins, and left is checked first.
            Memory.Winner = "Left";
            Memory.WinnerText = "<<<< WIN LEFT, BYE RIGHT";
            Memory.AnalysisText = "Win / Loss Analysis Not Available For Test and Tune";
        }
        else if (Memory.GameSubScreen == "TandT" && Memory.ETRight > 0 && Memory.Winner == string.Empty)
        {
            Memory.Winner = "Right";
            Memory.WinnerText = "BYE LEFT, WIN RIGHT >>>>";
            Memory.AnalysisText = "Win / Loss Analysis Not Available For Test and Tune";
        }
        else if (Memory.GameSubScreen != "TandT" && Memory.DQL && Memory.Winner == string.Empty)
        {
            // A centre-line crossing flagged by Memory.DQL gives the win to the other lane. The
            // crossing lane is recorded for the both-crossed text further down.
            Memory.Winner = "Right";
            Memory.WinnerText = "CROSS CL LEFT, WIN RIGHT >>>>";

            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            Memory.AnalysisText += "Left Lane Crossed Center Line Giving The Automatic Win to the Right Lane";

            Memory.LeftLaneOverUnder = Mathf.RoundToInt((Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f;
            Memory.RightLaneOverUnder = Mathf.RoundToInt((Memory.ETRight - Memory.DialRight) * 1000f) / 1000f;

            Memory.LeftLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f);
            Memory.RightLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETRight - Memory.DialRight) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f);

            CrossFirst = "Left";
        }
        else if (Memory.GameSubScreen != "TandT" && Memory.DQR && Memory.Winner == string.Empty)
        {
            Memory.Winner = "Left";
            Memory.WinnerText = "CROSS CL RIGHT, WIN LEFT <<<<";

            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            Memory.AnalysisText += "Right Lane Crossed Center Line Giving The Automatic Win to the Left Lane";

            Memory.LeftLaneOverUnder = Mathf.RoundToInt((Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f;
            Memory.RightLaneOverUnder = Mathf.RoundToInt((Memory.ETRight - Memory.DialRight) * 1000f) / 1000f;

            Memory.LeftLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f);
            Memory.RightLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETRight - Memory.DialRight) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f);

            CrossFirst = "Right";
        }
        else if (Memory.GameSubScreen == "License" && Memory.ETLeft > 0 && Memory.Winner == string.Empty)
        {
            // License ladder: the current LicenseClass selects the one test that can be passed, so
            // a pass advances at most one class, and at class 5 no test applies and the text reads
            // failed. Example: class 1 with ET 9.85 and reaction 0.12 misses the 0.1 limit and,
            // with a non-negative reaction, reads plain failed.
            Memory.Winner = "Left";
            Memory.WinnerText = "License Testing";

            if (Memory.LicenseClass == 0 && Memory.ETLeft <= 10.99f && Memory.ReactionLeft >= 0f)
            {
                Memory.AnalysisText = "License Test Pass, Street License Earned";
                Memory.LicenseClass = 1;
            }
            else if (Memory.LicenseClass == 1 && Memory.ETLeft <= 9.99f && Memory.ReactionLeft >= 0f && Memory.ReactionLeft <= 0.1f)
            {
                Memory.AnalysisText = "License Test Pass, Pro License Earned";
                Memory.LicenseClass = 2;
            }
            else if (Memory.LicenseClass == 2 && Memory.ETLeft <= 8.99f && Memory.ReactionLeft >= 0f && Memory.ReactionLeft <= 0.05f)
            {
                Memory.AnalysisText = "License Test Pass, Super Pro License Earned";
                Memory.LicenseClass = 3;
            }
            else if (Memory.LicenseClass == 3 && Memory.ETLeft <= 7.99f && Memory.MPHLeft >= 175f && Memory.ReactionLeft >= 0f)
            {
                Memory.AnalysisText = "License Test Pass, Advanced ET License Earned";
                Memory.LicenseClass = 4;
            }
            else if (Memory.LicenseClass == 4 && Memory.ETLeft <= 6.99f && Memory.MPHLeft >= 200f && Memory.ReactionLeft >= 0f)
            {
                Memory.AnalysisText = "License Test Pass, Top ET License Earned";
                Memory.LicenseClass = 5;
            }
            else if (Memory.ReactionLeft < 0)
            {
                Memory.AnalysisText = "License Test Failed. Red Light.";
            }
            else
            {
                Memory.AnalysisText = "License Test Failed";
            }
        }
        else if (Memory.GameSubScreen == "License" && Memory.ETRight > 0 && Memory.Winner == string.Empty)
        {
            Memory.Winner = "Right";
            Memory.WinnerText = "License Testing";

            if (Memory.LicenseClass == 0 && Memory.ETRight <= 10.99f && Memory.ReactionRight >= 0f)
            {
                Memory.AnalysisText = "License Test Pass, Street License Earned";
                Memory.LicenseClass = 1;
            }
            else if (Memory.LicenseClass == 1 && Memory.ETRight <= 9.99f && Memory.ReactionRight >= 0f && Memory.ReactionRight <= 0.1f)
            {
                Memory.AnalysisText = "License Test Pass, Pro License Earned";
                Memory.LicenseClass = 2;
            }
            else if (Memory.LicenseClass == 2 && Memory.ETRight <= 8.99f && Memory.ReactionRight >= 0f && Memory.ReactionRight <= 0.05f)
            {
                Memory.AnalysisText = "License Test Pass, Super Pro License Earned";
                Memory.LicenseClass = 3;
            }
            else if (Memory.LicenseClass == 3 && Memory.ETRight <= 7.99f && Memory.MPHRight >= 175f && Memory.ReactionRight >= 0f)
            {
                Memory.AnalysisText = "License Test Pass, Advanced ET License Earned";
                Memory.LicenseClass = 4;
            }
            else if (Memory.LicenseClass == 4 && Memory.ETRight <= 6.99f && Memory.MPHRight >= 200f && Memory.ReactionRight >= 0f)
            {
                Memory.AnalysisText = "License Test Pass, Top ET License Earned";
                Memory.LicenseClass = 5;
            }
            else if (Memory.ReactionRight < 0)
            {
                Memory.AnalysisText = "License Test Failed. Red Light.";
            }
            else
            {
                Memory.AnalysisText = "License Test Failed";
            }
        }
        else if (!(Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License") && lightIndexL == 6 && Memory.Winner == string.Empty) // red lights reaction time fouls to the right
        {
            Memory.Winner = "Right";
            Memory.WinnerText = "FOUL LEFT, WIN RIGHT >>>>";

            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            if (Memory.ReactionLeft < -1)
            {
                // A reaction below -1 gets the before-third-amber text, for example the -9.999
                // marker or a launch more than a second before green. Any other negative value
                // gets the red-light text.
                Memory.AnalysisText += "Left Lane Foul\n\nLeft Before 3rd Amber Bulb";
            }
            else
            {
                Memory.AnalysisText += "Left Lane Red Lights Giving The Automatic Win to the Right Lane";
            }

            Memory.LeftLaneOverUnder = Mathf.RoundToInt((Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f;
            Memory.RightLaneOverUnder = Mathf.RoundToInt((Memory.ETRight - Memory.DialRight) * 1000f) / 1000f;

            Memory.LeftLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f);
            Memory.RightLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETRight - Memory.DialRight) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f);

            RedFirst = "Left";
        }
        else if (!(Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License") && lightIndexR == 6 && Memory.Winner == string.Empty) // red lights reaction time foul to the left
        {
            Memory.Winner = "Left";
            Memory.WinnerText = "<<<< WIN LEFT, FOUL RIGHT";

            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            if (Memory.ReactionRight < -1)
            {
                Memory.AnalysisText += "Right Lane Foul\n\nLeft Before 3rd Amber Bulb";
            }
            else
            {
                Memory.AnalysisText += "Right Lane Red Lights Giving The Automatic Win to the Left Lane";
            }

            Memory.LeftLaneOverUnder = Mathf.RoundToInt((Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f;
            Memory.RightLaneOverUnder = Mathf.RoundToInt((Memory.ETRight - Memory.DialRight) * 1000f) / 1000f;

            Memory.LeftLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f);
            Memory.RightLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETRight - Memory.DialRight) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f);

            RedFirst = "Right";
        }
        else if (Memory.GameSubScreen != "TandT" && Memory.GameSubScreen != "License" && lightIndexL == 6 && lightIndexR == 6)
        {
            // Both lanes red: the winner set at the first red stands, because both single-red
            // branches now fail on Memory.Winner. This branch rewrites only the text each step,
            // naming RedFirst. If both lanes turned red in the same step, the left branch ran
            // first.
            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            if (RedFirst == "Left")
            {
                Memory.AnalysisText += "Left Lane Red Lights First Giving The Automatic Win to the Right Lane";
            }
            else if (RedFirst == "Right")
            {
                Memory.AnalysisText += "Right Lane Red Lights First Giving The Automatic Win to the Left Lane";
            }
        }
        else if (Memory.GameSubScreen != "TandT" && Memory.DQL && Memory.DQR)
        {
            // Both lanes crossed: the winner from the first crossing stands and only the text is
            // rewritten each step, naming CrossFirst.
            if (Memory.Lane == "Left")
            {
                Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
            }
            else
            {
                Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
            }

            if (CrossFirst == "Left")
            {
                Memory.AnalysisText += "Left Lane Crossed Center Line First Giving The Automatic Win to the Right Lane";
            }
            else if (CrossFirst == "Right")
            {
                Memory.AnalysisText += "Right Lane Crossed Center Line First Giving The Automatic Win to the Left Lane";
            }
        }
        else if (Memory.GameSubScreen == "Computer" || Memory.GameSubScreen == "Bracket" || Memory.GameSubScreen == "ProBracket" || Memory.GameSubScreen == "Index" || Memory.GameSubScreen == "StreetTournament" || Memory.GameSubScreen == "ProTournament" || Memory.GameSubScreen == "SuperProTournament" || ((Memory.GameSubScreen == "Battle") && Memory.BattleSetup.Substring(0, 1) == "0") && Memory.ETLeft > 0 && Memory.ETRight > 0 && Memory.Winner == string.Empty)
        {
            // In the outer condition, && binds tighter than ||, so its ET and winner tests apply
            // only to the Battle clause. This inner test applies them to every listed mode, and
            // until both ETs exist these modes stop here without a result.
            if (Memory.ETLeft > 0 && Memory.ETRight > 0 && Memory.Winner == string.Empty)
            {
                Memory.LeftLaneOverUnder = Mathf.RoundToInt((Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f;
                Memory.RightLaneOverUnder = Mathf.RoundToInt((Memory.ETRight - Memory.DialRight) * 1000f) / 1000f;

                Memory.LeftLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft - Memory.DialLeft) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f);
                Memory.RightLaneTotalPackage = (Mathf.RoundToInt(Mathf.Abs(Memory.ETRight - Memory.DialRight) * 1000f) / 1000f) + (Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f);

                // A negative over/under is a breakout. If both lanes broke out, the lane closer to
                // its dial-in (the less negative value) wins, with left winning a tie; a single
                // breakout loses outright. Example: left -0.050 and right -0.020 give left <
                // right, so right wins.
                if (Memory.LeftLaneOverUnder < 0 && Memory.RightLaneOverUnder < 0 && Memory.LeftLaneOverUnder < Memory.RightLaneOverUnder) // double breakout handicap, left player runs least amount under dial in
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Right";
                    Memory.WinnerText = "DOUBLE BREAKOUT, WIN RIGHT >>>>";
                    Memory.AnalysisText += "Right Lane Wins By Running the Least Amount Under Their Predicted Dial-In";
                }
                else if (Memory.LeftLaneOverUnder < 0 && Memory.RightLaneOverUnder < 0 && Memory.LeftLaneOverUnder >= Memory.RightLaneOverUnder) // double breakout handicap, right player runs least amount under dial in
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Left";
                    Memory.WinnerText = "<<<< WIN LEFT, DOUBLE BREAKOUT";
                    Memory.AnalysisText += "Left Lane Wins By Running the Least Amount Under Their Predicted Dial-In";
                }
                else if (Memory.LeftLaneOverUnder < 0)
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Right";
                    Memory.WinnerText = "BREAKOUT LEFT, WIN RIGHT >>>>";
                    Memory.AnalysisText += "Left Lane Runs Under Their Predicted Dial-In Giving The Automatic Win to Right Lane";
                }
                else if (Memory.RightLaneOverUnder < 0)
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Left";
                    Memory.WinnerText = "<<<< WIN LEFT, BREAKOUT RIGHT";
                    Memory.AnalysisText += "Right Lane Runs Under Their Predicted Dial-In Giving The Automatic Win to Left Lane";
                }

                // With no breakout the smaller total package wins, with right winning a tie, and
                // the margin is the package difference to three decimals. Example: left 0.070
                // against right 0.080 gives WIN LEFT BY 0.010 SECONDS.
                if (Memory.LeftLaneTotalPackage < Memory.RightLaneTotalPackage && Memory.Winner == string.Empty)
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Left";
                    Memory.WinnerText = "<<<< WIN LEFT BY " + (Memory.RightLaneTotalPackage - Memory.LeftLaneTotalPackage).ToString("0.000") + " SECONDS";
                    Memory.AnalysisText += "Left Lane Wins By Having A Smaller Total Package";
                }
                else if (Memory.LeftLaneTotalPackage >= Memory.RightLaneTotalPackage && Memory.Winner == string.Empty)
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Right";
                    Memory.WinnerText = "WIN RIGHT BY " + (Memory.LeftLaneTotalPackage - Memory.RightLaneTotalPackage).ToString("0.000") + " SECONDS >>>>";
                    Memory.AnalysisText += "Right Lane Wins By Having A Smaller Total Package";
                }
            }
        }
        else if (Memory.GameSubScreen == "RadialTournament" || Memory.GameSubScreen == "OutlawTournament" || Memory.GameSubScreen == "QuickTournament" || Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "ProHeadsUp" || ((Memory.GameSubScreen == "Battle") && Memory.BattleSetup.Substring(0, 1) == "1") && Memory.ETLeft > 0 && Memory.ETRight > 0 && Memory.Winner == string.Empty)
        {
            // Heads-up result with no dial-in: over/under holds the raw ET and the package is ET
            // plus the absolute reaction. The smaller package wins and right wins a tie. Example:
            // left 9.500 + 0.060 = 9.560 against right 9.480 + 0.090 = 9.570 gives left by 0.010.
            if (Memory.ETLeft > 0 && Memory.ETRight > 0 && Memory.Winner == string.Empty)
            {
                Memory.LeftLaneOverUnder = Mathf.RoundToInt(Memory.ETLeft * 1000f) / 1000f;
                Memory.RightLaneOverUnder = Mathf.RoundToInt(Memory.ETRight * 1000f) / 1000f;

                Memory.LeftLaneTotalPackage = Mathf.RoundToInt(Mathf.Abs(Memory.ETLeft) * 1000f) / 1000f + Mathf.RoundToInt(Mathf.Abs(Memory.ReactionLeft) * 1000f) / 1000f;
                Memory.RightLaneTotalPackage = Mathf.RoundToInt(Mathf.Abs(Memory.ETRight) * 1000f) / 1000f + Mathf.RoundToInt(Mathf.Abs(Memory.ReactionRight) * 1000f) / 1000f;

                if (Memory.LeftLaneTotalPackage < Memory.RightLaneTotalPackage && Memory.Winner == string.Empty) // winners total package is least taking into account class handicaps (accounted for in dial-in)
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Left";
                    Memory.WinnerText = "<<<< WIN LEFT BY " + (Memory.RightLaneTotalPackage - Memory.LeftLaneTotalPackage).ToString("0.000") + " SECONDS";
                    Memory.AnalysisText += "Left Lane Wins!";
                }
                else if (Memory.LeftLaneTotalPackage >= Memory.RightLaneTotalPackage && Memory.Winner == string.Empty)
                {
                    if (Memory.Lane == "Left")
                    {
                        Memory.AnalysisText = Memory.UserName + " (Left)\n-vs-\n" + Memory.CompetitorName + " (Right)\n\n";
                    }
                    else
                    {
                        Memory.AnalysisText = Memory.CompetitorName + " (Left)\n-vs-\n" + Memory.UserName + " (Right)\n\n";
                    }

                    Memory.Winner = "Right";
                    Memory.WinnerText = "WIN RIGHT BY " + (Memory.LeftLaneTotalPackage - Memory.RightLaneTotalPackage).ToString("0.000") + " SECONDS >>>>";
                    Memory.AnalysisText += "Right Lane Wins!";
                }
            }
        }
    }

    /// <summary>
    /// Draws the tree overlay and sets bulbs, flares and stage renderers from the light states on
    /// every GUI event, without changing any timing or light-state field. Replay skips all of it,
    /// including the flare updates.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = gSkin;
        GUI.depth = 1;

        if (Memory.Replay)
        {
            return;
        }

        // On the two track scenes the tree is drawn from skin styles on the right of the screen
        // and the flares follow lightIndex directly; every other scene uses the simpler light in
        // the else branch.
        if (Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
        {
            if (TreeOnLeft.TreeOnL && Memory.Lane == "Left" || TreeOnRight.TreeOnR && Memory.Lane == "Right" && !Memory.Replay)
            {
                // Rects are fractions of the screen size, so the overlay scales with resolution.
                // The base TreeL0 and TreeR0 images are drawn first, and the lit image for the
                // current state is drawn over them.
                GUI.Label(new Rect(0.82f * Screen.width, -0.01f * Screen.height, 0.17f * Screen.width, 0.78f * Screen.height), string.Empty, "Tree");

                GUI.Label(new Rect(0.826f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeL0");
                GUI.Label(new Rect(0.935f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeR0");

                if (Memory.GameSubScreen == "TandT")
                {
                    // The style name is TimeSlipTextCent followed by Memory.ScreenWidth, so the
                    // skin needs one such style for each width value in use.
                    GUI.Label(new Rect(0.82f * Screen.width, 0.01f * Screen.height, 0.17f * Screen.width, 0.03f * Screen.height), "Test & Tune", "TimeSlipTextCent" + Memory.ScreenWidth);
                }
                else if (Memory.GameSubScreen == "License")
                {
                    GUI.Label(new Rect(0.82f * Screen.width, 0.01f * Screen.height, 0.17f * Screen.width, 0.03f * Screen.height), "License", "TimeSlipTextCent" + Memory.ScreenWidth);
                }
                else if (Memory.GameSubScreen == "Bracket" || Memory.GameSubScreen == "ProBracket" || Memory.GameSubScreen == "Index" || Memory.GameSubScreen == "Computer" || Memory.GameSubScreen == "ProTournament" || Memory.GameSubScreen == "SuperProTournament" || (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(0, 1) == "0"))
                {
                    // Handicap modes show both dial-ins side by side in the header instead of a
                    // mode name.
                    GUI.Label(new Rect(0.82f * Screen.width, 0.01f * Screen.height, 0.08f * Screen.width, 0.03f * Screen.height), Memory.DialLeft.ToString("0.00"), "TimeSlipTextCent" + Memory.ScreenWidth);
                    GUI.Label(new Rect(0.91f * Screen.width, 0.01f * Screen.height, 0.08f * Screen.width, 0.03f * Screen.height), Memory.DialRight.ToString("0.00"), "TimeSlipTextCent" + Memory.ScreenWidth);
                }
                else if (Memory.GameSubScreen == "QuickTournament" || Memory.GameSubScreen == "HeadsUp")
                {
                    GUI.Label(new Rect(0.82f * Screen.width, 0.01f * Screen.height, 0.17f * Screen.width, 0.03f * Screen.height), "Heads Up", "TimeSlipTextCent" + Memory.ScreenWidth);
                }
                else if (Memory.GameSubScreen == "Battle")
                {
                    GUI.Label(new Rect(0.82f * Screen.width, 0.01f * Screen.height, 0.17f * Screen.width, 0.03f * Screen.height), "Grudge", "TimeSlipTextCent" + Memory.ScreenWidth);
                }

                if (PreStageLeft.PreStageL)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.1068f * Screen.height, 0.06f * Screen.width, 0.05f * Screen.height), string.Empty, "YellowOn");
                }

                if (StageLeft.StageL)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.2415f * Screen.height, 0.06f * Screen.width, 0.05f * Screen.height), string.Empty, "YellowOn");
                }

                if (PreStageRight.PreStageR)
                {
                    GUI.Label(new Rect(0.9248f * Screen.width, 0.1068f * Screen.height, 0.06f * Screen.width, 0.05f * Screen.height), string.Empty, "YellowOn");
                }

                if (StageRight.StageR)
                {
                    GUI.Label(new Rect(0.9248f * Screen.width, 0.2415f * Screen.height, 0.06f * Screen.width, 0.05f * Screen.height), string.Empty, "YellowOn");
                }

                // States 2, 3, 4, 5, 6 and 8 each have their own tree image; states 0, 1 and 7
                // leave only the base image showing.
                if (lightIndexL == 2)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeL1");
                }
                else if (lightIndexL == 3)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeL2");
                }
                else if (lightIndexL == 4)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeL3");
                }
                else if (lightIndexL == 5)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeLG");
                }
                else if (lightIndexL == 6)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeLR");
                }
                else if (lightIndexL == 8)
                {
                    GUI.Label(new Rect(0.826f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeLP");
                }

                if (lightIndexR == 2)
                {
                    GUI.Label(new Rect(0.935f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeR1");
                }
                else if (lightIndexR == 3)
                {
                    GUI.Label(new Rect(0.935f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeR2");
                }
                else if (lightIndexR == 4)
                {
                    GUI.Label(new Rect(0.935f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeR3");
                }
                else if (lightIndexR == 5)
                {
                    GUI.Label(new Rect(0.935f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeRG");
                }
                else if (lightIndexR == 6)
                {
                    GUI.Label(new Rect(0.935f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeRR");
                }
                else if (lightIndexR == 8)
                {
                    GUI.Label(new Rect(0.935f * Screen.width, 0.315f * Screen.height, 0.05f * Screen.width, 0.43f * Screen.height), string.Empty, "TreeRP");
                }

                if (!(Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "Computer" || Memory.GameSubScreen == "License" || Memory.GameSubScreen.Contains("Tournament")))
                {
                    // The countdown appears once TreeCountStart is at or below 8, rounded by the
                    // format (7.6 shows 8). It stays at 0 while negative, until Update starts the
                    // tree at -1.
                    if (TreeCountStart <= 8)
                    {
                        if (TreeCountStart < 0)
                        {
                            GUI.Label(new Rect(0.82f * Screen.width, 0.12f * Screen.height, 0.17f * Screen.width, 0.03f * Screen.height), "0", "TimeSlipTextCent" + Memory.ScreenWidth);
                        }
                        else
                        {
                            GUI.Label(new Rect(0.82f * Screen.width, 0.12f * Screen.height, 0.17f * Screen.width, 0.03f * Screen.height), TreeCountStart.ToString("0"), "TimeSlipTextCent" + Memory.ScreenWidth);
                        }
                    }
                }
            }

            // Each stage bulb has a lit and an unlit object, and exactly one of each pair is
            // rendered to match the PreStageLeft, StageLeft, PreStageRight and StageRight flags.
            if (Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
            {
                if (PreStageLeft.PreStageL)
                {
                    PreStageL.GetComponent<Renderer>().enabled = true;
                    PreStageLOff.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    PreStageL.GetComponent<Renderer>().enabled = false;
                    PreStageLOff.GetComponent<Renderer>().enabled = true;
                }

                if (StageLeft.StageL)
                {
                    StageL.GetComponent<Renderer>().enabled = true;
                    StageLOff.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    StageL.GetComponent<Renderer>().enabled = false;
                    StageLOff.GetComponent<Renderer>().enabled = true;
                }

                if (PreStageRight.PreStageR)
                {
                    PreStageR.GetComponent<Renderer>().enabled = true;
                    PreStageROff.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    PreStageR.GetComponent<Renderer>().enabled = false;
                    PreStageROff.GetComponent<Renderer>().enabled = true;
                }

                if (StageRight.StageR)
                {
                    StageR.GetComponent<Renderer>().enabled = true;
                    StageROff.GetComponent<Renderer>().enabled = false;
                }
                else
                {
                    StageR.GetComponent<Renderer>().enabled = false;
                    StageROff.GetComponent<Renderer>().enabled = true;
                }
            }

            // using lens flares
            if (lightIndexL == 2)
            {
                // States 0, 1 and 7 assign nothing in these chains, so the flares keep their last
                // brightness until a later state or ResetStats changes them.
                YellowL1.brightness = 1;
                YellowL2.brightness = 0;
                YellowL3.brightness = 0;
                GreenL.brightness = 0;
                RedL.brightness = 0;
            }
            else if (lightIndexL == 3)
            {
                YellowL1.brightness = 0;
                YellowL2.brightness = 1;
                YellowL3.brightness = 0;
                GreenL.brightness = 0;
                RedL.brightness = 0;
            }
            else if (lightIndexL == 4)
            {
                YellowL1.brightness = 0;
                YellowL2.brightness = 0;
                YellowL3.brightness = 1;
                GreenL.brightness = 0;
                RedL.brightness = 0;
            }
            else if (lightIndexL == 5)
            {
                YellowL1.brightness = 0;
                YellowL2.brightness = 0;
                YellowL3.brightness = 0;
                GreenL.brightness = 1;
                RedL.brightness = 0;
            }
            else if (lightIndexL == 6)
            {
                YellowL1.brightness = 0;
                YellowL2.brightness = 0;
                YellowL3.brightness = 0;
                GreenL.brightness = 0;
                RedL.brightness = 1;
            }
            else if (lightIndexL == 8)
            {
                YellowL1.brightness = 1;
                YellowL2.brightness = 1;
                YellowL3.brightness = 1;
                GreenL.brightness = 0;
                RedL.brightness = 0;
            }

            if (lightIndexR == 2)
            {
                YellowR1.brightness = 1;
                YellowR2.brightness = 0;
                YellowR3.brightness = 0;
                GreenR.brightness = 0;
                RedR.brightness = 0;
            }
            else if (lightIndexR == 3)
            {
                YellowR1.brightness = 0;
                YellowR2.brightness = 1;
                YellowR3.brightness = 0;
                GreenR.brightness = 0;
                RedR.brightness = 0;
            }
            else if (lightIndexR == 4)
            {
                YellowR1.brightness = 0;
                YellowR2.brightness = 0;
                YellowR3.brightness = 1;
                GreenR.brightness = 0;
                RedR.brightness = 0;
            }
            else if (lightIndexR == 5)
            {
                YellowR1.brightness = 0;
                YellowR2.brightness = 0;
                YellowR3.brightness = 0;
                GreenR.brightness = 1;
                RedR.brightness = 0;
            }
            else if (lightIndexR == 6)
            {
                YellowR1.brightness = 0;
                YellowR2.brightness = 0;
                YellowR3.brightness = 0;
                GreenR.brightness = 0;
                RedR.brightness = 1;
            }
            else if (lightIndexR == 8)
            {
                YellowR1.brightness = 1;
                YellowR2.brightness = 1;
                YellowR3.brightness = 1;
                GreenR.brightness = 0;
                RedR.brightness = 0;
            }

            // While Memory.LockedCar is set, both red bulbs blink with the WinFlareCount cycle,
            // overriding the light state: off below 0.75, on above.
            if (Memory.LockedCar && WinFlareCount < 0.75f)
            {
                RedL.brightness = 0;
                RedR.brightness = 0;
            }
            else if (Memory.LockedCar && WinFlareCount > 0.75f)
            {
                RedL.brightness = 1;
                RedR.brightness = 1;
            }
        }
        else
        {
            // Elsewhere the tree is a simpler light. Memory.CityTimer above 0.5 lights all three
            // ambers; otherwise only the middle one is lit. Later assignments win, so staging and
            // then the light state override this base pattern.
            if (Memory.CityTimer > 0.5f)
            {
                YellowL1.brightness = 1;
                YellowR1.brightness = 1;
                YellowL2.brightness = 1;
                YellowR2.brightness = 1;
                YellowL3.brightness = 1;
                YellowR3.brightness = 1;
                // The third amber is set back to yellow on every call because the green states
                // below recolour it; without this it would stay green into the next pass.
                YellowL3.color = Color.yellow;
                YellowR3.color = Color.yellow;
                RedL.brightness = 0;
                RedR.brightness = 0;
                GreenL.brightness = 0;
                GreenR.brightness = 0;
            }
            else
            {
                YellowL1.brightness = 0;
                YellowR1.brightness = 0;
                YellowL2.brightness = 1;
                YellowR2.brightness = 1;
                YellowL3.brightness = 0;
                YellowR3.brightness = 0;
                YellowL3.color = Color.yellow;
                YellowR3.color = Color.yellow;
                RedL.brightness = 0;
                RedR.brightness = 0;
                GreenL.brightness = 0;
                GreenR.brightness = 0;
            }

            // States 5 and above, including 6, 7 and 8, light the green flare and turn the third
            // amber green. The state checks further down then adjust only the first amber, the red
            // and the green.
            if (lightIndexL >= 5)
            {
                GreenL.brightness = 1;
                YellowL3.brightness = 1;
                YellowL3.color = Color.green;
            }

            if (lightIndexR >= 5)
            {
                GreenR.brightness = 1;
                YellowR3.brightness = 1;
                YellowR3.color = Color.green;
            }

            // Pre-staged shows the first amber and staged switches it to red. The stage test comes
            // second, so it wins when both flags are set.
            if (PreStageLeft.PreStageL)
            {
                YellowL1.brightness = 1;
                RedL.brightness = 0;
                GreenL.brightness = 0;
            }

            if (StageLeft.StageL)
            {
                YellowL1.brightness = 0;
                RedL.brightness = 1;
                GreenL.brightness = 0;
            }

            if (PreStageRight.PreStageR)
            {
                YellowR1.brightness = 1;
                RedR.brightness = 0;
                GreenR.brightness = 0;
            }

            if (StageRight.StageR)
            {
                YellowR1.brightness = 0;
                RedR.brightness = 1;
                GreenR.brightness = 0;
            }

            // The light state has the last word on these three flares: 4 back to amber, 5 green, 6
            // red.
            if (lightIndexL == 4)
            {
                YellowL1.brightness = 1;
                RedL.brightness = 0;
                GreenL.brightness = 0;
            }
            else if (lightIndexL == 5)
            {
                YellowL1.brightness = 0;
                RedL.brightness = 0;
                GreenL.brightness = 1;
            }
            else if (lightIndexL == 6)
            {
                YellowL1.brightness = 0;
                RedL.brightness = 1;
                GreenL.brightness = 0;
            }

            if (lightIndexR == 4)
            {
                YellowR1.brightness = 1;
                RedR.brightness = 0;
                GreenR.brightness = 0;
            }
            else if (lightIndexR == 5)
            {
                YellowR1.brightness = 0;
                RedR.brightness = 0;
                GreenR.brightness = 1;
            }
            else if (lightIndexR == 6)
            {
                YellowR1.brightness = 0;
                RedR.brightness = 1;
                GreenR.brightness = 0;
            }

            // Screen overlay for the user's lane: a light pair with a sign under each. The sign is
            // chosen in order: Go at state 5 or above, Reverse when the backing-up flag is set and
            // the car is not staged, PreStage, Stop when staged, otherwise Stage.
            if (TreeOnLeft.TreeOnL && Memory.Lane == "Left" || TreeOnRight.TreeOnR && Memory.Lane == "Right" && !Memory.Replay)
            {
                GUI.Label(new Rect(0.855f * Screen.width, 0.05f * Screen.height, 0.145f * Screen.width, 0.09f * Screen.height), string.Empty, "Pipe");
                // Heights are scaled by Screen.width, so the light keeps its shape at any aspect
                // ratio, and the sign rows below are offset by the same 0.2 width.
                GUI.Label(new Rect(0.8325f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "LightOff");
                GUI.Label(new Rect(0.9175f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "LightOff");

                if (lightIndexL >= 5)
                {
                    GUI.Label(new Rect(0.8575f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Go");
                }
                else if (BackUpLeft.BackUpL && !StageLeft.StageL)
                {
                    GUI.Label(new Rect(0.8575f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Reverse");
                }
                else if (PreStageLeft.PreStageL && !StageLeft.StageL)
                {
                    GUI.Label(new Rect(0.8575f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "PreStage");
                }
                else if (StageLeft.StageL)
                {
                    GUI.Label(new Rect(0.8575f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Stop");
                }
                else
                {
                    GUI.Label(new Rect(0.8575f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Stage");
                }

                if (lightIndexR >= 5)
                {
                    GUI.Label(new Rect(0.9425f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Go");
                }
                else if (BackUpRight.BackUpR && !StageRight.StageR)
                {
                    GUI.Label(new Rect(0.9425f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Reverse");
                }
                else if (PreStageRight.PreStageR && !StageRight.StageR)
                {
                    GUI.Label(new Rect(0.9425f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "PreStage");
                }
                else if (StageRight.StageR)
                {
                    GUI.Label(new Rect(0.9425f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Stop");
                }
                else
                {
                    GUI.Label(new Rect(0.9425f * Screen.width, 0.14f * Screen.height + 0.2f * Screen.width, 0.02f * Screen.width, 0.03f * Screen.height), string.Empty, "Connector");
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.15f * Screen.height + 0.2f * Screen.width, 0.07f * Screen.width, 0.07f * Screen.width), string.Empty, "Stage");
                }

                // Lit images are drawn over the LightOff base in a fixed order: pre-stage, stage,
                // then states 4, 5 and 6. A later draw covers an earlier one.
                if (PreStageLeft.PreStageL)
                {
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "YellowLight");
                }

                if (StageLeft.StageL)
                {
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "RedLight");
                }

                if (PreStageRight.PreStageR)
                {
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "YellowLight");
                }

                if (StageRight.StageR)
                {
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "RedLight");
                }

                if (lightIndexL == 4)
                {
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "YellowLight");
                }
                else if (lightIndexL == 5)
                {
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "GreenLight");
                }
                else if (lightIndexL == 6)
                {
                    GUI.Label(new Rect(0.8325f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "RedLight");
                }

                if (lightIndexR == 4)
                {
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "YellowLight");
                }
                else if (lightIndexR == 5)
                {
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "GreenLight");
                }
                else if (lightIndexR == 6)
                {
                    GUI.Label(new Rect(0.9175f * Screen.width, 0.14f * Screen.height, 0.07f * Screen.width, 0.2f * Screen.width), string.Empty, "RedLight");
                }
            }
        }
    }

    /// <summary>
    /// Returns all per-pass state to idle: recorded times and fouls, staging and launch timers,
    /// light states, distance flags, result text, flares, signs and the shared staging flags. Start
    /// calls it, and Update calls it when ResetGameStats is raised.
    /// </summary>
    private void ResetStats()
    {
        Memory.ETRight = 0;
        Memory.ETLeft = 0;
        Memory.MPHLeft = 0;
        Memory.MPHRight = 0;
        Memory.ETRightEight = 0;
        Memory.ETLeftEight = 0;
        Memory.MPHRightEight = 0;
        Memory.MPHLeftEight = 0;

        Memory.ReactionLeft = 0;
        Memory.ReactionRight = 0;
        Memory.DQL = false;
        Memory.DQR = false;

        // A StageCount of 0 makes the reaction capture and the green override in Update skip the
        // lane until a new tree start sets it.
        StageCountLeft = 0;
        StageCountRight = 0;
        StageCountStartLeft = 0;
        StageCountStartRight = 0;

        RaceTimerL = 0;
        RaceTimerR = 0;
        Memory.SixtyFootLeftTime = 0;
        Memory.SixtyFootRightTime = 0;

        // Both lanes return to state 0, the state that every solo and two-lane start block in
        // Update requires.
        lightIndexL = 0;
        lightIndexR = 0;

        QtrFinishR = false;
        QtrFinishL = false;
        EightFinishR = false;
        EightFinishL = false;
        SixtyFootR = false;
        SixtyFootL = false;

        // Fresh random reaction offsets for this pass; each lane uses the same value in every
        // reaction calculation until the next reset.
        ReactionAdjustLeft = Random.Range(-0.015f, 0.015f);
        ReactionAdjustRight = Random.Range(-0.015f, 0.015f);

        this.ReactionAdjust = false;
        ResetGameStats = false;

        TreeSync = 0f;
        // Time.timeScale is forced back to normal speed here.
        Time.timeScale = 1;

        Memory.LeftLaneOverUnder = 0;
        Memory.RightLaneOverUnder = 0;
        Memory.LeftLaneTotalPackage = 0;
        Memory.RightLaneTotalPackage = 0;
        Memory.Winner = string.Empty;
        Memory.WinnerText = string.Empty;
        Memory.AnalysisText = "N/A";
        RedFirst = string.Empty;
        CrossFirst = string.Empty;

        // Battle setups whose character at index 3 is 0 use 214, and every other case uses 426. In
        // Battle mode, Substring needs BattleSetup to have at least four characters.
        if (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(3, 1) == "0")
        {
            RaceDistance = 214;
        }
        else
        {
            RaceDistance = 426;
        }

        // The (bool) cast uses Unity's object test, so the move is skipped when the Flashlight
        // reference is unassigned or destroyed.
        if (RaceDistance == 426 && (bool)Flashlight)
        {
            Vector3 NewFlashLightPst = new Vector3(0f, 0f, 423f);
            Flashlight.transform.position = NewFlashLightPst;
        }

        // Starting at 12 gives the lone-car wait used in Update: about 4 seconds before the
        // countdown appears at 8, and just over 13 seconds before the tree starts at -1.
        TreeCountStart = 12f;

        YellowL1.brightness = 0;
        YellowL2.brightness = 0;
        YellowL3.brightness = 0;
        GreenL.brightness = 0;
        RedL.brightness = 0;
        YellowR1.brightness = 0;
        YellowR2.brightness = 0;
        YellowR3.brightness = 0;
        GreenR.brightness = 0;
        RedR.brightness = 0;
        LeftFlare1.brightness = 0;
        LeftFlare2.brightness = 0;
        LeftFlare3.brightness = 0;
        LeftFlare4.brightness = 0;
        LeftFlare5.brightness = 0;
        LeftFlare6.brightness = 0;
        LeftFlare7.brightness = 0;
        LeftFlare8.brightness = 0;
        LeftFlare9.brightness = 0;
        LeftFlare10.brightness = 0;
        LeftFlare11.brightness = 0;
        LeftFlare12.brightness = 0;
        RightFlare1.brightness = 0;
        RightFlare2.brightness = 0;
        RightFlare3.brightness = 0;
        RightFlare4.brightness = 0;
        RightFlare5.brightness = 0;
        RightFlare6.brightness = 0;
        RightFlare7.brightness = 0;
        RightFlare8.brightness = 0;
        RightFlare9.brightness = 0;
        RightFlare10.brightness = 0;
        RightFlare11.brightness = 0;
        RightFlare12.brightness = 0;
        WinFlareCount = 0;

        VehicleComp.AutoPilotStage = 0;
        VehicleComp.AutoPilotTime = 0;

        // Round money carries over between tournament rounds after the first, while every other
        // mode resets it each pass. Courtesy restarts at 100, and Update can only take it to 0.
        if (Memory.GameSubScreen.Contains("Tournament") && Memory.RoundNumber == 1)
        {
            RoundMoneyBurnout = 0;
            RoundMoneyCourtesy = 100;
            RoundMoneyReaction = 0;
            RoundMoneyShifting = 0;
            RoundMoneyFullPass = 0;
            RoundMoneySafeStop = 0;
            RoundMoneyStreak = 0;
            RoundMoneyRoundWin = 0;
        }
        else if (!Memory.GameSubScreen.Contains("Tournament"))
        {
            RoundMoneyBurnout = 0;
            RoundMoneyCourtesy = 100;
            RoundMoneyReaction = 0;
            RoundMoneyShifting = 0;
            RoundMoneyFullPass = 0;
            RoundMoneySafeStop = 0;
            RoundMoneyStreak = 0;
            RoundMoneyRoundWin = 0;
        }

        ETSignLeft.GetComponent<TextMesh>().text = string.Empty;
        ETSignRight.GetComponent<TextMesh>().text = string.Empty;
        MPHSignLeft.GetComponent<TextMesh>().text = string.Empty;
        MPHSignRight.GetComponent<TextMesh>().text = string.Empty;
        WinSignLeft.GetComponent<TextMesh>().text = string.Empty;
        WinSignRight.GetComponent<TextMesh>().text = string.Empty;

        // All four staging flags are dropped so the staging timers in Update start from an
        // unstaged car; DriverInput.DestroyBio is cleared with them.
        DriverInput.DestroyBio = false;

        PreStageLeft.PreStageL = false;
        StageLeft.StageL = false;
        PreStageRight.PreStageR = false;
        StageRight.StageR = false;

        // Dial-ins are zeroed only for test-and-tune and license; race modes keep the values that
        // the handicap start and results depend on.
        if (Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "License")
        {
            Memory.DialLeft = 0;
            Memory.DialRight = 0;
        }

		// TimeCheck goes back to 4 and LeftRoomHandled is cleared, so the leave-room check in
		// Update can fire again in the next pass; the competitor name is blanked too.
		Memory.TimeCheck = 4.0f;
		LeftRoomHandled = false;
		Memory.CompetitorName = string.Empty;
    }
}
