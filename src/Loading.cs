/*
 * Holds the game's shared state in public static fields of one persistent MonoBehaviour and keeps
 * that state in step with PlayerPrefs and, when logged in, with PlayFab user data. Start fills the
 * statics from saved prefs, and many of those prefs are stored per car by adding CarIndex to the
 * end of the key. On each frame, Update compares many fields with an "Old" shadow copy and, when
 * they differ, writes the new value and copies it into the shadow, so other scripts only need to
 * assign the statics. Update also clamps a few values, runs timers, draws tournament brackets when
 * asked and, outside garage screens, saves the current car's data.
 */
using PlayFab;
using PlayFab.ClientModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Static fields act as globals for other scripts. The instance fields and Unity callbacks only do
/// loading, clamping and persistence.
/// </summary>
public class Memory : MonoBehaviour
{
    /// <summary>
    /// Fields ending in "Old" record the last value written to PlayerPrefs. Update saves a field
    /// only when it differs from its shadow, so each shadow must be updated after every write, or
    /// the save repeats every frame.
    /// </summary>
    public static float GameVersion = 0f;
    public static string GameScreen = "Main";
	public static string GameScreenOld = "Main";
    public static string GameSubScreen = string.Empty;
    public static string GameSceneOld = string.Empty;
	public static string UserName = "Guest";
	public static string CompetitorName = string.Empty;
    public static int PartIndex = 1;
    public static int RuleIndex = 0;
    public static int DistIndex = 1;
    public static int TrackIndex = 1;
    public static int RaceCount = 0;
    public static bool Replay = false;
    public static bool Record = false;
    /// <summary>
    /// Fixed buffers of 2000 entries each. Nothing in this class fills or reads them.
    /// </summary>
    public static string[] RecordDriver = new string[2000];
    public static string[] RecordOpp = new string[2000];
    public static int iReplay = 0;
    public static int iReplayComp = 0;
    public static int ReplayCamera = 5;
    public static bool Recording = false;
    public static float RecordTime = 0f;
    public static int TandTCount = 0;
    public static int ComputerCount = 0;
    public static int LicenseCount = 0;
    public static int CareerCount = 0;
    public static int BracketCount = 0;
    public static int BracketProCount = 0;
    public static int HeadsUpCount = 0;
    public static int IndexCount = 0;
    public static int ProHeadsUpCount = 0;
    public static int BattleCount = 0;
    public static int TotalWins = 0;
    public static int TotalWinsOld = 0;
    public static int TournamentWins = 0;
    public static int TournamentWinsOld = 0;
    public static int RoundNumber = 1;
	public static float LowET = 99.99f;
	public static float LowETOld = 99.99f;
	public static int TopMPH = 0;
	public static int TopMPHOld = 0;
    public static int LicenseClass = 0;
    public static int LicenseClassOld = 0;
    public static bool TuneLight = true;
    public static bool TuneStandard = false;
    public static bool TuneKill = false;
    public static float Tune = 1f;
    public static bool TireShake = false;
    public static string Lane = "Left";
    public static bool Track = true;
    public static bool City = false;
    public static bool ShowAllRaces = true;
    public static bool ShowOpenOnly = false;
	public static float DelayBox = 0f;
	public static float DelayBoxOld = 0f;
    public static float DialIn = 0f;
	public static float DialInOld = 0f;
	public static float DialLeft = 0f;
    public static float DialRight = 0f;
    public static float DialSettingCompetitor = 10f;
    public static float ComputerLightAdjust = 0f;
    public static bool FullScreen = false;
    public static int ModCash = 10000;
    public static int ModCashOld = 10000;
    public static int GoldCash = 0;
    public static int GoldCashOld = 0;
    public static int GoldCashTotal = 0;
    public static int GoldCashTotalOld = 0;
    public static int CarIndex = 0;
    public static int CarIndexOld = 0;
    public static int CarIndexLast = 1;
    public static bool ChooseACar = false;
    public static string VehicleDescription = string.Empty;
    public static string VehicleDescriptionOld = string.Empty;
    /// <summary>
    /// Each position is one digit. Start pads this value with "0" to 100 characters, and the
    /// inventory merge in Update reads digits 0 to 99.
    /// </summary>
    public static string VehicleID = "00";
    public static string VehicleIDOld = "00";
    public static string CompetitorVehicleID = string.Empty;
    public static string PlateID = "000-000";
    public static string PlateIDOld = "000-000";
    /// <summary>
    /// Long digit strings stored per car under "PaintID" plus CarIndex. This class only compares
    /// them and saves them as whole strings.
    /// </summary>
    public static string PaintID = "0000020002309910001000100010000001030976001000100010001000000100079599100010001000100000010309760010001000100010000001000795991000100010001000000103097600100010001000100000010007950";
    public static string PaintIDOld = "0000020002309910001000100010000001030976001000100010001000000100079599100010001000100000010309760010001000100010000001000795991000100010001000000103097600100010001000100000010007950";
    public static string CompetitorPaintID = "0549004700000010001000100010000000990796001000100010001000000100079500100010001000100000009907960010001000100010000001000795001000100010001000000099079600100010001000100000010007950";
    public static int Horsepower = 250;
    public static int HorsepowerOld = 250;
    public static string PowerAdder = "000000";
    public static string Crate = "0000000000";
    public static int Fuel = 0;
    public static int FuelOld = 0;
    public static string PremiumWheels = "0000000000000";
    public static string PremiumPaint = "00000000000000000000";
    /// <summary>
    /// One digit per slot, matching VehicleID position for position. Update raises each digit to at
    /// least the matching VehicleID digit before saving.
    /// </summary>
    public static string VehiclePartsInventory = "0000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
    public static int CameraView = 1;
    public static int CameraViewOld = 1;
    public static int ScreenWidth = 1920;
    public static float SixtyFootLeftTime = 0f;
    public static float SixtyFootRightTime = 0f;
    public static float ETLeftEight = 0f;
    public static float ETRightEight = 0f;
    public static float MPHLeftEight = 0f;
    public static float MPHRightEight = 0f;
    public static float ETLeft = 0f;
    public static float ETRight = 0f;
    public static float MPHLeft = 0f;
    public static float MPHRight = 0f;
    public static float ReactionLeft = 0f;
    public static float ReactionRight = 0f;
    public static float LeftLaneOverUnder = 0f;
    public static float RightLaneOverUnder = 0f;
    public static float LeftLaneTotalPackage = 0f;
    public static float RightLaneTotalPackage = 0f;
    public static bool DQL = false;
    public static bool DQR = false;
    public static string Winner = string.Empty;
    public static string WinnerText = string.Empty;
    public static int WinStreak = 0;
    public static string AnalysisText = string.Empty;
    /// <summary>
    /// Bracket names. When CalculateRounds is set, Update shuffles Round1 in place and rebuilds
    /// Round2, Round3 and Round4 from it.
    /// </summary>
    public static string[] Round1 = { "Moose", "Hollywood", "Disco", "The Farmer", "Magic", "Plum Crazy", "Rooster", "The Outlaw", "Rocky", "Roxy", "The Surgeon", "Wild Willy", "Assassin", "Mad Jack", "The General", "Reckless Op", "Hammer", "The Kid", "Animal", "Ice", "Smoke", "Boss", "Wolf", "Slash", "Big Head" };
    public static string[] Round2 = { "Hollywood", "Disco", "Magic", "Rooster", "Hammer", "Rocky", "Roxy" };
    public static string[] Round3 = { "Disco", "Hollywood", "Rooster" };
    public static string Round4 = "Hollywood";
    public static bool CalculateRounds = false;
    public static bool LockedCar = false;
    public static float CityTimer = 0f;
    public static string LoadingText = string.Empty;
    /// <summary>
    /// Read one character at a time. Character 3 decides whether the dial-in floor applies in the
    /// Battle sub-screen.
    /// </summary>
    public static string BattleSetup = "1011011000100----";
    public static string BattleSetupOld = "1011011000100----";
    public static bool IsHost = true;
    /// <summary>
    /// Counts down by frame time in Update until it reaches zero or goes slightly below.
    /// </summary>
    public static float TimeCheck = 4f;
    public static string InstallationID = string.Empty;
    public static int SteeringAssist = 1;
    public static bool SetupRace = false;
    public static bool UnloadingLevel = false;
    /// <summary>
    /// A value of 1 turns on the PlayFab UpdateUserData calls that mirror the PlayerPrefs writes.
    /// </summary>
    public static int SignedUp = 0;
    public static int LoggedIn = 0;
    public static float VehicleSpeedLeft = 0f;
    public static float VehicleSpeedRight = 0f;
    public static bool Spectate = false;
    public static bool CarOnTrack = false;
    /// <summary>
    /// Starts empty, so the first Update always writes UserName back to PlayerPrefs.
    /// </summary>
    private string UserNameOld = string.Empty;

