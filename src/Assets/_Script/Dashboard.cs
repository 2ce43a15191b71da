/*
 * Draws the in-race driver HUD with Unity's immediate-mode GUI and, from its Back buttons, ends
 * the race and pays out round money. OnGUI runs top to bottom on every GUI event: three early-exit
 * screens for a non-host who is still loading or whose race has gone, then the opponent banner,
 * rear tire pressure panel, launch warning, gauges, pedal and shifter indicators, and finally the
 * exit button with its payout. State is shared through the static Memory, TimingSystem,
 * DriverInput and Header classes and the Vehicle component. Tire pressure is read from two digits
 * of Memory.VehicleID in Awake and written back there whenever it changes.
 */
using UnityEngine;

/// <summary>
/// Lives on the player's car: transform and Rigidbody give its position and speed, while the
/// Vehicle field supplies engine, gear and input state for the gauges.
/// </summary>
public class Dashboard : MonoBehaviour
{
	/// <summary>
	/// Loaded on the first OnGUI call rather than in Awake or Start; while it is null nothing is
	/// drawn.
	/// </summary>
	private GUISkin gSkin;
	/// <summary>
	/// Rear tire pressure in the panel's internal units, held between about 0 and 9.5 by the +/-
	/// controls.
	/// </summary>
	private float TirePressure = 8.0f;
	/// <summary>
	/// Last value written into Memory.VehicleID; OnGUI compares against it so the string is only
	/// rebuilt when the pressure actually moved.
	/// </summary>
	private float TirePressureOld = 8.0f;
	/// <summary>
	/// Smoothed angle source for the boost needle on cars whose digit at index 95 of VehicleID is 3
	/// to 6; eased toward the target each call, never jumped.
	/// </summary>
	private float BoostNeedle;
	/// <summary>
	/// Rebuilt before each gauge group because the tire and tachometer clusters rotate about
	/// different centres.
	/// </summary>
	private Vector2 pivotPoint;
	/// <summary>
	/// Seconds the "Vs" banner has been shown; the banner hides once it reaches 6.
	/// </summary>
	private float PopupTimer;
	
	public GameObject Vehicle;
	
	void Start()
	{
		// Start runs after Awake, so the VehicleID parse there still happens even when this
		// component is then destroyed for a replay.
		PopupTimer = 0.0f;
		if(Memory.Replay == true)
		{
			// Destroy takes effect at the end of the frame, which is why OnGUI also checks Replay.
			Destroy(this);
		}
	}
	
	void Awake()
	{
		// The two characters at index 48 of VehicleID hold the pressure times ten, so "75" becomes
		// 7.5. Throws if the string is shorter than 50 characters or those two characters are not
		// a number.
		TirePressure = (float.Parse(Memory.VehicleID.Substring(48,2))/10.0f);
		TirePressureOld = TirePressure;
	}
	
	/// <summary>
	/// Every branch that draws a full-screen message returns early, so the order of the first three
	/// blocks decides which one wins. Each RotateAroundPivot call changes GUI.matrix for everything
	/// drawn after it, so every rotation below is paired with an equal and opposite one once its
	/// widget has been drawn.
	/// </summary>
	void OnGUI()
	{
		if(Memory.Replay == true)
		{
			return;
		}
		
		if (gSkin == null)
		{
			// If the resource is missing this stays null and the load is retried on every call,
			// with nothing drawn.
			gSkin = Resources.Load("GUI_Dashboard") as GUISkin;
			return;
		}
		
		GUI.skin = gSkin;
		GUI.depth = 0;
		
		// Loading screen for a non-host with no competitor yet. It is shown while TimeCheck is
		// above 2; the next block takes over once TimeCheck is above 0 but no longer above 2.
		if(Memory.IsHost == false && Memory.LoadingText != "" && Memory.TimeCheck > 2.0f && Memory.CompetitorVehicleID == "")
		{
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "","Checkered");
			GUI.Label (new Rect(0.2f*Screen.width,0.33f*Screen.height,0.5f*Screen.width,0.05f*Screen.height), "Loading...", "TimeTicketAnalysis" + Memory.ScreenWidth);
			GUI.Label (new Rect(0.1f*Screen.width,0.41f*Screen.height,0.4f*Screen.width,0.18f*Screen.height), "", "VsBanner");
			// The negative width makes this rect run leftward from 0.9 to 0.5 of the screen,
			// mirroring the left banner.
			GUI.Label (new Rect(0.9f*Screen.width,0.41f*Screen.height,-0.4f*Screen.width,0.18f*Screen.height), "", "VsBanner");
			GUI.Label (new Rect(0.003f*Screen.width,0.433f*Screen.height,Screen.width,0.14f*Screen.height), Memory.LoadingText, "VsTextShadow" + Memory.ScreenWidth);
			GUI.Label (new Rect(0*Screen.width,0.427f*Screen.height,Screen.width,0.14f*Screen.height), Memory.LoadingText, "VsText" + Memory.ScreenWidth);
			// Square button in the top-right corner: side is Screen.height/5 in integer division
			// (1080 gives 216), with a 1% width margin from the right edge.
			if(GUI.Button(new Rect(Screen.width-Screen.height/5-0.01f*Screen.width,0.01f*Screen.height,Screen.height/5,Screen.height/5),"","Back"))
			{
				Memory.Record = false;
				Memory.Replay = false;
				Memory.LoadingText = "";
				Memory.TimeCheck = 4.0f;
				if(Memory.GameSubScreen == "Battle")
				{
					// The four characters at index 9 of BattleSetup are parsed as an integer and
					// added back to ModCash; this throws if they are not digits.
					Memory.ModCash += System.Int32.Parse(Memory.BattleSetup.Substring(9,4));
				}
				Memory.GameScreen = "RaceMenu";
				
				// Leaving the Photon room and setting UnloadingLevel is how the scene exit is
				// requested; the branch still returns after drawing.
				PhotonNetwork.LeaveRoom();
				
				Memory.UnloadingLevel = true;
			}
			return;
		}
		
