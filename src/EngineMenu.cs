/*
 * Runs the engine upgrade shop: OnGUI draws a dyno panel, part text and buy or install buttons,
 * Update watches for changes, and Dyno turns a ten-digit build code into horsepower, torque and
 * maximum RPM. Persistent state lives on Memory: VehicleID holds one digit per engine component at
 * chars 84 to 92, the boost digit at 95 and a crate digit at 83; Crate and PowerAdder are per-item
 * ownership flags; GoldCash and ModCash are the two currencies. Part screens write DynoID with the
 * highlighted part swapped in, and the next Update sees it differ from DynoIDOld and reruns Dyno,
 * so previews lag selection by one frame. VehicleID must be at least 96 characters or Substring
 * throws.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds two sets of dyno figures: a preview (hpnew, tqnew, rpmnew) for whatever code sits in
/// DynoID, and installed figures (hpold, tqold) read straight from VehicleID. The price and text
/// fields are reassigned by the part screens on every OnGUI pass, so they always describe the part
/// currently highlighted rather than anything stored.
/// </summary>
public class EngineMenu : MonoBehaviour
{
	/// <summary>
	/// Seeds DynoID from the installed build so the first comparison in Update works on a real
	/// code. The guard skips a vehicle whose CarIndex is 99 or whose VehicleID starts with "00";
	/// Update and OnGUI use the same guard, so with such a vehicle nothing here is drawn or
	/// recomputed.
	/// </summary>
	private void Start()
	{
		if (Memory.CarIndex != 99 && Memory.VehicleID.Substring(0, 2) != "00")
		{
			// The code is chars 84 to 92 followed by char 95, ten digits that Dyno reads by
			// position 0 to 9. Example: chars 84 to 92 of "101111111" with a "0" at char 95 give
			// "1011111110", the same code the first crate offers.
			this.DynoID = Memory.VehicleID.Substring(84, 9) + Memory.VehicleID.Substring(95, 1);
		}
	}

	/// <summary>
	/// Keeps the dyno figures in step with three things that can change between frames: the active
	/// screen, the DynoID written by OnGUI, and the installed VehicleID. Unity calls Update before
	/// OnGUI within a frame, so a code written by OnGUI is only picked up here on the following
	/// frame. Dyno may run twice in one frame when both DynoID and VehicleID change; nothing
	/// between the two calls alters DynoID, so the second gives the same figures.
	/// </summary>
	private void Update()
	{
		// With no valid vehicle nothing is tracked, and the fields keep whatever values they last
		// had.
		if (Memory.CarIndex != 99 && Memory.VehicleID.Substring(0, 2) != "00")
		{
			// On a screen change DynoID is reset to the installed build, discarding any preview
			// left by the previous screen. OnGUI runs later in the same frame and may at once
			// overwrite it with a preview of the newly highlighted part.
			if (Memory.GameScreen != this.GameScreenOld && Memory.CarIndex != 99 && Memory.VehicleID.Substring(0, 2) != "00")
			{
				this.DynoID = Memory.VehicleID.Substring(84, 9) + Memory.VehicleID.Substring(95, 1);
				// Recording the screen here makes the reset happen once per screen entry rather
				// than every frame; without it the preview written by OnGUI would be wiped at the
				// start of every frame.
				this.GameScreenOld = Memory.GameScreen;
			}
			// DynoIDOld starts empty, so the first guarded frame always runs Dyno. Comparing
			// against the previous code means Dyno runs once per change instead of every frame,
			// and arrow clicks on part screens reach Dyno through this check.
			if (this.DynoID != this.DynoIDOld)
			{
				this.Dyno();
				this.DynoIDOld = this.DynoID;
			}
			// Fires after any purchase or install that rewrites VehicleID, and on the first frame
			// of an Engine screen because VehicleIDOld starts empty. Contains matches every screen
			// name holding "Engine", which covers all ten screens OnGUI draws.
			if (this.VehicleIDOld != Memory.VehicleID && Memory.GameScreen.Contains("Engine"))
			{
				this.Dyno();
				// hpnew comes from DynoID, not from VehicleID. On a single-part screen the
				// highlighted part is the one just written by an Install or Purchase click, so the
				// code and the new build agree in that slot.
				Memory.Horsepower = EngineMenu.hpnew;
				this.VehicleIDOld = Memory.VehicleID;
			}
		}
	}

	/// <summary>
	/// Draws and handles input in one place: OnGUI runs several times per frame (layout, repaint,
	/// input events), and GUI.Button returns true only on the click event, so each purchase or
	/// install fires once. Purchases take effect by rewriting Memory strings directly, and prices
	/// and part text are reassigned just before they are drawn.
	/// </summary>
	private void OnGUI()
	{
		// Any GameScreen other than these ten names draws nothing and leaves Memory untouched.
		if (Memory.GameScreen == "EngineMenu1" || Memory.GameScreen == "EngineMenu2" || Memory.GameScreen == "EngineCrate" || Memory.GameScreen == "EngineBlock" || Memory.GameScreen == "EngineHeads" || Memory.GameScreen == "EngineInternal" || Memory.GameScreen == "EngineIntake" || Memory.GameScreen == "EngineIgnition" || Memory.GameScreen == "EngineExhaust" || Memory.GameScreen == "EngineBoost")
		{
			if (Memory.CarIndex != 99 && Memory.VehicleID.Substring(0, 2) != "00")
			{
				// The skin is loaded lazily under a name built from Memory.ScreenWidth, and the
				// pass returns right after, so the first qualifying frame draws nothing. While the
				// load yields null (no asset, or not a GUISkin, since as returns null), every pass
				// returns here and the menu never appears.
				if (this.gSkin == null)
				{
					this.gSkin = (Resources.Load("GUI_Engine" + Memory.ScreenWidth) as GUISkin);
					return;
				}
				// GUI.skin and GUI.depth are global IMGUI state that other OnGUI handlers can
				// change, so they are set on every pass. Lower depth values draw on top of higher
				// ones across scripts.
				GUI.skin = this.gSkin;
				GUI.depth = 3;
				// Widths 1024 and 2048 get a taller background, 0.78 of screen height instead of
				// 0.75. It is drawn before GUI.matrix changes, so its rectangle stays in raw
				// screen pixels.
				if (Screen.width == 1024 || Screen.width == 2048)
				{
					GUI.Label(new Rect(0f, 0.044f * Screen.height, Screen.width, 0.78f * Screen.height), string.Empty, "EngineBackground");
				}
				else
				{
					GUI.Label(new Rect(0f, 0.044f * Screen.height, Screen.width, 0.75f * Screen.height), string.Empty, "EngineBackground");
				}
				if (Screen.width == 1024 || Screen.width == 2048)
				{
					// For those two widths every later control is squashed vertically: y becomes
					// 0.1*H + 0.75*y and heights shrink by a quarter. Example at H = 768: a
					// control at y = 0.3*H (230.4 px) lands at 76.8 + 172.8 = 249.6 px.
					GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0.1f * Screen.height, 0f), Quaternion.identity, new Vector3(1f, 0.75f, 1f));
				}
				// Part screens compare two bars, installed (hpold) and preview (hpnew), with
				// signed difference labels; the two menu screens skip this block and draw only the
				// preview bar plus a build summary further down.
				if (Memory.GameScreen != "EngineMenu1" && Memory.GameScreen != "EngineMenu2")
				{
					GUI.Label(new Rect(0.012f * Screen.width, 0.09f * Screen.height, 0.2f * Screen.width, 0.65f * Screen.height), string.Empty, "PartsFrameReversed");
					GUI.Label(new Rect(0.02f * Screen.width, 0.12f * Screen.height, 0.18f * Screen.width, 0.18f * Screen.height * 1.78f), string.Empty, "DynoGraph");
					Rect oldRect = new Rect(0.04f * Screen.width, 0.302f * Screen.height, 0.162f * Screen.width, 0.048f * Screen.height * 1.78f);
					// Bar height grows with the square root of horsepower, so large builds stay on
					// the graph. Setting yMin moves only the top edge; the bottom stays at 0.302*H
					// + 0.048*1.78*H, about 0.387*H. Example: hp 500 gives sqrt 22.36, term 447.2,
					// top at (0.3 - 0.02*0.472)*H = 0.2906*H; hp 3500 gives term 1183.2 and top at
					// 0.1434*H. At hp 400 the term is exactly 400 and the top sits at 0.3*H.
					float oldHeight = Mathf.Sqrt(this.hpold) * 20f;
					oldRect.yMin = (0.3f - 0.02f * (oldHeight - 400f) / 100f) * Screen.height;
					GUI.Label(new Rect(oldRect), string.Empty, "DynoGraphOld");
					Rect newRect = new Rect(0.04f * Screen.width, 0.302f * Screen.height, 0.162f * Screen.width, 0.048f * Screen.height * 1.78f);
					// Same geometry as the installed bar but fed by hpnew, so the two tops differ
					// only through the square roots of the two figures.
					float newHeight = Mathf.Sqrt(EngineMenu.hpnew) * 20f;
					newRect.yMin = (0.3f - 0.02f * (newHeight - 400f) / 100f) * Screen.height;
					GUI.Label(new Rect(newRect), string.Empty, "DynoGraphNew");
					GUI.Label(new Rect(0.052f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "DynoTitle");
					GUI.Label(new Rect(0.045f * Screen.width, 0.45f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), (EngineMenu.hpnew).ToString("0") + " Horsepower", "DynoText");
					GUI.DrawTexture(new Rect(0.041f * Screen.width, 0.495f * Screen.height, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.bgImage);
					// Each meter draws a full-width background, then a fill texture inside a group
					// whose width scales with the value; the fill is always drawn at full width
					// and the group edge crops it. Horsepower uses a 2200 scale: 1100 hp gives a
					// group half of 0.15*W wide. Values above the scale widen the group past the
					// texture, so the fill simply shows complete.
					GUI.BeginGroup(new Rect(0.041f * Screen.width, 0.495f * Screen.height, 0.15f * Screen.width * EngineMenu.hpnew / 2200f, 0.25f * Screen.height));
					GUI.DrawTexture(new Rect(0f, 0f, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.hpImage);
					GUI.EndGroup();
					GUI.Label(new Rect(0.045f * Screen.width, 0.54f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), this.tqnew.ToString("0") + " ft-lb Torque", "DynoText");
					GUI.DrawTexture(new Rect(0.041f * Screen.width, 0.585f * Screen.height, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.bgImage);
					// Torque uses the same 2200 scale as horsepower.
					GUI.BeginGroup(new Rect(0.041f * Screen.width, 0.585f * Screen.height, 0.15f * Screen.width * this.tqnew / 2200f, 0.25f * Screen.height));
					GUI.DrawTexture(new Rect(0f, 0f, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.tqImage);
					GUI.EndGroup();
					GUI.Label(new Rect(0.045f * Screen.width, 0.63f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), this.rpmnew + " Max RPM", "DynoText");
					GUI.DrawTexture(new Rect(0.041f * Screen.width, 0.675f * Screen.height, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.bgImage);
					// RPM uses a 9000 scale; the blower and turbo crate previews reach 9500 RPM
					// and show a full bar.
					GUI.BeginGroup(new Rect(0.041f * Screen.width, 0.675f * Screen.height, 0.15f * Screen.width * this.rpmnew / 9000f, 0.25f * Screen.height));
					GUI.DrawTexture(new Rect(0f, 0f, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.rpmImage);
					GUI.EndGroup();
					// Differences are preview minus installed. A negative int already prints its
					// own minus sign, so only the non-negative branch adds a "+", and zero shows
					// as "(+0)". Example: 650 previewed against 500 installed prints "650 HP
					// (+150)"; 480 against 500 prints "480 HP (-20)".
					int hpDiff = EngineMenu.hpnew - this.hpold;
					int tqDiff = this.tqnew - this.tqold;
					if (hpDiff >= 0)
					{
						GUI.Label(new Rect(0.05f * Screen.width, 0.14f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), string.Concat(new object[]
						{
							EngineMenu.hpnew,
							" HP (+",
							hpDiff,
							")"
						}), "DynoText");
					}
					else
					{
						GUI.Label(new Rect(0.05f * Screen.width, 0.14f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), string.Concat(new object[]
						{
							EngineMenu.hpnew,
							" HP (",
							hpDiff,
							")"
						}), "DynoText");
					}
					// Torque difference follows the same sign rule as horsepower.
					if (tqDiff >= 0)
					{
						GUI.Label(new Rect(0.05f * Screen.width, 0.18f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), string.Concat(new object[]
						{
							this.tqnew,
							" Ft-Lb (+",
							tqDiff,
							")"
						}), "DynoText");
					}
					else
					{
						GUI.Label(new Rect(0.05f * Screen.width, 0.18f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), string.Concat(new object[]
						{
							this.tqnew,
							" Ft-Lb (",
							tqDiff,
							")"
						}), "DynoText");
					}
					// Right-hand frame for the part image and the two headed text areas that each
					// part screen later fills with PartDescription and PartTechnical.
					GUI.Label(new Rect(0.788f * Screen.width, 0.09f * Screen.height, 0.2f * Screen.width, 0.65f * Screen.height), string.Empty, "PartsFrame");
					// Every title is drawn twice, the shadow style offset slightly right and down
					// first, then the main style over it; reversing the order would hide the main
					// text under its shadow.
					GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description", "TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.11f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description", "Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
					GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications", "TitleShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.31f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Technical Specifications", "Title");
					GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.28f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
				}
				// Menu screens summarize the installed build. They never write DynoID, so the
				// figures here come from the code Update reset on screen entry, which describes
				// the build as it was when the screen opened.
				if (Memory.GameScreen == "EngineMenu1" || Memory.GameScreen == "EngineMenu2")
				{
					GUI.Label(new Rect(0.012f * Screen.width, 0.09f * Screen.height, 0.2f * Screen.width, 0.65f * Screen.height), string.Empty, "PartsFrameReversed");
					GUI.Label(new Rect(0.02f * Screen.width, 0.12f * Screen.height, 0.18f * Screen.width, 0.18f * Screen.height * 1.78f), string.Empty, "DynoGraph");
					Rect currentRect = new Rect(0.04f * Screen.width, 0.302f * Screen.height, 0.162f * Screen.width, 0.048f * Screen.height * 1.78f);
					// Only the preview bar is drawn; hpold has no bar on the menu screens.
					float currentHeight = Mathf.Sqrt(EngineMenu.hpnew) * 20f;
					currentRect.yMin = (0.3f - 0.02f * (currentHeight - 400f) / 100f) * Screen.height;
					GUI.Label(new Rect(currentRect), string.Empty, "DynoGraphNew");
					GUI.Label(new Rect(0.052f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "DynoTitle");
					GUI.Label(new Rect(0.045f * Screen.width, 0.45f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), (EngineMenu.hpnew).ToString("0") + " Horsepower", "DynoText");
					GUI.DrawTexture(new Rect(0.041f * Screen.width, 0.495f * Screen.height, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.bgImage);
					GUI.BeginGroup(new Rect(0.041f * Screen.width, 0.495f * Screen.height, 0.15f * Screen.width * EngineMenu.hpnew / 2200f, 0.25f * Screen.height));
					GUI.DrawTexture(new Rect(0f, 0f, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.hpImage);
					GUI.EndGroup();
					GUI.Label(new Rect(0.045f * Screen.width, 0.54f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), this.tqnew.ToString("0") + " ft-lb Torque", "DynoText");
					GUI.DrawTexture(new Rect(0.041f * Screen.width, 0.585f * Screen.height, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.bgImage);
					GUI.BeginGroup(new Rect(0.041f * Screen.width, 0.585f * Screen.height, 0.15f * Screen.width * this.tqnew / 2200f, 0.25f * Screen.height));
					GUI.DrawTexture(new Rect(0f, 0f, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.tqImage);
					GUI.EndGroup();
					GUI.Label(new Rect(0.045f * Screen.width, 0.63f * Screen.height, 0.2f * Screen.width, 0.16f * Screen.height), this.rpmnew + " Max RPM", "DynoText");
					GUI.DrawTexture(new Rect(0.041f * Screen.width, 0.675f * Screen.height, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.bgImage);
					GUI.BeginGroup(new Rect(0.041f * Screen.width, 0.675f * Screen.height, 0.15f * Screen.width * this.rpmnew / 9000f, 0.25f * Screen.height));
					GUI.DrawTexture(new Rect(0f, 0f, 0.15f * Screen.width, 0.25f * Screen.height)
						, this.rpmImage);
					GUI.EndGroup();
					// The left column lists the internals and the right column the induction,
					// ignition, exhaust and boost, each line chosen by one VehicleID digit. A
					// digit with no matching branch adds no line. The first assignment in each
					// column uses = and the rest append, so the block order is the display order.
					string leftColumn = string.Empty;
					string rightColumn = string.Empty;
					// Char 84 holds the block digit, the slot the block screen writes and Dyno
					// reads as code position 0.
					if (Memory.VehicleID.Substring(84, 1) == "0")
					{
						leftColumn = "Block: Stock Cast Iron Small Block\n";
					}
					else if (Memory.VehicleID.Substring(84, 1) == "1")
					{
						leftColumn = "Block: Race Cast Iron Small Block\n";
					}
					else if (Memory.VehicleID.Substring(84, 1) == "2")
					{
						leftColumn = "Block: Race Cast Iron Big Block\n";
					}
					else if (Memory.VehicleID.Substring(84, 1) == "3")
					{
						leftColumn = "Block: Aluminum Mountain Motor\n";
					}
					// Char 89 holds the heads digit, code position 5.
					if (Memory.VehicleID.Substring(89, 1) == "0")
					{
						leftColumn += "Heads: Stock Factory Cast Iron\n";
					}
					else if (Memory.VehicleID.Substring(89, 1) == "1")
					{
						leftColumn += "Heads: Ported Factory Cast Iron\n";
					}
					else if (Memory.VehicleID.Substring(89, 1) == "2")
					{
						leftColumn += "Heads: Ported Aftermarket Cast Iron\n";
					}
					else if (Memory.VehicleID.Substring(89, 1) == "3")
					{
						leftColumn += "Heads: Ported Aftermarket Aluminum\n";
					}
					// Valves read char 88, the same digit as the cam and rocker lines below, so
					// all three lines change together when the valvetrain item on the internal
					// screen is installed.
					if (Memory.VehicleID.Substring(88, 1) == "0")
					{
						leftColumn += "Valves: Stock Steel Int and Exh\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "1")
					{
						leftColumn += "Valves: Stainless Int and Exh\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "2")
					{
						leftColumn += "Valves: Titanium Int, Stainless Exh\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "3")
					{
						leftColumn += "Valves: Titanium int, iconel exh\n";
					}
					// Char 85 holds the crank digit, code position 1.
					if (Memory.VehicleID.Substring(85, 1) == "0")
					{
						leftColumn += "Crank: Stock Factory Cast Iron\n";
					}
					else if (Memory.VehicleID.Substring(85, 1) == "1")
					{
						leftColumn += "Crank: Factory Steel Forging\n";
					}
					else if (Memory.VehicleID.Substring(85, 1) == "2")
					{
						leftColumn += "Crank: High Strength 4340 Forging\n";
					}
					else if (Memory.VehicleID.Substring(85, 1) == "3")
					{
						leftColumn += "Crank: High Strength 4340 Billet\n";
					}
					// Char 87 holds the pistons digit, code position 3.
					if (Memory.VehicleID.Substring(87, 1) == "0")
					{
						leftColumn += "Pistons: Stock Dished Factory Cast\n";
					}
					else if (Memory.VehicleID.Substring(87, 1) == "1")
					{
						leftColumn += "Pistons: Aftermarket Forged Flat Top\n";
					}
					else if (Memory.VehicleID.Substring(87, 1) == "2")
					{
						leftColumn += "Pistons: Aftermarket Forged Dome\n";
					}
					else if (Memory.VehicleID.Substring(87, 1) == "3")
					{
						leftColumn += "Pistons: Forged Boosted Applications\n";
					}
					// Char 86 holds the rods digit, code position 2; display order differs from
					// storage order, which puts rods before pistons.
					if (Memory.VehicleID.Substring(86, 1) == "0")
					{
						leftColumn += "Rods: Stock Length Factory\n";
					}
					else if (Memory.VehicleID.Substring(86, 1) == "1")
					{
						leftColumn += "Rods: Race Prepped Factory\n";
					}
					else if (Memory.VehicleID.Substring(86, 1) == "2")
					{
						leftColumn += "Rods: Aftermarket 4340 Forged\n";
					}
					else if (Memory.VehicleID.Substring(86, 1) == "3")
					{
						leftColumn += "Rods: Aftermarket Forged Aluminum\n";
					}
					// Cam reads char 88 again, the valvetrain digit.
					if (Memory.VehicleID.Substring(88, 1) == "0")
					{
						leftColumn += "Cam: Stock Hydraulic Lifter\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "1")
					{
						leftColumn += "Cam: High Performance Hydraulic\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "2")
					{
						leftColumn += "Cam: High Performance Roller\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "3")
					{
						leftColumn += "Cam: Boost Grind Roller\n";
					}
					// Rockers also read char 88; digits 2 and 3 both print Full Roller.
					if (Memory.VehicleID.Substring(88, 1) == "0")
					{
						leftColumn += "Rocker Arms: Stock Stamped Steel\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "1")
					{
						leftColumn += "Rocker Arms: Roller Tip\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "2")
					{
						leftColumn += "Rocker Arms: Full Roller\n";
					}
					else if (Memory.VehicleID.Substring(88, 1) == "3")
					{
						leftColumn += "Rocker Arms: Full Roller\n";
					}
					// Char 91 drives both the intake line and the induction line below; it takes
					// values 0 to 6, stock plus the six intake choices.
					if (Memory.VehicleID.Substring(91, 1) == "0")
					{
						rightColumn = "Intake: Stock Cast Iron\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "1")
					{
						rightColumn = "Intake: Aluminum Dual Plane\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "2")
					{
						rightColumn = "Intake: Aluminum Single Plane\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "3")
					{
						rightColumn = "Intake: Aluminum Tunnel Ram\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "4")
					{
						rightColumn = "Intake: Velocity Stack\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "5")
					{
						rightColumn = "Intake: Side Draft\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "6")
					{
						rightColumn = "Intake: Tuned Port Runner\n";
					}
					if (Memory.VehicleID.Substring(91, 1) == "0")
					{
						rightColumn += "Induction: Stock 2 Barrel\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "1")
					{
						rightColumn += "Induction: 600 cfm 4 Barrel\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "2")
					{
						rightColumn += "Induction: 800 cfm 4 Barrel\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "3" && Memory.VehicleID.Substring(95, 1) != "3" && Memory.VehicleID.Substring(95, 1) != "4")
					{
						rightColumn += "Induction: Dual Carburetors\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "3")
					{
						rightColumn += "Induction: Mechanical Injection\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "4")
					{
						rightColumn += "Induction: Mechanical Injection\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "5")
					{
						rightColumn += "Induction: Mechanical Injection\n";
					}
					else if (Memory.VehicleID.Substring(91, 1) == "6")
					{
						rightColumn += "Induction: Electronic Injection\n";
					}
					// Char 90 holds the ignition digit, code position 6.
					if (Memory.VehicleID.Substring(90, 1) == "0")
					{
						rightColumn += "Ignition: Stock Electronic\n";
					}
					else if (Memory.VehicleID.Substring(90, 1) == "1")
					{
						rightColumn += "Ignition: 40,000 Volt Coil\n";
					}
					else if (Memory.VehicleID.Substring(90, 1) == "2")
					{
						rightColumn += "Ignition: 50,000 Volt Coil\n";
					}
					else if (Memory.VehicleID.Substring(90, 1) == "3")
					{
						rightColumn += "Ignition: Crank Trigger\n";
					}
					// Char 92 holds the exhaust digit, code position 8; a 4, which the exhaust
					// screen can write, adds no line.
					if (Memory.VehicleID.Substring(92, 1) == "0")
					{
						rightColumn += "Exhaust: Stock Cast Manifolds\n";
					}
					else if (Memory.VehicleID.Substring(92, 1) == "1")
					{
						rightColumn += "Exhaust: Tubular Headers\n";
					}
					else if (Memory.VehicleID.Substring(92, 1) == "2")
					{
						rightColumn += "Exhaust: Side Exit Zoomies\n";
					}
					else if (Memory.VehicleID.Substring(92, 1) == "3")
					{
						rightColumn += "Exhaust: Fender Exit Headers\n";
					}
					// Char 95 holds the boost digit: 1 plate, 2 fogger, 3 roots, 4 screw, 5 single
					// turbo, 6 twin turbos, the same values the boost screen and the crates write.
					if (Memory.VehicleID.Substring(95, 1) == "0")
					{
						rightColumn += "Boost: No Boost\n";
					}
					else if (Memory.VehicleID.Substring(95, 1) == "1")
					{
						rightColumn += "Boost: Nitrous Plate\n";
					}
					else if (Memory.VehicleID.Substring(95, 1) == "2")
					{
						rightColumn += "Boost: Nitrous Fogger\n";
					}
					else if (Memory.VehicleID.Substring(95, 1) == "3")
					{
						rightColumn += "Boost: Roots Blower\n";
					}
					else if (Memory.VehicleID.Substring(95, 1) == "4")
					{
						rightColumn += "Boost: Screw Blower\n";
					}
					else if (Memory.VehicleID.Substring(95, 1) == "5")
					{
						rightColumn += "Boost: Single Turbo\n";
					}
					else if (Memory.VehicleID.Substring(95, 1) == "6")
					{
						rightColumn += "Boost: Twin Turbos\n";
					}
					// The summary closes with the figures Dyno last computed; nothing is
					// recomputed during drawing.
					rightColumn = rightColumn + "Horsepower: " + EngineMenu.hpnew.ToString("0") + " HP\n";
					rightColumn = rightColumn + "Torque: " + this.tqnew.ToString("0") + " Ft-Lb\n";
					rightColumn = rightColumn + "Maximum RPM: " + this.rpmnew.ToString("0") + " Rev/min\n";
					// Each column is drawn twice, a shadow offset by 0.003*W and 0.006*H first and
					// the body text on top; the right column starts at 0.649*W so the two columns
					// do not overlap.
					GUI.Label(new Rect(0.247f * Screen.width, 0.166f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), leftColumn, "TextBodyShadow");
					GUI.Label(new Rect(0.244f * Screen.width, 0.16f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), leftColumn, "TextBody");
					GUI.Label(new Rect(0.652f * Screen.width, 0.166f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), rightColumn, "TextBodyShadow");
					GUI.Label(new Rect(0.649f * Screen.width, 0.16f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), rightColumn, "TextBody");
				}
				else if (Memory.GameScreen == "EngineCrate")
				{
					// Crate screen: eight complete engines. The image style name is built from
					// PartIndex, so the skin needs styles Crate1 to Crate8.
					GUI.Label(new Rect(0.803f * Screen.width, 0.09f * Screen.height, 0.17f * Screen.width, 0.17f * Screen.height * 1.78f), string.Empty, "Crate" + Memory.PartIndex.ToString("0"));
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "CrateTitle");
					// The && stops GUI.Button from being called at the ends, so the arrow is
					// hidden rather than disabled, and these arrows move PartIndex only within 1
					// to 8. Screen.width / 21 is integer division before widening to float, e.g.
					// 1024 / 21 = 48 px.
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						Memory.PartIndex--;
					}
					if (Memory.PartIndex < 8 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex++;
					}
					// Each crate sets a fixed DynoID, so the dyno shows the crate's own figures
					// rather than the installed build with one digit changed. Crate 1's code
					// traces through Dyno to 500 hp, 480 ft-lb and 6000 RPM, matching its name.
					if (Memory.PartIndex == 1)
					{
						this.PartName = "500 HORSEPOWER";
						this.PartDescription = "Low Compression Bracket Racing Engine.";
						this.PartTechnical = "Cast iron block, crank and heads. Hydraulic camshaft, dual plane intake and 600 cfm carburetor.";
						this.GoldPrice = 5;
						this.CashPrice = 5000;
						this.DynoID = "1011111110";
					}
					else if (Memory.PartIndex == 2)
					{
						this.PartName = "650 HORSEPOWER";
						this.PartDescription = "High output Fuel Inected Engine.";
						this.PartTechnical = "Cast iron block, aftermarket crank and heads. Hydraulic camshaft, tuned runner intake with electronic fuel injection.";
						this.GoldPrice = 8;
						this.CashPrice = 8000;
						// Crate 2's code traces to 650 hp, 540 ft-lb and 6500 RPM; the heads at 2
						// and the intake at 6 each add 100 hp.
						this.DynoID = "1211121610";
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "850 HORSEPOWER";
						this.PartDescription = "Entry level race engine.";
						this.PartTechnical = "Factory block, forged crank and aluminum heads. Roller camshaft, single plane intake and 800 cfm carburetor.";
						this.GoldPrice = 10;
						this.CashPrice = 10000;
						// Crate 3's code traces to 850 hp, 600 ft-lb and 7000 RPM.
						this.DynoID = "1222232210";
					}
					else if (Memory.PartIndex == 4)
					{
						this.PartName = "1200 HORSEPOWER";
						this.PartDescription = "Big cubic inch race engine.";
						this.PartTechnical = "Aftermarket block, crank and aluminum heads. Roller camshaft, tunnel ram intake with dual 4 barrel carburetors.";
						this.GoldPrice = 12;
						this.CashPrice = 12000;
						// Crate 4's code traces to 1200 hp, 1000 ft-lb and 7500 RPM; the block at
						// 2 alone adds 220 hp.
						this.DynoID = "2222233310";
					}
					else if (Memory.PartIndex == 5)
					{
						this.PartName = "1500 HORSEPOWER";
						this.PartDescription = "Velocity Stack Alcohol injected race engine.";
						this.PartTechnical = "Aftermarket block, crank and aluminum heads.\n\nCash Purchase: Free Jug of Alcohol\nGold Purchase: Free Drum of Alcohol";
						this.GoldPrice = 15;
						this.CashPrice = 15000;
						// Crate 5's code traces to 1500 hp, 1200 ft-lb and 8000 RPM, with the
						// intake at 4 adding 250 hp.
						this.DynoID = "3322233420";
					}
					else if (Memory.PartIndex == 6)
					{
						this.PartName = "1500 HORSEPOWER";
						this.PartDescription = "Side Draft Alcohol injected race engine.";
						this.PartTechnical = "Aftermarket block, crank and aluminum heads.\n\nCash Purchase: Free Jug of Alcohol\nGold Purchase: Free Drum of Alcohol";
						this.GoldPrice = 15;
						this.CashPrice = 15000;
						// Crates 5 and 6 differ only in the intake digit, 4 against 5, and Dyno
						// adds the same amounts for both, so they show identical figures.
						this.DynoID = "3322233520";
					}
					else if (Memory.PartIndex == 7)
					{
						this.PartName = "2000+ HORSEPOWER";
						this.PartDescription = "Blown race engine.";
						this.PartTechnical = "Billet block, crank and heads. Full Roller.\n\nRoots Blower: 2500 horsepower\nscrew blower: 3500 horsepower";
						this.GoldPrice = 25;
						// For crates 7 and 8, CashPrice is the gold cost of the second variant
						// (screw blower or twin turbos) sold in the lower row; it is charged from
						// GoldCash, not ModCash.
						this.CashPrice = 35;
						// Position 9 is 4, the screw blower, so the preview shows the stronger
						// variant: the other digits give 1290 hp and 1080 ft-lb, then 1290*0.271 =
						// 349.59 rounds to 350 for 3500 hp, and 1080*0.2315 = 250.02 rounds to 250
						// for 2500 ft-lb, at 9500 RPM.
						this.DynoID = "3333333324";
					}
					else if (Memory.PartIndex == 8)
					{
						this.PartName = "2000+ HORSEPOWER";
						this.PartDescription = "Turbocharged race engine.";
						this.PartTechnical = "Billet block, crank and heads. Full Roller.\n\nSingle Turbo: 2500 horsepower\nTwin Turbos: 3500 horsepower";
						this.GoldPrice = 25;
						this.CashPrice = 35;
						// Position 9 is 6, twin turbos, again previewing the stronger variant:
						// 1190 hp scaled by 0.294 gives 3500 hp and 930 ft-lb scaled by 0.269
						// gives 2500 ft-lb.
						this.DynoID = "3333333636";
					}
					// Part name sits under the image between the arrows; description and technical
					// text fill the two headed areas, each drawn shadow first.
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					// adderLabel first names the variant sold in the upper gold row of crates 7
					// and 8 and is switched to the second variant before the lower row; for crates
					// 1 to 6 it stays empty and is unused.
					string adderLabel = string.Empty;
					if (Memory.PartIndex == 7)
					{
						adderLabel = " Roots Blower";
					}
					else if (Memory.PartIndex == 8)
					{
						adderLabel = " Single Turbo";
					}
					// inInventory marks a crate that is already owned; the early return further
					// down then skips the lower purchase row.
					bool inInventory = false;
					// Crates 1 to 6 use flag index PartIndex - 1 in Memory.Crate and record the
					// installed crate as the digit PartIndex at VehicleID char 83.
					if (Memory.PartIndex < 7)
					{
						// Three states: not owned shows the gold price; owned but another crate
						// installed shows Inventory; owned and installed shows Owned.
						if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) != "1")
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						}
						else if (Memory.VehicleID.Substring(83, 1) != Memory.PartIndex.ToString("0"))
						{
							inInventory = true;
							GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
						}
						else
						{
							inInventory = true;
							GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						}
						// Buying or installing from this row needs enough gold and the crate not
						// already installed. When gold is short, the later branches still offer
						// Install for an owned crate, or send the player to the Gold screen.
						if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(83, 1) != Memory.PartIndex.ToString("0"))
						{
							if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) != "1")
							{
								if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
								{
									Memory.GoldCash -= this.GoldPrice;
									if (Memory.PartIndex == 1)
									{
										// Each crate writes ten characters over chars 83 to 92,
										// the crate number then the nine component digits;
										// Substring(93, Length - 93) keeps everything from char 93
										// on, so the length is unchanged. Example for crate 1:
										// char 83 becomes 1 and chars 84 to 92 become 101111111.
										Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "1101111111" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
										// Crate rebuilds keep exactly ten flags: prefix, "1", then
										// the rest, e.g. flag index 3 is Substring(0, 3) + "1" +
										// Substring(4, 6).
										Memory.Crate = "1" + Memory.Crate.Substring(1, 9);
									}
									else if (Memory.PartIndex == 2)
									{
										Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "2121112161" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
										Memory.Crate = Memory.Crate.Substring(0, 1) + "1" + Memory.Crate.Substring(2, 8);
									}
									else if (Memory.PartIndex == 3)
									{
										Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "3122223221" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
										Memory.Crate = Memory.Crate.Substring(0, 2) + "1" + Memory.Crate.Substring(3, 7);
									}
									else if (Memory.PartIndex == 4)
									{
										Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "4222223331" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
										Memory.Crate = Memory.Crate.Substring(0, 3) + "1" + Memory.Crate.Substring(4, 6);
									}
									else if (Memory.PartIndex == 5)
									{
										// Crates 5 and 6 also drop the last character of VehicleID
										// and append "8", and set Memory.Fuel to 8; Length - 94
										// stops one short of the end to make room. The cash path
										// and installs append "7" instead and leave Fuel alone,
										// matching the two offers in the part text.
										Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "5332223342" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "8";
										Memory.Crate = Memory.Crate.Substring(0, 4) + "1" + Memory.Crate.Substring(5, 5);
										Memory.Fuel = 8;
									}
									else if (Memory.PartIndex == 6)
									{
										Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "6332223352" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "8";
										Memory.Crate = Memory.Crate.Substring(0, 5) + "1" + Memory.Crate.Substring(6, 4);
										Memory.Fuel = 8;
									}
									// Runs for crates 1 to 6 after the branch, clearing the boost
									// digit at char 95 to match the 0 that ends each of their
									// DynoIDs.
									Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + "0" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
								}
							}
							else if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								// Installing an owned crate rewrites the same component digits as
								// buying it, spends nothing and leaves Memory.Crate unchanged.
								if (Memory.PartIndex == 1)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "1101111111" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 2)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "2121112161" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 3)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "3122223221" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 4)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "4222223331" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 5)
								{
									// Installing crate 5 or 6 sets the last character to "7", as
									// the cash purchase does.
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "5332223342" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
								}
								else if (Memory.PartIndex == 6)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "6332223352" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
								}
								Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + "0" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.VehicleID.Substring(83, 1) == Memory.PartIndex.ToString("0"))
						{
							// Installed is a label drawn in the button style, so it looks like a
							// button but cannot be clicked.
							GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
						}
						else if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) != "1")
						{
							// Not enough gold and not owned: the price label repeats the one drawn
							// above, and Add Gold only switches the screen; no purchase is
							// remembered.
							GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
							{
								Memory.GameScreen = "Gold";
							}
						}
						else if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							// Same install writes as above, reached when the crate is owned but
							// gold is short, since installing costs nothing.
							if (Memory.PartIndex == 1)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "1101111111" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							}
							else if (Memory.PartIndex == 2)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "2121112161" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							}
							else if (Memory.PartIndex == 3)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "3122223221" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							}
							else if (Memory.PartIndex == 4)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "4222223331" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							}
							else if (Memory.PartIndex == 5)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "5332223342" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
							}
							else if (Memory.PartIndex == 6)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "6332223352" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
							}
							Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + "0" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (Memory.PartIndex == 7)
					{
						// Crate 7, the blown engine: the upper row is the roots blower, tracked by
						// Crate index 6 and PowerAdder index 2; the lower row is the screw blower
						// at Crate index 7.
						if (Memory.Crate.Substring(6, 1) != "1")
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + adderLabel, "GoldLabel");
						}
						else
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Roots Blower", "PartsText");
						}
						// Installed is recognized by crate digit 7 at char 83, the digit the roots
						// build writes.
						if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(83, 1) != "7")
						{
							if (Memory.Crate.Substring(6, 1) != "1")
							{
								if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
								{
									Memory.GoldCash -= this.GoldPrice;
									// The roots build writes 7 at char 83 and the component
									// digits, then a second rewrite replaces exactly chars 93 to
									// 95 with "80" and boost digit 3, keeping the length.
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "7333333332" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
									Memory.Crate = Memory.Crate.Substring(0, 6) + "1" + Memory.Crate.Substring(7, 3);
									Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "803" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
									// PowerAdder holds six flags: plate, fogger, roots, screw,
									// single turbo, twin turbos. Buying a blower crate also sets
									// the roots flag, so the boost screen then offers Install for
									// the roots blower without charging.
									Memory.PowerAdder = Memory.PowerAdder.Substring(0, 2) + "1" + Memory.PowerAdder.Substring(3, 3);
								}
							}
							else if (Memory.Crate.Substring(6, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "7333333332" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								// Installing an owned roots crate repeats both writes without
								// charging or touching any flags.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "803" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.VehicleID.Substring(83, 1) == "7")
						{
							GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
						}
						else if (Memory.Crate.Substring(6, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
							{
								Memory.GameScreen = "Gold";
							}
						}
						else if (Memory.Crate.Substring(6, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "7333333332" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "803" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (Memory.PartIndex == 8)
					{
						// Crate 8, the turbo engine: Crate index 8 tracks the single turbo and
						// index 9 twin turbos, with PowerAdder indexes 4 and 5.
						if (Memory.Crate.Substring(8, 1) != "1")
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + adderLabel, "GoldLabel");
						}
						else
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Single Turbo", "PartsText");
						}
						// The single-turbo build writes 9 at char 83, so that digit marks it as
						// installed.
						if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(83, 1) != "9")
						{
							if (Memory.Crate.Substring(8, 1) != "1")
							{
								if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
								{
									Memory.GoldCash -= this.GoldPrice;
									// Chars 93 to 95 become "01" and boost digit 5, the same
									// prefix the boost screen writes for turbos.
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "9333333363" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
									Memory.Crate = Memory.Crate.Substring(0, 8) + "1" + Memory.Crate.Substring(9, 1);
									Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "015" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
									Memory.PowerAdder = Memory.PowerAdder.Substring(0, 4) + "1" + Memory.PowerAdder.Substring(5, 1);
								}
							}
							else if (Memory.Crate.Substring(8, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "9333333363" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "015" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.VehicleID.Substring(83, 1) == "9")
						{
							GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
						}
						else if (Memory.Crate.Substring(8, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
							{
								Memory.GameScreen = "Gold";
							}
						}
						else if (Memory.Crate.Substring(8, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "9333333363" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "015" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					// Switches the label to the second variant before the lower row is drawn.
					if (Memory.PartIndex == 7)
					{
						adderLabel = " Screw Blower";
					}
					else if (Memory.PartIndex == 8)
					{
						adderLabel = " Twin Turbos";
					}
					// An owned crate was fully handled in the upper row, so the lower row is
					// skipped; the return ends this OnGUI pass, and nothing follows the crate
					// block anyway.
					if (inInventory)
					{
						return;
					}
					// Lower row for crates 1 to 6 spends ModCash, the non-gold currency.
					if (Memory.PartIndex < 7)
					{
						if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) != "1")
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
						}
						else
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						}
						// Cash purchases unlock one crate at a time: allowed while installed crate
						// digit + 1 >= PartIndex. Example: with crate 2 installed, crates 1 to 3
						// can be bought and crate 4 shows Locked; digit 0 allows only crate 1.
						// Convert.ToInt32 throws FormatException if char 83 is not a number.
						if (Convert.ToInt32(Memory.VehicleID.Substring(83, 1)) + 1 >= Memory.PartIndex)
						{
							if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) != "1")
							{
								if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
								{
									// Funds are checked only after the click, not before drawing
									// the button; when ModCash is short, MainMenu.PopUpText gets
									// wording that depends on whether the gold price is affordable
									// instead.
									if (Memory.ModCash >= this.CashPrice)
									{
										Memory.ModCash -= this.CashPrice;
										if (Memory.PartIndex == 1)
										{
											Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "1101111111" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
											Memory.Crate = "1" + Memory.Crate.Substring(1, 9);
										}
										else if (Memory.PartIndex == 2)
										{
											Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "2121112161" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
											Memory.Crate = Memory.Crate.Substring(0, 1) + "1" + Memory.Crate.Substring(2, 8);
										}
										else if (Memory.PartIndex == 3)
										{
											Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "3122223221" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
											Memory.Crate = Memory.Crate.Substring(0, 2) + "1" + Memory.Crate.Substring(3, 7);
										}
										else if (Memory.PartIndex == 4)
										{
											Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "4222223331" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
											Memory.Crate = Memory.Crate.Substring(0, 3) + "1" + Memory.Crate.Substring(4, 6);
										}
										else if (Memory.PartIndex == 5)
										{
											// The cash purchase of crates 5 and 6 sets the last
											// character to "7", unlike the "8" of the gold
											// purchase, and leaves Memory.Fuel unchanged.
											Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "5332223342" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
											Memory.Crate = Memory.Crate.Substring(0, 4) + "1" + Memory.Crate.Substring(5, 5);
										}
										else if (Memory.PartIndex == 6)
										{
											Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "6332223352" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
											Memory.Crate = Memory.Crate.Substring(0, 5) + "1" + Memory.Crate.Substring(6, 4);
										}
										// As in the gold path, the boost digit is cleared after
										// every crate 1 to 6 cash purchase.
										Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + "0" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
									}
									else if (Memory.GoldCash >= this.GoldPrice)
									{
										MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
									}
									else
									{
										MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
									}
								}
							}
							else if (Memory.Crate.Substring(Memory.PartIndex - 1, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								if (Memory.PartIndex == 1)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "1101111111" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 2)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "2121112161" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 3)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "3122223221" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 4)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "4222223331" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								}
								else if (Memory.PartIndex == 5)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "5332223342" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
								}
								else if (Memory.PartIndex == 6)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "6332223352" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 94) + "7";
								}
								Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + "0" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.VehicleID.Substring(83, 1) != Memory.PartIndex.ToString("0"))
						{
							// Locked appears when the crate is beyond the cash unlock limit and
							// not installed.
							GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
						}
						else
						{
							GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
						}
					}
					else if (Memory.PartIndex == 7)
					{
						// Screw-blower row: styled and charged as gold at CashPrice (35) even
						// though it is the lower row, and tracked by Crate index 7 and PowerAdder
						// index 3.
						if (Memory.Crate.Substring(7, 1) != "1")
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + adderLabel, "GoldLabel");
						}
						else
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Screw Blower", "PartsText");
						}
						// Installed test uses crate digit 8 at char 83, written by the screw
						// build.
						if (Memory.GoldCash >= this.CashPrice && Memory.VehicleID.Substring(83, 1) != "8")
						{
							if (Memory.Crate.Substring(7, 1) != "1")
							{
								if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
								{
									Memory.GoldCash -= this.CashPrice;
									// Writes crate digit 8 and component digits, then chars 93 to
									// 95 become "80" and boost digit 4.
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "8333333332" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
									Memory.Crate = Memory.Crate.Substring(0, 7) + "1" + Memory.Crate.Substring(8, 2);
									Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "804" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
									Memory.PowerAdder = Memory.PowerAdder.Substring(0, 3) + "1" + Memory.PowerAdder.Substring(4, 2);
								}
							}
							else if (Memory.Crate.Substring(7, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "8333333332" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "804" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.VehicleID.Substring(83, 1) == "8")
						{
							GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
						}
						else if (Memory.Crate.Substring(7, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
							{
								Memory.GameScreen = "Gold";
							}
						}
						else if (Memory.Crate.Substring(7, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "8333333332" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "804" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (Memory.PartIndex == 8)
					{
						// Twin-turbo row: Crate index 9, PowerAdder index 5 and crate digit 0 at
						// char 83.
						if (Memory.Crate.Substring(9, 1) != "1")
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + adderLabel, "GoldLabel");
						}
						else
						{
							GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Twin Turbos", "PartsText");
						}
						// Digit 0 at char 83 marks the twin-turbo build. While it is 0 this block
						// is skipped, and the Installed branch below also requires PowerAdder
						// index 5; with that flag unset, a 0 falls through to the Add Gold or
						// Install branches.
						if (Memory.GoldCash >= this.CashPrice && Memory.VehicleID.Substring(83, 1) != "0")
						{
							if (Memory.Crate.Substring(9, 1) != "1")
							{
								if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
								{
									Memory.GoldCash -= this.CashPrice;
									// Writes crate digit 0 and boost digit 6 with the "01" prefix;
									// the tenth Crate flag is the last character, so no suffix is
									// kept.
									Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "0333333363" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
									Memory.Crate = Memory.Crate.Substring(0, 9) + "1";
									Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "016" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
									Memory.PowerAdder = Memory.PowerAdder.Substring(0, 5) + "1";
								}
							}
							else if (Memory.Crate.Substring(9, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "0333333363" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "016" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.VehicleID.Substring(83, 1) == "0" && Memory.PowerAdder.Substring(5, 1) == "1")
						{
							GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
						}
						else if (Memory.Crate.Substring(9, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
							{
								Memory.GameScreen = "Gold";
							}
						}
						else if (Memory.Crate.Substring(9, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 83) + "0333333363" + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "016" + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
				}
				else if (Memory.GameScreen == "EngineHeads")
				{
					GUI.Label(new Rect(0.803f * Screen.width, 0.08f * Screen.height, 0.17f * Screen.width, 0.17f * Screen.height * 1.78f), string.Empty, "Heads" + Memory.PartIndex.ToString("0"));
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "HeadsTitle");
					// Heads come in levels 1 to 3; the arrow buttons are not drawn at either end.
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						Memory.PartIndex--;
					}
					if (Memory.PartIndex < 3 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex++;
					}
					// The highlighted level goes into code position 5: chars 84 to 88, the level,
					// chars 90 to 92, then char 95. DynoID is rebuilt on every pass, so Update
					// reruns Dyno as soon as an arrow changes PartIndex.
					this.DynoID = Memory.VehicleID.Substring(84, 5) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(90, 3) + Memory.VehicleID.Substring(95, 1);
					if (Memory.PartIndex == 1)
					{
						this.PartName = "Factory Cast Iron";
						this.PartDescription = "Race Prepped Factory Cast Iron Heads.";
						this.PartTechnical = "Race prep port and polish. Aftermarket bigger valves.";
						this.GoldPrice = 1;
						this.CashPrice = 500;
					}
					else if (Memory.PartIndex == 2)
					{
						this.PartName = "Race Cast Iron";
						this.PartDescription = "Race Prepped Aftermarket Cast Iron Heads.";
						this.PartTechnical = "Race prep port and polished. Milled for increased compression. Bigger valves and springs.";
						this.GoldPrice = 2;
						this.CashPrice = 2500;
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "Aluminum";
						this.PartDescription = "Aftermarket Aluminum High Flow Race Heads.";
						this.PartTechnical = "Reduced weight high flow castings. Race port and polish. Milled for increased compression. Bigger valves and springs.";
						this.GoldPrice = 3;
						this.CashPrice = 5000;
					}
					bool inInventory = false;
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					// Upper row has four states. VehiclePartsInventory holds one level digit per
					// slot, and any level at or below it counts as owned, so a part is in
					// inventory when that digit reaches PartIndex and it is not the installed one.
					// Example: inventory 2, installed 1, highlighted 2 gives Inventory with
					// Install; highlighted 3 falls through to purchase.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(89, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(89, 1) != Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							// Installing from inventory rewrites only char 89; no currency moves.
							Memory.VehicleID = Memory.VehicleID.Substring(0, 89) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(90, Memory.VehicleID.Length - 90);
						}
					}
					else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(89, 1) != Memory.PartIndex.ToString("0"))
					{
						// The gold purchase installs at once and has no unlock limit, unlike the
						// ModCash row; it is recorded only as the installed digit in VehicleID.
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							Memory.GoldCash -= this.GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 89) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(90, Memory.VehicleID.Length - 90);
						}
					}
					else if (Memory.VehicleID.Substring(89, 1) == Memory.PartIndex.ToString("0"))
					{
						// The installed level also sets inInventory, so the ModCash row below is
						// skipped.
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else
					{
						// Short of gold and not owned: the price is shown and Add Gold routes to
						// the Gold screen.
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					if (inInventory)
					{
						return;
					}
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
					// ModCash purchases allow at most one level above the highest owned: inventory
					// digit + 1 >= PartIndex. Example: inventory 0 allows level 1 only, and levels
					// 2 and 3 show Locked until level 1 is owned.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(89, 1)) + 1 >= Memory.PartIndex)
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							// Funds are checked after the click; on a shortfall the popup suggests
							// gold when the gold price is affordable, or adding gold otherwise.
							if (Memory.ModCash >= this.CashPrice)
							{
								Memory.ModCash -= this.CashPrice;
								Memory.VehicleID = Memory.VehicleID.Substring(0, 89) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(90, Memory.VehicleID.Length - 90);
							}
							else if (Memory.GoldCash >= this.GoldPrice)
							{
								MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
							}
							else
							{
								MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
							}
						}
					}
					else if (Memory.VehicleID.Substring(89, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
				}
				else if (Memory.GameScreen == "EngineBlock")
				{
					// Block screen: levels 1 to 3 at char 84, with the same four-state gold row
					// and ModCash row as the heads screen.
					GUI.Label(new Rect(0.798f * Screen.width, 0.08f * Screen.height, 0.18f * Screen.width, 0.18f * Screen.height * 1.78f), string.Empty, "Block" + Memory.PartIndex.ToString("0"));
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "BlockTitle");
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						Memory.PartIndex--;
					}
					if (Memory.PartIndex < 3 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex++;
					}
					// Block is code position 0, so the level is prepended to chars 85 to 92 and
					// char 95. Example: highlighting level 2 on a build whose digits are all 0
					// gives "2000000000", which Dyno turns into 470 hp, 560 ft-lb and 5200 RPM.
					this.DynoID = Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(85, 8) + Memory.VehicleID.Substring(95, 1);
					if (Memory.PartIndex == 1)
					{
						this.PartName = "Factory Cast Iron";
						this.PartDescription = "Stock Cast Iron Small Block.";
						this.PartTechnical = "Race prep bore and hone. Aftermarket four bolt main caps.";
						this.GoldPrice = 1;
						this.CashPrice = 2500;
					}
					else if (Memory.PartIndex == 2)
					{
						this.PartName = "Race Cast Iron";
						this.PartDescription = "Race Prepped Cast Iron Big Block.";
						this.PartTechnical = "Race prep bore and hone. Aftermarket splayed main caps. Clearanced for increased stroke.";
						this.GoldPrice = 2;
						this.CashPrice = 5000;
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "Aluminum";
						this.PartDescription = "Aftermarket Aluminum Mountain Motor Big Block.";
						this.PartTechnical = "Increased strength and reduced weight tall deck aluminum casting. Splayed main caps. Clearance for increased stroke.";
						this.GoldPrice = 3;
						this.CashPrice = 7500;
					}
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					bool inInventory = false;
					// Same inventory rule as the heads, against slot 84.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(84, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(84, 1) != Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							// Installing from inventory rewrites only char 84.
							Memory.VehicleID = Memory.VehicleID.Substring(0, 84) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(85, Memory.VehicleID.Length - 85);
						}
					}
					else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(84, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							Memory.GoldCash -= this.GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 84) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(85, Memory.VehicleID.Length - 85);
						}
					}
					else if (Memory.VehicleID.Substring(84, 1) == Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					if (inInventory)
					{
						return;
					}
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
					// Same one-level-ahead rule as the heads, e.g. block inventory 1 unlocks level
					// 2 for ModCash.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(84, 1)) + 1 >= Memory.PartIndex)
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							if (Memory.ModCash >= this.CashPrice)
							{
								Memory.ModCash -= this.CashPrice;
								Memory.VehicleID = Memory.VehicleID.Substring(0, 84) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(85, Memory.VehicleID.Length - 85);
							}
							else if (Memory.GoldCash >= this.GoldPrice)
							{
								MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
							}
							else
							{
								MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
							}
						}
					}
					else if (Memory.VehicleID.Substring(84, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
				}
				else if (Memory.GameScreen == "EngineInternal")
				{
					// Internal screen groups twelve items into four slots of three levels: 1 to 3
					// crank, 4 to 6 pistons, 7 to 9 rods, 10 to 12 valvetrain. Only the image rect
					// size changes per group; style names run Internal1 to Internal12.
					if (Memory.PartIndex < 4)
					{
						GUI.Label(new Rect(0.788f * Screen.width, 0.075f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Internal" + Memory.PartIndex.ToString("0"));
					}
					else if (Memory.PartIndex < 7)
					{
						GUI.Label(new Rect(0.798f * Screen.width, 0.075f * Screen.height, 0.18f * Screen.width, 0.18f * Screen.height * 1.78f), string.Empty, "Internal" + Memory.PartIndex.ToString("0"));
					}
					else if (Memory.PartIndex < 10)
					{
						GUI.Label(new Rect(0.798f * Screen.width, 0.08f * Screen.height, 0.18f * Screen.width, 0.18f * Screen.height * 1.78f), string.Empty, "Internal" + Memory.PartIndex.ToString("0"));
					}
					else
					{
						GUI.Label(new Rect(0.793f * Screen.width, 0.075f * Screen.height, 0.19f * Screen.width, 0.19f * Screen.height * 1.78f), string.Empty, "Internal" + Memory.PartIndex.ToString("0"));
					}
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "InternalTitle");
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						Memory.PartIndex--;
					}
					// PartIndex runs 1 to 12 across all four groups, so the arrows step from the
					// last crank straight into the first piston set.
					if (Memory.PartIndex < 12 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex++;
					}
					if (Memory.PartIndex == 1)
					{
						this.PartName = "Factory";
						this.PartDescription = "Factory Carbon Steel Forging.";
						this.PartTechnical = "Not Recommended for Nitrous or Forced Induction.";
						this.GoldPrice = 1;
						this.CashPrice = 500;
						// Each item puts its level into its own code position: crank at 1, pistons
						// at 3, rods at 2, valvetrain at 4. The crank branches write PartIndex
						// directly because their level equals PartIndex.
						this.DynoID = Memory.VehicleID.Substring(84, 1) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(86, 7) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 2)
					{
						this.PartName = "Stroker";
						this.PartDescription = "High Strength 4340 Steel Forging.";
						this.PartTechnical = "Longer Stroke for Increased Cubic Inches. Designed for the most Demanding Applications.";
						this.GoldPrice = 2;
						this.CashPrice = 1200;
						this.DynoID = Memory.VehicleID.Substring(84, 1) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(86, 7) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "Billet";
						this.PartDescription = "High Strength Billet 4340 Material.";
						this.PartTechnical = "Billet Construction, Strongest Crankshaft Available. Increased Stroke for More Cubic Inches.";
						this.GoldPrice = 3;
						this.CashPrice = 5000;
						this.DynoID = Memory.VehicleID.Substring(84, 1) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(86, 7) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 4)
					{
						this.PartName = "Flat Top";
						this.PartDescription = "High Strength Low Compression Piston Set.";
						this.PartTechnical = "budget upgrade from factory cast pistons.";
						this.GoldPrice = 1;
						this.CashPrice = 500;
						// Pistons level 1 goes in code position 3, char 87, after keeping chars 84
						// to 86.
						this.DynoID = Memory.VehicleID.Substring(84, 3) + "1" + Memory.VehicleID.Substring(88, 5) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 5)
					{
						this.PartName = "Dome";
						this.PartDescription = "High Compression Dome Piston Set.";
						this.PartTechnical = "Perfect for Naturally Aspirated Applications. Not Suited for Nitrous or Forced Induction.";
						this.GoldPrice = 2;
						this.CashPrice = 750;
						this.DynoID = Memory.VehicleID.Substring(84, 3) + "2" + Memory.VehicleID.Substring(88, 5) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 6)
					{
						this.PartName = "Forced Induction";
						this.PartDescription = "Mid Compression Dome Piston Set.";
						this.PartTechnical = "Medium Compression for Nitrous and Forced Induction Applications.";
						this.GoldPrice = 3;
						this.CashPrice = 1000;
						this.DynoID = Memory.VehicleID.Substring(84, 3) + "3" + Memory.VehicleID.Substring(88, 5) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 7)
					{
						this.PartName = "Factory Forged";
						this.PartDescription = "Factory Race Prepped Connecting Rod Set.";
						this.PartTechnical = "Aftermarket Rod Bolts. Shot Peened for increased Strength.";
						this.GoldPrice = 1;
						this.CashPrice = 500;
						// Rods go in code position 2, char 86, after keeping chars 84 and 85.
						this.DynoID = Memory.VehicleID.Substring(84, 2) + "1" + Memory.VehicleID.Substring(87, 6) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 8)
					{
						this.PartName = "Aftermarket";
						this.PartDescription = "Aftermarket Racing Connecting Rod Set.";
						this.PartTechnical = "Machined from High Strength 4340 forged material.";
						this.GoldPrice = 2;
						this.CashPrice = 800;
						this.DynoID = Memory.VehicleID.Substring(84, 2) + "2" + Memory.VehicleID.Substring(87, 6) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 9)
					{
						this.PartName = "Aluminum";
						this.PartDescription = "Aluminum Racing Connecting Rod Set.";
						this.PartTechnical = "Forged Aluminum High Strength Material. Lightweight for increased rpm and less rotating mass.";
						this.GoldPrice = 3;
						this.CashPrice = 1000;
						this.DynoID = Memory.VehicleID.Substring(84, 2) + "3" + Memory.VehicleID.Substring(87, 6) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 10)
					{
						this.PartName = "Hydraulic";
						this.PartDescription = "Hydraulic High Performance Valvetrain.";
						this.PartTechnical = "Hydraulic Performance Camshaft, Lifters and Roller Rockers.";
						this.GoldPrice = 1;
						this.CashPrice = 500;
						// Valvetrain goes in code position 4, char 88, the digit the menu shows as
						// valves, cam and rockers.
						this.DynoID = Memory.VehicleID.Substring(84, 4) + "1" + Memory.VehicleID.Substring(89, 4) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 11)
					{
						this.PartName = "Roller";
						this.PartDescription = "Solid Roller Racing Valvetrain.";
						this.PartTechnical = "High lift solid roller camshaft, lifters and full roller rockers.";
						this.GoldPrice = 2;
						this.CashPrice = 1200;
						this.DynoID = Memory.VehicleID.Substring(84, 4) + "2" + Memory.VehicleID.Substring(89, 4) + Memory.VehicleID.Substring(95, 1);
					}
					else if (Memory.PartIndex == 12)
					{
						this.PartName = "Forced Induction";
						this.PartDescription = "Forced Induction Racing Valvetrain.";
						this.PartTechnical = "Full Roller Valvetrain. Special Grind for Nitrous and Forced Induction Applications.";
						this.GoldPrice = 3;
						this.CashPrice = 2000;
						this.DynoID = Memory.VehicleID.Substring(84, 4) + "3" + Memory.VehicleID.Substring(89, 4) + Memory.VehicleID.Substring(95, 1);
					}
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					// slot is the VehicleID and inventory index of the highlighted group and level
					// the 1-to-3 value within it, letting the shared gold and cash code below
					// serve any group. Both are assigned in every branch. Example: PartIndex 8
					// gives slot 86 and level 2, the aftermarket rods.
					int slot;
					int level;
					bool inInventory = false;
					// One of these four flags is set when the highlighted level is installed, each
					// only inside its own PartIndex range.
					bool crankInstalled = false;
					bool pistonsInstalled = false;
					bool rodsInstalled = false;
					bool valvetrainInstalled = false;
					// Inventory check per group mirrors the single-slot screens: owned when the
					// inventory digit at the slot reaches the level and that level is not
					// installed.
					if (Memory.PartIndex < 4)
					{
						slot = 85;
						level = Memory.PartIndex;
						if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(85, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(85, 1) != Memory.PartIndex.ToString("0"))
						{
							inInventory = true;
							GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								// Install writes PartIndex at char 85, valid because crank level
								// equals PartIndex.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 85) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(86, Memory.VehicleID.Length - 86);
							}
						}
					}
					else if (Memory.PartIndex < 7)
					{
						slot = 87;
						level = Memory.PartIndex - 3;
						if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(87, 1)) >= level && Memory.VehicleID.Substring(87, 1) != level.ToString("0"))
						{
							inInventory = true;
							GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								// Pistons install writes level, not PartIndex, at char 87;
								// PartIndex 5 writes 2.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 87) + level.ToString("0") + Memory.VehicleID.Substring(88, Memory.VehicleID.Length - 88);
							}
						}
					}
					else if (Memory.PartIndex < 10)
					{
						slot = 86;
						level = Memory.PartIndex - 6;
						if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(86, 1)) >= level && Memory.VehicleID.Substring(86, 1) != level.ToString("0"))
						{
							inInventory = true;
							GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								// Rods install writes level at char 86.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 86) + level.ToString("0") + Memory.VehicleID.Substring(87, Memory.VehicleID.Length - 87);
							}
						}
					}
					else
					{
						slot = 88;
						level = Memory.PartIndex - 9;
						if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(88, 1)) >= level && Memory.VehicleID.Substring(88, 1) != level.ToString("0"))
						{
							inInventory = true;
							GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								// Valvetrain install writes level at char 88.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 88) + level.ToString("0") + Memory.VehicleID.Substring(89, Memory.VehicleID.Length - 89);
							}
						}
					}
					// Unlike the other screens, the internal screen returns before drawing the
					// gold row when the item is in inventory, so such items show only Inventory
					// and Install.
					if (inInventory)
					{
						return;
					}
					// Gold row for whichever group is highlighted; a purchase rewrites the one
					// digit at slot.
					if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(slot, 1) != level.ToString("0"))
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							Memory.GoldCash -= this.GoldPrice;
							// The PartIndex ranges pick the same slot as above, so each branch
							// writes level at slot.
							if (Memory.PartIndex < 4)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 85) + level.ToString("0") + Memory.VehicleID.Substring(86, Memory.VehicleID.Length - 86);
							}
							else if (Memory.PartIndex < 7)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 87) + level.ToString("0") + Memory.VehicleID.Substring(88, Memory.VehicleID.Length - 88);
							}
							else if (Memory.PartIndex < 10)
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 86) + level.ToString("0") + Memory.VehicleID.Substring(87, Memory.VehicleID.Length - 87);
							}
							else
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 88) + level.ToString("0") + Memory.VehicleID.Substring(89, Memory.VehicleID.Length - 89);
							}
						}
					}
					else if (Memory.VehicleID.Substring(slot, 1) == level.ToString("0"))
					{
						// The installed level sets its group's flag, which the checks below turn
						// into an early return that hides the ModCash row.
						if (Memory.PartIndex < 4)
						{
							crankInstalled = true;
						}
						else if (Memory.PartIndex < 7)
						{
							pistonsInstalled = true;
						}
						else if (Memory.PartIndex < 10)
						{
							rodsInstalled = true;
						}
						else
						{
							valvetrainInstalled = true;
						}
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					// Because each flag is only set within its own range, these four checks
					// together return exactly when the highlighted item is installed.
					if (Memory.PartIndex < 4 && crankInstalled)
					{
						return;
					}
					if (Memory.PartIndex < 7 && pistonsInstalled)
					{
						return;
					}
					if (Memory.PartIndex < 10 && rodsInstalled)
					{
						return;
					}
					if (valvetrainInstalled)
					{
						return;
					}
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
					// One-level-ahead rule per group: the inventory digit at slot plus 1 must
					// reach level. Example: no rods owned (digit 0) allows only level 1 rods,
					// PartIndex 7, for ModCash.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(slot, 1)) + 1 >= level)
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							if (Memory.ModCash >= this.CashPrice)
							{
								// ModCash is deducted before the digit write; both happen on the
								// same click.
								Memory.ModCash -= this.CashPrice;
								if (Memory.PartIndex < 4)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 85) + level.ToString("0") + Memory.VehicleID.Substring(86, Memory.VehicleID.Length - 86);
								}
								else if (Memory.PartIndex < 7)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 87) + level.ToString("0") + Memory.VehicleID.Substring(88, Memory.VehicleID.Length - 88);
								}
								else if (Memory.PartIndex < 10)
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 86) + level.ToString("0") + Memory.VehicleID.Substring(87, Memory.VehicleID.Length - 87);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 88) + level.ToString("0") + Memory.VehicleID.Substring(89, Memory.VehicleID.Length - 89);
								}
							}
							else if (Memory.GoldCash >= this.GoldPrice)
							{
								MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
							}
							else
							{
								MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
							}
						}
					}
					else if (Memory.VehicleID.Substring(slot, 1) != level.ToString("0"))
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
				}
				else if (Memory.GameScreen == "EngineIntake")
				{
					GUI.Label(new Rect(0.788f * Screen.width, 0.075f * Screen.height, 0.2f * Screen.width, 0.19f * Screen.height * 1.78f), string.Empty, "Intake" + Memory.PartIndex.ToString("0"));
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "IntakeTitle");
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						Memory.PartIndex--;
					}
					// Arrows keep PartIndex between 1 and 6.
					if (Memory.PartIndex < 6 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex++;
					}
					// Intake is code position 7: chars 84 to 90, the choice, char 92, then char
					// 95.
					this.DynoID = Memory.VehicleID.Substring(84, 7) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(92, 1) + Memory.VehicleID.Substring(95, 1);
					if (Memory.PartIndex == 1)
					{
						this.PartName = "Dual Plane";
						this.PartDescription = "Dual Plane Intake and 600 cfm Carburetor.";
						this.PartTechnical = "Entry Level Intake and Carburetor offering excellent low end torque and mid range horsepower.";
						this.GoldPrice = 1;
						this.CashPrice = 500;
					}
					else if (Memory.PartIndex == 2)
					{
						this.PartName = "Single Plane";
						this.PartDescription = "Single Plane Intake and 800 cfm carburetor.";
						this.PartTechnical = "Entry Level Intake and Carburetor offering good mid range torque and excellent high rpm horsepower.";
						this.GoldPrice = 2;
						this.CashPrice = 750;
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "Dual Quads";
						this.PartDescription = "Dual Carburetors and Tunnel Ram Intake.";
						this.PartTechnical = "Full race intake and carburetors for fast bracket and heads up classes.";
						this.GoldPrice = 3;
						this.CashPrice = 2000;
					}
					else if (Memory.PartIndex == 4)
					{
						// Stacked (4) and side draft (5) cost the same and add identical amounts
						// in Dyno.
						this.PartName = "Stacked";
						this.PartDescription = "Velocity Stack Mechanical Fuel Injection.";
						this.PartTechnical = "Race grade mechanical injection system compatible with gasoline and alcohol fuel systems.";
						this.GoldPrice = 4;
						this.CashPrice = 2500;
					}
					else if (Memory.PartIndex == 5)
					{
						this.PartName = "Side Draft";
						this.PartDescription = "Side Draft Mechanical Fuel Injection.";
						this.PartTechnical = "Race grade mechanical injection system compatible with gasoline and alcohol fuel systems.";
						this.GoldPrice = 4;
						this.CashPrice = 2500;
					}
					else if (Memory.PartIndex == 6)
					{
						this.PartName = "Electronic Injection";
						this.PartDescription = "Computer Controlled Fuel Injection.";
						this.PartTechnical = "Electronic Fuel Injection. Suitable for Naturally aspirated or forced induction engines.";
						this.GoldPrice = 5;
						this.CashPrice = 5000;
					}
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					bool inInventory = false;
					// Same inventory rule as the other single-slot screens, against char 91;
					// intake digits go up to 6.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(91, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(91, 1) != Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 91) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(92, Memory.VehicleID.Length - 92);
						}
					}
					else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(91, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							Memory.GoldCash -= this.GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 91) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(92, Memory.VehicleID.Length - 92);
						}
					}
					else if (Memory.VehicleID.Substring(91, 1) == Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					if (inInventory)
					{
						return;
					}
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
					// One-ahead ModCash rule against char 91: owning intake 3 unlocks 4, and so on
					// up to 6.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(91, 1)) + 1 >= Memory.PartIndex)
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							if (Memory.ModCash >= this.CashPrice)
							{
								Memory.ModCash -= this.CashPrice;
								Memory.VehicleID = Memory.VehicleID.Substring(0, 91) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(92, Memory.VehicleID.Length - 92);
							}
							else if (Memory.GoldCash >= this.GoldPrice)
							{
								MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
							}
							else
							{
								MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
							}
						}
					}
					else if (Memory.VehicleID.Substring(91, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
				}
				else if (Memory.GameScreen == "EngineIgnition")
				{
					GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Ignition" + Memory.PartIndex.ToString("0"));
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "IgnitionTitle");
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						Memory.PartIndex--;
					}
					if (Memory.PartIndex < 3 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex++;
					}
					// Ignition is code position 6: chars 84 to 89, the choice, chars 91 and 92,
					// then char 95.
					this.DynoID = Memory.VehicleID.Substring(84, 6) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(91, 2) + Memory.VehicleID.Substring(95, 1);
					if (Memory.PartIndex == 1)
					{
						this.PartName = "Heavy Duty";
						this.PartDescription = "Heavy Duty Electronic Ignition Package.";
						this.PartTechnical = "Complete Ignition Package. 40,000 volt Coil, Plugs, wires and Heavy Duty Distributor.";
						this.GoldPrice = 1;
						this.CashPrice = 150;
					}
					else if (Memory.PartIndex == 2)
					{
						this.PartName = "High Output";
						this.PartDescription = "High Performance Electronic Ignition Package.";
						this.PartTechnical = "Complete Ignition Package. 50,000 volt Coil, Plugs, wires and Heavy Duty Distributor.";
						this.GoldPrice = 2;
						this.CashPrice = 400;
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "Crank Trigger";
						this.PartDescription = "High Performance Crank Trigger Ignition.";
						this.PartTechnical = "Complete Ignition Package including Crank Trigger Upgrade. 50,000 volt Coil, Plug and Heavy Duty Distributor.";
						this.GoldPrice = 3;
						this.CashPrice = 800;
					}
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					bool inInventory = false;
					// Inventory and install work against char 90.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(90, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(90, 1) != Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 90) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(91, Memory.VehicleID.Length - 91);
						}
					}
					else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(90, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							Memory.GoldCash -= this.GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 90) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(91, Memory.VehicleID.Length - 91);
						}
					}
					else if (Memory.VehicleID.Substring(90, 1) == Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					if (inInventory)
					{
						return;
					}
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
					// ModCash unlock rule against char 90.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(90, 1)) + 1 >= Memory.PartIndex)
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							if (Memory.ModCash >= this.CashPrice)
							{
								Memory.ModCash -= this.CashPrice;
								Memory.VehicleID = Memory.VehicleID.Substring(0, 90) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(91, Memory.VehicleID.Length - 91);
							}
							else if (Memory.GoldCash >= this.GoldPrice)
							{
								MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
							}
							else
							{
								MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
							}
						}
					}
					else if (Memory.VehicleID.Substring(90, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
				}
				else if (Memory.GameScreen == "EngineExhaust")
				{
					// Choice 4 uses its own smaller rect and a fixed style name; choices 1 to 3
					// build the style name from PartIndex.
					if (Memory.PartIndex < 4)
					{
						GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Exhaust" + Memory.PartIndex.ToString("0"));
					}
					else
					{
						GUI.Label(new Rect(0.83f * Screen.width, 0.15f * Screen.height, 0.116f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Exhaust4");
					}
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "ExhaustTitle");
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						Memory.PartIndex--;
					}
					if (Memory.PartIndex < 4 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex++;
					}
					// Exhaust is code position 8, the last before the boost digit, so DynoID is
					// chars 84 to 91, the choice, then char 95. Dyno adds the same amounts for
					// choices 2, 3 and 4.
					this.DynoID = Memory.VehicleID.Substring(84, 8) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(95, 1);
					if (Memory.PartIndex == 1)
					{
						this.PartName = "Headers";
						this.PartDescription = "High Performance Exhaust Header System Package.";
						this.PartTechnical = "Complete High Performance Big Tube Headers.";
						this.GoldPrice = 1;
						this.CashPrice = 350;
					}
					else if (Memory.PartIndex == 2)
					{
						this.PartName = "Zoomies";
						this.PartDescription = "Side Exit Zoomies.";
						this.PartTechnical = "Perfect Package for Naturally Aspirated, Nitrous and Blown Applications. Side Exit Keeps Exhuast Fumes Out of Car and Oil and Debris From Under Tires In Case Of Engine Failure.";
						this.GoldPrice = 2;
						this.CashPrice = 500;
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "Fender Exit";
						this.PartDescription = "Fender Exit Headers.";
						this.PartTechnical = "Perfect Package for Naturally Aspirated, Nitrous and Blown Applications. Side Exit Keeps Exhuast Fumes Out of Car and Oil and Debris From Under Tires In Case Of Engine Failure.";
						this.GoldPrice = 3;
						this.CashPrice = 1000;
					}
					else if (Memory.PartIndex == 4)
					{
						this.PartName = "Bull Horns";
						this.PartDescription = "Bull Horns.";
						this.PartTechnical = "Love Them or Hate Them, Bull Horns Help Keep Exhuast Fumes Out of Car and Oil and Debris From Under The Rear Tires In Case Of Engine Failure While Providing A Slight Increase in Down Force.";
						this.GoldPrice = 4;
						this.CashPrice = 1500;
					}
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					bool inInventory = false;
					// Inventory and install work against char 92.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(92, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(92, 1) != Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 92) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
						}
					}
					else if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(92, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							Memory.GoldCash -= this.GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring(0, 92) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
						}
					}
					else if (Memory.VehicleID.Substring(92, 1) == Memory.PartIndex.ToString("0"))
					{
						inInventory = true;
						GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
						GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + " Gold", "GoldLabel");
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					if (inInventory)
					{
						return;
					}
					GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + " Cash", "CashLabel");
					// ModCash unlock rule against char 92.
					if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(92, 1)) + 1 >= Memory.PartIndex)
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
						{
							if (Memory.ModCash >= this.CashPrice)
							{
								Memory.ModCash -= this.CashPrice;
								Memory.VehicleID = Memory.VehicleID.Substring(0, 92) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(93, Memory.VehicleID.Length - 93);
							}
							else if (Memory.GoldCash >= this.GoldPrice)
							{
								MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
							}
							else
							{
								MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
							}
						}
					}
					else if (Memory.VehicleID.Substring(92, 1) != Memory.PartIndex.ToString("0"))
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
					}
					else
					{
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
				}
				else if (Memory.GameScreen == "EngineBoost")
				{
					// Boost screen shows three packages at odd PartIndex values 1, 3 and 5, each
					// selling two variants: the first at PartIndex in the upper row, the second at
					// PartIndex + 1 in the lower row. Image names do not follow PartIndex: 3 uses
					// Boost2 and anything other than 1 or 3 uses Boost3.
					if (Memory.PartIndex == 1)
					{
						GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Boost" + Memory.PartIndex.ToString("0"));
					}
					else if (Memory.PartIndex == 3)
					{
						GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Boost2");
					}
					else
					{
						GUI.Label(new Rect(0.788f * Screen.width, 0.065f * Screen.height, 0.2f * Screen.width, 0.2f * Screen.height * 1.78f), string.Empty, "Boost3");
					}
					GUI.Label(new Rect(0.828f * Screen.width, 0.021f * Screen.height, 0.12f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "BoostTitle");
					if (Memory.PartIndex > 1 && GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
					{
						// Arrows step by two, which keeps PartIndex odd only if it arrives odd;
						// the part data, labels and buttons below handle only 1, 3 and 5.
						Memory.PartIndex -= 2;
					}
					if (Memory.PartIndex < 5 && GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
					{
						Memory.PartIndex += 2;
					}
					if (Memory.PartIndex == 1)
					{
						this.PartName = "Nitrous";
						this.PartDescription = "Nitrous System Package.";
						this.PartTechnical = "Complete Nitrous System Including Purge Solenoid. \n\nPlate: 1500 HP With Properly Built Engine.\nFogger: 2500 HP with properly built engine.";
						this.GoldPrice = 5;
						// CashPrice here is a second gold price, for the PartIndex + 1 variant,
						// charged from GoldCash in the lower row.
						this.CashPrice = 10;
						// The preview keeps chars 84 to 92 as installed and uses the stronger
						// variant's boost digit: 2 fogger, 4 screw, 6 twin turbos.
						this.DynoID = Memory.VehicleID.Substring(84, 9) + "2";
					}
					else if (Memory.PartIndex == 3)
					{
						this.PartName = "Blower";
						this.PartDescription = "Roots and Screw Blown Packages.";
						this.PartTechnical = "Compete Blower System Hat and Injectors.\n\nRoots Blower: 2500 HP With Properly Built Engine.\nScrew Blower: 3500 HP with properly built engine.";
						this.GoldPrice = 10;
						this.CashPrice = 20;
						this.DynoID = Memory.VehicleID.Substring(84, 9) + "4";
					}
					else if (Memory.PartIndex == 5)
					{
						this.PartName = "Turbo";
						this.PartDescription = "Single and Twin Turbo Packages.";
						this.PartTechnical = "Compete Intercooled Turbo System.\n\nSingle Turbo: 2500 HP With Properly Built Engine.\nTwin Turbos: 3500 HP with properly built engine.";
						this.GoldPrice = 15;
						this.CashPrice = 25;
						this.DynoID = Memory.VehicleID.Substring(84, 9) + "6";
					}
					GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), this.PartName, "PartsText");
					GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.23f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartDescription, "TextBody");
					GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBodyShadow");
					GUI.Label(new Rect(0.234f * Screen.width, 0.43f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), this.PartTechnical, "TextBody");
					string adderLabel = string.Empty;
					if (Memory.PartIndex == 1)
					{
						adderLabel = " Plate";
					}
					else if (Memory.PartIndex == 3)
					{
						adderLabel = " Roots Blower";
					}
					else if (Memory.PartIndex == 5)
					{
						adderLabel = " Single Turbo";
					}
					// secondIndex is the boost digit of the lower-row variant: 2, 4 or 6.
					int secondIndex = Memory.PartIndex + 1;
					// Upper row label: price with variant name while the PowerAdder flag is unset,
					// otherwise just the variant name as owned. The upper flags sit at PartIndex -
					// 1, so indexes 0, 2 and 4.
					if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0, 1) != "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + adderLabel, "GoldLabel");
					}
					else if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0, 1) == "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Plate", "PartsText");
					}
					else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2, 1) != "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + adderLabel, "GoldLabel");
					}
					else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2, 1) == "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Roots Blower", "PartsText");
					}
					else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4, 1) != "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.GoldPrice + adderLabel, "GoldLabel");
					}
					else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4, 1) == "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Single Turbo", "PartsText");
					}
					// Purchase or Install here needs enough gold and the upper variant not being
					// the boost digit at char 95. Installing an owned variant costs nothing but
					// still sits inside this gold check; when gold is short the later branches
					// offer Install for owned variants.
					if (Memory.GoldCash >= this.GoldPrice && Memory.VehicleID.Substring(95, 1) != Memory.PartIndex.ToString("0"))
					{
						if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0, 1) != "1")
						{
							// The extra GoldCash test after the click repeats the outer condition,
							// so the deduction leaves GoldCash at zero or above.
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton") && Memory.GoldCash >= this.GoldPrice)
							{
								Memory.GoldCash -= this.GoldPrice;
								// Nitrous writes only the boost digit at char 95; chars 93 and 94
								// keep whatever they held.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
								Memory.PowerAdder = "1" + Memory.PowerAdder.Substring(1, 5);
							}
						}
						else if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0, 1) == "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton") && Memory.GoldCash >= this.GoldPrice)
							{
								Memory.GoldCash -= this.GoldPrice;
								// Blowers write chars 93 to 95 as "80" plus the boost digit, the
								// same form the blower crates use.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "80" + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
								Memory.PowerAdder = Memory.PowerAdder.Substring(0, 2) + "1" + Memory.PowerAdder.Substring(3, 3);
							}
						}
						else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2, 1) == "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "80" + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton") && Memory.GoldCash >= this.GoldPrice)
							{
								Memory.GoldCash -= this.GoldPrice;
								// Turbos write "01" plus the boost digit into chars 93 to 95, as
								// the turbo crates do.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "01" + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
								Memory.PowerAdder = Memory.PowerAdder.Substring(0, 4) + "1" + Memory.PowerAdder.Substring(5, 1);
							}
						}
						else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "01" + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (Memory.VehicleID.Substring(95, 1) == Memory.PartIndex.ToString("0"))
					{
						// Installed shows for the upper variant when char 95 already holds its
						// digit.
						GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0, 1) != "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					else if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(0, 1) == "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2, 1) != "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(2, 1) == "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "80" + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4, 1) != "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(4, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "01" + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
					}
					// Switch to the lower variant's name before the second row is drawn.
					if (Memory.PartIndex == 1)
					{
						adderLabel = " Fogger";
					}
					else if (Memory.PartIndex == 3)
					{
						adderLabel = " Screw Blower";
					}
					else if (Memory.PartIndex == 5)
					{
						adderLabel = " Twin Turbos";
					}
					// Lower-row flags sit at PartIndex, so PowerAdder indexes 1, 3 and 5.
					if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(1, 1) != "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + adderLabel, "GoldLabel");
					}
					else if (Memory.PartIndex == 1 && Memory.PowerAdder.Substring(1, 1) == "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Fogger", "PartsText");
					}
					else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(3, 1) != "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + adderLabel, "GoldLabel");
					}
					else if (Memory.PartIndex == 3 && Memory.PowerAdder.Substring(3, 1) == "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Screw Blower", "PartsText");
					}
					else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(5, 1) != "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + this.CashPrice + adderLabel, "GoldLabel");
					}
					else if (Memory.PartIndex == 5 && Memory.PowerAdder.Substring(5, 1) == "1")
					{
						GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Twin Turbos", "PartsText");
					}
					// Lower row compares char 95 with secondIndex and charges CashPrice from
					// GoldCash. Example: on the blower package with 25 gold and char 95 at 3
					// (roots installed), the screw blower shows Purchase for 20 gold.
					if (Memory.GoldCash >= this.CashPrice && Memory.VehicleID.Substring(95, 1) != secondIndex.ToString("0"))
					{
						if (secondIndex == 2 && Memory.PowerAdder.Substring(1, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton") && Memory.GoldCash >= this.CashPrice)
							{
								Memory.GoldCash -= this.CashPrice;
								Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
								Memory.PowerAdder = Memory.PowerAdder.Substring(0, 1) + "1" + Memory.PowerAdder.Substring(2, 4);
							}
						}
						else if (secondIndex == 2 && Memory.PowerAdder.Substring(1, 1) == "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (secondIndex == 4 && Memory.PowerAdder.Substring(3, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton") && Memory.GoldCash >= this.CashPrice)
							{
								Memory.GoldCash -= this.CashPrice;
								// Screw blower: boost digit 4 with the "80" prefix, and PowerAdder
								// index 3 set.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "80" + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
								Memory.PowerAdder = Memory.PowerAdder.Substring(0, 3) + "1" + Memory.PowerAdder.Substring(4, 2);
							}
						}
						else if (secondIndex == 4 && Memory.PowerAdder.Substring(3, 1) == "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
							{
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "80" + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
							}
						}
						else if (secondIndex == 6 && Memory.PowerAdder.Substring(5, 1) != "1")
						{
							if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton") && Memory.GoldCash >= this.CashPrice)
							{
								Memory.GoldCash -= this.CashPrice;
								// Twin turbos: boost digit 6 with the "01" prefix, and the last
								// PowerAdder flag set.
								Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "01" + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
								Memory.PowerAdder = Memory.PowerAdder.Substring(0, 5) + "1";
							}
						}
						else if (secondIndex == 6 && Memory.PowerAdder.Substring(5, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "01" + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (Memory.VehicleID.Substring(95, 1) == secondIndex.ToString("0"))
					{
						// Not enough gold: Installed when char 95 matches; otherwise Add Gold for
						// an unowned variant or Install for an owned one.
						GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
					}
					else if (secondIndex == 2 && Memory.PowerAdder.Substring(1, 1) != "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					else if (secondIndex == 2 && Memory.PowerAdder.Substring(1, 1) == "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 95) + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (secondIndex == 4 && Memory.PowerAdder.Substring(3, 1) != "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					else if (secondIndex == 4 && Memory.PowerAdder.Substring(3, 1) == "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
						{
							Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "80" + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
						}
					}
					else if (secondIndex == 6 && Memory.PowerAdder.Substring(5, 1) != "1")
					{
						if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
						{
							Memory.GameScreen = "Gold";
						}
					}
					else if (secondIndex == 6 && Memory.PowerAdder.Substring(5, 1) == "1" && GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
					{
						Memory.VehicleID = Memory.VehicleID.Substring(0, 93) + "01" + secondIndex.ToString("0") + Memory.VehicleID.Substring(96, Memory.VehicleID.Length - 96);
					}
				}
			}
		}
	}

	/// <summary>
	/// Computes two sets of figures. The preview walks the ten DynoID positions, adding a fixed
	/// amount per digit to a base of 250 hp, 350 ft-lb and 5000 RPM, then position 9 scales hp and
	/// torque. The installed figures repeat the same tables on VehicleID chars 84 to 92 and 95,
	/// without RPM. Digits outside a table add nothing; a DynoID shorter than ten characters makes
	/// Substring throw.
	/// </summary>
	private void Dyno()
	{
		// Base figures for a build whose digits are all 0 or unrecognized.
		EngineMenu.hpnew = 250;
		this.tqnew = 350;
		this.rpmnew = 5000;
		// Position 0 is the block. Worked trace for crate 1's code 1011111110: the positions add
		// hp 20, 0, 20, 30, 30, 50, 20, 50, 30 to reach 500; torque reaches 480 and RPM 6000;
		// position 9 is 0, so no scaling follows.
		if (this.DynoID.Substring(0, 1) == "1")
		{
			EngineMenu.hpnew += 20;
			this.tqnew += 10;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(0, 1) == "2")
		{
			EngineMenu.hpnew += 220;
			this.tqnew += 210;
			this.rpmnew += 200;
		}
		else if (this.DynoID.Substring(0, 1) == "3")
		{
			EngineMenu.hpnew += 320;
			this.tqnew += 285;
			this.rpmnew += 300;
		}
		// Position 1 is the crank.
		if (this.DynoID.Substring(1, 1) == "1")
		{
			EngineMenu.hpnew += 20;
			this.tqnew += 10;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(1, 1) == "2")
		{
			EngineMenu.hpnew += 50;
			this.tqnew += 30;
			this.rpmnew += 300;
		}
		else if (this.DynoID.Substring(1, 1) == "3")
		{
			EngineMenu.hpnew += 150;
			this.tqnew += 80;
			this.rpmnew += 400;
		}
		// Position 2 is the rods.
		if (this.DynoID.Substring(2, 1) == "1")
		{
			EngineMenu.hpnew += 20;
			this.tqnew += 10;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(2, 1) == "2")
		{
			EngineMenu.hpnew += 40;
			this.tqnew += 15;
			this.rpmnew += 200;
		}
		else if (this.DynoID.Substring(2, 1) == "3")
		{
			EngineMenu.hpnew += 60;
			this.tqnew += 35;
			this.rpmnew += 500;
		}
		// Position 3 is the pistons; level 3 lowers hp and torque by 20 while still adding 300
		// RPM.
		if (this.DynoID.Substring(3, 1) == "1")
		{
			EngineMenu.hpnew += 30;
			this.tqnew += 10;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(3, 1) == "2")
		{
			EngineMenu.hpnew += 60;
			this.tqnew += 20;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(3, 1) == "3")
		{
			EngineMenu.hpnew -= 20;
			this.tqnew -= 20;
			this.rpmnew += 300;
		}
		// Position 4 is the valvetrain; level 3 likewise trades 20 hp and 20 ft-lb for 400 RPM.
		if (this.DynoID.Substring(4, 1) == "1")
		{
			EngineMenu.hpnew += 30;
			this.tqnew += 20;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(4, 1) == "2")
		{
			EngineMenu.hpnew += 80;
			this.tqnew += 30;
			this.rpmnew += 200;
		}
		else if (this.DynoID.Substring(4, 1) == "3")
		{
			EngineMenu.hpnew -= 20;
			this.tqnew -= 20;
			this.rpmnew += 400;
		}
		// Position 5 is the heads, with the largest per-level horsepower steps after the block.
		if (this.DynoID.Substring(5, 1) == "1")
		{
			EngineMenu.hpnew += 50;
			this.tqnew += 20;
			this.rpmnew += 300;
		}
		else if (this.DynoID.Substring(5, 1) == "2")
		{
			EngineMenu.hpnew += 100;
			this.tqnew += 25;
			this.rpmnew += 400;
		}
		else if (this.DynoID.Substring(5, 1) == "3")
		{
			EngineMenu.hpnew += 170;
			this.tqnew += 40;
			this.rpmnew += 500;
		}
		// Position 6 is the ignition.
		if (this.DynoID.Substring(6, 1) == "1")
		{
			EngineMenu.hpnew += 20;
			this.tqnew += 15;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(6, 1) == "2")
		{
			EngineMenu.hpnew += 50;
			this.tqnew += 35;
			this.rpmnew += 200;
		}
		else if (this.DynoID.Substring(6, 1) == "3")
		{
			EngineMenu.hpnew += 100;
			this.tqnew += 85;
			this.rpmnew += 400;
		}
		// Position 7 is the intake, with six levels; 4 and 5 add identical amounts, and 6 matches
		// level 2 in hp and torque but adds less RPM.
		if (this.DynoID.Substring(7, 1) == "1")
		{
			EngineMenu.hpnew += 50;
			this.tqnew += 30;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(7, 1) == "2")
		{
			EngineMenu.hpnew += 100;
			this.tqnew += 55;
			this.rpmnew += 300;
		}
		else if (this.DynoID.Substring(7, 1) == "3")
		{
			EngineMenu.hpnew += 200;
			this.tqnew += 205;
			this.rpmnew += 500;
		}
		else if (this.DynoID.Substring(7, 1) == "4")
		{
			EngineMenu.hpnew += 250;
			this.tqnew += 255;
			this.rpmnew += 700;
		}
		else if (this.DynoID.Substring(7, 1) == "5")
		{
			EngineMenu.hpnew += 250;
			this.tqnew += 255;
			this.rpmnew += 700;
		}
		else if (this.DynoID.Substring(7, 1) == "6")
		{
			EngineMenu.hpnew += 100;
			this.tqnew += 55;
			this.rpmnew += 200;
		}
		// Position 8 is the exhaust; levels 2, 3 and 4 add identical amounts.
		if (this.DynoID.Substring(8, 1) == "1")
		{
			EngineMenu.hpnew += 30;
			this.tqnew += 15;
			this.rpmnew += 100;
		}
		else if (this.DynoID.Substring(8, 1) == "2")
		{
			EngineMenu.hpnew += 80;
			this.tqnew += 40;
			this.rpmnew += 200;
		}
		else if (this.DynoID.Substring(8, 1) == "3")
		{
			EngineMenu.hpnew += 80;
			this.tqnew += 40;
			this.rpmnew += 200;
		}
		else if (this.DynoID.Substring(8, 1) == "4")
		{
			EngineMenu.hpnew += 80;
			this.tqnew += 40;
			this.rpmnew += 200;
		}
		// Position 9 is the boost. Each level replaces hp and torque with value * factor, rounded
		// to a whole number by Convert.ToInt32 (nearest, ties to even), times 10, so boosted
		// figures are multiples of 10. Example: 480 ft-lb with digit 1 gives 480*0.167 = 80.16,
		// rounded to 80, so 800 ft-lb.
		if (this.DynoID.Substring(9, 1) == "1")
		{
			EngineMenu.hpnew = Convert.ToInt32(EngineMenu.hpnew * 0.155f) * 10;
			this.tqnew = Convert.ToInt32(this.tqnew * 0.167f) * 10;
			// RPM is only ever added to, never scaled: 500 for digits 1 and 2, 1000 for 3 and 4,
			// 1300 for 5 and 6.
			this.rpmnew += 500;
		}
		else if (this.DynoID.Substring(9, 1) == "2")
		{
			EngineMenu.hpnew = Convert.ToInt32(EngineMenu.hpnew * 0.194f) * 10;
			this.tqnew = Convert.ToInt32(this.tqnew * 0.185f) * 10;
			this.rpmnew += 500;
		}
		else if (this.DynoID.Substring(9, 1) == "3")
		{
			EngineMenu.hpnew = Convert.ToInt32(EngineMenu.hpnew * 0.194f) * 10;
			this.tqnew = Convert.ToInt32(this.tqnew * 0.185f) * 10;
			this.rpmnew += 1000;
		}
		else if (this.DynoID.Substring(9, 1) == "4")
		{
			EngineMenu.hpnew = Convert.ToInt32(EngineMenu.hpnew * 0.271f) * 10;
			this.tqnew = Convert.ToInt32(this.tqnew * 0.2315f) * 10;
			this.rpmnew += 1000;
		}
		else if (this.DynoID.Substring(9, 1) == "5")
		{
			EngineMenu.hpnew = Convert.ToInt32(EngineMenu.hpnew * 0.21f) * 10;
			this.tqnew = Convert.ToInt32(this.tqnew * 0.215f) * 10;
			this.rpmnew += 1300;
		}
		else if (this.DynoID.Substring(9, 1) == "6")
		{
			EngineMenu.hpnew = Convert.ToInt32(EngineMenu.hpnew * 0.294f) * 10;
			this.tqnew = Convert.ToInt32(this.tqnew * 0.269f) * 10;
			this.rpmnew += 1300;
		}
		// Installed figures start from the same base. This half reads VehicleID rather than
		// DynoID, so on part screens it stays fixed while the preview follows the highlighted
		// part.
		this.hpold = 250;
		this.tqold = 350;
		if (Memory.VehicleID.Substring(84, 1) == "1")
		{
			this.hpold += 20;
			this.tqold += 10;
		}
		else if (Memory.VehicleID.Substring(84, 1) == "2")
		{
			this.hpold += 220;
			this.tqold += 210;
		}
		else if (Memory.VehicleID.Substring(84, 1) == "3")
		{
			this.hpold += 320;
			this.tqold += 285;
		}
		if (Memory.VehicleID.Substring(85, 1) == "1")
		{
			this.hpold += 20;
			this.tqold += 10;
		}
		else if (Memory.VehicleID.Substring(85, 1) == "2")
		{
			this.hpold += 50;
			this.tqold += 30;
		}
		else if (Memory.VehicleID.Substring(85, 1) == "3")
		{
			this.hpold += 150;
			this.tqold += 80;
		}
		if (Memory.VehicleID.Substring(86, 1) == "1")
		{
			this.hpold += 20;
			this.tqold += 10;
		}
		else if (Memory.VehicleID.Substring(86, 1) == "2")
		{
			this.hpold += 40;
			this.tqold += 15;
		}
		else if (Memory.VehicleID.Substring(86, 1) == "3")
		{
			this.hpold += 60;
			this.tqold += 35;
		}
		if (Memory.VehicleID.Substring(87, 1) == "1")
		{
			this.hpold += 30;
			this.tqold += 10;
		}
		else if (Memory.VehicleID.Substring(87, 1) == "2")
		{
			this.hpold += 60;
			this.tqold += 20;
		}
		else if (Memory.VehicleID.Substring(87, 1) == "3")
		{
			this.hpold -= 20;
			this.tqold -= 20;
		}
		if (Memory.VehicleID.Substring(88, 1) == "1")
		{
			this.hpold += 30;
			this.tqold += 20;
		}
		else if (Memory.VehicleID.Substring(88, 1) == "2")
		{
			this.hpold += 80;
			this.tqold += 30;
		}
		else if (Memory.VehicleID.Substring(88, 1) == "3")
		{
			this.hpold -= 20;
			this.tqold -= 20;
		}
		if (Memory.VehicleID.Substring(89, 1) == "1")
		{
			this.hpold += 50;
			this.tqold += 20;
		}
		else if (Memory.VehicleID.Substring(89, 1) == "2")
		{
			this.hpold += 100;
			this.tqold += 25;
		}
		else if (Memory.VehicleID.Substring(89, 1) == "3")
		{
			this.hpold += 170;
			this.tqold += 40;
		}
		if (Memory.VehicleID.Substring(90, 1) == "1")
		{
			this.hpold += 20;
			this.tqold += 15;
		}
		else if (Memory.VehicleID.Substring(90, 1) == "2")
		{
			this.hpold += 50;
			this.tqold += 35;
		}
		else if (Memory.VehicleID.Substring(90, 1) == "3")
		{
			this.hpold += 100;
			this.tqold += 85;
		}
		if (Memory.VehicleID.Substring(91, 1) == "1")
		{
			this.hpold += 50;
			this.tqold += 30;
		}
		else if (Memory.VehicleID.Substring(91, 1) == "2")
		{
			this.hpold += 100;
			this.tqold += 55;
		}
		else if (Memory.VehicleID.Substring(91, 1) == "3")
		{
			this.hpold += 200;
			this.tqold += 205;
		}
		else if (Memory.VehicleID.Substring(91, 1) == "4")
		{
			this.hpold += 250;
			this.tqold += 255;
		}
		else if (Memory.VehicleID.Substring(91, 1) == "5")
		{
			this.hpold += 250;
			this.tqold += 255;
		}
		else if (Memory.VehicleID.Substring(91, 1) == "6")
		{
			this.hpold += 100;
			this.tqold += 55;
		}
		if (Memory.VehicleID.Substring(92, 1) == "1")
		{
			this.hpold += 30;
			this.tqold += 15;
		}
		else if (Memory.VehicleID.Substring(92, 1) == "2")
		{
			this.hpold += 80;
			this.tqold += 40;
		}
		else if (Memory.VehicleID.Substring(92, 1) == "3")
		{
			this.hpold += 80;
			this.tqold += 40;
		}
		else if (Memory.VehicleID.Substring(92, 1) == "4")
		{
			this.hpold += 80;
			this.tqold += 40;
		}
		// Installed boost scaling uses the same factors as the preview; each branch returns
		// because nothing follows, and any other digit leaves hpold and tqold unscaled.
		if (Memory.VehicleID.Substring(95, 1) == "1")
		{
			this.hpold = Convert.ToInt32(this.hpold * 0.155f) * 10;
			this.tqold = Convert.ToInt32(this.tqold * 0.167f) * 10;
			return;
		}
		if (Memory.VehicleID.Substring(95, 1) == "2")
		{
			this.hpold = Convert.ToInt32(this.hpold * 0.194f) * 10;
			this.tqold = Convert.ToInt32(this.tqold * 0.185f) * 10;
			return;
		}
		if (Memory.VehicleID.Substring(95, 1) == "3")
		{
			this.hpold = Convert.ToInt32(this.hpold * 0.194f) * 10;
			this.tqold = Convert.ToInt32(this.tqold * 0.185f) * 10;
			return;
		}
		if (Memory.VehicleID.Substring(95, 1) == "4")
		{
			this.hpold = Convert.ToInt32(this.hpold * 0.271f) * 10;
			this.tqold = Convert.ToInt32(this.tqold * 0.2315f) * 10;
			return;
		}
		if (Memory.VehicleID.Substring(95, 1) == "5")
		{
			this.hpold = Convert.ToInt32(this.hpold * 0.21f) * 10;
			this.tqold = Convert.ToInt32(this.tqold * 0.215f) * 10;
			return;
		}
		if (Memory.VehicleID.Substring(95, 1) == "6")
		{
			this.hpold = Convert.ToInt32(this.hpold * 0.294f) * 10;
			this.tqold = Convert.ToInt32(this.tqold * 0.269f) * 10;
		}
	}

	/// <summary>
	/// Static, so every EngineMenu instance shares one value; Update copies it to
	/// Memory.Horsepower.
	/// </summary>
	public static int hpnew = 250;

	/// <summary>
	/// Loaded once by OnGUI and stays null until Resources.Load returns a GUISkin.
	/// </summary>
	private GUISkin gSkin;

	/// <summary>
	/// Track texture drawn full width behind each of the three meter fills.
	/// </summary>
	public Texture2D bgImage;

	/// <summary>
	/// Fill textures for the hp, torque and RPM meters, each cropped by a group sized to its value.
	/// </summary>
	public Texture2D hpImage;

	public Texture2D tqImage;

	public Texture2D rpmImage;

	/// <summary>
	/// Preview torque and RPM from Dyno; the initial values equal Dyno's base figures.
	/// </summary>
	private int tqnew = 350;

	private int rpmnew = 5000;

	/// <summary>
	/// Installed-build figures; the initial 500 and 380 are replaced the first time Dyno runs.
	/// </summary>
	private int hpold = 500;

	private int tqold = 380;

	/// <summary>
	/// Reassigned by every part branch before drawing; the defaults match crate 1.
	/// </summary>
	private int GoldPrice = 5;

	private int CashPrice = 5000;

	/// <summary>
	/// Text for the highlighted part, reassigned every pass on the part screens.
	/// </summary>
	private string PartName = string.Empty;

	private string PartDescription = string.Empty;

	private string PartTechnical = string.Empty;

	/// <summary>
	/// Ten-digit build code read by Dyno: positions 0 to 8 mirror VehicleID chars 84 to 92 and
	/// position 9 mirrors char 95, with one position swapped, or a fixed code set, for the
	/// highlighted part on part screens.
	/// </summary>
	private string DynoID = string.Empty;

	/// <summary>
	/// Change detectors for Update; both start empty, so the first guarded frame triggers both Dyno
	/// checks.
	/// </summary>
	private string DynoIDOld = string.Empty;

	private string VehicleIDOld = string.Empty;

	/// <summary>
	/// Last screen for which DynoID was reset from VehicleID; starts empty so the first guarded
	/// frame performs a reset.
	/// </summary>
	private string GameScreenOld = string.Empty;
}