    /// <summary>
    /// Counts seconds while VehicleDescription differs from its shadow. It delays the save until
    /// editing has gone on for more than two seconds.
    /// </summary>
    private float VehicleDescriptionCount;

    private AudioSource audioSource;

    private void Awake()
    {
        // Keeps this object alive across Application.LoadLevel calls, so the shadow comparisons in
        // Update keep running in every scene.
        DontDestroyOnLoad(transform.gameObject);
    }

    void Start()
    {
        // installation
        if (!PlayerPrefs.HasKey("InstallationID"))
        {
            // Runs only on first launch. It builds a five-letter ID from random indices into the
            // alphabet. Random.Range with int bounds excludes the upper bound.
            string temp = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            InstallationID = temp.Substring(UnityEngine.Random.Range(0, 26), 1);
            InstallationID = InstallationID + temp.Substring(UnityEngine.Random.Range(0, 26), 1);
            InstallationID = InstallationID + temp.Substring(UnityEngine.Random.Range(0, 24), 1);
            InstallationID = InstallationID + temp.Substring(UnityEngine.Random.Range(0, 26), 1);
            InstallationID = InstallationID + temp.Substring(UnityEngine.Random.Range(0, 26), 1);


            // If the lowercase ID contains any of the listed substrings, it is replaced with the
            // fixed fallback ID. The chain stops at the first match.
            if (InstallationID.ToLower().Contains("shit")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("fuc")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("cunt")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("pus")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("ass")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("bitch")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("cock")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("cum")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("slut")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("dick")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("whore")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("b1tch")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("boob")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("c0ck")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("cawk")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("but")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("clit")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("crap")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("fuk")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("damn")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("dild")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("fag")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("gay")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("fart")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("felat")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("fist")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("sex")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("hell")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("horn")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("jack")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("jerk")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("jiz")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("jis")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("kawk")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("kum")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("lesb")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("milf")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("porn")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("nig")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("org")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("penis")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("phu")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("piss")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("teen")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("que")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("scro")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("shag")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("tit")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("twat")) { InstallationID = "AXWDY"; }
            else if (InstallationID.ToLower().Contains("wank")) { InstallationID = "AXWDY"; }




            // The ID is saved at once, so later launches take the else branch and reuse it.
            PlayerPrefs.SetString("InstallationID", InstallationID);
        }
        else
        {
            // The key is known to exist here, so the stored ID is returned and the default is not
            // used.
            InstallationID = PlayerPrefs.GetString("InstallationID", "AXWDY");
        }
        // user
        UserName = PlayerPrefs.GetString("UserName", "Guest");
        // version
        PlayerPrefs.SetFloat("GameVersion", 1.23f);
        // fuel
        Fuel = PlayerPrefs.GetInt("Fuel", 0);
        // Each loaded value is copied into its shadow so the first Update does not write it
        // straight back.
        FuelOld = Fuel;
        // car #
        CarIndex = PlayerPrefs.GetInt("CarIndex", 0);
        CarIndexOld = CarIndex;
        // money
        ModCash = PlayerPrefs.GetInt("ModCash", 10000);
        ModCashOld = ModCash;
        // gold
        GoldCash = PlayerPrefs.GetInt("GoldCash", 0);
        GoldCashOld = GoldCash;
        GoldCashTotal = PlayerPrefs.GetInt("GoldCashTotal", 0);
        GoldCashTotalOld = GoldCashTotal;
        // car stats
        Horsepower = PlayerPrefs.GetInt("Horsepower" + CarIndex, 250);
        HorsepowerOld = Horsepower;
        DelayBox = PlayerPrefs.GetFloat("DelayBox" + CarIndex, 0f);
        // The default here is 10, while the field starts at 0. Update's clamp later raises
        // anything under 5.4.
        DialIn = PlayerPrefs.GetFloat("DialIn" + CarIndex, 10f);
        VehicleDescription = PlayerPrefs.GetString("VehicleDescription" + CarIndex);
        VehicleDescriptionOld = VehicleDescription;
        // Passing the current value as the default keeps the field's initial value when this car
        // has no saved entry.
        VehicleID = PlayerPrefs.GetString("VehicleID" + CarIndex, VehicleID);
        VehicleIDOld = VehicleID;
        PlateID = PlayerPrefs.GetString("PlateID" + CarIndex, PlateID);
        PlateIDOld = PlateID;
        PaintID = PlayerPrefs.GetString("PaintID" + CarIndex, PaintID);
        PaintIDOld = PaintID;
        PremiumWheels = PlayerPrefs.GetString("PremiumWheels" + CarIndex, PremiumWheels);
        PowerAdder = PlayerPrefs.GetString("PowerAdder" + CarIndex, PowerAdder);
        Crate = PlayerPrefs.GetString("Crate" + CarIndex, Crate);
        // Loaded with its field value as the fallback, but no inventory shadow exists. Update
        // saves the inventory only with CarIndex or VehicleID changes.
        VehiclePartsInventory = PlayerPrefs.GetString("VehiclePartsInventory" + CarIndex, VehiclePartsInventory);
        // camera
        CameraView = PlayerPrefs.GetInt("CameraView", 1);
        CameraViewOld = CameraView;
        // 2 car battle
        BattleSetup = PlayerPrefs.GetString("BattleSetup", BattleSetup); BattleSetupOld = BattleSetup;
        // vehicle id
        while (VehicleID.Length < 100) { VehicleID = VehicleID.Substring(0, VehicleID.Length) + "0"; }
        // After padding, VehicleID is at least 100 characters, so these Substring calls stay in
        // range. Cars whose ID begins with "00" are skipped.
        if (VehicleID.Substring(0, 2) != "00")
        {
            // An odd last digit (1, 3, 5 or 7) is reset to "0" in both the ID and the inventory.
            // This uses the same set of values that the Fuel save skips.
            if (VehicleID.Substring(99, 1) == "1" || VehicleID.Substring(99, 1) == "3" || VehicleID.Substring(99, 1) == "5" || VehicleID.Substring(99, 1) == "7")
            {
                // The reset values are not written back to PlayerPrefs here. They are saved when
                // VehicleID is next persisted.
                VehicleID = VehicleID.Substring(0, 99) + "0";
                VehiclePartsInventory = VehiclePartsInventory.Substring(0, 99) + "0";
            }
        }
        // wins
        TotalWins = PlayerPrefs.GetInt("TotalWins", 0);
        TotalWinsOld = TotalWins;
        TournamentWins = PlayerPrefs.GetInt("TournamentWins", 0);
        TournamentWinsOld = TournamentWins;
        // top stars
        TopMPH = PlayerPrefs.GetInt("TopMPH", 0);
        TopMPHOld = TopMPH;
        // 99.99 is the "no time yet" default, so any real ET is lower and triggers a save.
        LowET = PlayerPrefs.GetFloat("LowET", 99.99f);
        LowETOld = LowET;
        LicenseClass = PlayerPrefs.GetInt("LicenseClass", 0);
        LicenseClassOld = LicenseClass;
        // other
        SteeringAssist = PlayerPrefs.GetInt("SteeringAssist", 1);
    }
    
