/*
 * Draws the car tuning shop with Unity's immediate-mode GUI and writes each purchase, install and
 * setting straight into the shared Memory state. OnGUI chooses one sub-screen from
 * Memory.GameScreen: timing electronics, power adders and their controllers, fuel, shocks, gearing
 * or engine tune. It fills the shared PartName, PartDescription, PartTechnical, PartDetail,
 * GoldPrice and CashPrice fields for the part at Memory.PartIndex, then draws labels and buttons
 * from them. Ownership and settings are single characters at fixed positions in Memory.VehicleID,
 * alongside the parallel Memory.VehiclePartsInventory string and the six-flag Memory.PowerAdder
 * string. Money moves through Memory.GoldCash and Memory.ModCash, and a shortfall either sets
 * MainMenu.PopUpText or switches GameScreen to "Gold".
 */
using UnityEngine;

public partial class TuneMenu : MonoBehaviour 
{

	/// <summary>
	/// Unity calls OnGUI once for each GUI event, so every pass both draws the controls and handles
	/// clicks. A GUI.Button returns true only in the pass that processes its click, and every state
	/// change below happens inside such a check. Several branches end with a plain return, which
	/// leaves the whole method. Any code added after the screen chain would therefore not run for
	/// those states.
	/// </summary>
	void OnGUI()
	{
		// Does nothing unless the active screen name contains "Tune". Every Add Gold button below
		// sets GameScreen to "Gold", so from the next pass on this guard hides the whole menu.
		if(Memory.GameScreen.Contains("Tune") == false){return;}
		// Nothing is drawn while Memory.FullScreen is set, even on a Tune screen.
		if(Memory.FullScreen){return;}
		// A CarIndex of exactly 99 also suppresses the menu.
		if(Memory.CarIndex == 99){return;}
		// Skips vehicles whose VehicleID starts with "00". Later reads index VehicleID up to
		// position 99, so the string must be at least 100 characters long, or Substring throws
		// ArgumentOutOfRangeException.
		if(Memory.VehicleID.Substring(0,2) == "00"){return;}
		
		// Loads the skin lazily by name; a ScreenWidth of 1024 loads "GUI_Tune1024". A missing
		// asset makes Resources.Load return null, and a non-skin asset makes the as cast give
		// null. In either case gSkin stays null and the load is retried on every pass. The pass
		// that performs the load draws nothing, because all drawing sits in the else.
		if(gSkin == null){gSkin = Resources.Load("GUI_Tune" + Memory.ScreenWidth) as GUISkin;}
		
		else
		{
			// All named styles used below, such as "Background", "PartsButton", "GoldLabel" and
			// "MainTitle", are looked up in this skin, so each one must exist in it.
			GUI.skin = gSkin;
			// GUI.depth orders this script's controls against other scripts' OnGUI output; lower
			// values draw on top, so this menu sits behind anything drawn at depth below 3.
			GUI.depth = 3;
			//Background
			if(Screen.width == 1024 || Screen.width == 2048)
			{
				// At widths of exactly 1024 or 2048 pixels the background is taller (0.76 of the
				// screen height), and the matrix set next squeezes everything after it.
				GUI.Label(new Rect(0, 0.044f * Screen.height, Screen.width, 0.76f * Screen.height), string.Empty,"Background");
				// Every control drawn after this in the same pass goes through the matrix: y is
				// scaled by 0.8, then shifted down by 0.1 of the height. On a 768-pixel-high
				// screen, y 0 lands at 76.8 and y 768 at 691.2, while x is unchanged.
				GUI.matrix = Matrix4x4.TRS(new Vector3(0,0.1f * Screen.height,0),Quaternion.identity,new Vector3(1,0.8f,1));
			}
			else
			{
				// Other widths keep the default matrix and draw a slightly shorter background of
				// 0.72 of the height.
				GUI.Label(new Rect(0, 0.044f * Screen.height, Screen.width, 0.72f * Screen.height), string.Empty,"Background");
			}
			//Red & Blue Frames - if Not In Car
			if(Memory.GameScreen != "TuneMenu")
			{
				// Both side frames appear on every Tune screen except the one named exactly
				// "TuneMenu", which covers each sub-screen handled below.
				GUI.Label(new Rect(0.012f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameReversed");
				GUI.Label(new Rect(0.788f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrame");
			}
			// Timing screen: PartIndex 1 is the line lock, 2 the delay box and 3 to 9 ignition
			// control curves. The digit at VehicleID index 98 is cumulative: 0 means nothing, 1
			// the line lock, 2 line lock plus delay box. From 3 to 9 it means ignition control
			// with that curve active. This is why the checks below treat any digit above PartIndex
			// as already installed.
			if(Memory.GameScreen == "TuneTiming")
			{
				// The right-hand frame title stays "Electronics" whichever timing item is
				// selected.
				GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Electronics","MainTitle");
				// Line lock and delay box share the Timing1 picture; ignition control and all
				// curves use Timing3 in a wider rectangle.
				if(Memory.PartIndex == 1 || Memory.PartIndex == 2){GUI.Label(new Rect(0.833f * Screen.width, 0.165f * Screen.height, 0.11f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "Timing1");}
				else{GUI.Label(new Rect(0.803f * Screen.width, 0.160f * Screen.height, 0.17f * Screen.width, 0.105f * Screen.height * 1.78f), string.Empty, "Timing3");}
				// The curve picker appears only when ignition control is installed (digit 3 or
				// more at index 98) and the selection is on a curve. Convert.ToInt32 parses the
				// one-character string as a decimal number, so a non-digit character there throws
				// FormatException.
				if(System.Convert.ToInt32(Memory.VehicleID.Substring(98,1)) >= 3 && Memory.PartIndex >= 3)
				{
					GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Timing Curve","MainTitle");
					// Curve pictures are named after PartIndex; PartIndex 6 draws the "Ignition6"
					// style.
					GUI.Label(new Rect(0.025f * Screen.width, 0.145f * Screen.height, 0.17f * Screen.width, 0.17f * Screen.height * 1.78f), string.Empty, "Ignition" + Memory.PartIndex.ToString ("0"));
			        // The small arrows walk curves 3 to 9. Because && short-circuits, an arrow is
			        // not drawn at all once its bound is reached, so these buttons cannot move
			        // PartIndex outside that range.
			        if(Memory.PartIndex > 3 && GUI.Button(new Rect(0.032f * Screen.width, 0.47f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallLeft")){Memory.PartIndex -= 1;}
			        if(Memory.PartIndex < 9 && GUI.Button(new Rect(0.162f * Screen.width, 0.47f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallRight")){Memory.PartIndex += 1;}
					// "0" formatting turns PartIndex 3 to 9 into its single digit, so this
					// compares the active curve with the one on display.
					if(Memory.VehicleID.Substring(98,1) != Memory.PartIndex.ToString("0"))
					{
						// Both outcomes label the curve "Owned", since with ignition control
						// installed every curve is available.
						GUI.Label(new Rect(0.031f * Screen.width, 0.565f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
						// Replaces the character at position 98 and keeps the rest: the first 98
						// characters, the new digit, then everything from 99 on. The string length
						// is unchanged. With curve 4 active and PartIndex 7 on display, the result
						// holds 7 at index 98.
						if(GUI.Button(new Rect(0.041f * Screen.width, 0.63f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,98) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
					}
					else
					{
						// The displayed curve is the active one, so there is nothing to install.
						GUI.Label(new Rect(0.031f * Screen.width, 0.565f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
						GUI.Label(new Rect(0.041f * Screen.width, 0.63f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
					}
				}
				else{GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details","MainTitle");}
				//Left Arrow
				if(Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "LeftArrow")){
			    	// Left from any curve jumps straight back to the delay box (2) instead of
			    	// stepping down through curves; from 2 it steps to 1. The right arrow below
			    	// stops at 3, so the large arrows only cover 1, 2 and 3 and the small arrows
			    	// cover 3 to 9.
			    	if(Memory.PartIndex >= 3){Memory.PartIndex = 2;}
			    	else{Memory.PartIndex -= 1;}
				}
	            //Right Arrow
				if(Memory.PartIndex < 3 && GUI.Button(new Rect(0.960f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "RightArrow")){Memory.PartIndex += 1;}
				//Details
				if(Memory.PartIndex == 1)
				{
					// Each entry fills the shared text and price fields that the labels and buy
					// buttons further down read in this same pass.
					PartName = "Line Lock";
					PartDescription = "Front Brakes Line Lock.";
					PartTechnical = "Lock The Front Wheels During Burnout.\n\nSet Line Lock By Double Tapping Brakes In Burnout Area. Release By Pressing Brake Pedal Again.";
					PartDetail = "Keeps The Car In The Burnout Box While Heating Up The Tires.\n\nEngage by double tapping brake pedal In Burnout Box. To Disengage Hold Down Brakes During Burnout.";
					// Line lock costs 1 gold or 500 cash; the purchase branches below charge
					// exactly these values.
					GoldPrice = 1;
					CashPrice = 500;
				}
				else if(Memory.PartIndex == 2)
				{
					PartName = "Delay Box";
					PartDescription = "Reaction Time Delay Box.";
					PartTechnical = "Cross-Over Delay Box With Adjustable Time Delay.\n\nTo Use, Set Delay Setting above 0.000 and Launch Off Top Yellow Bulb Of Slower Vehicle.";
					PartDetail = "Delay Boxes Are a Powerful Tool Used In Bracket Racing To Allow Racers To Launch Off The First Top Yellow Bulb of The Slower Car To Improve Reaction Time Consistency.";
					// Delay box costs 2 gold or 1000 cash.
					GoldPrice = 2;
					CashPrice = 1000;
				}
				else if(Memory.PartIndex == 3 && System.Convert.ToInt32(Memory.VehicleID.Substring(98,1)) < 3)
				{
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					PartDetail = "Limit Engine Power During Launch and First Half of Run for Limited Traction and No Wheelie Bar Cars By Retarding Ignition Timing.";
					GoldPrice = 3;
					CashPrice = 1500;
				}
				else if(Memory.PartIndex == 3)
				{
					// With ignition control installed, curve entries set no prices. Every curve
					// then lands in an "Installed" button branch below, which charges nothing.
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					// From here on PartDetail carries the curve name, drawn under the curve
					// picker.
					PartDetail = "No Retards";
				}
				else if(Memory.PartIndex == 4)
				{
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					// Curves 4 to 9 are only reachable through the small arrows, which appear only
					// once ignition control is installed.
					PartDetail = "Step 1";
				}
				else if(Memory.PartIndex == 5)
				{
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					PartDetail = "Step 2";
				}
				else if(Memory.PartIndex == 6)
				{
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					PartDetail = "Ramp 1";
				}
				else if(Memory.PartIndex == 7)
				{
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					PartDetail = "Ramp 2";
				}
				else if(Memory.PartIndex == 8)
				{
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					PartDetail = "Curve 1";
				}
				else if(Memory.PartIndex == 9)
				{
					PartName = "Ignition Control";
					PartDescription = "Electronic Power Management Timing Control.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					PartDetail = "Curve 2";
				}
				// Each heading is drawn twice: first in a shadow style offset by about 0.003 of
				// the width and 0.006 of the height, then in the main style on top. The same
				// pairing is used for every heading and body text in this method.
				GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
				// Underscore bars sit under each heading; the one under Technical Specifications
				// is wider (0.28 of the width) to fit the longer title.
				GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				// The part name sits under the picture in the right frame.
				GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName,"PartsText");
				// The description and technical texts are drawn with the same shadow-then-body
				// pairing as the headings.
				GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
				GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
				// Places the detail text at 0.12 of the height for line lock, delay box and
				// unowned ignition control. It drops to 0.21 under the curve picker when curves
				// are shown. With digit 5, PartIndex 7 fails both tests and takes the lower
				// position. PartIndex 1 with the same digit passes the second test and stays high.
				if(Memory.PartIndex < 4 && System.Convert.ToInt32(Memory.VehicleID.Substring(98,1)) < 3){GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");}
				else if(Memory.PartIndex < 3){GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");}
				else{GUI.Label(new Rect(0.025f * Screen.width, 0.210f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");}
				//Buttons
				bool Buttons = false;
				// Button states are tested in order. First state: a lower item already covered by
				// a higher installed digit, such as digit 2 with PartIndex 1. Setting Buttons
				// makes the method return before the cash offer.
				if(System.Convert.ToInt32(Memory.VehicleID.Substring(98,1)) >= Memory.PartIndex && (Memory.VehicleID.Substring(98,1) != Memory.PartIndex.ToString("0")))
				{
					Buttons = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed","PartsText");
					// Removal drops the digit to just below the displayed item: 0 for line lock, 1
					// for delay box, 2 for any ignition entry. Removing a lower item therefore
					// also removes every higher one; removing the line lock with digit 5 leaves 0.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove","PartsButton"))
					{
						if(Memory.PartIndex == 1){Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "0" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
						else if(Memory.PartIndex == 2){Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "1" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
						else{Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "2" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
					}
				}
				else if(System.Convert.ToInt32(Memory.VehicleID.Substring(98,1)) >= 3)
				{
					Buttons = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed","PartsText");
					// Remove is offered on any curve, not just the active one, and clears ignition
					// control as a whole.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove","PartsButton"))
					{
						if(Memory.PartIndex == 1){Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "0" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
						else if(Memory.PartIndex == 2){Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "1" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
						else{Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "2" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99); Memory.PartIndex = 3;}
					}
				}
				else if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(98,1)) >= Memory.PartIndex && (Memory.VehicleID.Substring(98,1) != Memory.PartIndex.ToString("0")))
				{
					Buttons = true;
					// The inventory path labels the item "Owned" rather than "Installed" and
					// offers Install in place of Remove.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0,98) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);
					}
				}
				else if(Memory.GoldCash >= GoldPrice && (Memory.VehicleID.Substring(98,1) != Memory.PartIndex.ToString("0")))
				{
					// The gold price label reads "$1 Gold" for the line lock and "$2 Gold" for the
					// delay box.
					GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
						// The gold deduction and the install happen in the same click, with no
						// separate confirmation.
						Memory.GoldCash -= GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0,98) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);
						// Buying anything above the delay box also sets the inventory digit at 98
						// to 9. That covers every curve index up to 9 in the third state's check,
						// so later reinstalls are free.
						if(Memory.PartIndex > 2){Memory.VehiclePartsInventory = Memory.VehiclePartsInventory.Substring(0,98) + "9" + Memory.VehiclePartsInventory.Substring(99,Memory.VehiclePartsInventory.Length - 99);}
					}
				}
				else if(Memory.VehicleID.Substring(98,1) == Memory.PartIndex.ToString("0"))
				{
					Buttons = true;
					// Same Remove rules as the first state, without the PartIndex reset.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed","PartsText");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove","PartsButton"))
					{
						if(Memory.PartIndex == 1){Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "0" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
						else if(Memory.PartIndex == 2){Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "1" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
						else{Memory.VehicleID = Memory.VehicleID.Substring(0,98) + "2" + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);}
					}
				}
				else
				{
					// Last state: not owned and not enough gold. The button leaves the tune
					// screens for the gold screen, and the guard at the top then stops drawing
					// this menu.
					GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
				}
				// Returns from OnGUI whenever an installed or owned state was shown. The cash
				// offer below therefore appears only next to a gold price or an Add Gold offer.
				if(Buttons){return;}
				//Cash Purchase
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash","CashLabel");
				// Cash purchases unlock in sequence: an item can be bought only when the inventory
				// digit at 98 plus one reaches PartIndex. Inventory 0 allows the line lock (1) but
				// shows the delay box (2) as Locked.
				if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(98,1)) + 1 >= Memory.PartIndex)
				{
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
					    // The click is always accepted and the money check happens inside. A
					    // shortfall only sets a popup, whose wording depends on whether GoldCash
					    // would cover GoldPrice instead.
					    if(Memory.ModCash >= CashPrice)
						{
							Memory.ModCash -= CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0,98) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(99,Memory.VehicleID.Length - 99);
							// A cash purchase of ignition control sets the inventory digit to 9,
							// exactly like the gold path.
							if(Memory.PartIndex > 2){Memory.VehiclePartsInventory = Memory.VehiclePartsInventory.Substring(0,98) + "9" + Memory.VehiclePartsInventory.Substring(99,Memory.VehiclePartsInventory.Length - 99);}
						}
						else if(Memory.GoldCash >= GoldPrice){MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";}
						else{MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";}
					}
				}
				else if(Memory.VehicleID.Substring(98,1) != Memory.PartIndex.ToString("0")){GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked","PartsButton");}
			}
			else if(Memory.GameScreen == "TuneControl")
			{
				// Power adder and controller screen, split by two VehicleID digits. Index 95 is
				// the adder: 0 for none, 1 and 2 for nitrous, 3 and 4 for blowers, 5 and 6 for
				// turbos, going by the names shown for each digit. Index 96 is the controller. The
				// section headings are drawn here and again inside some branches.
				GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				// No adder installed: show the adder catalogue. PartIndex 1, 3 and 5 are the
				// nitrous, blower and turbo families, each with two variants. The first variant
				// uses the odd digit (plate, roots blower, single turbo) and the second uses the
				// even digit just above it (fogger, screw blower, twin turbos).
				if(Memory.VehicleID.Substring(95,1) == "0")
				{
					GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details","MainTitle");
					// The PartDetail drawn here is whatever the previous pass left in the field.
					// The family checks a few lines down set it for the next pass.
					GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");
					// The right frame title reads "Boost" for every family in the catalogue.
					GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Boost","MainTitle");
				    //Boost Plate//Fogger//Roots//Screw//Single Turbo//Twin Turbos
				    if(Memory.PartIndex == 1){PartDetail = "Plate Systems Port Fuel and Nitrous Directly into the intake plenum.\n\nFogger System Port Each Individual Runner Providing More Power and Tuning Options.";GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Boost1");}
				    else if(Memory.PartIndex == 3){PartDetail = "Blowers drive directly off the engine crankshaft.\n\nScrew Blowers offer increased Efficiency, cooler inlet temperatures and Produce higher power levels.";GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Boost2");}
				    else{PartDetail = "Turbochargers Utilize Exhaust Gas To Spin a Turbine Compressing Engine Intake Air.\n\nTwin Turbos Spool Faster & Produce Higher Power Levels.";GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Boost3");}
			        // Both arrows move two steps. From 1 the right arrow gives 3 and then 5, where
			        // it stops being drawn; the left arrow stops being drawn at 1.
			        if(Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "LeftArrow")){Memory.PartIndex -= 2;}
			        if(Memory.PartIndex < 5 && GUI.Button(new Rect(0.960f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "RightArrow")){Memory.PartIndex += 2;}
					// Each family sets its name, texts and two prices. The first variant is priced
					// at GoldPrice and the second at CashPrice, and the blocks below charge both
					// amounts to GoldCash.
					if(Memory.PartIndex == 1){PartName = "Nitrous";PartDescription = "Nitrous System Package.";PartTechnical = "Complete Nitrous System Including Purge Solenoid. \n\nPlate: 1500 HP With Properly Built Engine.\nFogger: 2500 HP with properly built engine.";GoldPrice = 5;CashPrice = 10;}
					else if(Memory.PartIndex == 3){PartName = "Blower";PartDescription = "Roots and Screw Blown Packages.";PartTechnical = "Compete Blower System Hat and Injectors.\n\nRoots Blower: 2500 HP With Properly Built Engine.\nScrew Blower: 3500 HP with properly built engine.";GoldPrice = 10;CashPrice = 20;}
					else if(Memory.PartIndex == 5){PartName = "Turbo";PartDescription = "Single and Twin Turbo Packages.";PartTechnical = "Compete Intercooled Turbo System.\n\nSingle Turbo: 2500 HP With Properly Built Engine.\nTwin Turbos: 3500 HP with properly built engine.";GoldPrice = 15;CashPrice = 25;}
					// These labels read the fields just assigned, so the name and texts match the
					// current PartIndex in this same pass.
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName,"PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
					//Buttons
					string Suffix = string.Empty;
					// Suffix first names the first variant for its price label; it is reassigned
					// further down for the second variant.
					if(Memory.PartIndex == 1){Suffix = " Plate";}
					else if(Memory.PartIndex == 3){Suffix = " Roots Blower";}
					else if(Memory.PartIndex == 5){Suffix = " Single Turbo";}
					// Index is the second variant's digit in the selected family; PartIndex 3
					// gives 4, the screw blower.
					int Index = Memory.PartIndex + 1;
					// PowerAdder holds one owned flag per variant at position digit minus one:
					// plate 0, fogger 1, roots 2, screw 3, single turbo 4, twin turbos 5. An
					// unowned variant shows its price and an owned one just its name.
					if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0,1) != "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + Suffix,"GoldLabel");}
					else if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0,1) == "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Plate","PartsText");}
					else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2,1) != "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + Suffix,"GoldLabel");}
					else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2,1) == "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Roots Blower","PartsText");}
					else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4,1) != "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + Suffix,"GoldLabel");}
					else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4,1) == "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Single Turbo","PartsText");}
					
					// First-variant buttons, shown when GoldCash covers GoldPrice and this variant
					// is not the installed adder. Purchase charges gold, installs the adder and
					// sets its owned flag. An already owned variant gets a free Install.
					if(Memory.GoldCash >= GoldPrice && (Memory.VehicleID.Substring(95,1) != Memory.PartIndex.ToString("0")))
					{
				    	if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0,1) != "1")
						{
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
							{
						    	if(Memory.GoldCash >= GoldPrice)
								{
							    	Memory.GoldCash -= GoldPrice;
							    	// Writing PartIndex at position 95 ends the catalogue: from
							    	// the next pass index 95 is no longer 0, and the controller
							    	// part of this screen takes over.
							    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							    	// Rebuilds the flag string with position 0 set. Substring(1,5)
							    	// requires PowerAdder to be at least six characters, and the
							    	// result is exactly six.
							    	Memory.PowerAdder = "1" + Memory.PowerAdder.Substring(1,5);
								}
							}
						}
				    	else if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0,1) == "1")
						{
					    	// Reinstalling an owned plate costs nothing and does not touch the
					    	// flags.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
							{
						    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							}
						}
				    	else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2,1) != "1")
						{
					    	// Roots blower purchase: same steps as the plate, for the flag at
					    	// position 2.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
							{
						    	if(Memory.GoldCash >= GoldPrice)
								{
							    	Memory.GoldCash -= GoldPrice;
							    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							    	// Keeps the first two characters, sets the flag, then appends
							    	// the last three, keeping six characters.
							    	Memory.PowerAdder = Memory.PowerAdder.Substring(0,2) + "1" + Memory.PowerAdder.Substring(3,3);
								}
							}
						}
				    	else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2,1) == "1")
						{
					    	// Owned roots blower: free Install that writes 3 at index 95.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
							{
						    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							}
						}
				    	else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4,1) != "1")
						{
					    	// Single turbo purchase: same steps again, for the flag at position 4.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
							{
						    	if(Memory.GoldCash >= GoldPrice)
								{
							    	Memory.GoldCash -= GoldPrice;
							    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							    	// Keeps four characters, sets the flag, then appends the final
							    	// one.
							    	Memory.PowerAdder = Memory.PowerAdder.Substring(0,4) + "1" + Memory.PowerAdder.Substring(5,1);
								}
							}
						}
				    	else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4,1) == "1")
						{
					    	// Owned single turbo: free Install that writes 5 at index 95.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
							{
						    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							}
						}
					}
			    	else if(Memory.VehicleID.Substring(95,1) == Memory.PartIndex.ToString("0")){GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");}
			    	else if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0,1) != "1")
					{
				    	// When gold is short, an unowned variant offers Add Gold, which switches
				    	// GameScreen to "Gold". An owned variant can still be installed, because
				    	// installing costs nothing.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
					}
				    else if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0,1) == "1")
					{
				    	// Owned plate with gold short: Install still writes 1 at index 95.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
						{
					    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
						}
					}
				    else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2,1) != "1")
					{
				    	// Roots blower not owned and gold short: send the player to the gold
				    	// screen.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
					}
				    else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2,1) == "1")
					{
				    	// Owned roots blower stays installable without gold.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
						{
					    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
						}
					}
				    else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4,1) != "1")
					{
				    	// Single turbo not owned and gold short: Add Gold.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
					}
				    else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4,1) == "1")
					{
				    	// Owned single turbo stays installable without gold.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
						{
					    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
						}
					}
				    
					//Cash Purchase
				    if(Memory.PartIndex == 1){Suffix = " Fogger";}
			    	else if(Memory.PartIndex == 3){Suffix = " Screw Blower";}
			    	else if(Memory.PartIndex == 5){Suffix = " Twin Turbos";}
					// Price or name labels for the second variants, using flag positions 1, 3 and
					// 5. These labels also use the "GoldLabel" style.
					if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(1,1) != "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + Suffix,"GoldLabel");}
					else if(Memory.PartIndex == 1 && Memory.PowerAdder.Substring(1,1) == "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Fogger","PartsText");}
					else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(3,1) != "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + Suffix,"GoldLabel");}
					else if(Memory.PartIndex == 3 && Memory.PowerAdder.Substring(3,1) == "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Screw Blower","PartsText");}
					else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(5,1) != "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + Suffix,"GoldLabel");}
					else if(Memory.PartIndex == 5 && Memory.PowerAdder.Substring(5,1) == "1"){GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Twin Turbos","PartsText");}
					// Second-variant buttons, keyed by Index (2, 4 or 6) instead of PartIndex.
					// They follow the first set, but are gated on GoldCash covering CashPrice, and
					// a purchase deducts CashPrice from GoldCash.
					if(Memory.GoldCash >= CashPrice && (Memory.VehicleID.Substring(95,1) != Index.ToString("0")))
					{
						// Fogger, the even digit of the nitrous family.
						if(Index == 2 && Memory.PowerAdder.Substring(1,1) != "1")
						{
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
							{
						    	// The affordability check runs again at click time, inside the
						    	// click.
						    	if(Memory.GoldCash >= CashPrice)
								{
							    	Memory.GoldCash -= CashPrice;
					    	    	// The second variant writes its even digit at index 95, which
					    	    	// ends the catalogue the same way as the first variant.
					    	    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
					    	    	// Sets flag position 1: keeps one character, sets the flag,
					    	    	// then appends the last four.
					    	    	Memory.PowerAdder = Memory.PowerAdder.Substring(0,1) + "1" + Memory.PowerAdder.Substring(2,4);
								}
							}
						}
						else if(Index == 2 && Memory.PowerAdder.Substring(1,1) == "1")
						{
					    	// Owned fogger: free Install that writes 2 at index 95.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
							{
						    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							}
						}
						else if(Index == 4 && Memory.PowerAdder.Substring(3,1) != "1")
						{
					    	// Screw blower, the even digit of the blower family.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
							{
						    	if(Memory.GoldCash >= CashPrice)
								{
							    	Memory.GoldCash -= CashPrice;
					    	    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
					    	    	// Sets flag position 3: keeps three characters, sets the flag,
					    	    	// then appends the last two.
					    	    	Memory.PowerAdder = Memory.PowerAdder.Substring(0,3) + "1" + Memory.PowerAdder.Substring(4,2);
								}
							}
						}
						else if(Index == 4 && Memory.PowerAdder.Substring(3,1) == "1")
						{
					    	// Owned screw blower: free Install that writes 4.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
							{
						    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							}
						}
						else if(Index == 6 && Memory.PowerAdder.Substring(5,1) != "1")
						{
					    	// Twin turbos, the even digit of the turbo family.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
							{
						    	if(Memory.GoldCash >= CashPrice)
								{
							    	Memory.GoldCash -= CashPrice;
					    	    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
					    	    	// Flag position 5 is the last one, so nothing follows the new
					    	    	// flag.
					    	    	Memory.PowerAdder = Memory.PowerAdder.Substring(0,5) + "1";
								}
							}
						}
						else if(Index == 6 && Memory.PowerAdder.Substring(5,1) == "1")
						{
					    	// Owned twin turbos: free Install that writes 6.
					    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
							{
						    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
							}
						}
					}
					else if(Memory.VehicleID.Substring(95,1) == Index.ToString("0")){GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");}
					else if(Index == 2 && Memory.PowerAdder.Substring(1,1) != "1")
					{
				    	// When gold is short, an unowned second variant offers Add Gold, and an
				    	// owned one stays installable.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
					}
				    else if(Index == 2 && Memory.PowerAdder.Substring(1,1) == "1")
					{
				    	// Owned fogger, reinstalled for free.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
						{
					    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
						}
					}
				    else if(Index == 4 && Memory.PowerAdder.Substring(3,1) != "1")
					{
				    	// Screw blower not owned and gold short: Add Gold.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
					}
				    else if(Index == 4 && Memory.PowerAdder.Substring(3,1) == "1")
					{
				    	// Owned screw blower, reinstalled for free.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
					    {
						    Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
					    }
					}
				    else if(Index == 6 && Memory.PowerAdder.Substring(5,1) != "1")
					{
				    	// Twin turbos not owned and gold short: Add Gold.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
					}
				    else if(Index == 6 && Memory.PowerAdder.Substring(5,1) == "1")
					{
				    	// Owned twin turbos, reinstalled for free.
				    	if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
						{
					    	Memory.VehicleID = Memory.VehicleID.Substring(0,95) + Index.ToString("0") + Memory.VehicleID.Substring(96,Memory.VehicleID.Length - 96);
						}
					}
				}
		        //Controller Purchase
		        else if(Memory.VehicleID.Substring(96,1) == "0")
		        {
					// An adder is installed but the controller digit at 96 is 0, so this branch
					// sells the controller that matches the adder. Writing a nonzero digit at 96
					// hands the next pass to the matching controller branch further down.
					GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details","MainTitle");
					// This draws the previous pass's PartDetail. The same text is drawn again
					// below, after the adder checks refresh it.
					GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");
					// Nitrous (1 or 2), blower (3 or 4) and turbo (5 or 6) each set their picture,
					// texts and prices. Any other nonzero adder digit leaves all of these as they
					// were.
					if(Memory.VehicleID.Substring(95,1) == "1" || Memory.VehicleID.Substring(95,1) == "2")
					{
			            // Nitrous controller: 1 gold or 1000 cash.
			            GUI.Label(new Rect(0.818f * Screen.width, 0.120f * Screen.height, 0.14f * Screen.width, 0.14f * Screen.height * 1.78f), string.Empty, "NitrousController");
						GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Nitrous","MainTitle");
						GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Controller","PartsText");
			        	PartDescription = "Progressive Nitrous Controller.";
			        	PartDetail = "Limit Engine Power During Launch and First Half of Run for Limited Traction and No Wheelie Bar Cars By Nitrous Flow Control.";
				    	GoldPrice = 1;
				    	CashPrice = 1000;
					}
					else if(Memory.VehicleID.Substring(95,1) == "3" || Memory.VehicleID.Substring(95,1) == "4")
					{
			            // Blower pulley kit: 1 gold or 1500 cash. This entry draws no title or
			            // name label of its own.
			            GUI.Label(new Rect(0.838f * Screen.width, 0.095f * Screen.height, 0.11f * Screen.width, 0.19f * Screen.height * 1.78f), string.Empty, "BlowerController");
			        	PartDescription = "Blower Over/Under Pulley Kit.";
			        	PartDetail = "Limit Engine Power for Limited Traction and No Wheelie Bar Cars By Controlling Blower Rotational Drive Ratio Speeds.";
				    	GoldPrice = 1;
				    	CashPrice = 1500;
					}
					else if(Memory.VehicleID.Substring(95,1) == "5" || Memory.VehicleID.Substring(95,1) == "6")
					{
			            // Turbo boost controller: 1 gold or 2000 cash.
			            GUI.Label(new Rect(0.818f * Screen.width, 0.155f * Screen.height, 0.14f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "BoostController");
						GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Boost","MainTitle");
						GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Controller","PartsText");
			        	PartDescription = "Turbo Boost Controller.";
			        	PartDetail = "Limit Engine Power During Launch and Run for Limited Traction and No Wheelie Bar Cars With Programmable Boost Level Control.";
				    	GoldPrice = 1;
				    	CashPrice = 2000;
					}
					// All three controllers share this technical text.
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
					//Details
					GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details","MainTitle");
					GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");
					//Cash Purchase
					bool Installed = false;
					// A nonzero inventory digit at 96 means a controller is already owned, so it
					// is offered as a free Install that writes 1 at 96. Setting Installed
					// suppresses the cash offer.
					if(Memory.VehiclePartsInventory.Substring(96,1) != "0" && Memory.VehicleID.Substring(96,1) == "0")
					{
						Installed = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
						// Installing writes 1 at index 96, which the nitrous branch then reads as
						// flow profile 1.
						if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,96) + "1" + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);}
					}
					else if(Memory.GoldCash >= GoldPrice && Memory.VehiclePartsInventory.Substring(96,1) == "0")
					{
						// No owned controller and enough gold: show the gold price and a Purchase
						// button.
						GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
						if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
						{
							Memory.GoldCash -= GoldPrice;
							// A gold purchase installs at once by writing 1 at 96.
							// VehiclePartsInventory is not changed here.
							Memory.VehicleID = Memory.VehicleID.Substring(0,96) + "1" + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);
						}
					}
					else if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(96,1)) > 0)
					{
						// Any other nonzero inventory digit shows Installed with a Remove button.
						Installed = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed","PartsText");
						if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,96) + "0" + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);}
					}
					else
					{
						// Not owned and gold short: show the price and an Add Gold button.
						GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
						if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
					}
					// Returns when an owned controller was shown, so the cash offer below appears
					// only for a controller not yet owned.
					if(Installed){return;}
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash","CashLabel");
					// The cash Purchase button is drawn only while the inventory digit at 96 is 0.
					// The money check happens after the click, as elsewhere.
					if(Memory.VehiclePartsInventory.Substring(96,1) == "0" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
					    if(Memory.ModCash >= CashPrice)
						{
							Memory.ModCash -= CashPrice;
							// A cash purchase writes 1 at 96, the same as the gold path.
							Memory.VehicleID = Memory.VehicleID.Substring(0,96) + "1" + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);
						}
						else if(Memory.GoldCash >= GoldPrice){MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";}
						else{MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";}
					}
		        }
			    //Nitrous
	            else if(Memory.VehicleID.Substring(95,1) == "1" || Memory.VehicleID.Substring(95,1) == "2")
				{
				    // Nitrous controller installed (96 nonzero): the digit at 96 is the active
				    // flow profile, 1 to 9, and PartIndex browses the profiles. Install writes the
				    // browsed profile into 96.
				    if(Memory.VehicleID.Substring(96,1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.031f * Screen.width, 0.565f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
						// Writes the single PartIndex digit at position 96, leaving the adder
						// digit at 95 alone.
						if(GUI.Button(new Rect(0.041f * Screen.width, 0.630f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,96) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);}
					}
					else
					{
						// The browsed profile is the active one.
						GUI.Label(new Rect(0.031f * Screen.width, 0.565f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
						GUI.Label(new Rect(0.041f * Screen.width, 0.630f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
					}
				    //Icon
			        GUI.Label(new Rect(0.818f * Screen.width, 0.120f * Screen.height, 0.14f * Screen.width, 0.14f * Screen.height * 1.78f), string.Empty, "NitrousController");
					// The right frame shows the controller itself; the left frame browses
					// profiles.
					GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Nitrous","MainTitle");
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Controller","PartsText");
					PartDescription = "Progressive Nitrous Controller.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
					GUI.Label(new Rect(0.010f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Nitrous Flow","MainTitle");
					// Profile pictures are named "Nitrous" plus the index, such as "Nitrous4".
					GUI.Label(new Rect(0.025f * Screen.width, 0.145f * Screen.height, 0.17f * Screen.width, 0.17f * Screen.height * 1.78f), string.Empty, "Nitrous" + Memory.PartIndex.ToString ("0"));
			        // The small arrows keep PartIndex within 1 to 9, one step per click.
			        if(Memory.PartIndex > 1 && GUI.Button(new Rect(0.032f * Screen.width, 0.47f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallLeft")){Memory.PartIndex -= 1;}
			        if(Memory.PartIndex < 9 && GUI.Button(new Rect(0.162f * Screen.width, 0.47f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallRight")){Memory.PartIndex += 1;}
				    // Each profile shows a launch percentage and ramp time. Profile 1 is full
				    // flow, and 2 to 9 pair 25, 50 or 75 percent launch with a 1 to 3 second ramp.
				    if(Memory.PartIndex == 1){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "100% Flow\nFull Time","MainBodySmall");}
				    else if(Memory.PartIndex == 2){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n2 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 3){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n1 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 4){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n3 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 5){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n2 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 6){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n1 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 7){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n3 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 8){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n2 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 9){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n1 Sec Ramp","MainBodySmall");}
					// The right frame always reads Installed here, because this branch runs only
					// with a controller fitted.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed","PartsText");
					// Remove writes 0 at 96, sending the next pass back to the controller purchase
					// branch; the adder digit at 95 is kept.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,96) + "0" + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);}
				}
				//Blower Controller
				else if(Memory.VehicleID.Substring(95,1) == "3" || Memory.VehicleID.Substring(95,1) == "4")
				{
			        // Blower controller installed: the characters at 93 and 94 hold the drive and
			        // driven pulley choices as digits 0 to 8. There is no Install step; a choice
			        // takes effect as soon as it is clicked.
			        GUI.Label(new Rect(0.838f * Screen.width, 0.095f * Screen.height, 0.11f * Screen.width, 0.19f * Screen.height * 1.78f), string.Empty, "BlowerController");
				    GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed","PartsText");
					// Remove clears only the controller digit at 96. The pulley digits at 93 and
					// 94 keep their values.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,96) + "0" + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);}
					PartDescription = "Blower Over/Under Pulley Kit.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
					// This extra line appears only for the blower, below the technical text at
					// 0.66 of the height.
					GUI.Label(new Rect(0.237f * Screen.width, 0.666f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), "Underdrive = Less Power, Overdrive = More Power","TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.660f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), "Underdrive = Less Power, Overdrive = More Power","TextBody");
					// The drive pulley grid has three columns and three rows, stepping 0.06 of the
					// width and 0.07 of the height.
					GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Drive Pulley Teeth","MainTitle");
			        // The current choice is drawn as a highlighted label and every other choice as
			        // a button, so the active one cannot be clicked again. Digits map to teeth as
			        // follows: 0 is 50, 1 is 51, 2 is 52, 3 is 53, 4 is 55, 5 is 57, 6 is 59, 7 is
			        // 61, 8 is 63.
			        if(Memory.VehicleID.Substring(93,1) == "0"){GUI.Label(new Rect(0.022f * Screen.width, 0.150f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "50","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.150f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "50","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "0" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "1"){GUI.Label(new Rect(0.082f * Screen.width, 0.150f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "51","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.150f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "51","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "1" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "2"){GUI.Label(new Rect(0.142f * Screen.width, 0.150f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "52","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.150f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "52","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "2" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "3"){GUI.Label(new Rect(0.022f * Screen.width, 0.220f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "53","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.220f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "53","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "3" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "4"){GUI.Label(new Rect(0.082f * Screen.width, 0.220f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "55","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.220f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "55","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "4" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "5"){GUI.Label(new Rect(0.142f * Screen.width, 0.220f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "57","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.220f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "57","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "5" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "6"){GUI.Label(new Rect(0.022f * Screen.width, 0.290f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "59","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.290f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "59","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "6" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "7"){GUI.Label(new Rect(0.082f * Screen.width, 0.290f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "61","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.290f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "61","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "7" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
			        if(Memory.VehicleID.Substring(93,1) == "8"){GUI.Label(new Rect(0.142f * Screen.width, 0.290f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "63","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.290f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "63","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "8" + Memory.VehicleID.Substring(94,Memory.VehicleID.Length - 94);}
					// The driven pulley uses the same digit-to-teeth table and grid, stored at
					// index 94 and shifted down to start at 0.4275 of the height.
					GUI.Label(new Rect(0.012f * Screen.width, 0.370f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Driven Pulley Teeth","MainTitle");
			        if(Memory.VehicleID.Substring(94,1) == "0"){GUI.Label(new Rect(0.022f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "50","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "50","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "0" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "1"){GUI.Label(new Rect(0.082f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "51","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "51","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "1" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "2"){GUI.Label(new Rect(0.142f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "52","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "52","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "2" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "3"){GUI.Label(new Rect(0.022f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "53","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "53","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "3" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "4"){GUI.Label(new Rect(0.082f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "55","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "55","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "4" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "5"){GUI.Label(new Rect(0.142f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "57","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "57","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "5" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "6"){GUI.Label(new Rect(0.022f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "59","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "59","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "6" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "7"){GUI.Label(new Rect(0.082f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "61","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "61","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "7" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
			        if(Memory.VehicleID.Substring(94,1) == "8"){GUI.Label(new Rect(0.142f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "63","PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "63","PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,94) + "8" + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
					//Overdrive
					float Drive = 50;
					// Teeth counts are rebuilt from the same table for the ratio readout. A digit
					// outside 0 to 8 leaves the default of 50.
					float Driven = 50;
			        if(Memory.VehicleID.Substring(93,1) == "0"){Drive = 50;}
			        else if(Memory.VehicleID.Substring(93,1) == "1"){Drive = 51;}
			        else if(Memory.VehicleID.Substring(93,1) == "2"){Drive = 52;}
			        else if(Memory.VehicleID.Substring(93,1) == "3"){Drive = 53;}
			        else if(Memory.VehicleID.Substring(93,1) == "4"){Drive = 55;}
			        else if(Memory.VehicleID.Substring(93,1) == "5"){Drive = 57;}
			        else if(Memory.VehicleID.Substring(93,1) == "6"){Drive = 59;}
			        else if(Memory.VehicleID.Substring(93,1) == "7"){Drive = 61;}
			        else if(Memory.VehicleID.Substring(93,1) == "8"){Drive = 63;}
			        // Same table for the driven side at index 94.
			        if(Memory.VehicleID.Substring(94,1) == "0"){Driven = 50;}
			        else if(Memory.VehicleID.Substring(94,1) == "1"){Driven = 51;}
			        else if(Memory.VehicleID.Substring(94,1) == "2"){Driven = 52;}
			        else if(Memory.VehicleID.Substring(94,1) == "3"){Driven = 53;}
			        else if(Memory.VehicleID.Substring(94,1) == "4"){Driven = 55;}
			        else if(Memory.VehicleID.Substring(94,1) == "5"){Driven = 57;}
			        else if(Memory.VehicleID.Substring(94,1) == "6"){Driven = 59;}
			        else if(Memory.VehicleID.Substring(94,1) == "7"){Driven = 61;}
			        else if(Memory.VehicleID.Substring(94,1) == "8"){Driven = 63;}
	                // Gearing is only assigned in the unequal cases; equal teeth print the 1:1
	                // text instead.
	                float Gearing = 1.0f;
			        if(Drive > Driven)
					{
						// Overdrive percent is how much faster the driven side turns. Drive 55
						// over driven 50 gives (55/50 - 1) * 100 = 10, shown as "10% Overdrive".
						Gearing = ((Drive/Driven)-1) * 100;
						GUI.Label(new Rect(0.020f * Screen.width, 0.660f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), Mathf.Round(Gearing) + "% Overdrive","MainTitle");
					}
					else if(Driven > Drive)
				    {
						// Underdrive percent is the shortfall. Drive 50 over driven 63 gives (1 -
						// 50/63) * 100 = 20.6, which Mathf.Round shows as "21% Underdrive".
						Gearing = (1-(Drive/Driven)) * 100;
						GUI.Label(new Rect(0.020f * Screen.width, 0.660f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), Mathf.Round(Gearing) + "% Underdrive","MainTitle");
				    }
					else{GUI.Label(new Rect(0.020f * Screen.width, 0.660f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "1:1 Drive Ratio","MainTitle");}
				}
				//Turbo
				else if(Memory.VehicleID.Substring(95,1) == "5" || Memory.VehicleID.Substring(95,1) == "6")
				{
				    // Turbo controller installed: the two characters at 93 and 94 together hold
				    // the boost program, 01 to 27. They are compared and written with the "00"
				    // format, so PartIndex 5 becomes "05". These are the same two characters the
				    // blower branch uses for pulley teeth.
				    if(Memory.VehicleID.Substring(93,2) != Memory.PartIndex.ToString("00"))
					{
						GUI.Label(new Rect(0.031f * Screen.width, 0.565f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
						// Writes both program digits at positions 93 and 94; the adder at 95 and
						// controller at 96 follow unchanged.
						if(GUI.Button(new Rect(0.041f * Screen.width, 0.630f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + Memory.PartIndex.ToString("00") + Memory.VehicleID.Substring(95,Memory.VehicleID.Length - 95);}
					}
					else
					{
						// The browsed program matches the two stored digits and is the active one.
						GUI.Label(new Rect(0.031f * Screen.width, 0.565f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
						GUI.Label(new Rect(0.041f * Screen.width, 0.630f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
					}
				    //Icon
			        GUI.Label(new Rect(0.818f * Screen.width, 0.155f * Screen.height, 0.14f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "BoostController");
					GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Boost","MainTitle");
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Controller","PartsText");
					PartDescription = "Turbo Boost Controller.";
					PartTechnical = "Not Required For Bracket Racing or Slow Cars. Used For Small Tire Heads Up Racing and High Horsepower Cars On Unprepped Streets.";
					GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
					GUI.Label(new Rect(0.010f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Program","MainTitle");
					// Program pictures use the unpadded index, such as "Turbo12"; only the stored
					// form is zero-padded.
					GUI.Label(new Rect(0.025f * Screen.width, 0.145f * Screen.height, 0.17f * Screen.width, 0.17f * Screen.height * 1.78f), string.Empty, "Turbo" + Memory.PartIndex.ToString ("0"));
			        if(Memory.PartIndex > 1 && GUI.Button(new Rect(0.027f * Screen.width, 0.47f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallLeft")){Memory.PartIndex -= 1;}
			        // Programs run from 1 to 27, with each small arrow moving one step and
			        // disappearing at its bound.
			        if(Memory.PartIndex < 27 && GUI.Button(new Rect(0.167f * Screen.width, 0.47f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallRight")){Memory.PartIndex += 1;}
				    // Program 1 is full boost. Programs 2 to 9 limit launch boost over one to
				    // three gears, 10 to 18 over a 1 to 3 second ramp, and 19 to 27 over gears
				    // with RPM, as the labels show.
				    if(Memory.PartIndex == 1){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "100% Boost\nFull Time","MainBodySmall");}
				    else if(Memory.PartIndex == 2){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\nGears 1 & 2","MainBodySmall");}
				    else if(Memory.PartIndex == 3){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n1st Gear Only","MainBodySmall");}
				    else if(Memory.PartIndex == 4){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\nGears 1, 2, 3","MainBodySmall");}
				    else if(Memory.PartIndex == 5){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\nGears 1 & 2","MainBodySmall");}
				    else if(Memory.PartIndex == 6){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n1st Gear Only","MainBodySmall");}
				    else if(Memory.PartIndex == 7){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\nGears 1, 2, 3","MainBodySmall");}
				    else if(Memory.PartIndex == 8){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\nGears 1 & 2","MainBodySmall");}
				    else if(Memory.PartIndex == 9){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n1st Gear Only","MainBodySmall");}
				    
				    // The three if chains are separate statements, but their ranges do not
				    // overlap, so exactly one label is drawn for any program from 1 to 27.
				    if(Memory.PartIndex == 10){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n3 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 11){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n2 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 12){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n1 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 13){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n3 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 14){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n2 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 15){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n1 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 16){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n3 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 17){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n2 Sec Ramp","MainBodySmall");}
				    else if(Memory.PartIndex == 18){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n1 Sec Ramp","MainBodySmall");}
				
				    // RPM-based programs, 19 to 27.
				    if(Memory.PartIndex == 19){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n3 Gears - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 20){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n2 Gears - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 21){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "25% Launch\n1 Gear - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 22){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n3 Gears - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 23){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n2 Gears - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 24){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "50% Launch\n1 Gear - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 25){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n3 Gears - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 26){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n2 Gears - RPM","MainBodySmall");}
				    else if(Memory.PartIndex == 27){GUI.Label(new Rect(0.025f * Screen.width, 0.2125f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "75% Launch\n1 Gear - RPM","MainBodySmall");}
				
					// Like the other controllers, the turbo branch is only reached with a
					// controller fitted, so the right frame always reads Installed.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed","PartsText");
					// Remove writes "00" over the program, keeps the adder digit at 95, and writes
					// 0 at 96. The next pass then returns to the controller purchase branch.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,93) + "00" + Memory.VehicleID.Substring(95,1) + "0" + Memory.VehicleID.Substring(97,Memory.VehicleID.Length - 97);}
				}
			}
			else if(Memory.GameScreen == "TuneFuel")
			{
				// Fuel screen: PartIndex 1 to 8 pairs a jug (odd) with a drum (even) for each
				// grade, so 3 and 4 are the 112-octane jug and drum. The installed fuel is the
				// last character of VehicleID, index 99. Memory.Fuel is raised to a drum's index
				// when that drum is bought with gold.
				if(Memory.PartIndex == 1 || Memory.PartIndex == 2){GUI.Label(new Rect(0.828f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Fuel1");}
			    else if(Memory.PartIndex == 3 || Memory.PartIndex == 4){GUI.Label(new Rect(0.828f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Fuel2");}
			    else if(Memory.PartIndex == 5 || Memory.PartIndex == 6){GUI.Label(new Rect(0.828f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Fuel3");}
			    else{GUI.Label(new Rect(0.828f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Fuel4");}

				// Indexes 7 and 8 are the alcohol grade and get their own title.
				if(Memory.PartIndex == 7 || Memory.PartIndex == 8){GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Alky Race Fuel","MainTitle");}
			    else{GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Race Fuel","MainTitle");}
				// PartName and the two texts drawn here come from the previous pass, because the
				// entry chain that sets them runs after the arrows below.
				GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName,"PartsText");
				GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
				GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
				// One detail text serves every fuel entry.
				PartDetail = "Purchasing Fuel By the Jug Works for this game session with this car only.\n\nFuel Purchased By the Drum Will Be Available During All Game Sessions and each Car Filled With Selected Fuel.";
				// The detail text is drawn for every fuel state, owned or not.
				GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");
		        //Left Arrow
				if(Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "LeftArrow")){Memory.PartIndex -= 1;}
	            //Right Arrow
				if(Memory.PartIndex < 8 && GUI.Button(new Rect(0.960f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "RightArrow")){Memory.PartIndex += 1;}
				//Details
				if(Memory.PartIndex == 1){PartName = "5 Gallon Jug";PartDescription = "5 gallons 104 Octane Race Fuel.";PartTechnical = "Economical Race Fuel for Medium and High Compression Engines.";CashPrice = 25;GoldPrice = 1;}
				else if(Memory.PartIndex == 2){PartName = "55 Gallon Drum";PartDescription = "55 gallons of 104 Octane Race Fuel.";PartTechnical = "Economical Race Fuel for Medium and High Compression Engines.";GoldPrice = 1;}
				else if(Memory.PartIndex == 3){PartName = "5 Gallon Jug";PartDescription = "5 gallons 112 Octane Race Fuel.";PartTechnical = "High Performance Race Fuel for High Compression Engines.";CashPrice = 50;GoldPrice = 2;}
				else if(Memory.PartIndex == 4){PartName = "55 Gallon Drum";PartDescription = "55 gallons of 112 Octane Race Fuel.";PartTechnical = "High Performance Race Fuel for High Compression Engines.";GoldPrice = 2;}
				else if(Memory.PartIndex == 5){PartName = "5 Gallon Jug";PartDescription = "5 gallons 116 Octane Race Fuel.";PartTechnical = "Extreme Performance Fuel for Big Cubic Inch High Compression Engines.";CashPrice = 100;GoldPrice = 3;}
				else if(Memory.PartIndex == 6){PartName = "55 Gallon Drum";PartDescription = "55 gallons of 116 Octane Race Fuel.";PartTechnical = "Extreme Performance Fuel for Big Cubic Inch High Compression Engines.";GoldPrice = 3;}
				else if(Memory.PartIndex == 7){PartName = "5 Gallon Jug";PartDescription = "5 gallons of Racing Alcohol.";PartTechnical = "Extreme Performance Fuel for Big Cubic Inch High Compression Engines. Requires Alchol Compatible Intake and Fuel System.";CashPrice = 250;GoldPrice = 5;}
				else if(Memory.PartIndex == 8){PartName = "55 Gallon Drum";PartDescription = "55 gallons of Racing Alcohol.";PartTechnical = "Extreme Performance Fuel for Big Cubic Inch High Compression Engines. Requires Alchol Compatible Intake and Fuel System.";GoldPrice = 5;}
				
				//Purchase
				bool Purchased = false;
				// Index is the drum of the same grade as the displayed jug, so jug 5 gives drum 6.
				// The drum branch does not use it.
				int Index = Memory.PartIndex + 1;
				// Jug branch. A jug counts as covered when either the jug or the drum of its grade
				// is the installed fuel.
				if(Memory.PartIndex == 1 || Memory.PartIndex == 3 || Memory.PartIndex == 5 || Memory.PartIndex == 7)
				{
					// If a drum of this grade or higher was bought (Memory.Fuel at least the jug
					// index) and neither form of the grade is installed, Install fits the drum for
					// free. Fuel 6 with jug 3 shown writes 4.
					if(Memory.Fuel >= Memory.PartIndex && Memory.VehicleID.Substring(99,1) != Memory.PartIndex.ToString("0") && Memory.VehicleID.Substring(99,1) != Index.ToString("0"))
					{
						Purchased = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
						// Substring(0,99) plus one digit always gives a 100-character string, so
						// anything after index 99 is dropped.
						if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,99) + Index.ToString("0");}
					}
					else if(Memory.VehicleID.Substring(99,1) == Memory.PartIndex.ToString("0") || Memory.VehicleID.Substring(99,1) == Index.ToString("0"))
					{
						Purchased = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
						// Either the jug or the drum of this grade is the installed fuel.
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
					}
					else if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(99,1)) >= Memory.PartIndex && Memory.VehicleID.Substring(99,1) != Memory.PartIndex.ToString("0"))
					{
						Purchased = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
						if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton"))
						{
							// Installs the drum digit when Memory.Fuel covers the jug index, and
							// the jug digit otherwise.
							if(Memory.Fuel >= Memory.PartIndex){Memory.VehicleID = Memory.VehicleID.Substring(0,99) + Index.ToString("0");}
							else{Memory.VehicleID = Memory.VehicleID.Substring(0,99) + Memory.PartIndex.ToString("0");}
						}
					}
					else if(Memory.VehicleID.Substring(99,1) == Memory.PartIndex.ToString("0"))
					{
						Purchased = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
					}
					// Returns for every covered or owned case, so the cash offer below is only for
					// a jug not yet covered.
					if(Purchased){return;}
					// Jugs are sold for cash only; a jug's GoldPrice only decides the popup
					// wording.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash","CashLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
						if(Memory.ModCash >= CashPrice)
						{
					    	Memory.ModCash -= CashPrice;
					    	// A cash jug writes the jug digit and leaves Memory.Fuel unchanged, so
					    	// it does not count as a drum.
					    	Memory.VehicleID = Memory.VehicleID.Substring(0,99) + Memory.PartIndex.ToString("0");
						}
						else if(Memory.GoldCash >= GoldPrice){MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";}
						else{MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";}
					}
				}
				else if(Memory.Fuel >= Memory.PartIndex && Memory.VehicleID.Substring(99,1) != Memory.PartIndex.ToString("0"))
				{
					// Drum branch: any drum index up to Memory.Fuel can be installed for free, so
					// Fuel 8 allows drums 2, 4, 6 and 8.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,99) + Memory.PartIndex.ToString("0");}
				}
				else if(Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(99,1) != Memory.PartIndex.ToString("0"))
				{
					// Drums are sold for gold only, at the grade's GoldPrice.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
						Memory.GoldCash -= GoldPrice;
						// Raises Memory.Fuel to this drum but never lowers it, so buying a cheaper
						// drum after a dearer one keeps the higher level.
						if(Memory.Fuel < Memory.PartIndex){Memory.Fuel = Memory.PartIndex;}
						Memory.VehicleID = Memory.VehicleID.Substring(0,99) + Memory.PartIndex.ToString("0");
					}
				}
				else if(Memory.VehicleID.Substring(99,1) == Memory.PartIndex.ToString("0"))
				{
					Purchased = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
					// The drum is the installed fuel.
					GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
				}
				else
				{
					// Gold short and nothing covers this drum: only Add Gold remains.
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
				}
			}
			else if(Memory.GameScreen == "TuneShocks")
			{
			    // Shock screen: PartIndex 1 to 3 are single-adjustable and 4 to 6
			    // double-adjustable, each with soft, medium and stiff springs. VehicleID index 71
			    // is the installed shock, 72 compression and 73 rebound. The settings are digits 0
			    // to 8, shown as 1 to 9.
			    GUI.Label(new Rect(0.843f * Screen.width, 0.145f * Screen.height, 0.09f * Screen.width, 0.1175f * Screen.height * 1.78f), string.Empty, "Shock" + Memory.PartIndex.ToString ("0"));
		        if(Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "LeftArrow")){Memory.PartIndex -= 1;}
		        // The large arrows keep PartIndex within 1 to 6.
		        if(Memory.PartIndex < 6 && GUI.Button(new Rect(0.960f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "RightArrow")){Memory.PartIndex += 1;}
		    	PartDescription = "Rear Drag Shocks";
			    // Each entry sets the technical text, the type title and spring label in the right
			    // frame, and the prices: 1 gold or 500 cash for single-adjustable, 2 gold or 1000
			    // cash for double-adjustable.
			    if(Memory.PartIndex == 1){PartTechnical = "one Adjustment for Compression and Rebound. Individual Setting Not Possible. Soft Springs.\n\nHigher Number = Increased Damping.";GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Single Adjustable","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Soft Springs","PartsText");GoldPrice = 1;CashPrice = 500;}
			    else if(Memory.PartIndex == 2){PartTechnical = "one Adjustment for Compression and Rebound. Individual Setting Not Possible. Medium Springs.\n\nHigher Number = Increased Damping.";GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Single Adjustable","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Medium Springs","PartsText");GoldPrice = 1;CashPrice = 500;}
				else if(Memory.PartIndex == 3){PartTechnical = "one Adjustment for Compression and Rebound. Individual Setting Not Possible. Stiff Springs.\n\nHigher Number = Increased Damping.";GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Single Adjustable","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Stiff Springs","PartsText");GoldPrice = 1;CashPrice = 500;}
			    else if(Memory.PartIndex == 4){PartTechnical = "Two Adjustments for Compression and Rebound. Individual Settings Possible. Soft Springs.\n\nHigher Number = Increased Damping.";GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Double Adjustable","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Soft Springs","PartsText");GoldPrice = 2;CashPrice = 1000;}
				else if(Memory.PartIndex == 5){PartTechnical = "Two Adjustments for Compression and Rebound. Individual Settings Possible. Medium Springs.\n\nHigher Number = Increased Damping.";GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Double Adjustable","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Medium Springs","PartsText");GoldPrice = 2;CashPrice = 1000;}
				else if(Memory.PartIndex == 6){PartTechnical = "Two Adjustments for Compression and Rebound. Individual Settings Possible. Stiff Springs.\n\nHigher Number = Increased Damping.";GUI.Label(new Rect(0.800f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Double Adjustable","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Stiff Springs","PartsText");GoldPrice = 2;CashPrice = 1000;}
		    	GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				// The description is the same "Rear Drag Shocks" for every entry; only the
				// technical text changes.
				GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
				GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
				//Gold Purchase
				bool Purchased = false;
				// Purchased marks states that hide the cash offer. Details picks the generic
				// detail text when true and the damper setup panel when false, which only the
				// installed shock gets.
				bool Details = false;
				// An inventory digit at 71 at or above this index makes the shock a free install,
				// so inventory 5 covers shocks 1 to 5.
				if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(71,1)) >= Memory.PartIndex && Memory.VehicleID.Substring(71,1) != Memory.PartIndex.ToString("0"))
				{
					Purchased = true;
					Details = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,71) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(72,Memory.VehicleID.Length - 72);}
				}
				else if(Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(71,1) != Memory.PartIndex.ToString("0"))
				{
					Details = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
						Memory.GoldCash -= GoldPrice;
						// A gold purchase replaces the installed shock at index 71 and leaves the
						// settings at 72 and 73 as they were.
						Memory.VehicleID = Memory.VehicleID.Substring(0,71) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(72,Memory.VehicleID.Length - 72);
					}
				}
				else if(Memory.VehicleID.Substring(71,1) == Memory.PartIndex.ToString("0"))
				{
					// Only the installed shock reaches this state, and it is the only one that
					// opens the setup panel.
					Purchased = true;
					Details = false;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
				}
				else
				{
					Details = true;
					// Not owned and gold short: Add Gold.
					GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
				}
				//Damper
				if(Details)
				{
					// Generic detail text for any shock that is not the installed one.
					GUI.Label(new Rect(0.010f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details","MainTitle");
					PartDetail = "Shock Selection Depends on Many Factors Including Horsepower, Rear Suspension Design, Launch RPM, Rear Tires & Gearing.";
					GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");
				}
				else
				{
				    float Drop = 0;
				    // Single-adjustable shocks (1 to 3) shift the setting rows down by 0.18 of the
				    // height and show one combined damper row. Double-adjustable ones keep Drop at
				    // 0 and show separate compression and rebound rows.
				    if(Memory.PartIndex == 1 || Memory.PartIndex == 2 || Memory.PartIndex == 3){Drop = 0.18f;}
				    if(Drop > 0)
					{
						GUI.Label(new Rect(0.010f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Setup","MainTitle");
						// The damper title sits at 0.0925 + 0.18 = 0.2725 of the height, below the
						// "Setup" heading.
						GUI.Label(new Rect(0.005f * Screen.width, (0.0925f+Drop) * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Damper Setting","MainTitle");
				        // The spring label goes at 0.44 of the height, under the single damper
				        // grid.
				        if(Memory.PartIndex == 1 || Memory.PartIndex == 4){GUI.Label(new Rect(0.020f * Screen.width, 0.440f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Spring: Soft","MainTitle");}
				        else if(Memory.PartIndex == 2 || Memory.PartIndex == 5){GUI.Label(new Rect(0.020f * Screen.width, 0.440f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Spring: Medium","MainTitle");}
				        else if(Memory.PartIndex == 3 || Memory.PartIndex == 6){GUI.Label(new Rect(0.020f * Screen.width, 0.440f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Spring: Stiff","MainTitle");}
				    }
					else
					{
						// Drop is 0 here, so the compression title takes the top slot.
						GUI.Label(new Rect(0.005f * Screen.width, (0.0925f+Drop) * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Compression","MainTitle");
				        // For double-adjustable shocks the spring label moves down to 0.66, below
				        // the rebound grid.
				        if(Memory.PartIndex == 1 || Memory.PartIndex == 4){GUI.Label(new Rect(0.020f * Screen.width, 0.660f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Spring: Soft","MainTitle");}
				        else if(Memory.PartIndex == 2 || Memory.PartIndex == 5){GUI.Label(new Rect(0.020f * Screen.width, 0.660f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Spring: Medium","MainTitle");}
				        else if(Memory.PartIndex == 3 || Memory.PartIndex == 6){GUI.Label(new Rect(0.020f * Screen.width, 0.660f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Spring: Stiff","MainTitle");}
					}
			        // Compression buttons write the same digit to both 72 and 73, so choosing 4
			        // writes "33". On a single-adjustable shock this one row sets both. On a
			        // double-adjustable shock it also resets rebound, which the rebound row can
			        // then change on its own.
			        if(Memory.VehicleID.Substring(72,1) == "0"){GUI.Label(new Rect(0.022f * Screen.width, (0.15f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "1", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, (0.15f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "1", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "00" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "1"){GUI.Label(new Rect(0.082f * Screen.width, (0.15f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "2", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, (0.15f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "2", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "11" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "2"){GUI.Label(new Rect(0.142f * Screen.width, (0.15f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "3", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, (0.15f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "3", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "22" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "3"){GUI.Label(new Rect(0.022f * Screen.width, (0.22f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "4", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, (0.22f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "4", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "33" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "4"){GUI.Label(new Rect(0.082f * Screen.width, (0.22f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "5", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, (0.22f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "5", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "44" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "5"){GUI.Label(new Rect(0.142f * Screen.width, (0.22f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "6", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, (0.22f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "6", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "55" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "6"){GUI.Label(new Rect(0.022f * Screen.width, (0.29f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "7", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, (0.29f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "7", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "66" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "7"){GUI.Label(new Rect(0.082f * Screen.width, (0.29f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "8", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, (0.29f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "8", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "77" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(72,1) == "8"){GUI.Label(new Rect(0.142f * Screen.width, (0.29f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "9", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, (0.29f+Drop) * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "9", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,72) + "88" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			    	// Single-adjustable shocks stop here and never see the rebound row. The return
			    	// also skips the cash block, which an installed shock never needs.
			    	if(Drop > 0){return;}
					// The rebound row is reached only by double-adjustable shocks.
					GUI.Label(new Rect(0.012f * Screen.width, 0.370f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Rebound","MainTitle");
			        // Rebound buttons write only index 73, in the same three-by-three grid as the
			        // blower's driven pulley.
			        if(Memory.VehicleID.Substring(73,1) == "0"){GUI.Label(new Rect(0.022f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "1", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "1", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "0" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "1"){GUI.Label(new Rect(0.082f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "2", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "2", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "1" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "2"){GUI.Label(new Rect(0.142f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "3", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.4275f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "3", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "2" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "3"){GUI.Label(new Rect(0.022f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "4", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "4", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "3" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "4"){GUI.Label(new Rect(0.082f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "5", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "5", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "4" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "5"){GUI.Label(new Rect(0.142f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "6", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.4975f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "6", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "5" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "6"){GUI.Label(new Rect(0.022f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "7", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.022f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "7", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "6" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "7"){GUI.Label(new Rect(0.082f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "8", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.082f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "8", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "7" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
			        if(Memory.VehicleID.Substring(73,1) == "8"){GUI.Label(new Rect(0.142f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "9", "PartsButtonSmallOn");}
			        else if(GUI.Button(new Rect(0.142f * Screen.width, 0.5675f * Screen.height, 0.06f * Screen.width, 0.075f * Screen.height), "9", "PartsButtonSmall")){Memory.VehicleID = Memory.VehicleID.Substring(0,73) + "8" + Memory.VehicleID.Substring(74,Memory.VehicleID.Length - 74);}
				}
				//Cash Purchase
				if(Purchased){return;}
				// Cash offer for shocks not yet owned, using the same sequential unlock as the
				// timing parts on the inventory digit at 71.
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash","CashLabel");
				// Inventory digit plus one must reach PartIndex, so inventory 2 allows buying
				// shocks up to 3 and shows shock 4 as Locked.
				if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(71,1)) + 1 >= Memory.PartIndex)
				{
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
					    // The cash check runs only after the click; a shortfall just sets the
					    // popup text.
					    if(Memory.ModCash >= CashPrice)
						{
							Memory.ModCash -= CashPrice;
							// A cash purchase installs straight into index 71, the same as the
							// gold path.
							Memory.VehicleID = Memory.VehicleID.Substring(0,71) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(72,Memory.VehicleID.Length - 72);
						}
						else if(Memory.GoldCash >= GoldPrice){MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";}
						else{MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";}
					}
				}
				else if(Memory.VehicleID.Substring(71,1) != Memory.PartIndex.ToString("0")){GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked","PartsButton");}
			}
			else if(Memory.GameScreen == "TuneGearing")
			{
				// Gearing screen: PartIndex 1 to 9 are rear gear sets from 3.08:1 to 4.88:1, and
				// the chosen set is stored at VehicleID index 82. Each picture has its own
				// rectangle. Index 1 draws the style named RearGear2 and index 3 the one named
				// RearGear1.
				if(Memory.PartIndex == 1){GUI.Label(new Rect(0.823f * Screen.width, 0.175f * Screen.height, 0.14f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "RearGear2");}
				else if(Memory.PartIndex == 2){GUI.Label(new Rect(0.823f * Screen.width, 0.165f * Screen.height, 0.13f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "RearGear3");}
				else if(Memory.PartIndex == 3){GUI.Label(new Rect(0.828f * Screen.width, 0.170f * Screen.height, 0.12f * Screen.width, 0.1f * Screen.height * 1.78f), string.Empty, "RearGear1");}
				else if(Memory.PartIndex == 4){GUI.Label(new Rect(0.823f * Screen.width, 0.155f * Screen.height, 0.13f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "RearGear4");}
				else if(Memory.PartIndex == 5){GUI.Label(new Rect(0.823f * Screen.width, 0.155f * Screen.height, 0.13f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "RearGear5");}
				else if(Memory.PartIndex == 6){GUI.Label(new Rect(0.823f * Screen.width, 0.155f * Screen.height, 0.15f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "RearGear6");}
				else if(Memory.PartIndex == 7){GUI.Label(new Rect(0.818f * Screen.width, 0.140f * Screen.height, 0.14f * Screen.width, 0.135f * Screen.height * 1.78f), string.Empty, "RearGear7");}
				else if(Memory.PartIndex == 8){GUI.Label(new Rect(0.818f * Screen.width, 0.150f * Screen.height, 0.14f * Screen.width, 0.120f * Screen.height * 1.78f), string.Empty, "RearGear8");}
				else{GUI.Label(new Rect(0.823f * Screen.width, 0.160f * Screen.height, 0.14f * Screen.width, 0.105f * Screen.height * 1.78f), string.Empty, "RearGear9");}
		        // The arrows keep PartIndex within 1 to 9.
		        if(Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "LeftArrow")){Memory.PartIndex -= 1;}
		        if(Memory.PartIndex < 9 && GUI.Button(new Rect(0.960f * Screen.width, 0.365f * Screen.height, Screen.width/21, Screen.height/5), string.Empty, "RightArrow")){Memory.PartIndex += 1;}
			    // Sets 1 to 3 cost 1 gold or 250 cash; sets 4 to 9, described as including a
			    // center section, cost 3 gold or 1500 cash.
			    if(Memory.PartIndex == 1){PartDescription = "Rear End Gear Set.";PartTechnical = "Ratio: 3.08:1\npinion: 13 teeth\nRing Gear: 40 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "3.08:1 Ratio","PartsText");GoldPrice = 1;CashPrice = 250;}
			    else if(Memory.PartIndex == 2){PartDescription = "Rear End Gear Set.";PartTechnical = "Ratio: 3.42:1\npinion: 12 teeth\nRing Gear: 41 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "3.42:1 Ratio","PartsText");GoldPrice = 1;CashPrice = 250;}
				else if(Memory.PartIndex == 3){PartDescription = "Rear End Gear Set.";PartTechnical = "Ratio: 3.55:1\npinion: 11 teeth\nRing Gear: 39 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "3.55:1 Ratio","PartsText");GoldPrice = 1;CashPrice = 250;}
			    else if(Memory.PartIndex == 4){PartDescription = "Rear End Gear Set and Center Section.";PartTechnical = "Ratio: 3.73:1\npinion: 11 teeth\nRing Gear: 41 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "3.73:1 Ratio","PartsText");GoldPrice = 3;CashPrice = 1500;}
				else if(Memory.PartIndex == 5){PartDescription = "Rear End Gear Set and Center Section.";PartTechnical = "Ratio: 3.90:1\npinion: 11 teeth\nRing Gear: 43 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "3.90:1 Ratio","PartsText");GoldPrice = 3;CashPrice = 1500;}
				else if(Memory.PartIndex == 6){PartDescription = "Rear End Gear Set and Center Section.";PartTechnical = "Ratio: 4.11:1\npinion: 9 teeth\nRing Gear: 37 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "4.11:1 Ratio","PartsText");GoldPrice = 3;CashPrice = 1500;}
			    else if(Memory.PartIndex == 7){PartDescription = "Rear End Gear Set and Center Section.";PartTechnical = "Ratio: 4.33:1\npinion: 9 teeth\nRing Gear: 39 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "4.33:1 Ratio","PartsText");GoldPrice = 3;CashPrice = 1500;}
				else if(Memory.PartIndex == 8){PartDescription = "Rear End Gear Set and Center Section.";PartTechnical = "Ratio: 4.56:1\npinion: 9 teeth\nRing Gear: 41 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "4.56:1 Ratio","PartsText");GoldPrice = 3;CashPrice = 1500;}
				else if(Memory.PartIndex == 9){PartDescription = "Rear End Gear Set and Center Section.";PartTechnical = "Ratio: 4.88:1\npinion: 8 teeth\nRing Gear: 39 teeth";GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Gear Set","MainTitle");GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "4.88:1 Ratio","PartsText");GoldPrice = 3;CashPrice = 1500;}
				GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
				GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
				//Gold Purchase
				bool Purchased = false;
				// Same four gold states as the shocks, on index 82: free Install from inventory,
				// gold Purchase, Installed, or Add Gold.
				if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(82,1)) >= Memory.PartIndex && Memory.VehicleID.Substring(82,1) != Memory.PartIndex.ToString("0"))
				{
					Purchased = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory","PartsText");
					// Installing replaces the single digit at 82 and keeps the rest of VehicleID.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install","PartsButton")){Memory.VehicleID = Memory.VehicleID.Substring(0,82) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(83,Memory.VehicleID.Length - 83);}
				}
				else if(Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(82,1) != Memory.PartIndex.ToString("0"))
				{
					// A gold purchase also installs at once.
					GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
						Memory.GoldCash -= GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring(0,82) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(83,Memory.VehicleID.Length - 83);
					}
				}
				else if(Memory.VehicleID.Substring(82,1) == Memory.PartIndex.ToString("0"))
				{
					// The displayed set is the installed one.
					Purchased = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
				}
				else
				{
					// Not owned and gold short: Add Gold.
					GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}
				}
				//Details
				GUI.Label(new Rect(0.010f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details","MainTitle");
				// The detail text is drawn before the return below, so it also appears for owned
				// gear sets, unlike the cash offer.
				PartDetail = "Numerically Higher Rear End Gears Will Accelerate Quicker At The Cost of Trap Speeds With Lower Horsepower Engines.";
				GUI.Label(new Rect(0.025f * Screen.width, 0.120f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), PartDetail,"MainBody");
				// Owned or installed sets end the pass here, with no cash offer.
				if(Purchased){return;}
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash","CashLabel");
				// Cash unlock is sequential: inventory digit 4 at index 82 allows buying up to set
				// 5.
				if(System.Convert.ToInt32(Memory.VehiclePartsInventory.Substring(82,1)) + 1 >= Memory.PartIndex)
				{
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
					    if(Memory.ModCash >= CashPrice)
						{
							Memory.ModCash -= CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0,82) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(83,Memory.VehicleID.Length - 83);
						}
						else if(Memory.GoldCash >= GoldPrice){MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";}
						else{MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";}
					}
				}
				else if(Memory.VehicleID.Substring(82,1) != Memory.PartIndex.ToString("0")){GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked","PartsButton");}
			}
			else if(Memory.GameScreen == "TuneTune")
			{
				// Engine tune screen: VehicleID index 97 is 0 until Pro Tuning is bought, then
				// holds the chosen mode, 1 to 6. Only the description changes with the mode; the
				// technical line is the same for all.
				if(Memory.VehicleID.Substring(97,1) == "0")
				{
					PartDescription = "Professional Engine Tuning.";
				    PartTechnical = "Tune Your Engine For Maximum Reliability or Extreme Performance.";
				}
				else if(Memory.VehicleID.Substring(97,1) == "1")
				{
					PartDescription = "Professional Tune Mode Safe.";
				    PartTechnical = "Tune Your Engine For Maximum Reliability or Extreme Performance.";
				}
				else if(Memory.VehicleID.Substring(97,1) == "2")
				{
					PartDescription = "Professional Tune Mode Medium.";
				    PartTechnical = "Tune Your Engine For Maximum Reliability or Extreme Performance.";
				}
				else if(Memory.VehicleID.Substring(97,1) == "3")
				{
					PartDescription = "Professional Tune Mode High.";
				    PartTechnical = "Tune Your Engine For Maximum Reliability or Extreme Performance.";
				}
				else if(Memory.VehicleID.Substring(97,1) == "4")
				{
					PartDescription = "Professional Tune Mode Kill.";
				    PartTechnical = "Tune Your Engine For Maximum Reliability or Extreme Performance.";
				}
				else if(Memory.VehicleID.Substring(97,1) == "5")
				{
					PartDescription = "Professional Tune Mode Evil.";
				    PartTechnical = "Tune Your Engine For Maximum Reliability or Extreme Performance.";
				}
				else if(Memory.VehicleID.Substring(97,1) == "6")
				{
					PartDescription = "Professional Tune Mode Meet God.";
				    PartTechnical = "Tune Your Engine For Maximum Reliability or Extreme Performance.";
				}
			    // The price is 1 gold or 5000 cash, whatever the mode.
			    GoldPrice = 1;
			    CashPrice = 5000;
				GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","TitleShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications","Title");
				GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty,"Underscore");
				GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription,"TextBody");
				GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBodyShadow");
				GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartTechnical,"TextBody");
				// Once bought, six stacked buttons choose modes 6 at the top down to 1. The active
				// mode is drawn as a label, so it cannot be clicked again.
				if(Memory.VehicleID.Substring(97,1) != "0")
				{
			        // Each selector writes its mode digit at index 97, keeping the rest of
			        // VehicleID.
			        if(Memory.VehicleID.Substring(97,1) == "6"){GUI.Label(new Rect(0.032f * Screen.width, 0.150f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel6");}
			        else if(GUI.Button(new Rect(0.032f * Screen.width, 0.150f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton6")){Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "6" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);}
			        if(Memory.VehicleID.Substring(97,1) == "5"){GUI.Label(new Rect(0.032f * Screen.width, 0.241f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel5");}
			        else if(GUI.Button(new Rect(0.032f * Screen.width, 0.241f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton5")){Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "5" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);}
			        if(Memory.VehicleID.Substring(97,1) == "4"){GUI.Label(new Rect(0.032f * Screen.width, 0.332f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel4");}
			        else if(GUI.Button(new Rect(0.032f * Screen.width, 0.332f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton4")){Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "4" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);}
			        if(Memory.VehicleID.Substring(97,1) == "3"){GUI.Label(new Rect(0.032f * Screen.width, 0.423f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel3");}
			        else if(GUI.Button(new Rect(0.032f * Screen.width, 0.423f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton3")){Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "3" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);}
			        if(Memory.VehicleID.Substring(97,1) == "2"){GUI.Label(new Rect(0.032f * Screen.width, 0.514f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel2");}
			        else if(GUI.Button(new Rect(0.032f * Screen.width, 0.514f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton2")){Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "2" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);}
			        if(Memory.VehicleID.Substring(97,1) == "1"){GUI.Label(new Rect(0.032f * Screen.width, 0.605f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel1");}
			        else if(GUI.Button(new Rect(0.032f * Screen.width, 0.605f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton1")){Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "1" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);}
				}
				else
				{
					// Not yet bought: an animated preview. TuneCount grows by Time.deltaTime on
					// each OnGUI pass and the highlight moves one row per unit. It climbs from
					// mode 1 at 0 to mode 6 between 5 and 6, then falls back to mode 2 between 9
					// and 10.
					TuneCount += Time.deltaTime;
					// Past 10 the counter restarts at 0 rather than subtracting 10, so the
					// overshoot of that pass is dropped.
					if(TuneCount > 10f){TuneCount = 0f;}
					// Mode 6 lights for the closed range 5 to 6, the peak of the cycle.
					if(TuneCount >= 5.0f && TuneCount <= 6.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.150f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel6");}
					else{GUI.Label(new Rect(0.032f * Screen.width, 0.150f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton6");}
					// Mode 5 lights on the way up (4 to 5) and on the way down (just above 6 up to
					// 7).
					if(TuneCount >= 4.0f && TuneCount < 5.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.241f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel5");}
					else if(TuneCount > 6.0f && TuneCount <= 7.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.241f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel5");}
					else{GUI.Label(new Rect(0.032f * Screen.width, 0.241f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton5");}
					if(TuneCount >= 3.0f && TuneCount < 4.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.332f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel4");}
					else if(TuneCount > 7.0f && TuneCount <= 8.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.332f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel4");}
					else{GUI.Label(new Rect(0.032f * Screen.width, 0.332f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton4");}
					if(TuneCount >= 2.0f && TuneCount < 3.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.423f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel3");}
					else if(TuneCount > 8.0f && TuneCount <= 9.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.423f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel3");}
					else{GUI.Label(new Rect(0.032f * Screen.width, 0.423f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton3");}
					if(TuneCount >= 1.0f && TuneCount < 2.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.514f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel2");}
					else if(TuneCount > 9.0f && TuneCount <= 10.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.514f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel2");}
					else{GUI.Label(new Rect(0.032f * Screen.width, 0.514f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton2");}
					// Mode 1 lights only at the start of the cycle; the downward sweep ends at
					// mode 2 before the counter wraps.
					if(TuneCount >= 0.0f && TuneCount < 1.0f){GUI.Label(new Rect(0.032f * Screen.width, 0.605f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneLabel1");}
					else{GUI.Label(new Rect(0.032f * Screen.width, 0.605f * Screen.height, 0.16f * Screen.width, 0.09f * Screen.height), string.Empty, "TuneButton1");}
				}
				// The right frame always shows the "Unlimited" title with the "Pro Tuning" name
				// and icon.
				GUI.Label(new Rect(0.792f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Unlimited","MainTitle");
				GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Pro Tuning","PartsText");
				GUI.Label(new Rect(0.010f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Tune Mode","MainTitle");
			    // The icon's height is also measured from the screen width, which keeps it square.
			    GUI.Label(new Rect(0.828f * Screen.width, 0.145f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.width), string.Empty, "TuneIcon");
				bool Purchased = false;
				// Owned once the digit at 97 is 1 or more; Convert.ToInt32 throws FormatException
				// on a non-digit there.
				if(System.Convert.ToInt32(Memory.VehicleID.Substring(97,1)) >= 1)
				{
					Purchased = true;
					GUI.Label(new Rect(0.807f * Screen.width, 0.480f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned","PartsText");
					GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed","PartsButton");
				}
				else if(Memory.GoldCash >= GoldPrice)
				{
					GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					// Only shown while not owned and gold covers the one-coin price.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
					{
						Memory.GoldCash -= GoldPrice;
						// Purchase writes mode 1, so the next pass shows the selector instead of
						// the animation; TuneCount is cleared at the same time.
						Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "1" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);
						TuneCount = 0;
					}
				}
				else{GUI.Label(new Rect(0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold","GoldLabel");
					// Gold short: Add Gold leaves for the gold screen.
					if(GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold","PartsButton")){Memory.GameScreen = "Gold";}}
				// An owned tune hides the cash offer.
				if(Purchased){return;}
				GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash","CashLabel");
				// The cash path follows the gold one: on success it writes mode 1 and clears
				// TuneCount; otherwise it only sets a popup.
				if(GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase","PartsButton"))
				{
				    if(Memory.ModCash >= CashPrice)
					{
						Memory.ModCash -= CashPrice;
						// Uses the same single-character write at 97 as the gold purchase.
						Memory.VehicleID = Memory.VehicleID.Substring(0,97) + "1" + Memory.VehicleID.Substring(98,Memory.VehicleID.Length - 98);
						TuneCount = 0;
					}
					else if(Memory.GoldCash >= GoldPrice){MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";}
					else{MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";}
				}
			}
		}
	}
}