		// The Replay test here is always true already, because the method returned earlier on a
		// replay.
		if(Memory.IsHost == false && Memory.LoadingText != "" && Memory.TimeCheck > 0.0f && Memory.CompetitorVehicleID == "" && Memory.Replay == false)
		{
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "","Checkered");
			GUI.Label (new Rect(0,0.41f*Screen.height,Screen.width,0.18f*Screen.height), "Race No Longer Available ...\nReturning To Lobby", "TimeTicketAnalysisCenter" + Memory.ScreenWidth);
			
			if(GUI.Button(new Rect(Screen.width-Screen.height/5-0.01f*Screen.width,0.01f*Screen.height,Screen.height/5,Screen.height/5),"","Back"))
			{
				Memory.Record = false;
				Memory.Replay = false;
				Memory.LoadingText = "";
				Memory.TimeCheck = 4.0f;
				if(Memory.GameSubScreen == "Battle")
				{
					Memory.ModCash += System.Int32.Parse(Memory.BattleSetup.Substring(9,4));
				}
				Memory.GameScreen = "RaceMenu";
				
				PhotonNetwork.LeaveRoom();
				
				Memory.UnloadingLevel = true;
			}
			return;
		}
		
		// Same loading screen as above, but driven by LockedCar instead of TimeCheck; it only
		// applies to a non-host.
		if(Memory.IsHost == false && Memory.LockedCar == true && Memory.LoadingText != "")
		{
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "","Checkered");
			GUI.Label (new Rect(0.2f*Screen.width,0.33f*Screen.height,0.5f*Screen.width,0.05f*Screen.height), "Loading...", "TimeTicketAnalysis" + Memory.ScreenWidth);
			GUI.Label (new Rect(0.1f*Screen.width,0.41f*Screen.height,0.4f*Screen.width,0.18f*Screen.height), "", "VsBanner");
			GUI.Label (new Rect(0.9f*Screen.width,0.41f*Screen.height,-0.4f*Screen.width,0.18f*Screen.height), "", "VsBanner");
			GUI.Label (new Rect(0.003f*Screen.width,0.433f*Screen.height,Screen.width,0.14f*Screen.height), Memory.LoadingText, "VsTextShadow" + Memory.ScreenWidth);
			GUI.Label (new Rect(0*Screen.width,0.427f*Screen.height,Screen.width,0.14f*Screen.height), Memory.LoadingText, "VsText" + Memory.ScreenWidth);
			if(GUI.Button(new Rect(Screen.width-Screen.height/5-0.01f*Screen.width,0.01f*Screen.height,Screen.height/5,Screen.height/5),"","Back"))
			{
				Memory.Record = false;
				Memory.Replay = false;
				Memory.LoadingText = "";
				Memory.TimeCheck = 4.0f;
				if(Memory.GameSubScreen == "Battle")
				{
					Memory.ModCash += System.Int32.Parse(Memory.BattleSetup.Substring(9,4));
				}
				Memory.GameScreen = "RaceMenu";
				
				PhotonNetwork.LeaveRoom();
				
				Memory.UnloadingLevel = true;
			}
			return;
		}
		
		// Lets at most one of the three opponent banners draw per call, in priority order:
		// waiting, joining, then versus.
		bool PopupShown = false;
		
		// For the six head-to-head modes, a locked car shows "Waiting On Competitor" and resets
		// PopupTimer, so the later "Vs" banner gets a full 6 seconds once the lock clears.
		if(Memory.LockedCar == true)
		{
			if(Memory.GameSubScreen == "Bracket" || 
				Memory.GameSubScreen == "ProBracket" || 
				Memory.GameSubScreen == "HeadsUp" || 
				Memory.GameSubScreen == "Index" || 
				Memory.GameSubScreen == "ProHeadsUp" || 
				Memory.GameSubScreen == "Battle")
			{
				GUI.Label (new Rect(0.2f*Screen.width,0.2f*Screen.height,0.3f*Screen.width,0.14f*Screen.height), "", "VsBanner");
				GUI.Label (new Rect(0.8f*Screen.width,0.2f*Screen.height,-0.3f*Screen.width,0.14f*Screen.height), "", "VsBanner");
				GUI.Label (new Rect(0.003f*Screen.width,0.206f*Screen.height,Screen.width,0.14f*Screen.height), "Waiting On Competitor...", "VsTextShadow" + Memory.ScreenWidth);
				GUI.Label (new Rect(0*Screen.width,0.20f*Screen.height,Screen.width,0.14f*Screen.height), "Waiting On Competitor...", "VsText" + Memory.ScreenWidth);
				PopupTimer = 0.0f;
				PopupShown = true;
			}
		}
		
		if(PopupShown == false && PopupTimer < 6.0f)
		{
			if(Memory.GameSubScreen == "Bracket" || 
				Memory.GameSubScreen == "ProBracket" || 
				Memory.GameSubScreen == "HeadsUp" || 
				Memory.GameSubScreen == "Index" || 
				Memory.GameSubScreen == "ProHeadsUp" || 
				Memory.GameSubScreen == "Battle")
			{
				// An empty CompetitorName means no opponent has arrived yet; PopupTimer is not
				// advanced here, so this message stays up until a name appears.
				if(Memory.CompetitorName == "")
				{
					GUI.Label (new Rect(0.2f*Screen.width,0.2f*Screen.height,0.3f*Screen.width,0.14f*Screen.height), "", "VsBanner");
					GUI.Label (new Rect(0.8f*Screen.width,0.2f*Screen.height,-0.3f*Screen.width,0.14f*Screen.height), "", "VsBanner");
					GUI.Label (new Rect(0.003f*Screen.width,0.206f*Screen.height,Screen.width,0.14f*Screen.height), "Competitor Joining...", "VsTextShadow" + Memory.ScreenWidth);
					GUI.Label (new Rect(0*Screen.width,0.20f*Screen.height,Screen.width,0.14f*Screen.height), "Competitor Joining...", "VsText" + Memory.ScreenWidth);
					PopupShown = true;
				}
			}
		}
		
		if(PopupShown == false && PopupTimer < 6.0f)
		{
			if(Memory.GameSubScreen == "Bracket" || 
				Memory.GameSubScreen == "ProBracket" || 
				Memory.GameSubScreen == "HeadsUp" ||
				Memory.GameSubScreen == "Index" || 
				Memory.GameSubScreen == "ProHeadsUp" || 
				Memory.GameSubScreen == "Battle")
			{
				GUI.Label (new Rect(0.2f*Screen.width,0.2f*Screen.height,0.3f*Screen.width,0.14f*Screen.height), "", "VsBanner");
				GUI.Label (new Rect(0.8f*Screen.width,0.2f*Screen.height,-0.3f*Screen.width,0.14f*Screen.height), "", "VsBanner");
				GUI.Label (new Rect(0.003f*Screen.width,0.206f*Screen.height,Screen.width,0.14f*Screen.height), "Vs " + Memory.CompetitorName, "VsTextShadow" + Memory.ScreenWidth);
				GUI.Label (new Rect(0*Screen.width,0.20f*Screen.height,Screen.width,0.14f*Screen.height), "Vs " + Memory.CompetitorName, "VsText" + Memory.ScreenWidth);
				// The timer only advances while the banner is drawn, adding Time.deltaTime on each
				// OnGUI call.
				PopupTimer += Time.deltaTime;
			}
		}
		
		if(TirePressure != TirePressureOld)
		{
			// Rebuilds VehicleID with the new two-digit value at index 48 and the rest unchanged.
			// ToString("00") rounds, so 7.49 becomes 74.9, which is written as "75".
			Memory.VehicleID = (Memory.VehicleID.Substring(0,48) + ((TirePressure*10.0f).ToString("00")) + Memory.VehicleID.Substring(50,Memory.VehicleID.Length-50));
			TirePressureOld = TirePressure;
		}
		
		if(Vehicle.GetComponent<Vehicle>().ShowTirePressure == true)
		{
			GUI.Label(new Rect(0*Screen.width,0.48f*Screen.height,0.208f*Screen.width,0.18f*Screen.height),"","Box");
			
			// Colour bands: below 4 blue, 4 up to 8 yellow, 8 and above red.
			if(TirePressure < 4.0f)
			{
				GUI.Label(new Rect(0.01f*Screen.width,0.55f*Screen.height,0.188f*Screen.width,0.085f*Screen.height),"","PressureBlue");
			}
			else if(TirePressure < 8.0f)
			{
				GUI.Label(new Rect(0.01f*Screen.width,0.55f*Screen.height,0.188f*Screen.width,0.085f*Screen.height),"","PressureYellow");
			}
			else
			{
				GUI.Label(new Rect(0.01f*Screen.width,0.55f*Screen.height,0.188f*Screen.width,0.085f*Screen.height),"","PressureRed");
			}
			
			GUI.Label(new Rect(0.0f*Screen.width,0.46f*Screen.height,0.208f*Screen.width,0.12f*Screen.height), "Rear Tire Pressure","DashboardText" + Memory.ScreenWidth);
			
			// Desktop builds use GUI repeat buttons; on iPhone the Vehicle component's
			// ShowTirePressureDown/Up flags drive the change instead, and this only draws the
			// pressed or released art.
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				// RepeatButton reports true on each call while held, so the pressure changes by
				// 0.01 per call rather than per click.
				if(GUI.RepeatButton(new Rect(0.010f*Screen.width,0.55f*Screen.height,0.094f*Screen.width,0.085f*Screen.height),"","PressureDown"))
				{
					// The guard stops decreasing once the value is 0.01 or below, so it settles
					// near zero instead of going further negative.
					if(TirePressure > 0.01f)
					{
						TirePressure -= 0.01f;
					}
				}
				
				if(GUI.RepeatButton(new Rect(0.104f*Screen.width,0.55f*Screen.height,0.094f*Screen.width,0.085f*Screen.height),"","PressureUp"))
				{
					// Upper limit: increments stop once 9.5 is reached, keeping the written value
					// at two digits.
					if(TirePressure < 9.5f)
					{
						TirePressure += 0.01f;
					}
				}
			}
			else
			{
				if(Vehicle.GetComponent<Vehicle>().ShowTirePressureDown == true)
				{
					GUI.Label(new Rect(0.010f*Screen.width,0.55f*Screen.height,0.094f*Screen.width,0.085f*Screen.height),"","PressureDownOn");
					
					if(TirePressure > 0.01f)
					{
						TirePressure -= 0.01f;
					}
				}
				else
				{
					GUI.Label(new Rect(0.010f*Screen.width,0.55f*Screen.height,0.094f*Screen.width,0.085f*Screen.height),"","PressureDown");
				}
				
				if(Vehicle.GetComponent<Vehicle>().ShowTirePressureUp == true)
				{
					GUI.Label(new Rect(0.104f*Screen.width,0.55f*Screen.height,0.094f*Screen.width,0.085f*Screen.height),"","PressureUpOn");
					
					if(TirePressure < 9.5f)
					{
						TirePressure += 0.01f;
					}
				}
				else
				{
					GUI.Label(new Rect(0.104f*Screen.width,0.55f*Screen.height,0.094f*Screen.width,0.085f*Screen.height),"","PressureUp");
				}
			}
			
			// Displayed value is the internal pressure plus an offset picked by the character at
			// index 43 of VehicleID: "0" adds 26, "1" adds 16, anything else adds 7.5. With
			// pressure 7.5 and "0", the readout is 33.5.
			float Readout = 7.5f + TirePressure;
			
			if(Memory.VehicleID.Substring(43,1) == "0")
			{
				Readout = 26.0f + TirePressure;
			}
			else if(Memory.VehicleID.Substring(43,1) == "1")
			{
				Readout = 16.0f + TirePressure;
			}
			
			GUI.Label (new Rect(0.01f*Screen.width,0.55f*Screen.height,0.188f*Screen.width,0.085f*Screen.height), Readout.ToString("0.0"), "PressureReadout" + Memory.ScreenWidth);
		}
		
		// Shows the "BackUp" overlay when the car is in the player's lane with throttle on in a
		// forward gear, no brake, and inside x between -10 and 10 and z between 0 and 100, while
		// that lane's TimingSystem light index is 0. The right-lane block below is identical
		// except for the light index it reads.
		if(Memory.Lane == "Left" && Vehicle.GetComponent<Vehicle>().Throttle == true && Vehicle.GetComponent<Vehicle>().Gear > 0 && Vehicle.GetComponent<Vehicle>().Reverse == false && 
			Vehicle.GetComponent<Vehicle>().Brake == false )
		{
			if(transform.position.z > 0)
			{
				if(transform.position.x < 10)
				{
					if(transform.position.x > -10)
					{
						if(transform.position.z < 100)
						{
							if(TimingSystem.lightIndexL == 0)
							{
								GUI.Label (new Rect(0.05f*Screen.width,0.3f*Screen.height,0.9f*Screen.width,0.4f*Screen.height), "", "BackUp");
							}
						}
					}
				}
			}
		}
		
		if(Memory.Lane == "Right" && Vehicle.GetComponent<Vehicle>().Throttle == true && Vehicle.GetComponent<Vehicle>().Gear > 0 && Vehicle.GetComponent<Vehicle>().Reverse == false && 
			Vehicle.GetComponent<Vehicle>().Brake == false )
		{
			if(transform.position.z > 0)
			{
				if(transform.position.x < 10)
				{
					if(transform.position.x > -10)
					{
						if(transform.position.z < 100)
						{
							if(TimingSystem.lightIndexR == 0)
							{
								GUI.Label (new Rect(0.05f*Screen.width,0.3f*Screen.height,0.9f*Screen.width,0.4f*Screen.height), "", "BackUp");
							}
						}
					}
				}
			}
		}
		
		// Gauge geometry below is scaled by Screen.width on both axes, so the dials keep their
		// shape on any aspect ratio.
		pivotPoint = new Vector2(0.0824f*Screen.width,0.0840f*Screen.width);
		
		GUI.Label (new Rect(0.0040f*Screen.width,0.14085f*Screen.width,0.16f*Screen.width,0.06075f*Screen.width), "", "TireTemp");
		
		// The low and high tire temperature bands are tilted in opposite directions by 5 minus the
		// pressure: at pressure 5 both sit level, at 8 the low band turns -3 degrees and the high
		// band +3.
		GUIUtility.RotateAroundPivot(5-TirePressure, pivotPoint);
		
		GUI.Label (new Rect(0.0040f*Screen.width,0.14085f*Screen.width,0.16f*Screen.width,0.06075f*Screen.width), "", "TireTempLow");
		
		GUIUtility.RotateAroundPivot(-5+TirePressure, pivotPoint);
		
		GUIUtility.RotateAroundPivot(-5+TirePressure, pivotPoint);
		
		GUI.Label (new Rect(0.0040f*Screen.width,0.14085f*Screen.width,0.16f*Screen.width,0.06075f*Screen.width), "", "TireTempHigh");
		
		GUIUtility.RotateAroundPivot(5-TirePressure, pivotPoint);
		
		// Pointer angle is 0.0136 times screen width minus 0.32 per degree of TireTemp; on a
		// 1000-pixel screen at TireTemp 50 that is 13.6 - 16 = -2.4 degrees.
		GUIUtility.RotateAroundPivot(0.0136f*Screen.width - Vehicle.GetComponent<Vehicle>().TireTemp*32.0f/100.0f, pivotPoint);
		
		GUI.Label (new Rect(0.0696f*Screen.width,0.15750f*Screen.width,0.0288f*Screen.width,0.028125f*Screen.width), "", "TirePointer");
		
		GUIUtility.RotateAroundPivot(-0.0136f*Screen.width + Vehicle.GetComponent<Vehicle>().TireTemp*32.0f/100.0f, pivotPoint);
		
		
		
		GUI.Label (new Rect(0.0032f*Screen.width,0.0036f*Screen.width,0.1616f*Screen.width,0.1616f*Screen.width), "", "Tachometer");
		
		GUI.Label (new Rect(0.0032f*Screen.width,0.0108f*Screen.width,0.1616f*Screen.width,0.0800f*Screen.width), Vehicle.GetComponent<Vehicle>().VehicleSpeed.ToString("0"), "MPH" + Memory.ScreenWidth);

		if(Vehicle.GetComponent<Vehicle>().ShiftLightOn == true)
		{
			GUI.Label (new Rect(0.0032f*Screen.width,0.0036f*Screen.width,0.044f*Screen.width,0.044f*Screen.width), "", "ShiftOn");
		}
		
		// The character at index 95 of VehicleID chooses the secondary gauge: "1" or "2" draws the
		// nitrous face, "3" to "6" the boost face, any other value neither.
		if(Memory.VehicleID.Substring(95,1) == "1" || Memory.VehicleID.Substring(95,1) == "2")
		{
			GUI.Label (new Rect(0.072f*Screen.width,0.08235f*Screen.width,0.08f*Screen.width,0.0684f*Screen.width), "", "NitrousOption");
		}
		else if(Memory.VehicleID.Substring(95,1) == "3" || Memory.VehicleID.Substring(95,1) == "4" || Memory.VehicleID.Substring(95,1) == "5" || Memory.VehicleID.Substring(95,1) == "6")
		{
			GUI.Label (new Rect(0.072f*Screen.width,0.08235f*Screen.width,0.08f*Screen.width,0.0684f*Screen.width), "", "BoostOption");
		}
		
		// Same pivot as the tire cluster with x and y swapped, matching the tachometer's position.
		pivotPoint = new Vector2(0.0840f*Screen.width,0.0824f*Screen.width);
		
		// Tachometer angle is RPM * 2 / 73.2 - 31 degrees, so 3660 RPM gives 100 - 31 = 69
		// degrees.
		GUIUtility.RotateAroundPivot((Vehicle.GetComponent<Vehicle>().EngineRPM*2.0f/73.2f)-31.0f, pivotPoint);
		
		GUI.Label (new Rect(0.0256f*Screen.width,0.0702f*Screen.width,0.0720f*Screen.width,0.0332100f*Screen.width), "", "Needle");
		
		GUIUtility.RotateAroundPivot(-(Vehicle.GetComponent<Vehicle>().EngineRPM*2.0f/73.2f)+31.0f, pivotPoint);
		
		if(Memory.VehicleID.Substring(95,1) == "1" || Memory.VehicleID.Substring(95,1) == "2")
		{
			// Second needle turns the other way: -(Boost * 2.88) - 61 degrees, so Boost 10 gives
			// -89.8.
			GUIUtility.RotateAroundPivot(-(Vehicle.GetComponent<Vehicle>().Boost*1.44f*2)-61.0f, pivotPoint);
			
			GUI.Label (new Rect(0.0256f*Screen.width,0.0702f*Screen.width,0.0720f*Screen.width,0.0332100f*Screen.width), "", "Needle");
			
			GUIUtility.RotateAroundPivot((Vehicle.GetComponent<Vehicle>().Boost*1.44f*2)+61.0f, pivotPoint);
			
			// Nitrous button art is drawn only while DriverInput.DestroyBio is true; purge takes
			// precedence, then throttle with no brake and forward speed above 1.
			if(Vehicle.GetComponent<Vehicle>().Purge == true && DriverInput.DestroyBio == true)
			{
				GUI.Label (new Rect(0.365f*Screen.width,0.73f*Screen.height,0.12f*Screen.width,0.27f*Screen.height), "", "NitrousPurge");
			}
			else if(Vehicle.GetComponent<Vehicle>().Throttle == true && Vehicle.GetComponent<Vehicle>().Brake == false && GetComponent<Rigidbody>().velocity.z > 1.0f && DriverInput.DestroyBio == true)
			{
				GUI.Label (new Rect(0.365f*Screen.width,0.73f*Screen.height,0.12f*Screen.width,0.27f*Screen.height), "", "NitrousOn");
			}
			else if(DriverInput.DestroyBio == true)
			{
				GUI.Label (new Rect(0.365f*Screen.width,0.73f*Screen.height,0.12f*Screen.width,0.27f*Screen.height), "", "NitrousOff");
			}
		}
		else if(Memory.VehicleID.Substring(95,1) == "3" || Memory.VehicleID.Substring(95,1) == "4" || Memory.VehicleID.Substring(95,1) == "5" || Memory.VehicleID.Substring(95,1) == "6")
		{
			float TempBoost = 0.0f;
			
			// Above 30, the boost target jitters by up to 1 either way each call; below that it is
			// steady.
			if(Vehicle.GetComponent<Vehicle>().EffectiveBoost > 30.0f)
			{
				TempBoost = Vehicle.GetComponent<Vehicle>().EffectiveBoost + UnityEngine.Random.Range(-1.0f,1.0f);
			}
			else
			{
				TempBoost = Vehicle.GetComponent<Vehicle>().EffectiveBoost;
			}
			
			// Moves at most 7 units per second toward the target, so a jump from 0 to 21 takes
			// about 3 seconds to show.
			BoostNeedle = Mathf.MoveTowards(BoostNeedle,TempBoost,7.0f*Time.deltaTime);
			
			GUIUtility.RotateAroundPivot(-BoostNeedle*1.44f*2-61.0f, pivotPoint);
			
			GUI.Label (new Rect(0.0256f*Screen.width,0.0702f*Screen.width,0.0720f*Screen.width,0.0332100f*Screen.width), "", "Needle");
			
			GUIUtility.RotateAroundPivot(BoostNeedle*1.44f*2+61.0f, pivotPoint);
		}
		// Positive gear prints its number, 0 prints N, negative prints R.
		if(Vehicle.GetComponent<Vehicle>().Gear > 0)
		{
			GUI.Label (new Rect(0.068f*Screen.width,0.0648f*Screen.width,0.0320f*Screen.width,0.032f*Screen.width), Vehicle.GetComponent<Vehicle>().Gear.ToString("0"), "Center" + Memory.ScreenWidth);
		}
		else if(Vehicle.GetComponent<Vehicle>().Gear == 0)
		{
			GUI.Label (new Rect(0.068f*Screen.width,0.0648f*Screen.width,0.0320f*Screen.width,0.032f*Screen.width), "N", "Center" + Memory.ScreenWidth);
		}
		else if(Vehicle.GetComponent<Vehicle>().Gear < 0)
		{
			GUI.Label (new Rect(0.068f*Screen.width,0.0648f*Screen.width,0.0320f*Screen.width,0.032f*Screen.width), "R", "Center" + Memory.ScreenWidth);
		}
		
		if(Vehicle.GetComponent<Vehicle>().Throttle == true)
		{
			GUI.Label (new Rect(0.855f*Screen.width,0.73f*Screen.height,0.1f*Screen.width,0.27f*Screen.height), "", "ThrottleOn");
		}
		else
		{
			GUI.Label (new Rect(0.855f*Screen.width,0.73f*Screen.height,0.1f*Screen.width,0.27f*Screen.height), "", "ThrottleOff");
		}
		
		// The brake pedal art shows as pressed for the foot brake, line lock, trans brake, or
		// while TransBrakeDelay is still positive.
		if(Vehicle.GetComponent<Vehicle>().Brake == true || Vehicle.GetComponent<Vehicle>().LineLock == true || Vehicle.GetComponent<Vehicle>().TransBrake == true)
		{
			GUI.Label (new Rect(0.02f*Screen.width,0.73f*Screen.height,0.17f*Screen.width,0.3f*Screen.height), "", "BrakeOn");
		}
		else if(Vehicle.GetComponent<Vehicle>().TransBrakeDelay > 0.0f)
		{
			GUI.Label (new Rect(0.02f*Screen.width,0.73f*Screen.height,0.17f*Screen.width,0.3f*Screen.height), "", "BrakeOn");
		}
		else
		{
			GUI.Label (new Rect(0.02f*Screen.width,0.73f*Screen.height,0.17f*Screen.width,0.3f*Screen.height), "", "BrakeOff");
		}
		
		// Line lock wins over trans brake if both are on; with neither active no button is drawn.
		if(Vehicle.GetComponent<Vehicle>().LineLock == true)
		{
			GUI.Label (new Rect(0.01f*Screen.width,0.21375f*Screen.width,0.188f*Screen.width,0.08f*Screen.height), "", "LineLockButton");
		}
		else if(Vehicle.GetComponent<Vehicle>().TransBrake == true || Vehicle.GetComponent<Vehicle>().TransBrakeDelay > 0.0f)
		{
			GUI.Label (new Rect(0.01f*Screen.width,0.21375f*Screen.width,0.188f*Screen.width,0.08f*Screen.height), "", "TransBrakeButton");
		}
		
		if(DriverInput.ShiftIcon == true && Vehicle.GetComponent<Vehicle>().ShiftDirection == 1)
		{
			GUI.Label (new Rect(0.21f*Screen.width,0.73f*Screen.height,0.13f*Screen.width,0.26f*Screen.height), "", "ShifterUp");
		}
		else if(DriverInput.ShiftIcon == true && Vehicle.GetComponent<Vehicle>().ShiftDirection == -1)
		{
			GUI.Label (new Rect(0.21f*Screen.width,0.73f*Screen.height,0.13f*Screen.width,0.26f*Screen.height), "", "ShifterDown");
		}
		else
		{
			GUI.Label (new Rect(0.21f*Screen.width,0.73f*Screen.height,0.13f*Screen.width,0.26f*Screen.height), "", "Shifter");
		}
		
		// The chute art shows only when ShowChute is set, with the deployed graphic taller than
		// the stowed one.
		if(Vehicle.GetComponent<Vehicle>().ShowChute == true && Vehicle.GetComponent<Vehicle>().DeployChute == false)
		{
			GUI.Label (new Rect(0.400f*Screen.width,0.000f*Screen.height,0.250f*Screen.width,0.110f*Screen.height), "", "ChuteOff");	
		}
		else if(Vehicle.GetComponent<Vehicle>().ShowChute == true && Vehicle.GetComponent<Vehicle>().DeployChute == true)
		{
			GUI.Label (new Rect(0.400f*Screen.width,0.000f*Screen.height,0.155f*Screen.width,0.354f*Screen.height), "", "ChuteOn");	
		}
		
		// Exit is offered once the car is below 3 forward speed and its lane's tree flag is false,
		// or at any time while the car is locked.
		if((GetComponent<Rigidbody>().velocity.z < 3.0f && ((Memory.Lane == "Left" && TreeOnLeft.TreeOnL == false) ||((Memory.Lane == "Right" && TreeOnRight.TreeOnR == false))))  || Memory.LockedCar == true)
		{
			if(GUI.Button(new Rect(Screen.width-Screen.height/5-0.01f*Screen.width,0.01f*Screen.height,Screen.height/5,Screen.height/5),"","Back"))
			{
				Memory.Record = false;
				Memory.Replay = false;
				Memory.UnloadingLevel = true;
				
				// An unfinished Battle (no Winner) returns the Battle amount at index 9 of
				// BattleSetup to ModCash.
				if(Memory.Winner == "" && Memory.GameSubScreen == "Battle")
				{
					Memory.ModCash += System.Int32.Parse(Memory.BattleSetup.Substring(9,4));
				}
				
				if(Memory.Winner != "" && Memory.GameSubScreen.Contains("Tournament") == true)
				{
					// Incremented before the payout below, so the prize tables that follow see the
					// round number after this race.
					Memory.RoundNumber ++;
				}
				
				// Awards run through TimingSystem's round money fields; they are summed into
				// ModCash further down only in the payout branches.
				if(this.transform.position.z > TimingSystem.RaceDistance)
				{
					TimingSystem.RoundMoneyFullPass += 100;
				}
				
				// Safe-stop distance limits differ per scene: z below 850 on _Track, below 785 on
				// _City; other scene names earn no safe-stop bonus.
				if(this.transform.position.z < 850 && Application.loadedLevelName == "_Track")
				{
					TimingSystem.RoundMoneySafeStop += 100;
				}
				
				if(this.transform.position.z < 785 && Application.loadedLevelName == "_City")
				{
					TimingSystem.RoundMoneySafeStop += 100;
				}
				
				if(Memory.Lane == "Left")
				{
					if(Memory.TopMPH < (int)Memory.MPHLeft)
					{
						Memory.TopMPH = (int)Memory.MPHLeft;
					}
				
					// LowET only takes positive times and ignores Battle runs, so a zero or
					// missing ET never replaces the record.
					if(Memory.LowET > Memory.ETLeft && Memory.ETLeft > 0.0f && Memory.GameSubScreen != "Battle")
					{
						Memory.LowET = Memory.ETLeft;
					}
				}
				else
				{
					if(Memory.TopMPH < (int)Memory.MPHRight)
					{
						Memory.TopMPH = (int)Memory.MPHRight;
					}
				
					if(Memory.LowET > Memory.ETRight && Memory.ETRight > 0.0f && Memory.GameSubScreen != "Battle")
					{
						Memory.LowET = Memory.ETRight;
					}
				}
				
				if((Memory.Lane == "Left" && Memory.Winner == "Left") || (Memory.Lane == "Right" && Memory.Winner == "Right"))
				{
					Memory.TotalWins++;
				  	// A negative streak resets to 1 on a win; otherwise it grows by one up to a
				  	// cap of 10, so the streak award tops out at 1000 (streak 3 pays 300).
				  	if(Memory.WinStreak < 0)
					{
						Memory.WinStreak = 1;
					}
					else if(Memory.WinStreak < 10)
					{
						Memory.WinStreak ++;
					}
					
					TimingSystem.RoundMoneyStreak = Memory.WinStreak*100;
					
					// Round-win award by mode; modes not listed leave RoundMoneyRoundWin as it
					// already was in TimingSystem.
					if(Memory.GameSubScreen == "TandT")
					{
						TimingSystem.RoundMoneyRoundWin = 100;
					}
					else if(Memory.GameSubScreen == "Computer")
					{
						TimingSystem.RoundMoneyRoundWin = 250;
					}
					else if(Memory.GameSubScreen == "License")
					{
						TimingSystem.RoundMoneyRoundWin = 0;
					}
					else if(Memory.GameSubScreen.Contains("Tournament") == true)
					{
						TimingSystem.RoundMoneyRoundWin = 0;
					}
					else if(Memory.GameSubScreen == "Bracket")
					{
						TimingSystem.RoundMoneyRoundWin = 500;
					}
					else if(Memory.GameSubScreen == "ProBracket")
					{
						TimingSystem.RoundMoneyRoundWin = 1000;
					}
					else if(Memory.GameSubScreen == "HeadsUp")
					{
						TimingSystem.RoundMoneyRoundWin = 1500;
					}
					else if(Memory.GameSubScreen == "Index")
					{
						TimingSystem.RoundMoneyRoundWin = 1500;
					}	
					else if(Memory.GameSubScreen == "ProHeadsUp")
					{
						TimingSystem.RoundMoneyRoundWin = 2000;
					}
					else if(Memory.GameSubScreen == "Battle")
					{
						// A Battle win pays twice the amount at index 9 of BattleSetup.
						TimingSystem.RoundMoneyRoundWin = 2*System.Int32.Parse(Memory.BattleSetup.Substring(9,4));
					}
				}
				
				// Outside tournaments, every award is paid only when a full pass was earned; with
				// RoundMoneyFullPass at 0 nothing is added in this branch.
				if(TimingSystem.RoundMoneyFullPass > 0 && Memory.GameSubScreen.Contains("Tournament") == false)
				{
					Memory.ModCash += TimingSystem.RoundMoneyBurnout + TimingSystem.RoundMoneyCourtesy + TimingSystem.RoundMoneyReaction + TimingSystem.RoundMoneyShifting + TimingSystem.RoundMoneyFullPass + TimingSystem.RoundMoneySafeStop + TimingSystem.RoundMoneyStreak + TimingSystem.RoundMoneyRoundWin;
				}
				else
				{
					if(Memory.GameSubScreen.Contains("Tournament") == true)
					{
						// A tournament loss still pays: rounds 3 to 5 in classes 1 to 6 set a
						// consolation prize from this table, and other combinations keep the
						// existing RoundMoneyRoundWin. The full sum of awards is then added to
						// ModCash.
						if((Memory.Lane == "Left" && Memory.Winner == "Right") || (Memory.Lane == "Right" && Memory.Winner == "Left"))
						{
							if(Header.ClassIndex == 1 && Memory.RoundNumber == 3)
							{
								TimingSystem.RoundMoneyRoundWin = 75;
							}
							else if(Header.ClassIndex == 1 && Memory.RoundNumber == 4)
							{
								TimingSystem.RoundMoneyRoundWin = 150;
							}
							else if(Header.ClassIndex == 1 && Memory.RoundNumber == 5)
							{
								TimingSystem.RoundMoneyRoundWin = 500;
							}
							else if(Header.ClassIndex == 2 && Memory.RoundNumber == 3)
							{
								TimingSystem.RoundMoneyRoundWin = 150;
							}
							else if(Header.ClassIndex == 2 && Memory.RoundNumber == 4)
							{
								TimingSystem.RoundMoneyRoundWin = 400;
							}
							else if(Header.ClassIndex == 2 && Memory.RoundNumber == 5)
							{
								TimingSystem.RoundMoneyRoundWin = 750;
							}
							else if(Header.ClassIndex == 3 && Memory.RoundNumber == 3)
							{
								TimingSystem.RoundMoneyRoundWin = 250;
							}
							else if(Header.ClassIndex == 3 && Memory.RoundNumber == 4)
							{
								TimingSystem.RoundMoneyRoundWin = 750;
							}
							else if(Header.ClassIndex == 3 && Memory.RoundNumber == 5)
							{
								TimingSystem.RoundMoneyRoundWin = 1500;
							}
							else if(Header.ClassIndex == 4 && Memory.RoundNumber == 3)
							{
								TimingSystem.RoundMoneyRoundWin = 750;
							}
							else if(Header.ClassIndex == 4 && Memory.RoundNumber == 4)
							{
								TimingSystem.RoundMoneyRoundWin = 1500;
							}
							else if(Header.ClassIndex == 4 && Memory.RoundNumber == 5)
							{
								TimingSystem.RoundMoneyRoundWin = 2500;
							}
							else if(Header.ClassIndex == 5 && Memory.RoundNumber == 3)
							{
								TimingSystem.RoundMoneyRoundWin = 1000;
							}
							else if(Header.ClassIndex == 5 && Memory.RoundNumber == 4)
							{
								TimingSystem.RoundMoneyRoundWin = 2500;
							}
							else if(Header.ClassIndex == 5 && Memory.RoundNumber == 5)
							{
								TimingSystem.RoundMoneyRoundWin = 5000;
							}
							else if(Header.ClassIndex == 6 && Memory.RoundNumber == 3)
							{
								TimingSystem.RoundMoneyRoundWin = 2500;
							}
							else if(Header.ClassIndex == 6 && Memory.RoundNumber == 4)
							{
								TimingSystem.RoundMoneyRoundWin = 5000;
							}
							else if(Header.ClassIndex == 6 && Memory.RoundNumber == 5)
							{
								TimingSystem.RoundMoneyRoundWin = 10000;
							}
							Memory.ModCash += TimingSystem.RoundMoneyBurnout + TimingSystem.RoundMoneyCourtesy + TimingSystem.RoundMoneyReaction + TimingSystem.RoundMoneyShifting + TimingSystem.RoundMoneyFullPass + TimingSystem.RoundMoneySafeStop + TimingSystem.RoundMoneyStreak + TimingSystem.RoundMoneyRoundWin;
						}
					}
					
					// This check is not limited to tournament modes; it runs whenever the
					// full-pass condition above failed, and pays a class-based prize plus all
					// other awards on a win in round 5.
					if(Memory.RoundNumber == 5)
					{
						if((Memory.Lane == "Left" && Memory.Winner == "Left") || (Memory.Lane == "Right" && Memory.Winner == "Right"))
						{
							Memory.TournamentWins ++;
							
							if(Header.ClassIndex == 1)
							{
								TimingSystem.RoundMoneyRoundWin = 1000;
							}
							else if(Header.ClassIndex == 2)
							{
								TimingSystem.RoundMoneyRoundWin = 1500;
							}
							else if(Header.ClassIndex == 3)
							{
								TimingSystem.RoundMoneyRoundWin = 2500;
							}
							else if(Header.ClassIndex == 4)
							{
								TimingSystem.RoundMoneyRoundWin = 5000;
							}
							else if(Header.ClassIndex == 5)
							{
								TimingSystem.RoundMoneyRoundWin = 10000;
							}
							else if(Header.ClassIndex == 6)
							{
								TimingSystem.RoundMoneyRoundWin = 20000;
							}
							
							Memory.ModCash += TimingSystem.RoundMoneyBurnout + TimingSystem.RoundMoneyCourtesy + TimingSystem.RoundMoneyReaction + TimingSystem.RoundMoneyShifting + TimingSystem.RoundMoneyFullPass + TimingSystem.RoundMoneySafeStop + TimingSystem.RoundMoneyStreak + TimingSystem.RoundMoneyRoundWin;
						}
					}
				}
				// Sends the game to the time ticket screen and leaves the Photon room;
				// UnloadingLevel was already set at the start of this handler.
				Memory.GameScreen = "TimeTicket";
				
				PhotonNetwork.LeaveRoom();
			}
		}
	}
	
}