    void Update()
    {
        // On Android, holding Home, Escape or Menu quits the app at once and skips the rest of
        // this frame.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu)) { Application.Quit(); return; }
        }

        // The countdown stops once the value is no longer positive, so it can end just below zero.
        if (TimeCheck > 0f) { TimeCheck = TimeCheck - Time.deltaTime; }

        // leaving the strip: back to the garage
        if (UnloadingLevel) { UnloadingLevel = false; Application.LoadLevel("_Garage"); }
		
		// screen size
		if (Screen.width >= 2048) { ScreenWidth = 2048; }
		else if (Screen.width >= 1920) { ScreenWidth = 1920; }
		else if (Screen.width >= 1334) { ScreenWidth = 1334; }
		else if (Screen.width >= 1136) { ScreenWidth = 1136; }
		else { ScreenWidth = 1024; }
		
        // Sets a minimum dial-in of 5.4. In the Battle sub-screen, the minimum applies only when
        // character 3 of BattleSetup is not "0". Example: DialIn 5.0 in Battle with the default
        // setup, whose character 3 is "1", becomes 5.4.
        if (DialIn < 5.4f && GameSubScreen != "Battle") { DialIn = 5.4f; }
        if (DialIn < 5.4f && GameSubScreen == "Battle" && BattleSetup.Substring(3, 1) != "0") { DialIn = 5.4f; }

