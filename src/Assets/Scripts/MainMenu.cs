/*
 * Draws the garage menus with Unity's immediate-mode GUI and switches between screens by the
 * string in Memory.GameScreen. On each GUI event OnGUI loads the skin if it is missing and draws
 * the header. It then draws whatever matches the current screen: the first-car hand-over, the
 * pop-up, race mode selection, the time slip, or the nested part menus with their Back button.
 * Button clicks either change GameScreen or load a race scene. State is shared through static
 * fields on Memory and Header, and per-car data goes to PlayerPrefs under keys ending in the
 * garage slot number. Awake and OnDestroy add and remove the same ReplayKit handlers, and Update
 * turns touch drags into a scroll amount and maps Android's back key to the main screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Xml.Serialization;
using PlayFab;
using PlayFab.ClientModels;

public partial class MainMenu : MonoBehaviour {
	/// <summary>
	/// Stays null until OnGUI's first pass loads it; that pass draws nothing.
	/// </summary>
	private GUISkin gSkin;

	// shop prices
	private int CashPrice;
	private int GoldPrice;

	private Vector2 scrollPosition = Vector2.zero;
	private Vector2 touchDeltaPosition = Vector2.zero;
	/// <summary>
	/// Set by Update from the latest vertical drag of the first touch and kept unchanged until the
	/// next drag.
	/// </summary>
	private float TouchScroll;
	private int k;
	private int kmax;
	private int ScrollHeight;

	public static bool GarageFull;
	private float HaveCarsCount = 5f;
	private bool HaveCars;
	private int SalePrice;

	public static TouchScreenKeyboard keyboard;
	private string VehicleID = "00";
	private float VehicleDescriptionCount;

	void Awake()
	{
		// Awake subscribes five handlers to static ReplayKit events, and OnDestroy removes the
		// same five. Without that pairing, the static events would keep pointing at a destroyed
		// menu.
		Memory.LoadingText = string.Empty;
		ISN_ReplayKit.ActionRecordStarted += HandleActionRecordStarted;
		ISN_ReplayKit.ActionRecordStoped += HandleActionRecordStoped;
		ISN_ReplayKit.ActionRecordInterrupted += HandleActionRecordInterrupted;
		ISN_ReplayKit.ActionShareDialogFinished += HandleActionShareDialogFinished;
		ISN_ReplayKit.ActionRecorderDidChangeAvailability += HandleActionRecorderDidChangeAvailability;

	}
	void OnDestroy() 
	{
		ISN_ReplayKit.ActionRecordStarted -= HandleActionRecordStarted;
		ISN_ReplayKit.ActionRecordStoped -= HandleActionRecordStoped;
		ISN_ReplayKit.ActionRecordInterrupted -= HandleActionRecordInterrupted;
		ISN_ReplayKit.ActionShareDialogFinished -= HandleActionShareDialogFinished;
		ISN_ReplayKit.ActionRecorderDidChangeAvailability -= HandleActionRecorderDidChangeAvailability;
	}

	void Start()
	{
		AudioListener.pause = false;

	}

	void OnGUI()
	{
		if (gSkin == null)
		{
			// The resource name is "GUI_Main" followed by Memory.ScreenWidth, the same suffix the
			// time slip styles use. If the load fails, gSkin stays null, so every call loads again
			// and returns without drawing.
			gSkin = Resources.Load("GUI_Main" + Memory.ScreenWidth) as GUISkin;
			return;
		}
		GUI.skin = gSkin;
		GUI.depth = 2;

		// the balance on every garage screen
		GUI.Label(new Rect(0.01f * Screen.width, 0f, 0.3f * Screen.width, 0.044f * Screen.height), Memory.UserName, "Text");
		GUI.Label(new Rect(0.55f * Screen.width, 0f, 0.2f * Screen.width, 0.044f * Screen.height), "$" + Memory.ModCash + " Cash", "CashLabel");
		GUI.Label(new Rect(0.78f * Screen.width, 0f, 0.2f * Screen.width, 0.044f * Screen.height), "$" + Memory.GoldCash + " Gold", "GoldLabel");

		// a new player takes the car Intro gave into garage slot 1
		if (Memory.GameScreen == "GarageAllCars")
		{
			GUI.Label(new Rect(0.1f * Screen.width, 0.1f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height), "Your First Car", "MainTitle");
			GUI.Label(new Rect(0.1f * Screen.width, 0.3f * Screen.height, 0.8f * Screen.width, 0.08f * Screen.height), Memory.VehicleDescription != string.Empty ? Memory.VehicleDescription : "Plate " + Memory.PlateID, "PartsText");
			GUI.Label(new Rect(0.1f * Screen.width, 0.4f * Screen.height, 0.8f * Screen.width, 0.08f * Screen.height), Memory.Horsepower + " HP", "PartsText");
			if (GUI.Button(new Rect(0.35f * Screen.width, 0.6f * Screen.height, 0.3f * Screen.width, 0.1f * Screen.height), "Take It To The Garage", "PartsButton"))
			{
				// The car is saved as slot 1. Each PlayerPrefs key is the field name plus the slot
				// number, so slot 1's ID is stored under "VehicleID1".
				Memory.CarIndex = 1;
				Memory.CarIndexOld = Memory.CarIndex;
				PlayerPrefs.SetInt("CarIndex", Memory.CarIndex);
				PlayerPrefs.SetString("VehicleDescription" + Memory.CarIndex, Memory.VehicleDescription);
				PlayerPrefs.SetString("VehicleID" + Memory.CarIndex, Memory.VehicleID);
				PlayerPrefs.SetString("PaintID" + Memory.CarIndex, Memory.PaintID);
				PlayerPrefs.SetString("PlateID" + Memory.CarIndex, Memory.PlateID);
				PlayerPrefs.SetInt("Horsepower" + Memory.CarIndex, Memory.Horsepower);
				PlayerPrefs.SetFloat("DelayBox" + Memory.CarIndex, Memory.DelayBox);
				PlayerPrefs.SetFloat("DialIn" + Memory.CarIndex, Memory.DialIn);
				PlayerPrefs.SetString("PremiumWheels" + Memory.CarIndex, Memory.PremiumWheels);
				PlayerPrefs.SetString("PowerAdder" + Memory.CarIndex, Memory.PowerAdder);
				PlayerPrefs.SetString("Crate" + Memory.CarIndex, Memory.Crate);
				// the parts the car came with are owned
				for (int i = 0; i <= 99; i++)
				{
					// Merges digit by digit, keeping the higher of the inventory digit and the
					// car's digit. For example, inventory 2 against car 3 becomes 3, while
					// inventory 5 against car 3 stays 5. Both strings need at least 100
					// characters, all of them digits in the first 100, or Substring or Convert
					// throws.
					if (System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(i, 1)) < System.Convert.ToInt32(Memory.VehicleID.Substring(i, 1)))
					{
						Memory.VehiclePartsInventory = Memory.VehiclePartsInventory.Substring(0, i) + Memory.VehicleID.Substring(i, 1) + Memory.VehiclePartsInventory.Substring(i + 1);
					}
				}
				PlayerPrefs.SetString("VehiclePartsInventory" + Memory.CarIndex, Memory.VehiclePartsInventory);
				Memory.GameScreen = "Main";
			}
			// Returning here keeps the pop-up and the menu bar off this screen until the player
			// takes the car.
			return;
		}

		// the pop-up
		if (MainMenu.PopUpText != string.Empty)
		{
			// There is no return after the pop-up, so the current screen still draws beneath it.
			GUI.Label(new Rect(0.25f * Screen.width, 0.3f * Screen.height, 0.5f * Screen.width, 0.25f * Screen.height), MainMenu.PopUpText, "PopUp");
			if (GUI.Button(new Rect(0.425f * Screen.width, 0.56f * Screen.height, 0.15f * Screen.width, 0.08f * Screen.height), "OK", "PartsButton"))
			{
				MainMenu.PopUpText = string.Empty;
			}
		}

		// the race menu: the strip, and one button a race mode
		if (Memory.GameScreen == "RaceMenu")
		{
			if (GUI.Button(new Rect(0.3f * Screen.width, 0.07f * Screen.height, 0.18f * Screen.width, 0.08f * Screen.height), "Drag Strip", Memory.Track ? "OptionOn" : "OptionOff"))
			{
				Memory.Track = true;
				Memory.City = false;
			}
			if (GUI.Button(new Rect(0.52f * Screen.width, 0.07f * Screen.height, 0.18f * Screen.width, 0.08f * Screen.height), "City Street", Memory.City ? "OptionOn" : "OptionOff"))
			{
				Memory.Track = false;
				Memory.City = true;
			}
			// modes and modeNames are parallel arrays, so an entry added to one needs its partner
			// at the same index in the other.
			string[] modes = { "TandT", "License", "Computer", "Bracket", "ProBracket", "Index", "HeadsUp", "ProHeadsUp", "Battle", "QuickTournament", "StreetTournament", "ProTournament", "SuperProTournament", "RadialTournament", "OutlawTournament" };
			string[] modeNames = { "Test And Tune", "License", "Computer", "Bracket", "Pro Bracket", "Index", "Heads Up", "Pro Heads Up", "Battle", "Quick Tournament", "Street Tournament", "Pro Tournament", "Super Pro Tournament", "Radial Tournament", "Outlaw Tournament" };
			for (int i = 0; i < modes.Length; i++)
			{
				// Lays the buttons out in three columns. Index i goes to column i % 3 and row i /
				// 3, so i = 7 lands at 0.36 of the width and 0.44 of the height. The 15 modes fill
				// five rows.
				if (GUI.Button(new Rect((0.05f + 0.31f * (i % 3)) * Screen.width, (0.18f + 0.13f * (i / 3)) * Screen.height, 0.28f * Screen.width, 0.11f * Screen.height), modeNames[i], "PartsButton"))
				{
					Memory.GameSubScreen = modes[i];
					Memory.Lane = "Left";
					// Before a race the player always takes the left lane as host, whichever mode
					// is chosen.
					Memory.IsHost = true;
					// the dial-in modes set the dials again on the strip
					Memory.DialLeft = 0f;
					Memory.DialRight = 0f;
					if (modes[i].Contains("Tournament"))
					{
						Memory.RoundNumber = 1;
						Memory.CalculateRounds = true;
						// the tournament's class, for Dashboard's purses: Quick 1 to Outlaw 6
						Header.ClassIndex = i - 8;
					}
					// a battle's wager is staked on entering (refunded by the strip where no race is run)
					if (modes[i] == "Battle")
					{
						// The stake is read from characters 9 to 12 of Memory.BattleSetup. If
						// those four characters are 0250, 250 is taken from ModCash. The string
						// must be at least 13 characters long and those characters must parse as
						// an int, or this throws.
						Memory.ModCash -= int.Parse(Memory.BattleSetup.Substring(9, 4));
					}
					// the computer races the player's own car
					Memory.CompetitorVehicleID = modes[i] == "Computer" || modes[i].Contains("Tournament") ? Memory.VehicleID : string.Empty;
					// The scene is chosen by the City flag alone, so the strip loads whenever City
					// is false.
					Application.LoadLevel(Memory.City ? "_City" : "_Track");
				}
			}
		}

		// the time slip of both lanes
		if (Memory.GameScreen == "TimeTicket")
		{
			string[] rows = { "Reaction", "60 Ft", "1/8 ET", "1/8 MPH", "ET", "MPH", "Dial In" };
			// Parallel to rows. Indices 3 and 5 are the two MPH rows and print with two decimals,
			// so 142.5 shows as 142.50. The other rows print with three, so 10.5 shows as 10.500.
			float[] left = { Memory.ReactionLeft, Memory.SixtyFootLeftTime, Memory.ETLeftEight, Memory.MPHLeftEight, Memory.ETLeft, Memory.MPHLeft, Memory.DialLeft };
			float[] right = { Memory.ReactionRight, Memory.SixtyFootRightTime, Memory.ETRightEight, Memory.MPHRightEight, Memory.ETRight, Memory.MPHRight, Memory.DialRight };
			GUI.Label(new Rect(0.05f * Screen.width, 0.07f * Screen.height, 0.4f * Screen.width, 0.06f * Screen.height), "Left Lane", "TimeSlipTextCent" + Memory.ScreenWidth);
			GUI.Label(new Rect(0.55f * Screen.width, 0.07f * Screen.height, 0.4f * Screen.width, 0.06f * Screen.height), "Right Lane", "TimeSlipTextCent" + Memory.ScreenWidth);
			for (int i = 0; i < rows.Length; i++)
			{
				GUI.Label(new Rect(0.05f * Screen.width, (0.14f + 0.06f * i) * Screen.height, 0.2f * Screen.width, 0.06f * Screen.height), rows[i], "TimeSlipText" + Memory.ScreenWidth);
				GUI.Label(new Rect(0.25f * Screen.width, (0.14f + 0.06f * i) * Screen.height, 0.2f * Screen.width, 0.06f * Screen.height), left[i].ToString(i == 3 || i == 5 ? "0.00" : "0.000"), "TimeSlipText" + Memory.ScreenWidth);
				GUI.Label(new Rect(0.55f * Screen.width, (0.14f + 0.06f * i) * Screen.height, 0.2f * Screen.width, 0.06f * Screen.height), rows[i], "TimeSlipText" + Memory.ScreenWidth);
				GUI.Label(new Rect(0.75f * Screen.width, (0.14f + 0.06f * i) * Screen.height, 0.2f * Screen.width, 0.06f * Screen.height), right[i].ToString(i == 3 || i == 5 ? "0.00" : "0.000"), "TimeSlipText" + Memory.ScreenWidth);
			}
			GUI.Label(new Rect(0.05f * Screen.width, 0.58f * Screen.height, 0.9f * Screen.width, 0.06f * Screen.height), Memory.WinnerText, "TimeSlipTextCent" + Memory.ScreenWidth);
			GUI.Label(new Rect(0.05f * Screen.width, 0.64f * Screen.height, 0.9f * Screen.width, 0.2f * Screen.height), Memory.AnalysisText, "TimeTicketAnalysis" + Memory.ScreenWidth);
			if (GUI.Button(new Rect(0.8f * Screen.width, 0.86f * Screen.height, 0.18f * Screen.width, 0.1f * Screen.height), "Continue", "PartsButton"))
			{
				// a tournament goes on to the next round while the player wins (Dashboard has advanced RoundNumber)
				if (Memory.GameSubScreen.Contains("Tournament") && Memory.RoundNumber < 5 && Memory.Winner == Memory.Lane)
				{
					Application.LoadLevel(Memory.City ? "_City" : "_Track");
				}
				else
				{
					Memory.GameScreen = "RaceMenu";
				}
			}
		}

		// the menus: each screen's buttons, and Back to the screen above it
		string[] screens = { };
		string[] names = { };
		string back = "Main";
		if (Memory.GameScreen == "Main")
		{
			// Main gets its own wider bar and returns before the shared loop, so it has no Back
			// button.
			screens = new string[] { "EngineMenu1", "TuneMenu", "ChassisMenu", "PaintMenu", "Gold", "Profile", "RaceMenu" };
			names = new string[] { "Engine", "Tune", "Chassis", "Body", "Gold", "Profile", "Race" };
			for (int i = 0; i < screens.Length; i++)
			{
				if (GUI.Button(new Rect((0.01f + 0.14f * i) * Screen.width, 0.86f * Screen.height, 0.13f * Screen.width, 0.1f * Screen.height), names[i], "PartsButton"))
				{
					Memory.GameScreen = screens[i];
				}
			}
			return;
		}
		else if (Memory.GameScreen == "EngineMenu1")
		{
			// The exact menu names must be tested before the StartsWith checks. "EngineMenu1" and
			// "TuneMenu" also match the Engine and Tune prefixes and would lose their buttons
			// otherwise.
			screens = new string[] { "EngineCrate", "EngineBlock", "EngineHeads", "EngineInternal", "EngineIntake", "EngineIgnition", "EngineExhaust", "EngineBoost", "EngineMenu2" };
			names = new string[] { "Crate", "Block", "Heads", "Internal", "Intake", "Ignition", "Exhaust", "Boost", "Page 2" };
		}
		else if (Memory.GameScreen == "TuneMenu")
		{
			screens = new string[] { "TuneTiming", "TuneControl", "TuneFuel", "TuneShocks", "TuneGearing", "TuneTune" };
			names = new string[] { "Timing", "Control", "Fuel", "Shocks", "Gearing", "Tune" };
		}
		else if (Memory.GameScreen == "ChassisMenu")
		{
			screens = new string[] { "ChassisCage", "ChassisSuspension", "ChassisBars", "ChassisBrakes", "ChassisTires", "ChassisTrans" };
			names = new string[] { "Cage", "Suspension", "Bars", "Brakes", "Tires", "Trans" };
		}
		else if (Memory.GameScreen == "PaintMenu")
		{
			// custom paint already bought (VehicleID digit 35 is 3 or 4): spray and graphics, else the basic screens and the purchases
			if (Memory.VehicleID.Substring(35, 1) == "3" || Memory.VehicleID.Substring(35, 1) == "4")
			{
				screens = new string[] { "PaintHood", "PaintWing", "PaintBody", "PaintWeight", "PaintSprayBody", "PaintGraphics" };
				names = new string[] { "Hood", "Wing", "Ride Height", "Weight", "Paint", "Graphics" };
			}
			else
			{
				screens = new string[] { "PaintHood", "PaintWing", "PaintBody", "PaintWeight", "PaintSprayBodyBasic", "PaintGraphicsBasic", "PaintPurchasePaint", "PaintPurchaseGraphics" };
				names = new string[] { "Hood", "Wing", "Ride Height", "Weight", "Paint", "Graphics", "Buy Paint", "Buy Graphics" };
			}
		}
		else if (Memory.GameScreen.StartsWith("Engine")) { back = "EngineMenu1"; }
		else if (Memory.GameScreen.StartsWith("Tune")) { back = "TuneMenu"; }
		else if (Memory.GameScreen.StartsWith("Chassis")) { back = "ChassisMenu"; }
		else if (Memory.GameScreen.StartsWith("Paint")) { back = "PaintMenu"; }

		for (int i = 0; i < screens.Length; i++)
		{
			// The buttons step 0.089 of the width from 0.11. The ninth button, i = 8, ends at
			// 0.907, so nine is the most that fit.
			if (GUI.Button(new Rect((0.11f + 0.089f * i) * Screen.width, 0.86f * Screen.height, 0.085f * Screen.width, 0.1f * Screen.height), names[i], "PartsButtonSmall"))
			{
				Memory.GameScreen = screens[i];
				// Each part screen opens at its first part.
				Memory.PartIndex = 1;
			}
		}
		if (GUI.Button(new Rect(0.01f * Screen.width, 0.86f * Screen.height, 0.09f * Screen.width, 0.1f * Screen.height), "Back", "Back"))
		{
			Memory.GameScreen = back;
			// Leaving a screen clears the sub-screen so no mode carries over.
			Memory.GameSubScreen = string.Empty;
		}
	}

	void Update ()
	{
		if (Input.touchCount > 0) { 
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				// The drag is scaled to screen width against a 1200-pixel base. On a
				// 1200-pixel-wide screen, a 10-pixel drag gives 2.
				TouchScroll = Screen.width/1200f*touchDeltaPosition.y/5f;
			}
		}

		// On Android the hardware back button arrives as KeyCode.Escape. Here it resets the menu,
		// recording and replay flags, and leaves the Photon room.
		if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Memory.GameScreen = "Main";
			Memory.GameSubScreen = string.Empty;
			Memory.Record = false;
			Memory.Replay = false;
			Memory.LoadingText = string.Empty;
			PhotonNetwork.LeaveRoom ();
		}
	}
}
