/*
 * Draws the paint-shop side panels for one car and lets the player browse, buy, install and remove
 * body parts and paint upgrades, all through Unity's immediate-mode OnGUI. The fitted setup lives
 * in Memory.VehicleID, a string in which fixed character positions each hold one digit per part:
 * 36 for ride height, 37 for weight reduction, 38 for the rear wing and 46 for the hood.
 * Memory.VehiclePartsInventory holds the owned level at the same positions. Memory.PartIndex is
 * the option being browsed; part screens splice it into the static VehicleID preview copy, and
 * Update raises Vehicle.RebuildCar whenever that copy changes. Purchases take Memory.GoldCash or
 * Memory.ModCash and write straight into Memory.VehicleID, while Memory.GameScreen picks the panel
 * drawn and is changed to move between screens.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
#pragma warning disable 109

/// <summary>
/// A MonoBehaviour driven by Unity's Start, Update and OnGUI callbacks. OnGUI can run more than
/// once per frame, once per GUI event, so every branch works out its prices, part name and preview
/// string from Memory again on each pass rather than caching them. The static fields are shared by
/// every instance and keep their values when the component is recreated.
/// </summary>
public class BodyMenu : MonoBehaviour
{
	/// <summary>
	/// Selects which graphics layer the PaintGraphics screen highlights. A value of 1 is the top
	/// layer, drawn from PaintCar.Lettering2, and 2 is the bottom layer, drawn from
	/// PaintCar.Lettering1. PaintGraphicsBasic forces it to 2 on every pass. Each lettering arrow
	/// press on PaintGraphics selects the layer it changed, and clicking a layer's picture selects
	/// that layer.
	/// </summary>
	public static int SelectedLettering = 1;
	/// <summary>
	/// Loaded on the first OnGUI pass that gets past the early returns. That pass only loads the
	/// skin and draws nothing, because drawing sits in the else branch, so the panels first appear
	/// on the following pass.
	/// </summary>
	private GUISkin gSkin;
	/// <summary>
	/// When not null, the PaintGraphics screen copies Memory.PlateID into its text on every pass.
	/// This class never assigns it, so it stays null until another class sets it.
	/// </summary>
	public static TouchScreenKeyboard keyboard;
	/// <summary>
	/// Preview copy of the vehicle string. The hood, wing and ride height screens build it from
	/// Memory.VehicleID with the browsed PartIndex digit spliced in, so an option can be shown
	/// before it is bought. PaintMenu resets it to the fitted string. Update compares it with
	/// VehicleIDOld to decide when to raise Vehicle.RebuildCar.
	/// </summary>
	public static string VehicleID = "00";
	/// <summary>
	/// Value of VehicleID at the last rebuild request. Only Update writes it. Its "00" start value
	/// means the first real preview string counts as a change.
	/// </summary>
	public static string VehicleIDOld = "00";
	/// <summary>
	/// Gold and cash prices of the option being browsed. Each part screen overwrites them on every
	/// pass before drawing price labels, so these initial values matter only until a screen sets
	/// them. The PaintPurchase screens set 5 and 5000 again explicitly.
	/// </summary>
	private int GoldPrice = 5;
	private int CashPrice = 5000;
	/// <summary>
	/// Name drawn above the purchase buttons. Only the hood, wing, ride height and weight screens
	/// set and show it.
	/// </summary>
	private string PartName = string.Empty;

	/// <summary>
	/// Seeds the preview with the fitted setup. The first Update then compares it with
	/// VehicleIDOld, which is "00" at start-up or the last preview of an earlier instance, and
	/// requests a rebuild if they differ.
	/// </summary>
	private void Start ()
	{
		VehicleID = Memory.VehicleID;
	}

	/// <summary>
	/// Turns a change of the preview string into a single rebuild request. OnGUI may write the same
	/// string many times per frame, but Vehicle.RebuildCar is set only when VehicleID differs from
	/// the value remembered last time. The new value is then stored, so an unchanged preview
	/// triggers nothing further.
	/// </summary>
	private void Update ()
	{
		if (VehicleID != VehicleIDOld) {
			Vehicle.RebuildCar = true;
			VehicleIDOld = VehicleID;
		}
	}

	/// <summary>
	/// Immediate-mode UI pass. After the guard clauses it draws the shared side frames, then
	/// exactly one branch chosen by Memory.GameScreen. Each part branch draws its description and
	/// preview picture, handles the browse arrows, writes the preview string, sets the price and
	/// name, and ends with the purchase panel. A GUI.Button returns true on the pass it is clicked,
	/// so state changed by an earlier button is already seen by the code after it in that same
	/// pass.
	/// </summary>
	private void OnGUI ()
	{
		// Only screens whose name contains "Paint" show this panel, and full-screen mode hides it.
		if (!Memory.GameScreen.Contains ("Paint")) {
			return;
		}
		
		if (Memory.FullScreen) {
			return;
		}
		
		// Both CarIndex 99 and a vehicle string whose first two characters are "00" skip the whole
		// panel. Substring(0, 2) throws ArgumentOutOfRangeException if Memory.VehicleID has fewer
		// than two characters.
		if (Memory.CarIndex == 99 || Memory.VehicleID.Substring (0, 2) == "00") {
			return;
		}
		
		// Resources.Load returns null when no asset named GUI_Body exists, and the cast also gives
		// null for a non-skin asset. In either case this branch runs again on the next pass, and
		// nothing is ever drawn.
		if (gSkin == null) {
			gSkin = Resources.Load ("GUI_Body") as GUISkin;
		} else {
			GUI.skin = gSkin;
			GUI.depth = 3;

			// On screens exactly 1024 or 2048 pixels wide, everything drawn afterwards is pushed
			// down by 10% of the height and squeezed to 80% vertically. For example, at 1024x768 a
			// rect at y = 0 lands at 76.8 and a 100-pixel-tall rect becomes 80 pixels. Other
			// widths leave GUI.matrix untouched.
			if (Screen.width == 1024 || Screen.width == 2048) {
				GUI.matrix = Matrix4x4.TRS (new Vector3 (0.0f, 0.1f * Screen.height, 0.0f), Quaternion.identity, new Vector3 (1.0f, 0.8f, 1.0f));
			}
			
			// Every screen except PaintMenu gets the two side frames. On PaintMenu no part is
			// being previewed, so the preview is reset to the fitted setup, and Update requests a
			// rebuild if a preview had been showing.
			if (Memory.GameScreen != "PaintMenu") {
				if (Screen.width < 1920) {
					// Below 1920 pixels wide the smaller frame artwork is used. Both frames start
					// 8% down the screen and span 66% of its height and 20% of its width.
					GUI.Label (new Rect (0.012f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameReversedSmall");
					GUI.Label (new Rect (0.788f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameSmall");
				} else {
					GUI.Label (new Rect (0.012f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameReversed");
					GUI.Label (new Rect (0.788f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrame");
				}
			} else {
				VehicleID = Memory.VehicleID;
			}

			// Hood screen, stored at digit 46. PartIndex 1 to 3 are plain hoods. PartIndex 4 to 6
			// ("Pro Stock") and 7 to 9 ("Combo") are each one hood in three finishes: body colour,
			// carbon fibre 1 and carbon fibre 2. From 4 upwards, the finish is (PartIndex - 4) %
			// 3; for example 8 is Combo in carbon fibre 1.
			if (Memory.GameScreen == "PaintHood") {
				// Style names are built by appending Memory.ScreenWidth, so the GUI_Body skin
				// needs a matching style for each width value used.
				GUI.Label (new Rect (0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Hood Scoop", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.015f * Screen.width, 0.18f * Screen.height, 0.195f * Screen.width, 0.25f * Screen.height), "Fiberglass Hoods & Hood Scoops Reduce Weight and Increase Engine Air flow.", "MainTitle" + Memory.ScreenWidth);

				// Plain hoods have no finish choice. For PartIndex 1 to 3 only the "No Options"
				// note is drawn, and the three finish rows below draw nothing.
				if (Memory.PartIndex < 4) {
					GUI.Label (new Rect (0.012f * Screen.width, 0.5f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "No Options", "MainTitle" + Memory.ScreenWidth);
				} else {
					GUI.Label (new Rect (0.012f * Screen.width, 0.43f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Scoop Paint", "MainTitle" + Memory.ScreenWidth);
				}
				
				// Body colour row. The current finish is drawn as plain labels; otherwise the
				// round marker and the text are two buttons with the same effect. A click moves
				// PartIndex to the body colour member of its group (5 or 6 becomes 4, 8 or 9
				// becomes 7). If the group is owned, the finish is fitted at once at no charge.
				if (Memory.PartIndex == 4 || Memory.PartIndex == 7) {
					GUI.Label (new Rect (0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label (new Rect (0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Body Color", "Specifications" + Memory.ScreenWidth);
				} else if (Memory.PartIndex > 3) {
					if (GUI.Button (new Rect (0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff")) {
						if (Memory.PartIndex == 5 || Memory.PartIndex == 6) {
							Memory.PartIndex = 4;
						} else if (Memory.PartIndex == 8 || Memory.PartIndex == 9) {
							Memory.PartIndex = 7;
						}
						
						// Convert.ToInt32 parses the one-character inventory substring and throws
						// FormatException on a non-digit. The splice keeps characters 0 to 45,
						// puts the one-digit PartIndex at 46 and keeps the rest from 47. Example:
						// inventory digit 7 with PartIndex now 7 passes the second test, so digit
						// 46 becomes 7. With an inventory digit below 4, nothing is written and
						// only the preview follows the new PartIndex.
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 4 && Memory.PartIndex == 4) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 7 && Memory.PartIndex == 7) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					}
				
					// The text beside the marker repeats the same mapping and free install. Either
					// control can be clicked, and whichever reports the click does the work.
					if (GUI.Button (new Rect (0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Body Color", "Specifications" + Memory.ScreenWidth)) {
						if (Memory.PartIndex == 5 || Memory.PartIndex == 6) {
							Memory.PartIndex = 4;
						} else if (Memory.PartIndex == 8 || Memory.PartIndex == 9) {
							Memory.PartIndex = 7;
						}
						
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 4 && Memory.PartIndex == 4) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 7 && Memory.PartIndex == 7) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					}
				}
				
				// Carbon fibre 1 row, following the same pattern. A click maps 4 or 6 to 5 and 7
				// or 9 to 8, then fits the finish for free when the inventory digit is at least 4
				// for the first group or at least 7 for the second.
				if (Memory.PartIndex == 5 || Memory.PartIndex == 8) {
					GUI.Label (new Rect (0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label (new Rect (0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 1", "Specifications" + Memory.ScreenWidth);
				} else if (Memory.PartIndex > 3) {
					if (GUI.Button (new Rect (0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff")) {
						if (Memory.PartIndex == 4 || Memory.PartIndex == 6) {
							Memory.PartIndex = 5;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 9) {
							Memory.PartIndex = 8;
						}
						
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 4 && Memory.PartIndex == 5) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 7 && Memory.PartIndex == 8) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					}
					
					if (GUI.Button (new Rect (0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 1", "Specifications" + Memory.ScreenWidth)) {
						if (Memory.PartIndex == 4 || Memory.PartIndex == 6) {
							Memory.PartIndex = 5;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 9) {
							Memory.PartIndex = 8;
						}
						
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 4 && Memory.PartIndex == 5) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 7 && Memory.PartIndex == 8) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					}
				}
				
				// Carbon fibre 2 row. A click maps 4 or 5 to 6 and 7 or 8 to 9, with the same
				// free-install thresholds.
				if (Memory.PartIndex == 6 || Memory.PartIndex == 9) {
					GUI.Label (new Rect (0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label (new Rect (0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 2", "Specifications" + Memory.ScreenWidth);
				} else if (Memory.PartIndex > 3) {
					if (GUI.Button (new Rect (0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff")) {
						if (Memory.PartIndex == 4 || Memory.PartIndex == 5) {
							Memory.PartIndex = 6;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8) {
							Memory.PartIndex = 9;
						}
						
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 4 && Memory.PartIndex == 6) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 7 && Memory.PartIndex == 9) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					}
					
					if (GUI.Button (new Rect (0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 2", "Specifications" + Memory.ScreenWidth)) {
						if (Memory.PartIndex == 4 || Memory.PartIndex == 5) {
							Memory.PartIndex = 6;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8) {
							Memory.PartIndex = 9;
						}
						
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 4 && Memory.PartIndex == 6) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 7 && Memory.PartIndex == 9) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					}
				}

				// Preview picture. Each plain hood has its own style (Hood1 to Hood3), while all
				// three finishes of a group share one picture: Hood4 for 4 to 6 and Hood5 for 7 to
				// 9. The finish therefore shows only on the rebuilt car.
				if (Memory.PartIndex < 4) {
					GUI.Label (new Rect (0.803f * Screen.width, 0.16f * Screen.height, 0.17f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Hood" + Memory.PartIndex.ToString ("0"));
				} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5 || Memory.PartIndex == 6) {
					GUI.Label (new Rect (0.803f * Screen.width, 0.16f * Screen.height, 0.17f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Hood4");
				} else {
					GUI.Label (new Rect (0.803f * Screen.width, 0.16f * Screen.height, 0.17f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Hood5");
				}

				// Left arrow, shown from 2 up. PartIndex 2 to 4 step down by one, so 4 goes to the
				// last plain hood, 3. PartIndex 5 and 6 also land on 3. PartIndex 7 to 9 drop by
				// three to the same finish in the Pro Stock group, so 8 becomes 5.
				if (Memory.PartIndex > 1 && GUI.Button (new Rect (0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow")) {
					if (Memory.PartIndex < 5) {
						Memory.PartIndex--;
					} else if (Memory.PartIndex == 5 || Memory.PartIndex == 6) {
						Memory.PartIndex = 3;
					} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8 || Memory.PartIndex == 9) {
						Memory.PartIndex -= 3;
					}
				}

				// Right arrow, hidden from 7 up. Plain hoods step up by one, so 3 goes to 4, the
				// body colour Pro Stock. PartIndex 4 to 6 jump by three to the same finish in the
				// Combo group, so 5 becomes 8.
				if (Memory.PartIndex < 7 && GUI.Button (new Rect (0.960f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow")) {
					if (Memory.PartIndex < 4) {
						Memory.PartIndex++;
					} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5 || Memory.PartIndex == 6) {
						Memory.PartIndex += 3;
					}
				}
				
				// The preview is built after the arrows, so a click on this pass is previewed
				// immediately. Update then turns the changed string into a rebuild request.
				VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);

				// Name and prices of the browsed hood. All three finishes in a group share one
				// name and price, so the group is bought once and its finishes are switched
				// through the rows above.
				if (Memory.PartIndex == 1) {
					PartName = "Flat Hood";
					GoldPrice = 1;
					CashPrice = 200;
				} else if (Memory.PartIndex == 2) {
					PartName = "Cowl Induction";
					GoldPrice = 2;
					CashPrice = 400;
				} else if (Memory.PartIndex == 3) {
					PartName = "Snorkel";
					GoldPrice = 3;
					CashPrice = 500;
				} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5 || Memory.PartIndex == 6) {
					PartName = "Pro Stock";
					GoldPrice = 4;
					CashPrice = 1000;
				} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8 || Memory.PartIndex == 9) {
					PartName = "Combo";
					GoldPrice = 5;
					CashPrice = 2000;
				}
				
				// PurchaseTrue marks that the upper panel already shows an outcome needing no cash
				// option: either the part can be installed from inventory or it is already fitted.
				// In those cases the pass returns before the cash price and cash button are drawn.
				bool PurchaseTrue = false;
				GUI.Label (new Rect (0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText" + Memory.ScreenWidth);

				// For plain hoods, the inventory digit is the highest hood owned, so every
				// PartIndex at or below it is owned. Example: with inventory 2 and hood 1 fitted,
				// browsing 2 offers a free Install. Browsing 3 offers gold if GoldCash is at least
				// 3, or Add Gold otherwise.
				if (Memory.PartIndex < 4) {
					if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring (46, 1) != Memory.PartIndex.ToString ("0")) {
						PurchaseTrue = true;
						// Owned but not fitted: Install rewrites only digit 46 and takes no money.
						GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton" + Memory.ScreenWidth)) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					} else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring (46, 1) != Memory.PartIndex.ToString ("0")) {
						// Not owned and enough gold: a click takes GoldPrice from Memory.GoldCash
						// and fits the hood. Only the vehicle string is written;
						// VehiclePartsInventory stays as it was.
						GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
							Memory.GoldCash -= GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					} else if (Memory.VehicleID.Substring (46, 1) == Memory.PartIndex.ToString ("0")) {
						// Already fitted: labels only, and the cash panel is skipped.
						PurchaseTrue = true;
						GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText" + Memory.ScreenWidth);
						GUI.Label (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton" + Memory.ScreenWidth);
					} else {
						// Not owned and not enough gold: the price is still shown, and the button
						// sends the player to the Gold screen.
						GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
							Memory.GameScreen = "Gold";
						}
					}
					
					if (PurchaseTrue) {
						return;
					}

					// Reached only when the browsed hood is not fitted and the inventory digit is
					// below PartIndex, because both other outcomes returned above.
					GUI.Label (new Rect (0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel" + Memory.ScreenWidth);

					// Cash can buy only the next level, so the inventory digit plus 1 must reach
					// PartIndex. Example: inventory 1 lets hood 2 be bought for 400 cash but shows
					// Locked for hood 3, because 1 + 1 < 3. Without enough ModCash nothing is
					// bought, and MainMenu.PopUpText gets one of two messages depending on whether
					// gold would cover GoldPrice.
					if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) + 1 >= Memory.PartIndex) {
						if (GUI.Button (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
							if (Memory.ModCash >= CashPrice) {
								Memory.ModCash -= CashPrice;
								Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
							} else if (Memory.GoldCash >= GoldPrice) {
								MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
							} else {
								MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
							}
						}
					} else if (Memory.VehicleID.Substring (46, 1) != Memory.PartIndex.ToString ("0")) {
						// Beyond the next level the cash button is replaced by a Locked label.
						GUI.Label (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton" + Memory.ScreenWidth);
					} else {
						GUI.Label (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton" + Memory.ScreenWidth);
					}
				} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5 || Memory.PartIndex == 6) {
					// Pro Stock group. Ownership covers the whole group: an inventory digit of 4
					// or more owns all three finishes. Any of 4, 5 or 6 at digit 46 counts as
					// fitted, even when a different finish is being browsed. Install is therefore
					// offered only while no Pro Stock hood is on the car, and it fits the finish
					// currently browsed.
					if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 4 && Memory.VehicleID.Substring (46, 1) != "4" && Memory.VehicleID.Substring (46, 1) != "5" && Memory.VehicleID.Substring (46, 1) != "6") {
						PurchaseTrue = true;
						GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton" + Memory.ScreenWidth)) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					} else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring (46, 1) != "4" && Memory.VehicleID.Substring (46, 1) != "5" && Memory.VehicleID.Substring (46, 1) != "6") {
						// Not owned, none of the group fitted, and enough gold: a click charges
						// gold and fits the browsed finish.
						GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
							Memory.GoldCash -= GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					} else if (Memory.VehicleID.Substring (46, 1) == "4" || Memory.VehicleID.Substring (46, 1) == "5" || Memory.VehicleID.Substring (46, 1) == "6") {
						// Some finish of this group is fitted, so the panel shows Owned and
						// Installed even if the browsed finish differs. The finish rows are the
						// way to change it.
						PurchaseTrue = true;
						GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText" + Memory.ScreenWidth);
						GUI.Label (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton" + Memory.ScreenWidth);
					} else {
						// Not owned and not enough gold: the button leads to the Gold screen.
						GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
							Memory.GameScreen = "Gold";
						}
					}
					
					// An owned or fitted group stops here without a cash option.
					if (PurchaseTrue) {
						return;
					}
					
					GUI.Label (new Rect (0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel" + Memory.ScreenWidth);
					
					// Cash needs an inventory digit of at least 3, the last plain hood. Example:
					// digit 2 while browsing 5 shows Locked, while digit 3 lets 1000 cash buy
					// finish 5.
					if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) < 3) {
						GUI.Label (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton" + Memory.ScreenWidth);
					} else if (GUI.Button (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						if (Memory.ModCash >= CashPrice) {
							Memory.ModCash -= CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Memory.GoldCash >= GoldPrice) {
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						} else {
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				} else {
					// Combo group, with the same pattern as Pro Stock. It is owned at inventory 7
					// or more and counts as fitted while digit 46 is 7, 8 or 9.
					if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) >= 7 && Memory.VehicleID.Substring (46, 1) != "7" && Memory.VehicleID.Substring (46, 1) != "8" && Memory.VehicleID.Substring (46, 1) != "9") {
						PurchaseTrue = true;
						GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton" + Memory.ScreenWidth)) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					} else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring (46, 1) != "7" && Memory.VehicleID.Substring (46, 1) != "8" && Memory.VehicleID.Substring (46, 1) != "9") {
						// Gold purchase of a Combo finish when none of the group is fitted.
						GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
							Memory.GoldCash -= GoldPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						}
					} else if (Memory.VehicleID.Substring (46, 1) == "7" || Memory.VehicleID.Substring (46, 1) == "8" || Memory.VehicleID.Substring (46, 1) == "9") {
						// A Combo finish is fitted, so only the Owned and Installed labels are
						// drawn.
						PurchaseTrue = true;

						GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText" + Memory.ScreenWidth);
						GUI.Label (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton" + Memory.ScreenWidth);
					} else {
						// Neither owned nor affordable in gold: route to the Gold screen.
						GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

						if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
							Memory.GameScreen = "Gold";
						}
					}
					
					if (PurchaseTrue) {
						return;
					}

					GUI.Label (new Rect (0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel" + Memory.ScreenWidth);

					// Cash for Combo needs an inventory digit of 4 or more, meaning Pro Stock must
					// already be owned. Below that the button reads Locked.
					if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (46, 1)) < 4) {
						GUI.Label (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton" + Memory.ScreenWidth);
					} else if (GUI.Button (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						if (Memory.ModCash >= CashPrice) {
							Memory.ModCash -= CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 46) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (47, Memory.VehicleID.Length - 47);
						} else if (Memory.GoldCash >= GoldPrice) {
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						} else {
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				}
			} else if (Memory.GameScreen == "PaintWing") {
				// Rear wing screen, stored at digit 38. PartIndex 1 to 9 encode three styles of
				// three finishes each. Style = ceil(PartIndex / 3) and finish = (PartIndex - 1) %
				// 3, so 5 is style 2 in carbon fibre 1. Unlike the hood, every style has the
				// finish rows, so the "Paint Options" title is always drawn here.
				GUI.Label (new Rect (0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Rear Wing", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.015f * Screen.width, 0.18f * Screen.height, 0.195f * Screen.width, 0.25f * Screen.height), "Rear Wings Provide Stability, Improved Aerodynamics & Increased Traction.", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.012f * Screen.width, 0.43f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Paint Options", "MainTitle" + Memory.ScreenWidth);

				// Body colour row, covering 1, 4 and 7. A click snaps PartIndex to the first
				// member of its style. The finish is fitted for free when the inventory digit
				// reaches that member (1, 4 or 7). Example: inventory 5 while browsing 6 gives
				// PartIndex 4, and since 5 ≥ 4, digit 38 becomes 4.
				if (Memory.PartIndex == 1 || Memory.PartIndex == 4 || Memory.PartIndex == 7) {
					GUI.Label (new Rect (0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label (new Rect (0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Body Color", "Specifications" + Memory.ScreenWidth);
				} else {
					if (GUI.Button (new Rect (0.03f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff")) {
						if (Memory.PartIndex == 2 || Memory.PartIndex == 3) {
							Memory.PartIndex = 1;
						} else if (Memory.PartIndex == 5 || Memory.PartIndex == 6) {
							Memory.PartIndex = 4;
						} else if (Memory.PartIndex == 8 || Memory.PartIndex == 9) {
							Memory.PartIndex = 7;
						}
						// The splice keeps characters 0 to 37, writes the one-digit PartIndex at
						// 38 and keeps the rest from 39. An inventory digit below the style's
						// first member writes nothing.
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 1 && Memory.PartIndex == 1) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 4 && Memory.PartIndex == 4) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 7 && Memory.PartIndex == 7) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						}
					}
					
					// The text button repeats the marker's mapping and free install.
					if (GUI.Button (new Rect (0.055f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Body Color", "Specifications" + Memory.ScreenWidth)) {
						if (Memory.PartIndex == 2 || Memory.PartIndex == 3) {
							Memory.PartIndex = 1;
						} else if (Memory.PartIndex == 5 || Memory.PartIndex == 6) {
							Memory.PartIndex = 4;
						} else if (Memory.PartIndex == 8 || Memory.PartIndex == 9) {
							Memory.PartIndex = 7;
						}
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 1 && Memory.PartIndex == 1) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 4 && Memory.PartIndex == 4) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 7 && Memory.PartIndex == 7) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						}
					}
				}
				
				// Carbon fibre 1 row, covering 2, 5 and 8. A click maps the other two members of
				// the style to it, for example 1 or 3 to 2, and installs for free under the same
				// thresholds of 1, 4 and 7.
				if (Memory.PartIndex == 2 || Memory.PartIndex == 5 || Memory.PartIndex == 8) {
					GUI.Label (new Rect (0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label (new Rect (0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 1", "Specifications" + Memory.ScreenWidth);
				} else {
					if (GUI.Button (new Rect (0.03f * Screen.width, 0.57f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff")) {
						if (Memory.PartIndex == 1 || Memory.PartIndex == 3) {
							Memory.PartIndex = 2;
						} else if (Memory.PartIndex == 4 || Memory.PartIndex == 6) {
							Memory.PartIndex = 5;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 9) {
							Memory.PartIndex = 8;
						}
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 1 && Memory.PartIndex == 2) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 4 && Memory.PartIndex == 5) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 7 && Memory.PartIndex == 8) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						}
					}
				
					// Same action through the text button.
					if (GUI.Button (new Rect (0.055f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 1", "Specifications" + Memory.ScreenWidth)) {
						if (Memory.PartIndex == 1 || Memory.PartIndex == 3) {
							Memory.PartIndex = 2;
						} else if (Memory.PartIndex == 4 || Memory.PartIndex == 6) {
							Memory.PartIndex = 5;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 9) {
							Memory.PartIndex = 8;
						}
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 1 && Memory.PartIndex == 2) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 4 && Memory.PartIndex == 5) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 7 && Memory.PartIndex == 8) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						}
					}
				}
				
				// Carbon fibre 2 row, covering 3, 6 and 9. The mapping and thresholds follow the
				// other rows.
				if (Memory.PartIndex == 3 || Memory.PartIndex == 6 || Memory.PartIndex == 9) {
					GUI.Label (new Rect (0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
					GUI.Label (new Rect (0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 2", "Specifications" + Memory.ScreenWidth);
				} else {
					if (GUI.Button (new Rect (0.03f * Screen.width, 0.625f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff")) {
						if (Memory.PartIndex == 1 || Memory.PartIndex == 2) {
							Memory.PartIndex = 3;
						} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5) {
							Memory.PartIndex = 6;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8) {
							Memory.PartIndex = 9;
						}
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 1 && Memory.PartIndex == 3) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 4 && Memory.PartIndex == 6) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 7 && Memory.PartIndex == 9) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						}
					}
					
					// Same action through the text button.
					if (GUI.Button (new Rect (0.055f * Screen.width, 0.6175f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "Carbon Fiber 2", "Specifications" + Memory.ScreenWidth)) {
						if (Memory.PartIndex == 1 || Memory.PartIndex == 2) {
							Memory.PartIndex = 3;
						} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5) {
							Memory.PartIndex = 6;
						} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8) {
							Memory.PartIndex = 9;
						}
						if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 1 && Memory.PartIndex == 3) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 4 && Memory.PartIndex == 6) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) >= 7 && Memory.PartIndex == 9) {
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						}
					}
				}
				
				// The preview picture depends on the car as well as the style. The first two
				// characters of the vehicle string pick alternatives: "04" and "05" for style 1,
				// and "05" for style 2. All finishes of a style use the same picture.
				if (Memory.PartIndex == 1 || Memory.PartIndex == 2 || Memory.PartIndex == 3) {
					if (Memory.VehicleID.Substring (0, 2) == "04") {
						GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Wing4");
					} else if (Memory.VehicleID.Substring (0, 2) == "05") {
						GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Wing5");
					} else {
						GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Wing1");
					}
				} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5 || Memory.PartIndex == 6) {
					if (Memory.VehicleID.Substring (0, 2) == "05") {
						GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Wing6");
					} else {
						GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Wing2");
					}
				} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8 || Memory.PartIndex == 9) {
					GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Wing3");
				}

				// The preview is built before the arrow buttons, so an arrow click on this pass
				// appears in the preview only on the next OnGUI pass.
				VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);

				// The arrows move by whole styles and keep the finish, for example 2 to 5 to 8.
				// Each arrow is drawn only where a neighbour exists: left above 3 and right below
				// 7.
				if (Memory.PartIndex > 3 && GUI.Button (new Rect (0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow")) {
					Memory.PartIndex -= 3;
				}
				
				if (Memory.PartIndex < 7 && GUI.Button (new Rect (0.960f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow")) {
					Memory.PartIndex += 3;
				}
				
				// Every wing style costs 1 gold or 1500 cash. On vehicles whose string starts with
				// "04", the first style gets a different name.
				if (Memory.PartIndex == 1 || Memory.PartIndex == 2 || Memory.PartIndex == 3) {
					if (Memory.VehicleID.Substring (0, 2) == "04") {
						PartName = "Fake Dirt Pile";
					} else {
						PartName = "Wing Style 1";
					}
					GoldPrice = 1;
					CashPrice = 1500;
				} else if (Memory.PartIndex == 4 || Memory.PartIndex == 5 || Memory.PartIndex == 6) {
					PartName = "Wing Style 2";
					GoldPrice = 1;
					CashPrice = 1500;
				} else if (Memory.PartIndex == 7 || Memory.PartIndex == 8 || Memory.PartIndex == 9) {
					PartName = "Wing Style 3";
					GoldPrice = 1;
					CashPrice = 1500;
				}
				
				// As on the hood, PartIndex values that are owned or fitted skip the cash panel.
				bool PurchaseTrue = false;
				GUI.Label (new Rect (0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText" + Memory.ScreenWidth);

				// The inventory digit is rounded up to the end of its style to find the highest
				// owned PartIndex: ceil(digit / 3) * 3. Example: digit 4 gives ceil(1.33) * 3 = 6,
				// so 4, 5 and 6 all count as owned and can be installed for free. Digit 0 gives 0,
				// so nothing is owned.
				if (Mathf.Ceil (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) / 3f) * 3f >= Memory.PartIndex && Memory.VehicleID.Substring (38, 1) != Memory.PartIndex.ToString ("0")) {
					PurchaseTrue = true;
					GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton" + Memory.ScreenWidth)) {
						Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
					}
				} else if (Memory.GoldCash >= GoldPrice && Mathf.Ceil (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) / 3f) * 3f < Memory.PartIndex) {
					// A style above the owned one can be bought with gold when GoldCash covers the
					// price. Gold purchase fits the browsed PartIndex.
					GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GoldCash -= GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
					}
				} else if (Memory.VehicleID.Substring (38, 1) == Memory.PartIndex.ToString ("0")) {
					// Fitted: the wing can be removed. Remove writes "0" at digit 38, so 0 there
					// means no wing.
					PurchaseTrue = true;
					GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed", "PartsText" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton" + Memory.ScreenWidth)) {
						Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + "0" + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
					}
				} else {
					// Not owned and not enough gold: route to the Gold screen.
					GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GameScreen = "Gold";
					}
				}
				
				if (PurchaseTrue) {
					return;
				}
				
				// Reached only for PartIndex values above the rounded owned level that are not
				// fitted.
				GUI.Label (new Rect (0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel" + Memory.ScreenWidth);

				// Cash reaches one style past the owned one, so the rounded inventory plus 4 must
				// exceed PartIndex. Example: digit 0 gives 4, so 1 to 3 can be bought. Digit 2
				// rounds to 3, giving 7, so 4 to 6 can be bought while 7 to 9 show Locked.
				if (Mathf.Ceil (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (38, 1)) / 3f) * 3f + 4f > Memory.PartIndex) {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						if (Memory.ModCash >= CashPrice) {
							Memory.ModCash -= CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 38) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (39, Memory.VehicleID.Length - 39);
						} else if (Memory.GoldCash >= GoldPrice) {
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						} else {
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				} else if (Memory.VehicleID.Substring (38, 1) != Memory.PartIndex.ToString ("0")) {
					GUI.Label (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton" + Memory.ScreenWidth);
				}
			} else if (Memory.GameScreen == "PaintBody") {
				// Ride height screen, stored at digit 36. PartIndex 1 and 2 are the two settings.
				// A 0 at the digit, which Remove writes, means neither is fitted.
				GUI.Label (new Rect (0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Ride Height", "MainTitle" + Memory.ScreenWidth);

				if (Memory.PartIndex == 1) {
					// The description depends only on whether PartIndex is 1; every other value
					// shows the second text.
					GUI.Label (new Rect (0.015f * Screen.width, 0.18f * Screen.height, 0.195f * Screen.width, 0.5f * Screen.height), "Raised Front End, additional ground clearance & better Weight Transfer During Launch.", "MainBody" + Memory.ScreenWidth);
				} else {
					GUI.Label (new Rect (0.015f * Screen.width, 0.18f * Screen.height, 0.195f * Screen.width, 0.5f * Screen.height), "Lowered All Four Corners. Great for High Speed Stability, Aerodynamics and Consistent Launches.", "MainBody" + Memory.ScreenWidth);
				}

				// The preview picture follows the same rule: 1 shows Gasser and any other value
				// shows Slammed.
				if (Memory.PartIndex == 1) {
					GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Gasser");
				} else {
					GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Slammed");
				}

				// The preview is built before the arrows, so a toggle is previewed from the next
				// pass.
				VehicleID = Memory.VehicleID.Substring (0, 36) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (37, Memory.VehicleID.Length - 37);

				// The arrows simply switch between setting 1 and setting 2, each drawn only when
				// the other setting is available.
				if (Memory.PartIndex > 1 && GUI.Button (new Rect (0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow")) {
					Memory.PartIndex = 1;
				}
				
				if (Memory.PartIndex < 2 && GUI.Button (new Rect (0.960f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow")) {
					Memory.PartIndex = 2;
				}
				
				// Both settings cost 1 gold or 2500 cash.
				if (Memory.PartIndex == 1) {
					PartName = "Gasser";
					GoldPrice = 1;
					CashPrice = 2500;
				} else if (Memory.PartIndex == 2) {
					PartName = "Slammed";
					GoldPrice = 1;
					CashPrice = 2500;
				}
				
				bool PurchaseTrue = false;
				GUI.Label (new Rect (0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText" + Memory.ScreenWidth);

				// The inventory digit is the highest owned setting: 2 owns both, 1 only the first.
				// An owned, unfitted setting is installed for free.
				if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (36, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring (36, 1) != Memory.PartIndex.ToString ("0")) {
					PurchaseTrue = true;
					GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton" + Memory.ScreenWidth)) {
						Memory.VehicleID = Memory.VehicleID.Substring (0, 36) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (37, Memory.VehicleID.Length - 37);
					}
				} else if (Memory.GoldCash >= GoldPrice && Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (36, 1)) < Memory.PartIndex) {
					// Gold purchase is offered only for a setting above the owned level.
					GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GoldCash -= GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring (0, 36) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (37, Memory.VehicleID.Length - 37);
					}
				} else if (Memory.VehicleID.Substring (36, 1) == Memory.PartIndex.ToString ("0")) {
					PurchaseTrue = true;
					// Fitted: Remove writes "0" at digit 36.
					GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton" + Memory.ScreenWidth)) {
						Memory.VehicleID = Memory.VehicleID.Substring (0, 36) + "0" + Memory.VehicleID.Substring (37, Memory.VehicleID.Length - 37);
					}
				} else {
					// Not owned and not enough gold: route to the Gold screen.
					GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GameScreen = "Gold";
					}
				}
				
				if (PurchaseTrue) {
					return;
				}

				// Cash reaches the next setting only. Digit 0 allows setting 1, and digit 1 allows
				// setting 2.
				GUI.Label (new Rect (0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel" + Memory.ScreenWidth);

				if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (36, 1)) + 1 >= Memory.PartIndex) {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						if (Memory.ModCash >= CashPrice) {
							Memory.ModCash -= CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 36) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (37, Memory.VehicleID.Length - 37);
						} else if (Memory.GoldCash >= GoldPrice) {
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						} else {
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				} else if (Memory.VehicleID.Substring (36, 1) != Memory.PartIndex.ToString ("0")) {
					// Settings beyond the next level show Locked.
					GUI.Label (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton" + Memory.ScreenWidth);
				}
			} else if (Memory.GameScreen == "PaintWeight") {
				// Weight reduction screen, stored at digit 37. The digit is cumulative: n means
				// steps 1 to n are all fitted. Install and Remove therefore move the digit instead
				// of toggling a single step. This screen writes no preview string, so browsing
				// does not rebuild the car.
				GUI.Label (new Rect (0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Weight Loss", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.135f * Screen.width, 0.655f * Screen.height, 0.06f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
				GUI.Label (new Rect (0.05f * Screen.width, 0.665f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Reduction", "PartsTextSmall" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.045f * Screen.width, 0.15f * Screen.height, 0.13f * Screen.width, 0.115f * Screen.height * 1.78f), string.Empty, "WeightScale");

				// Per-step title and picture. The title shows the amount the browsed step itself
				// removes: 200, 150, 75, 75, 25, 25, 25, 25 and 100 lbs for steps 1 to 9. The
				// category list on the left is the same for every step.
				if (Memory.PartIndex == 1) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-200 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.843f * Screen.width, 0.175f * Screen.height, 0.09f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Weight1");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 2) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-150 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.843f * Screen.width, 0.160f * Screen.height, 0.09f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Weight2");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 3) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-75 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.818f * Screen.width, 0.17f * Screen.height, 0.14f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Weight3");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 4) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-75 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Weight4" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 5) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-25 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Weight5");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 6) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-25 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.803f * Screen.width, 0.2f * Screen.height, 0.17f * Screen.width, 0.06f * Screen.height * 1.78f), string.Empty, "Weight6");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 7) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-25 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.823f * Screen.width, 0.160f * Screen.height, 0.13f * Screen.width, 0.11f * Screen.height * 1.78f), string.Empty, "Weight7");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 8) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-25 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Weight8");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				} else if (Memory.PartIndex == 9) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "-100 lbs Reduction", "MainTitle" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.803f * Screen.width, 0.17f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "Weight9");
					GUI.Label (new Rect (0.0325f * Screen.width, 0.49f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Interior\nFiberglass\nWindows\nDriveshaft\nBattery\nTitanium", "PartsTextSmall" + Memory.ScreenWidth);
				}

				// Breakdown for the fitted digit. The nine steps are grouped into six rows: steps
				// 2 and 3 share the fiberglass row, 5 and 6 the driveshaft row, and 8 and 9 the
				// titanium row. The total is the running sum, for example digit 6 gives 200 + 225
				// + 75 + 50 = 550 lbs. The strings are written out for each digit, so changing one
				// step's amount means editing every later case too.
				if (Memory.VehicleID.Substring (37, 1) == "0") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-0 lbs\n-0 lbs\n-0 lbs\n-0 lbs\n-0 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "1") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-0 lbs\n-0 lbs\n-0 lbs\n-0 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "2") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-150 lbs\n-0 lbs\n-0 lbs\n-0 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-350 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "3") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-225 lbs\n-0 lbs\n-0 lbs\n-0 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-425 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "4") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-225 lbs\n-75 lbs\n-0 lbs\n-0 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-500 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "5") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-225 lbs\n-75 lbs\n-25 lbs\n-0 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-525 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "6") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-225 lbs\n-75 lbs\n-50 lbs\n-0 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-550 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "7") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-225 lbs\n-75 lbs\n-50 lbs\n-25 lbs\n-0 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-575 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "8") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-225 lbs\n-75 lbs\n-50 lbs\n-25 lbs\n-25 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-600 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				} else if (Memory.VehicleID.Substring (37, 1) == "9") {
					GUI.Label (new Rect (0.115f * Screen.width, 0.49f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-200 lbs\n-225 lbs\n-75 lbs\n-50 lbs\n-25 lbs\n-125 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
					GUI.Label (new Rect (0.115f * Screen.width, 0.665f * Screen.height, 0.1f * Screen.width, 0.05f * Screen.height), "-700 lbs", "PartsTextSmallCenter" + Memory.ScreenWidth);
				}

				// The arrows step one at a time through 1 to 9.
				if (Memory.PartIndex > 1 && GUI.Button (new Rect (0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow")) {
					Memory.PartIndex--;
				}
				
				if (Memory.PartIndex < 9 && GUI.Button (new Rect (0.960f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow")) {
					Memory.PartIndex++;
				}
				
				// Name and prices of each weight step, from Gut Interior at 1 gold or 500 cash up
				// to Titanium Rear End at 5 gold or 8000 cash.
				if (Memory.PartIndex == 1) {
					PartName = "Gut Interior";
					GoldPrice = 1;
					CashPrice = 500;
				} else if (Memory.PartIndex == 2) {
					PartName = "Fiberglass Doors";
					GoldPrice = 2;
					CashPrice = 1500;
				} else if (Memory.PartIndex == 3) {
					PartName = "Fiberglass Deck";
					GoldPrice = 2;
					CashPrice = 500;
				} else if (Memory.PartIndex == 4) {
					PartName = "Poly Windows";
					GoldPrice = 3;
					CashPrice = 1000;
				} else if (Memory.PartIndex == 5) {
					PartName = "Alum Driveshaft";
					GoldPrice = 3;
					CashPrice = 1000;
				} else if (Memory.PartIndex == 6) {
					PartName = "Carbon Driveshaft";
					GoldPrice = 3;
					CashPrice = 1500;
				} else if (Memory.PartIndex == 7) {
					PartName = "Lithium Ion Battery";
					GoldPrice = 3;
					CashPrice = 2000;
				} else if (Memory.PartIndex == 8) {
					PartName = "Titanium Motor Plate";
					GoldPrice = 4;
					CashPrice = 2500;
				} else if (Memory.PartIndex == 9) {
					PartName = "Titanium Rear End";
					GoldPrice = 5;
					CashPrice = 8000;
				}
				
				bool PurchaseTrue = false;

				GUI.Label (new Rect (0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText" + Memory.ScreenWidth);

				// Owned and fitted beyond this step (digit above PartIndex): the step counts as
				// installed. Remove sets the digit to PartIndex - 1, which also takes off every
				// later step. Example: digit 5 while browsing step 3 makes Remove write 2.
				if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (37, 1)) >= Memory.PartIndex && Convert.ToInt32 (Memory.VehicleID.Substring (37, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring (37, 1) != Memory.PartIndex.ToString ("0")) {
					PurchaseTrue = true;
					GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed", "PartsText" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton" + Memory.ScreenWidth)) {
						Memory.VehicleID = Memory.VehicleID.Substring (0, 37) + (Memory.PartIndex - 1).ToString ("0") + Memory.VehicleID.Substring (38, Memory.VehicleID.Length - 38);
					}
				} else if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (37, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring (37, 1) != Memory.PartIndex.ToString ("0")) {
					// Owned but the fitted digit is below this step: Install sets the digit
					// straight to PartIndex, which fits every step up to it. Example: digit 2 with
					// inventory 6 while browsing 5 makes the digit 5.
					PurchaseTrue = true;
					GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton" + Memory.ScreenWidth)) {
						Memory.VehicleID = Memory.VehicleID.Substring (0, 37) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (38, Memory.VehicleID.Length - 38);
					}
				} else if (Memory.GoldCash >= GoldPrice && Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (37, 1)) < Memory.PartIndex) {
					// Not owned and enough gold: the purchase sets the digit to PartIndex, so any
					// lower steps that were skipped count as fitted as well.
					GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GoldCash -= GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring (0, 37) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (38, Memory.VehicleID.Length - 38);
					}
				} else if (Memory.VehicleID.Substring (37, 1) == Memory.PartIndex.ToString ("0")) {
					// This step is the highest fitted one: Remove drops the digit by one.
					PurchaseTrue = true;
					GUI.Label (new Rect (0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed", "PartsText" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton" + Memory.ScreenWidth)) {
						Memory.VehicleID = Memory.VehicleID.Substring (0, 37) + (Memory.PartIndex - 1).ToString ("0") + Memory.VehicleID.Substring (38, Memory.VehicleID.Length - 38);
					}
				} else {
					// Not owned and not enough gold: route to the Gold screen.
					GUI.Label (new Rect (0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);

					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GameScreen = "Gold";
					}
				}
				
				if (PurchaseTrue) {
					return;
				}

				// Reached only when the inventory digit is below PartIndex and that step is not
				// the highest fitted.
				GUI.Label (new Rect (0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel" + Memory.ScreenWidth);

				// Cash buys only the next step: the inventory digit plus 1 must reach PartIndex,
				// otherwise Locked is shown.
				if (Convert.ToInt32 (Memory.VehiclePartsInventory.Substring (37, 1)) + 1 >= Memory.PartIndex) {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						if (Memory.ModCash >= CashPrice) {
							Memory.ModCash -= CashPrice;
							Memory.VehicleID = Memory.VehicleID.Substring (0, 37) + Memory.PartIndex.ToString ("0") + Memory.VehicleID.Substring (38, Memory.VehicleID.Length - 38);
						} else if (Memory.GoldCash >= GoldPrice) {
							MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
						} else {
							MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
						}
					}
				} else if (Memory.VehicleID.Substring (37, 1) != Memory.PartIndex.ToString ("0")) {
					GUI.Label (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton" + Memory.ScreenWidth);
				}
			} else if (Memory.GameScreen == "PaintSprayBodyBasic") {
				// Custom paint offer, priced at a fixed 1 gold with no cash option on this screen.
				GoldPrice = 1;
				
				GUI.Label (new Rect (0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Standard Colors", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.010f * Screen.width, 0.54f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Murdered Out", "PartsText" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Add Custom Paint", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "And Graphics", "PartsText" + Memory.ScreenWidth);
					
				GUI.Label (new Rect (0.805f * Screen.width, 0.185f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "GraphicsIcon" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.788f * Screen.width, 0.465f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "More Colors, Scale\nand Positioning.", "MainBody" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.807f * Screen.width, 0.55f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);
					
				if (Memory.GoldCash >= GoldPrice) {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.615f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GoldCash -= GoldPrice;
						// A purchase rewrites the vehicle string: characters 26 and 27 become
						// "00", characters 28 to 34 are kept, character 35 becomes "3", and the
						// rest from 36 is kept.
						Memory.VehicleID = Memory.VehicleID.Substring (0, 26) + "00" + Memory.VehicleID.Substring (28, 7) + "3" + Memory.VehicleID.Substring (36, Memory.VehicleID.Length - 36);
						
						// Inside this branch the screen is still PaintSprayBodyBasic, so the
						// player moves on to PaintSprayBody. The same test in the graphics branch
						// below sends the player to PaintGraphics.
						if (Memory.GameScreen == "PaintSprayBodyBasic") {
							Memory.GameScreen = "PaintSprayBody";
						} else {
							Memory.GameScreen = "PaintGraphics";
						}
					}
				} else {
					// Not enough gold: the button switches to the Gold screen instead.
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.615f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GameScreen = "Gold";
					}
				}
			} else if (Memory.GameScreen == "PaintGraphicsBasic") {
				// Graphics offer at 1 gold. It selects the bottom layer and lets the player page
				// through PaintCar.Lettering1 designs 0 to 20 before buying.
				GoldPrice = 1;
				SelectedLettering = 2;
				
				GUI.Label (new Rect (0.042f * Screen.width, 0.1f * Screen.height, 0.14f * Screen.width, 0.095f * Screen.height * 1.78f), string.Empty, "Lettering" + PaintCar.Lettering1.ToString ("0"));
				GUI.Label (new Rect (0.012f * Screen.width, 0.285f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Lettering " + PaintCar.Lettering1.ToString ("0"), "MainTitle" + Memory.ScreenWidth);

				// A value of 99 is reset to 0 here, after this pass's preview and title have
				// already used it, so design 0 is drawn from the next pass.
				if (PaintCar.Lettering1 == 99) {
					PaintCar.Lettering1 = 0;
				}

				// The small arrows step the bottom design within 0 to 20. Each is drawn only while
				// a further step exists.
				if (PaintCar.Lettering1 > 0 && GUI.Button (new Rect (0.027f * Screen.width, 0.27f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallLeft")) {
					PaintCar.Lettering1--;
				}
				
				if (PaintCar.Lettering1 < 20 && GUI.Button (new Rect (0.167f * Screen.width, 0.27f * Screen.height, 0.03f * Screen.width, 0.08f * Screen.height), string.Empty, "SmallRight")) {
					PaintCar.Lettering1++;
				}
				
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Add Custom Paint", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "And Graphics", "PartsText" + Memory.ScreenWidth);
					
				GUI.Label (new Rect (0.805f * Screen.width, 0.185f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "GraphicsIcon");
				GUI.Label (new Rect (0.788f * Screen.width, 0.465f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "More Colors, Scale\nand Positioning.", "MainBody" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.807f * Screen.width, 0.55f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);
					
				if (Memory.GoldCash >= GoldPrice) {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.615f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GoldCash -= GoldPrice;
						// The same vehicle string rewrite as the paint offer. Afterwards the
						// screen goes to PaintGraphics, because the current screen is
						// PaintGraphicsBasic.
						Memory.VehicleID = Memory.VehicleID.Substring (0, 26) + "00" + Memory.VehicleID.Substring (28, 7) + "3" + Memory.VehicleID.Substring (36, Memory.VehicleID.Length - 36);
						
						if (Memory.GameScreen == "PaintSprayBodyBasic") {
							Memory.GameScreen = "PaintSprayBody";
						} else {
							Memory.GameScreen = "PaintGraphics";
						}
					}
				} else {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.615f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GameScreen = "Gold";
					}
				}
			} else if (Memory.GameScreen == "PaintPurchasePaint" || Memory.GameScreen == "PaintPurchaseGraphics") {
				// Full paint or graphics purchase at 5 gold or 5000 cash. Both payment options are
				// always drawn, and the target screen depends on which of the two screens opened
				// this panel.
				GoldPrice = 5;
				CashPrice = 5000;

				GUI.Label (new Rect (0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Options", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.015f * Screen.width, 0.18f * Screen.height, 0.195f * Screen.width, 0.5f * Screen.height), "Custom Color, Graphics Location & Scale Control.", "MainBody" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Add Custom Paint", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "And Graphics", "PartsText" + Memory.ScreenWidth);
					
				GUI.Label (new Rect (0.805f * Screen.width, 0.185f * Screen.height, 0.17f * Screen.width, 0.09f * Screen.height * 1.78f), string.Empty, "GraphicsIcon");
				GUI.Label (new Rect (0.807f * Screen.width, 0.420f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel" + Memory.ScreenWidth);
					
				if (Memory.GoldCash >= GoldPrice) {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
						// Gold purchase: the same rewrite of characters 26 to 27 and 35, then
						// PaintPurchasePaint leads to PaintSprayBody and PaintPurchaseGraphics to
						// PaintGraphics.
						Memory.GoldCash -= GoldPrice;
						Memory.VehicleID = Memory.VehicleID.Substring (0, 26) + "00" + Memory.VehicleID.Substring (28, 7) + "3" + Memory.VehicleID.Substring (36, Memory.VehicleID.Length - 36);
						
						if (Memory.GameScreen == "PaintPurchasePaint") {
							Memory.GameScreen = "PaintSprayBody";
						} else {
							Memory.GameScreen = "PaintGraphics";
						}
					}
				} else {
					if (GUI.Button (new Rect (0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton" + Memory.ScreenWidth)) {
						Memory.GameScreen = "Gold";
					}
				}
					
				GUI.Label (new Rect (0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel" + Memory.ScreenWidth);
					
				// Cash purchase, offered without a gold check. With too little ModCash nothing
				// changes except the popup message, which depends on whether gold would cover the
				// price.
				if (GUI.Button (new Rect (0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton" + Memory.ScreenWidth)) {
					if (Memory.ModCash >= CashPrice) {
						Memory.ModCash -= CashPrice;
						Memory.VehicleID = Memory.VehicleID.Substring (0, 26) + "00" + Memory.VehicleID.Substring (28, 7) + "3" + Memory.VehicleID.Substring (36, Memory.VehicleID.Length - 36);
						
						if (Memory.GameScreen == "PaintPurchasePaint") {
							Memory.GameScreen = "PaintSprayBody";
						} else {
							Memory.GameScreen = "PaintGraphics";
						}
					} else if (Memory.GoldCash >= GoldPrice) {
						MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
					} else {
						MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
					}
				}
			} else if (Memory.GameScreen == "PaintSprayBody") {
				// The spray screen draws only its titles here.
				GUI.Label (new Rect (0, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Custom Color", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Standard Colors", "MainTitle" + Memory.ScreenWidth);
				GUI.Label (new Rect (0.788f * Screen.width, 0.54f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Murdered Out", "PartsText" + Memory.ScreenWidth);
			} else if (Memory.GameScreen == "PaintGraphics") {
				// Graphics editor. It shows and steps the two lettering layers: the top layer from
				// PaintCar.Lettering2 and the bottom from PaintCar.Lettering1.
				GUI.Label (new Rect (0.0f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Mix Color", "MainTitle" + Memory.ScreenWidth);

				// Copied on every pass, so the keyboard's text is set back to the stored plate
				// text each time this screen draws.
				if (keyboard != null) {
					keyboard.text = Memory.PlateID;
				}
				
				GUI.Label (new Rect (0.788f * Screen.width, 0.38f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Top Layer", "MainTitle" + Memory.ScreenWidth);

				// The selected layer is drawn as a picture with a "Selected" overlay. The other
				// layer's picture is a button that selects it.
				if (SelectedLettering == 1) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.16f * Screen.height, 0.176f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "Lettering" + PaintCar.Lettering2.ToString ("0"));
					GUI.Label (new Rect (0.8f * Screen.width, 0.16f * Screen.height, 0.176f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "Selected");
				} else if (GUI.Button (new Rect (0.8f * Screen.width, 0.16f * Screen.height, 0.176f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "Lettering" + PaintCar.Lettering2.ToString ("0"))) {
					SelectedLettering = 1;
				}
				
				GUI.Label (new Rect (0.78f * Screen.width, 0.6725f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Bottom Layer", "MainTitle" + Memory.ScreenWidth);

				// The bottom layer, shown from PaintCar.Lettering1, follows the same selection
				// pattern.
				if (SelectedLettering == 2) {
					GUI.Label (new Rect (0.8f * Screen.width, 0.4525f * Screen.height, 0.176f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "Lettering" + PaintCar.Lettering1.ToString ("0"));
					GUI.Label (new Rect (0.8f * Screen.width, 0.4525f * Screen.height, 0.176f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "Selected");
				} else if (GUI.Button (new Rect (0.8f * Screen.width, 0.4525f * Screen.height, 0.176f * Screen.width, 0.12f * Screen.height * 1.78f), string.Empty, "Lettering" + PaintCar.Lettering1.ToString ("0"))) {
					SelectedLettering = 2;
				}
				
				GUI.Label (new Rect (0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Lettering", "MainTitle" + Memory.ScreenWidth);

				// If either layer holds 99, both layers and their scoop and wing designs are reset
				// to 0 together.
				if (PaintCar.Lettering1 == 99 || PaintCar.Lettering2 == 99) {
					PaintCar.Lettering1 = 0;
					PaintCar.Scoop1 = 0;
					PaintCar.Wing1 = 0;
					PaintCar.Lettering2 = 0;
					PaintCar.Scoop2 = 0;
					PaintCar.Wing2 = 0;
				}

				// Stepping the top design copies the new number to that layer's scoop and wing
				// designs. It resets all their colour channels to 1.0, both scales to 1.0, X
				// position to 1.0 and Y position to 1000.0, so no earlier adjustment carries over
				// to a different design. The top layer becomes selected.
				if (PaintCar.Lettering2 > 0 && GUI.Button (new Rect (0.78f * Screen.width, 0.22f * Screen.height, 0.03f * Screen.width, 0.05f * Screen.height * 1.78f), string.Empty, "SmallLeft")) {
					PaintCar.Lettering2--;
					PaintCar.Scoop2 = PaintCar.Lettering2;
					PaintCar.Wing2 = PaintCar.Lettering2;
					PaintCar.Lettering2Red = 1.0f;
					PaintCar.Lettering2Green = 1.0f;
					PaintCar.Lettering2Blue = 1.0f;
					PaintCar.Lettering2ScaleX = 1.0f;
					PaintCar.Lettering2PositionX = 1.0f;
					PaintCar.Lettering2ScaleY = 1.0f;
					PaintCar.Lettering2PositionY = 1000.0f;
					PaintCar.Scoop2Red = 1.0f;
					PaintCar.Scoop2Green = 1.0f;
					PaintCar.Scoop2Blue = 1.0f;
					PaintCar.Scoop2ScaleX = 1.0f;
					PaintCar.Scoop2PositionX = 1.0f;
					PaintCar.Scoop2ScaleY = 1.0f;
					PaintCar.Scoop2PositionY = 1000.0f;
					PaintCar.Wing2Red = 1.0f;
					PaintCar.Wing2Green = 1.0f;
					PaintCar.Wing2Blue = 1.0f;
					PaintCar.Wing2ScaleX = 1.0f;
					PaintCar.Wing2PositionX = 1.0f;
					PaintCar.Wing2ScaleY = 1.0f;
					PaintCar.Wing2PositionY = 1000.0f;
					SelectedLettering = 1;
				}
				
				// The top design steps up to at most 51, with the same resets and selection.
				if (PaintCar.Lettering2 < 51 && GUI.Button (new Rect (0.967f * Screen.width, 0.22f * Screen.height, 0.03f * Screen.width, 0.05f * Screen.height * 1.78f), string.Empty, "SmallRight")) {
					PaintCar.Lettering2++;
					PaintCar.Scoop2 = PaintCar.Lettering2;
					PaintCar.Wing2 = PaintCar.Lettering2;
					PaintCar.Lettering2Red = 1.0f;
					PaintCar.Lettering2Green = 1.0f;
					PaintCar.Lettering2Blue = 1.0f;
					PaintCar.Lettering2ScaleX = 1.0f;
					PaintCar.Lettering2PositionX = 1.0f;
					PaintCar.Lettering2ScaleY = 1.0f;
					PaintCar.Lettering2PositionY = 1000.0f;
					PaintCar.Scoop2Red = 1.0f;
					PaintCar.Scoop2Green = 1.0f;
					PaintCar.Scoop2Blue = 1.0f;
					PaintCar.Scoop2ScaleX = 1.0f;
					PaintCar.Scoop2PositionX = 1.0f;
					PaintCar.Scoop2ScaleY = 1.0f;
					PaintCar.Scoop2PositionY = 1000.0f;
					PaintCar.Wing2Red = 1.0f;
					PaintCar.Wing2Green = 1.0f;
					PaintCar.Wing2Blue = 1.0f;
					PaintCar.Wing2ScaleX = 1.0f;
					PaintCar.Wing2PositionX = 1.0f;
					PaintCar.Wing2ScaleY = 1.0f;
					PaintCar.Wing2PositionY = 1000.0f;
					SelectedLettering = 1;
				}
				
				// Stepping the bottom design down does the same for the layer-1 lettering, scoop
				// and wing fields, and selects the bottom layer.
				if (PaintCar.Lettering1 > 0 && GUI.Button (new Rect (0.78f * Screen.width, 0.52f * Screen.height, 0.03f * Screen.width, 0.05f * Screen.height * 1.78f), string.Empty, "SmallLeft")) {
					PaintCar.Lettering1--;
					PaintCar.Scoop1 = PaintCar.Lettering1;
					PaintCar.Wing1 = PaintCar.Lettering1;
					PaintCar.Lettering1Red = 1.0f;
					PaintCar.Lettering1Green = 1.0f;
					PaintCar.Lettering1Blue = 1.0f;
					PaintCar.Lettering1ScaleX = 1.0f;
					PaintCar.Lettering1PositionX = 1.0f;
					PaintCar.Lettering1ScaleY = 1.0f;
					PaintCar.Lettering1PositionY = 1000.0f;
					PaintCar.Scoop1Red = 1.0f;
					PaintCar.Scoop1Green = 1.0f;
					PaintCar.Scoop1Blue = 1.0f;
					PaintCar.Scoop1ScaleX = 1.0f;
					PaintCar.Scoop1PositionX = 1.0f;
					PaintCar.Scoop1ScaleY = 1.0f;
					PaintCar.Scoop1PositionY = 1000.0f;
					PaintCar.Wing1Red = 1.0f;
					PaintCar.Wing1Green = 1.0f;
					PaintCar.Wing1Blue = 1.0f;
					PaintCar.Wing1ScaleX = 1.0f;
					PaintCar.Wing1PositionX = 1.0f;
					PaintCar.Wing1ScaleY = 1.0f;
					PaintCar.Wing1PositionY = 1000.0f;
					SelectedLettering = 2;
				}
					
				// The bottom design steps up to at most 51, with the same resets.
				if (PaintCar.Lettering1 < 51 && GUI.Button (new Rect (0.967f * Screen.width, 0.52f * Screen.height, 0.03f * Screen.width, 0.05f * Screen.height * 1.78f), string.Empty, "SmallRight")) {
					PaintCar.Lettering1++;
					PaintCar.Scoop1 = PaintCar.Lettering1;
					PaintCar.Wing1 = PaintCar.Lettering1;
					PaintCar.Lettering1Red = 1.0f;
					PaintCar.Lettering1Green = 1.0f;
					PaintCar.Lettering1Blue = 1.0f;
					PaintCar.Lettering1ScaleX = 1.0f;
					PaintCar.Lettering1PositionX = 1.0f;
					PaintCar.Lettering1ScaleY = 1.0f;
					PaintCar.Lettering1PositionY = 1000.0f;
					PaintCar.Scoop1Red = 1.0f;
					PaintCar.Scoop1Green = 1.0f;
					PaintCar.Scoop1Blue = 1.0f;
					PaintCar.Scoop1ScaleX = 1.0f;
					PaintCar.Scoop1PositionX = 1.0f;
					PaintCar.Scoop1ScaleY = 1.0f;
					PaintCar.Scoop1PositionY = 1000.0f;
					PaintCar.Wing1Red = 1.0f;
					PaintCar.Wing1Green = 1.0f;
					PaintCar.Wing1Blue = 1.0f;
					PaintCar.Wing1ScaleX = 1.0f;
					PaintCar.Wing1PositionX = 1.0f;
					PaintCar.Wing1ScaleY = 1.0f;
					PaintCar.Wing1PositionY = 1000.0f;
					SelectedLettering = 2;
				}
			}
		}
	}
}