        if (Recording == true)
        {
            // Counts down only while Recording is true, with no lower limit here.
            RecordTime = RecordTime - Time.deltaTime;
        }

        if (Application.loadedLevelName == "_City")
        {
            // Runs only in the _City level. The timer wraps to zero after passing one second, for
            // example 0.98 plus 0.03 gives 1.01, which resets to 0.
            CityTimer = CityTimer + Time.deltaTime;
            if (CityTimer > 1.0f) { CityTimer = 0f; }
        }

        if (CalculateRounds == true)
        {
            // Shuffles in place: each position i swaps with a random position from i to the end.
            // Round1 stays a permutation of the same 25 names.
            int n = Round1.Length;
            for (int i = 0; i < n - 1; i++)
            {
                int j = UnityEngine.Random.Range(i, n);
                string temp = Round1[i];
                Round1[i] = Round1[j];
                Round1[j] = temp;
            }

            // Each pick takes one of two neighbouring shuffled slots, for example Random.Range(1,
            // 3) gives slot 1 or 2, so Round2 draws from slots 1 to 14. Slot 0 is never picked.
            Round2 = new string[7] { Round1[UnityEngine.Random.Range(1, 3)], Round1[UnityEngine.Random.Range(3, 5)], Round1[UnityEngine.Random.Range(5, 7)], Round1[UnityEngine.Random.Range(7, 9)], Round1[UnityEngine.Random.Range(9, 11)], Round1[UnityEngine.Random.Range(11, 13)], Round1[UnityEngine.Random.Range(13, 15)] };
            // The same pairing applied to Round2 slots 1 to 6, then to Round3 slots 1 and 2 for
            // the single final name.
            Round3 = new string[3] { Round2[UnityEngine.Random.Range(1, 3)], Round2[UnityEngine.Random.Range(3, 5)], Round2[UnityEngine.Random.Range(5, 7)] };
            Round4 = Round3[UnityEngine.Random.Range(1, 3)];
            // A one-shot flag: the draw happens in the frame it is set, then the flag is cleared
            // so the next frame keeps the result.
            CalculateRounds = false;
        }

        // save battle setup
        if (BattleSetup != BattleSetupOld)
        {
            // Saved whenever the string changes, on any screen.
            PlayerPrefs.SetString("BattleSetup", BattleSetup);
            BattleSetupOld = BattleSetup;
        }

		// total gold
        if (Memory.GoldCashTotal > Memory.GoldCashTotalOld)
        {
            // Saved only when the total grows. A lower value is neither saved nor copied into the
            // shadow, so the shadow keeps the higher value.
            PlayerPrefs.SetInt("GoldCashTotal", Memory.GoldCashTotal);
            Memory.GoldCashTotalOld = Memory.GoldCashTotal;
        }

		// money
        if (Memory.ModCash != Memory.ModCashOld)
        {
            // Written locally first. Then, if logged in, the value is sent to PlayFab under
            // "_ModCash". Both callbacks are empty, so the result and any error are dropped and
            // the value is not sent again.
            PlayerPrefs.SetInt("ModCash", Memory.ModCash);
            Memory.ModCashOld = Memory.ModCash;
			if (LoggedIn == 1)
			{
				var request = new UpdateUserDataRequest
				{
					Data = new Dictionary<string, string>{{"_ModCash", Memory.ModCash.ToString()}}
				};
				PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });	
			}
        }

		// gold
        if (Memory.GoldCash != Memory.GoldCashOld)
        {
            // Same pattern as ModCash, with the PlayFab key "_GoldCash".
            PlayerPrefs.SetInt("GoldCash", Memory.GoldCash);
            Memory.GoldCashOld = Memory.GoldCash;
			if (LoggedIn == 1)
			{
				var request = new UpdateUserDataRequest
				{
					Data = new Dictionary<string, string> { { "_GoldCash", Memory.GoldCash.ToString() } }
				};
				PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });
			}
        }

		// username
        if (Memory.UserName != UserNameOld)
        {
            // Stored only in PlayerPrefs. Unlike the currencies, there is no PlayFab write.
            PlayerPrefs.SetString("UserName", Memory.UserName);
            UserNameOld = Memory.UserName;
        }

        // fuel
        if (Memory.Fuel != Memory.FuelOld && Memory.Fuel != 1 && Memory.Fuel != 3 && Memory.Fuel != 5 && Memory.Fuel != 7)
        {
            PlayerPrefs.SetInt("Fuel", Memory.Fuel);
            Memory.FuelOld = Memory.Fuel;
        }
        else if (Memory.Fuel != Memory.FuelOld)
        {
            Memory.FuelOld = Memory.Fuel;
        }
		
		//
		// minimize volume when in garage
		//
        if (GameScreen == "GarageAllCars" || GameScreen == "GarageHotRod" || GameScreen == "GarageMuscle" || GameScreen == "GarageCompact" || GameScreen == "GarageModern" || GameScreen == "GarageTruck" || GameScreen == "GarageProMod")
        {
			if (audioSource != null)
			{
				if (audioSource.volume >= 0f) { audioSource.volume -= (Time.deltaTime / 2f); }
			}
        }
        else
        {
            if (audioSource != null)
            {
                if (audioSource.volume <= 1f) { audioSource.volume += (Time.deltaTime / 2f); }
            }
        }

		//
		// game screen
		//
        if (Memory.GameScreen != Memory.GameScreenOld && GameScreen != "Gold")
        {
            // Any screen change except to "Gold" clears the pop-up text and leaves full screen.
            // Because the shadow is not updated for Gold, leaving Gold for another screen still
            // counts as a change.
            MainMenu.PopUpText = string.Empty; Memory.GameScreenOld = Memory.GameScreen; Memory.FullScreen = false;
        }
		
		// camera
        if (Memory.CameraView != Memory.CameraViewOld)
        {
            // Camera choice is global and not stored per car.
            PlayerPrefs.SetInt("CameraView", Memory.CameraView);
            Memory.CameraViewOld = Memory.CameraView;
        }

		// default to garage screen if no saved car #
        if (!PlayerPrefs.HasKey("CarIndex") && Memory.GameScreen != "Gold" && Memory.GameScreen != "GarageHotRod" && Memory.GameScreen != "GarageMuscle" && Memory.GameScreen != "GarageCompact" && Memory.GameScreen != "GarageModern" && Memory.GameScreen != "GarageTruck" && Memory.GameScreen != "GarageProMod")
        {
            // Until a car index has been saved, every screen other than Gold and the garage
            // categories is replaced by the all-cars garage.
            Memory.GameScreen = "GarageAllCars";
        }

        // default to last race car
        if (CarIndex == 0 && Memory.GameScreen != "Gold" && Memory.GameScreen != "GarageAllCars" && Memory.GameScreen != "GarageHotRod" && Memory.GameScreen != "GarageMuscle" && Memory.GameScreen != "GarageCompact" && Memory.GameScreen != "GarageModern" && Memory.GameScreen != "GarageTruck" && Memory.GameScreen != "GarageProMod")
        {
            // CarIndexOld is not updated here. Example: CarIndex 0, CarIndexOld 0 and CarIndexLast
            // 1 give CarIndex 1, which differs from the shadow, so the car-change block below
            // saves car 1 in this frame unless the screen is Main.
            CarIndex = CarIndexLast;

	        // These reads, except VehicleID, pass no fallback, unlike Start. Missing keys give the
	        // PlayerPrefs defaults instead of keeping the current values.
	        VehicleDescription = PlayerPrefs.GetString("VehicleDescription" + CarIndex);
	        VehicleID = PlayerPrefs.GetString("VehicleID" + CarIndex, VehicleID);
	        VehicleIDOld = VehicleID;
			PaintID = PlayerPrefs.GetString("PaintID" + CarIndex);
        	PaintIDOld = PaintID;
	        Horsepower = PlayerPrefs.GetInt("Horsepower" + CarIndex);
	        PremiumWheels = PlayerPrefs.GetString("PremiumWheels" + CarIndex);
	        PowerAdder = PlayerPrefs.GetString("PowerAdder" + CarIndex);
	        Crate = PlayerPrefs.GetString("Crate" + CarIndex);
	        VehiclePartsInventory = PlayerPrefs.GetString("VehiclePartsInventory" + CarIndex);
            // Keeps any open on-screen keyboard showing the reloaded description.
            if (MainMenu.keyboard != null) { MainMenu.keyboard.text = VehicleDescription; }
        }

        //
        // garage screen
        //
		
        if (GameScreen.Contains("Garage")) { return; }
		
		// car #
        if (Memory.CarIndex != Memory.CarIndexOld && Memory.GameScreen != "Gold" && Memory.GameScreen != "Main" && Memory.GameScreen != "GarageAllCars" && Memory.GameScreen != "GarageHotRod" && Memory.GameScreen != "GarageMuscle" && Memory.GameScreen != "GarageCompact" && Memory.GameScreen != "GarageModern" && Memory.GameScreen != "GarageTruck" && Memory.GameScreen != "GarageProMod")
        {
            // Reached only when the screen name does not contain "Garage". When the car index
            // changes on any other screen except Gold or Main, this block saves every field of the
            // newly selected car under that car's index.
            PlayerPrefs.SetInt("CarIndex", Memory.CarIndex);
            Memory.CarIndexOld = Memory.CarIndex;
			
			// money
			PlayerPrefs.SetInt("ModCash", Memory.ModCash);
            Memory.ModCashOld = Memory.ModCash;
			
			// gold
			PlayerPrefs.SetInt("GoldCash", Memory.GoldCash);
            Memory.GoldCashOld = Memory.GoldCash;
			
			// description
            PlayerPrefs.SetString("VehicleDescription" + Memory.CarIndex, Memory.VehicleDescription);
            Memory.VehicleDescriptionOld = Memory.VehicleDescription;
			
			// vehicle id
            PlayerPrefs.SetString("VehicleID" + Memory.CarIndex, Memory.VehicleID);
            Memory.VehicleIDOld = Memory.VehicleID;
			
			// paint id
            PlayerPrefs.SetString("PaintID" + Memory.CarIndex, Memory.PaintID);
            Memory.PaintIDOld = Memory.PaintID;
			
			// horsepower
            PlayerPrefs.SetInt("Horsepower" + Memory.CarIndex, Memory.Horsepower);
            Memory.HorsepowerOld = Memory.Horsepower;
			
			// delay box
            PlayerPrefs.SetFloat("DelayBox" + Memory.CarIndex, Memory.DelayBox);
            Memory.DelayBoxOld = Memory.DelayBox;
			
			// dial in
            PlayerPrefs.SetFloat("DialIn" + Memory.CarIndex, Memory.DialIn);
            Memory.DialInOld = Memory.DialIn;
			
			// inventory
			if (VehiclePartsInventory.Length > 99)
			{
				if (VehicleID.Length > 99)
				{
					for (int i = 0; i <= 99; i++)
			        {
			            // Each character must be a decimal digit for Convert.ToInt32 to parse it.
			            if (System.Convert.ToInt32(VehiclePartsInventory.Substring(i, 1)) < System.Convert.ToInt32(VehicleID.Substring(i, 1)))
			            {
			                VehiclePartsInventory = VehiclePartsInventory.Substring(0, i) + VehicleID.Substring(i, 1) + VehiclePartsInventory.Substring(i + 1, VehiclePartsInventory.Length - i - 1);
			            }
			        }
				}
			}
			
            PlayerPrefs.SetString("VehiclePartsInventory" + Memory.CarIndex, Memory.VehiclePartsInventory);

            // premium wheels, power adder, crate motor
            PlayerPrefs.SetString("PremiumWheels" + Memory.CarIndex, Memory.PremiumWheels);
            PlayerPrefs.SetString("PowerAdder" + Memory.CarIndex, Memory.PowerAdder);
            PlayerPrefs.SetString("Crate" + Memory.CarIndex, Memory.Crate);

            // Raised only after the car's data has been written.
            Vehicle.RebuildCar = true;

            if (LoggedIn == 1)
            {
                var request = new UpdateUserDataRequest
                {
                    Data = new Dictionary<string, string>{{ "VehicleID" + Memory.CarIndex, Memory.VehicleID }, { "PaintID" + Memory.CarIndex, Memory.PaintID }, { "VehicleDescription" + Memory.CarIndex, Memory.VehicleDescription }, { "PremiumWheels" + Memory.CarIndex, Memory.PremiumWheels }, { "PowerAdder" + Memory.CarIndex, Memory.PowerAdder }, { "Crate" + Memory.CarIndex, Memory.Crate }, { "Horsepower" + Memory.CarIndex, Memory.Horsepower.ToString("0000") }, { "VehiclePartsInventory" + Memory.CarIndex, Memory.VehiclePartsInventory }, { "_ModCash", Memory.ModCash.ToString() }, { "_GoldCash", Memory.GoldCash.ToString() } }
                };
                PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });
            }
        }

		// money
        if (Memory.ModCash != Memory.ModCashOld)
        {
            PlayerPrefs.SetInt("ModCash", Memory.ModCash);
            Memory.ModCashOld = Memory.ModCash;
            if (LoggedIn == 1)
            {
                var request = new UpdateUserDataRequest
                {
                    Data = new Dictionary<string, string>{{ "_ModCash", Memory.ModCash.ToString() }}
                };
                PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });
            }
        }

		// gold
        if (Memory.GoldCash != Memory.GoldCashOld)
        {
            PlayerPrefs.SetInt("GoldCash", Memory.GoldCash);
            Memory.GoldCashOld = Memory.GoldCash;
			if (LoggedIn == 1)
			{
				var request = new UpdateUserDataRequest
				{
					Data = new Dictionary<string, string> { { "_GoldCash", Memory.GoldCash.ToString() } }
				};
				PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });
			}
        }

		// horsepower
        if (Memory.Horsepower != Memory.HorsepowerOld && GameScreen.Contains("Engine"))
        {
            // Horsepower changes are saved here only on screens whose name contains "Engine". On
            // other screens they wait for the description, VehicleID or car-change saves.
            PlayerPrefs.SetInt("Horsepower" + Memory.CarIndex, Memory.Horsepower);
            Memory.HorsepowerOld = Memory.Horsepower;
            if (LoggedIn == 1)
            {
                var request = new UpdateUserDataRequest
                {
                    Data = new Dictionary<string, string>{{ "Horsepower" + Memory.CarIndex, Memory.Horsepower.ToString("0000") }}
                };
                PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });
            }
        }
		
		// description
        if (Memory.VehicleDescription != Memory.VehicleDescriptionOld && GameScreen != "Main" && GameScreen != "GarageAllCars" && GameScreen != "GarageHotRod" && GameScreen != "GarageMuscle" && GameScreen != "GarageCompact" && GameScreen != "GarageModern" && GameScreen != "GarageTruck" && GameScreen != "GarageProMod")
        {
            // The counter grows only while the description differs from its shadow and is cleared
            // after a save. It is not cleared if the text goes back to the saved value.
            VehicleDescriptionCount = VehicleDescriptionCount + Time.deltaTime;
            if (VehicleDescriptionCount > 2f)
            {
                VehicleDescriptionCount = 0f;
                // Horsepower is saved along with the description, so a power change made off the
                // engine screens is stored here.
                PlayerPrefs.SetString("VehicleDescription" + Memory.CarIndex, Memory.VehicleDescription);
                Memory.VehicleDescriptionOld = Memory.VehicleDescription;
                PlayerPrefs.SetInt("Horsepower" + Memory.CarIndex, Memory.Horsepower);
                Memory.HorsepowerOld = Memory.Horsepower;
                if (LoggedIn == 1)
                {
                    var request = new UpdateUserDataRequest
                    {
                        Data = new Dictionary<string, string>{{ "VehicleDescription" + Memory.CarIndex, Memory.VehicleDescription }, { "Horsepower" + Memory.CarIndex, Memory.Horsepower.ToString("0000") }}
                    };
                    PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });
                }
            }
        }

		// vehicle id
        if (Memory.VehicleID != Memory.VehicleIDOld && GameScreen != "Main" && GameScreen != "GarageAllCars" && GameScreen != "GarageHotRod" && GameScreen != "GarageMuscle" && GameScreen != "GarageCompact" && GameScreen != "GarageModern" && GameScreen != "GarageTruck" && GameScreen != "GarageProMod")
        {
            // VehicleID is always saved and its shadow updated before the level check.
            PlayerPrefs.SetString("VehicleID" + Memory.CarIndex, Memory.VehicleID);
            Memory.VehicleIDOld = Memory.VehicleID;
            // In the _City, _Track or _Rockingham levels this returns from Update. The rest of the
            // car record and every later check (paint, plate, delay box, dial-in, wins, records,
            // licence) wait until the next frame.
            if (Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham") { return; }
            PlayerPrefs.SetString("PaintID" + Memory.CarIndex, Memory.PaintID);
            Memory.PaintIDOld = Memory.PaintID;
            PlayerPrefs.SetString("PremiumWheels" + Memory.CarIndex, Memory.PremiumWheels);
            PlayerPrefs.SetString("PowerAdder" + Memory.CarIndex, Memory.PowerAdder);
            PlayerPrefs.SetString("Crate" + Memory.CarIndex, Memory.Crate);
            PlayerPrefs.SetInt("Horsepower" + Memory.CarIndex, Memory.Horsepower);
            Memory.HorsepowerOld = Memory.Horsepower;
            Vehicle.RebuildCar = true;
            // Same digit-by-digit merge as in the car-change block, but without the length check.
            // It reads digits 0 to 99 of both strings.
            for (int j = 0; j <= 99; j++)
            {
                if (System.Convert.ToInt32(VehiclePartsInventory.Substring(j, 1)) < System.Convert.ToInt32(VehicleID.Substring(j, 1)))
                {
                    VehiclePartsInventory = VehiclePartsInventory.Substring(0, j) + VehicleID.Substring(j, 1) + VehiclePartsInventory.Substring(j + 1, VehiclePartsInventory.Length - j - 1);
                }
            }
            // The inventory is saved after the merge, so the stored value includes the raised
            // digits.
            PlayerPrefs.SetString("VehiclePartsInventory" + Memory.CarIndex, Memory.VehiclePartsInventory);
            if (LoggedIn == 1)
            {
                var request = new UpdateUserDataRequest
                {
                    Data = new Dictionary<string, string>{{ "VehicleID" + Memory.CarIndex, Memory.VehicleID }, { "PaintID" + Memory.CarIndex, Memory.PaintID }, { "VehicleDescription" + Memory.CarIndex, Memory.VehicleDescription }, { "PremiumWheels" + Memory.CarIndex, Memory.PremiumWheels }, { "PowerAdder" + Memory.CarIndex, Memory.PowerAdder }, { "Crate" + Memory.CarIndex, Memory.Crate }, { "Horsepower" + Memory.CarIndex, Memory.Horsepower.ToString("0000") }, { "VehiclePartsInventory" + Memory.CarIndex, Memory.VehiclePartsInventory }}
                };
                PlayFabClientAPI.UpdateUserData(request, (result) => { }, (error) => { });
            }
        }
		// paint id
        if (Memory.PaintID != Memory.PaintIDOld && GameScreen != "Main" && GameScreen != "GarageAllCars" && GameScreen != "GarageHotRod" && GameScreen != "GarageMuscle" && GameScreen != "GarageCompact" && GameScreen != "GarageModern" && GameScreen != "GarageTruck" && GameScreen != "GarageProMod")
        {
            // Saved only in PlayerPrefs here. PaintID reaches PlayFab only with the full
            // car-record requests.
            PlayerPrefs.SetString("PaintID" + Memory.CarIndex, Memory.PaintID);
            Memory.PaintIDOld = Memory.PaintID;
        }
		// plate
        if (Memory.PlateID != Memory.PlateIDOld && Memory.CarIndex > 0 && GameScreen != "Main" && GameScreen != "GarageAllCars" && GameScreen != "GarageHotRod" && GameScreen != "GarageMuscle" && GameScreen != "GarageCompact" && GameScreen != "GarageModern" && GameScreen != "GarageTruck" && GameScreen != "GarageProMod")
        {
            // Never saved for car index 0, and only on screens other than Main and the garage
            // categories.
            PlayerPrefs.SetString("PlateID" + Memory.CarIndex, Memory.PlateID);
            Memory.PlateIDOld = Memory.PlateID;
        }
		// delay box
        if (Memory.DelayBox != Memory.DelayBoxOld)
        {
            // The key uses the current CarIndex, so the delay box is saved to whichever car is
            // selected at the time it changes.
            PlayerPrefs.SetFloat("DelayBox" + Memory.CarIndex, Memory.DelayBox);
            Memory.DelayBoxOld = Memory.DelayBox;
        }
		// dial in
        if (Memory.DialIn != Memory.DialInOld)
        {
            // Keyed per car like the delay box. The Update clamp has already raised it to 5.4
            // where the clamp applies.
            PlayerPrefs.SetFloat("DialIn" + Memory.CarIndex, Memory.DialIn);
            Memory.DialInOld = Memory.DialIn;
        }
		// total wins
        if (Memory.TotalWins != Memory.TotalWinsOld)
        {
            // Win counts are saved on any change, up or down.
            PlayerPrefs.SetInt("TotalWins", Memory.TotalWins);
            Memory.TotalWinsOld = Memory.TotalWins;
        }
		// tournament wins
        if (Memory.TournamentWins != Memory.TournamentWinsOld)
        {
            PlayerPrefs.SetInt("TournamentWins", Memory.TournamentWins);
            Memory.TournamentWinsOld = Memory.TournamentWins;
        }
		// top mph
        if (Memory.TopMPH > Memory.TopMPHOld)
        {
            // Saved only when the value rises. A value above 350 is replaced by 99 before saving,
            // and that lower value becomes the new shadow.
            if (Memory.TopMPH > 350) { Memory.TopMPH = 99; }
            PlayerPrefs.SetInt("TopMPH", Memory.TopMPH);
            Memory.TopMPHOld = Memory.TopMPH;
        }
		// low et
        if (Memory.LowET < Memory.LowETOld || Memory.LowET < 5.5f)
        {
            // A value under 5.5 is replaced by 9.99 and saved, even when 9.99 is higher than the
            // previous best. Example: LowET 5.2 with LowETOld 7.1 saves 9.99, and 9.99 becomes the
            // shadow.
            if (Memory.LowET < 5.5f) { Memory.LowET = 9.99f; }
            PlayerPrefs.SetFloat("LowET", Memory.LowET);
            Memory.LowETOld = Memory.LowET;
        }
		// license class
        if (Memory.LicenseClass != Memory.LicenseClassOld)
        {
            // The licence class is saved on any change, with no range check here.
            PlayerPrefs.SetInt("LicenseClass", Memory.LicenseClass);
            Memory.LicenseClassOld = Memory.LicenseClass;
        }
    }
}
