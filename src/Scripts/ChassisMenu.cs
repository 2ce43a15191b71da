/*
 * Runs the chassis part shop: OnGUI draws whichever chassis screen Memory.GameScreen names and
 * applies clicked purchases, installs and removals, while DropTrigger stores values dropped on the
 * transmission screen's tuning slots. Installed parts live as digits at fixed offsets of the
 * shared Memory.VehicleID string, compared with the same offsets of Memory.VehiclePartsInventory
 * and paid for from Memory.GoldCash or Memory.ModCash. OnGUI also splices the selected part into
 * the static VehicleID as a preview, and Update raises Vehicle.RebuildCar whenever that preview
 * changes, so each change is picked up on the next frame. Memory.PartIndex carries the main
 * selection of the open screen.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity calls Start once, Update once per frame and OnGUI once per GUI event, which can be several
/// times in one frame. So every label and button below is rebuilt on each call and no layout is
/// kept between calls. A button reports a click only in the one call that handles it. Any change
/// made inside that branch is therefore seen by the rest of that same call and by every later call,
/// including the preview string Update watches.
/// </summary>
public class ChassisMenu : MonoBehaviour
{
    /// <summary>
    /// Stays null until the first OnGUI call that gets past the screen checks. That call loads the
    /// skin and returns without drawing, so drawing starts on the following call. Because the field
    /// belongs to this instance, the asset is loaded once per component and not again on later
    /// screen changes.
    /// </summary>
    GUISkin gSkin;
    /// <summary>
    /// GoldPrice and CashPrice hold the price of the item currently on screen, and each screen
    /// block rewrites them before use. On the tires screen GoldPrice also carries the cash price of
    /// standard wheels. PartNumber is the tire code written at offset 43, and it runs from 0 to 2.
    /// ChuteType picks which parachute the brakes screen shows, 1 for single and 2 for dual. It
    /// survives screen changes because it is an instance field and not stored in Memory.
    /// </summary>
    int GoldPrice = 5, CashPrice = 5000, PartNumber = 1, ChuteType = 1;
    /// <summary>
    /// PartName is shared by the left and right panels of the tires screen, so the order of its
    /// assignments there decides which name each panel shows. PartDescription is set and drawn only
    /// on the transmission screen. It keeps its last value until that screen assigns a new one.
    /// </summary>
    string PartName = string.Empty, PartDescription = string.Empty, PartTechnical = string.Empty;

    /// <summary>
    /// VehicleID is the preview code that OnGUI builds from Memory.VehicleID with the selected part
    /// spliced in. VehicleIDOld is the last preview Update has acted on. Both start as "00". Being
    /// public and static, they are shared by every ChassisMenu instance and can be written from
    /// outside this class, and Update reacts to any such write the same way.
    /// </summary>
    public static string VehicleID = "00", VehicleIDOld = "00";
    /// <summary>
    /// The tire selection, from 1 to 3, for the right panel of the tires screen. It is kept apart
    /// from Memory.PartIndex, which that screen uses for wheels, so both panels can hold a choice
    /// at once. The transmission arrows reset it to 1.
    /// </summary>
    public static int PartIndex = 1;



    /// <summary>
    /// Copies the stored vehicle code into the preview. VehicleIDOld is still "00" afterwards, so
    /// unless the stored code is itself "00" the first Update sees a difference and raises one
    /// rebuild request. That first rebuild is what makes the car match the stored code before any
    /// menu input.
    /// </summary>
    void Start()
    {
        VehicleID = Memory.VehicleID;
    } // Start

    /// <summary>
    /// Detects changes to the preview. Any write to VehicleID, from Start, from OnGUI or from
    /// outside, produces one rebuild request, and VehicleIDOld then catches up. Unity runs OnGUI
    /// after Update within a frame, so a change made while drawing is noticed on the next frame's
    /// Update. Rebuilding is requested only on change, not every frame.
    /// </summary>
    void Update ()
    {
        if (VehicleID != VehicleIDOld)
        {
            Vehicle.RebuildCar = true;
            // Recording the value just handled stops the rebuild flag from being raised again on
            // every frame while the preview stays the same. Without this line each Update would
            // keep requesting a rebuild for one unchanged code.
            VehicleIDOld = VehicleID;
        }
    } // Update



    /// <summary>
    /// Stores a value dropped onto a tuning slot in Memory.VehicleID, choosing the mode from
    /// Memory.PartIndex and not from ChassisMenu.PartIndex. On the stall screens, index 2 or 4, the
    /// slots hold two-digit codes at offsets 74 to 81. Otherwise the slots hold three-digit codes
    /// at offsets 53 to 70. A slot is written only when the transmission digit at offset 51 is high
    /// enough, so drops onto slots the installed part lacks change nothing. Convert.ToInt32 on a
    /// non-digit character throws a FormatException.
    /// </summary>
    void DropTrigger(DragDropSystem dragdrop)
    {
        int PartCode = 0;
        // The stall screens scale the dropped value down by 100 and the gear screens scale it up
        // by 100. Convert.ToInt32 rounds to the nearest whole number and sends halves to the even
        // neighbour, so a dropped 4550 gives 45.5 and then 46, where a plain cast would give 45.
        if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
        {
            // Example: a dropped 4500 gives 45 and is written as "45". In the first two slots
            // anything above 80 is clamped, so a drop of 9000, which gives 90, is stored as "80".
            PartCode = Convert.ToInt32(dragdrop.droppedItemValue / 100f);
            // Slot 0 writes offsets 76-77 and slot 1 writes 74-75, so the slot numbers do not
            // follow string order. Slots 2 and 3 are swapped in the same way: slot 2 writes 80-81
            // and slot 3 writes 78-79. Every stall slot needs the transmission digit at offset 51
            // to be greater than 1. Even with that digit at 0 or 1, the drop still computes
            // PartCode but writes nothing.
            if (dragdrop.destinationSlot == 0 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
            {
                // A value up to 80 is stored with two digits, so "00" pads a 7 to "07". A value
                // above 80 is replaced by "80", which also keeps the code two characters wide
                // whatever was dropped.
                if (PartCode <= 80)
                {
                    // The string is rebuilt as the prefix, two new characters, then the tail from
                    // offset 78 onward. Its total length stays the same only while PartCode
                    // formats to exactly two digits, and every later fixed offset depends on that
                    // length.
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 76) + PartCode.ToString("00") + Memory.VehicleID.Substring(78, Memory.VehicleID.Length - 78);
                }
                else
                {
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 76) + "80" + Memory.VehicleID.Substring(78, Memory.VehicleID.Length - 78);
                }
            } // 1
            else if (dragdrop.destinationSlot == 1 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
            {
                // Slot 1 follows the same rule as slot 0, including the cap at 80, but targets
                // offsets 74-75.
                if (PartCode <= 80)
                {
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + PartCode.ToString("00") + Memory.VehicleID.Substring(76, Memory.VehicleID.Length - 76);
                }
                else
                {
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "80" + Memory.VehicleID.Substring(76, Memory.VehicleID.Length - 76);
                }
            } // 2
            else if (dragdrop.destinationSlot == 2 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
            {
                // Slots 2 and 3 have no cap, so the dropped value must stay below 10000. A
                // PartCode of 100 or more formats to three digits and would move every later
                // offset of the code one place to the right.
                Memory.VehicleID = Memory.VehicleID.Substring(0, 80) + PartCode.ToString("00") + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
            } // 3
            else if (dragdrop.destinationSlot == 3 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 1)
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 78) + PartCode.ToString("00") + Memory.VehicleID.Substring(80, Memory.VehicleID.Length - 80);
            } // 4
        } // Stall
        else
        {
            // For gears the dropped value is multiplied by 100 and stored with three digits, so a
            // dropped 1.52 becomes 152, written as "152". Rounding matters here because 1.52 is
            // not exact in float and the product can land just below 152, where truncation would
            // give 151. Dropped values must stay below 10 so the code stays three characters wide.
            PartCode = Convert.ToInt32(dragdrop.droppedItemValue * 100f);
            // The six three-digit slots sit back to back at offsets 53, 56, 59, 62, 65 and 68.
            // Slots 0 and 1 accept a drop whatever transmission is installed. The later slots open
            // as the transmission digit at offset 51 grows.
            if (dragdrop.destinationSlot == 0)
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 53) + PartCode.ToString("000") + Memory.VehicleID.Substring(56, Memory.VehicleID.Length - 56);
            } // 1
            else if (dragdrop.destinationSlot == 1)
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 56) + PartCode.ToString("000") + Memory.VehicleID.Substring(59, Memory.VehicleID.Length - 59);
            } // 2
            else if (dragdrop.destinationSlot == 2 && Memory.VehicleID.Substring(52, 1) == "3")
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 59) + PartCode.ToString("000") + Memory.VehicleID.Substring(62, Memory.VehicleID.Length - 62);
            } // 3
            else if (dragdrop.destinationSlot == 2 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 5)
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 59) + PartCode.ToString("000") + Memory.VehicleID.Substring(62, Memory.VehicleID.Length - 62);
            } // 3
            else if (dragdrop.destinationSlot == 3 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 6)
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 62) + PartCode.ToString("000") + Memory.VehicleID.Substring(65, Memory.VehicleID.Length - 65);
            } // 4
            else if (dragdrop.destinationSlot == 4 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 7)
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 65) + PartCode.ToString("000") + Memory.VehicleID.Substring(68, Memory.VehicleID.Length - 68);
            } // 5
            else if (dragdrop.destinationSlot == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) > 8)
            {
                Memory.VehicleID = Memory.VehicleID.Substring(0, 68) + PartCode.ToString("000") + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
            } // 6
        } // Trans
    } // DropTrigger



    /// <summary>
    /// Draws the chassis screen named by Memory.GameScreen and applies clicked actions straight to
    /// Memory. Most part screens follow one pattern. They pick an image and name for
    /// Memory.PartIndex, draw arrows that change it and splice it into the preview. Then they show
    /// the first matching state: owned in inventory (Install), affordable in gold (Purchase),
    /// installed, or short of gold (Add Gold). A cash purchase button comes after that. The owned
    /// and installed states set Halt, which returns before the cash section.
    /// </summary>
    void OnGUI()
    {
        // Only screens whose name contains "Chassis" are drawn here, and that includes the
        // "ChassisMenu" hub itself. The Add Gold buttons below set the screen to "Gold", so this
        // check stops the menu from drawing on the very next call.
        if (!Memory.GameScreen.Contains("Chassis"))
        {
            return;
        } // Exit

        if (Memory.FullScreen)
        {
            return;
        } // Exit

        // CarIndex 99 or a code starting with "00" means there is no vehicle to edit. The
        // Substring calls below need Memory.VehicleID to be at least 82 characters long and
        // Memory.VehiclePartsInventory at least 52, or they throw. Convert.ToInt32 also throws on
        // any non-digit character read from those offsets.
        if (Memory.CarIndex == 99 || Memory.VehicleID.Substring(0, 2) == "00")
        {
            return;
        } // Exit

        if (gSkin == null)
        {
            // The asset name ends with Memory.ScreenWidth, so each screen width has its own skin.
            // If the load finds nothing, or finds an asset that is not a GUISkin, the field stays
            // null and the load runs again on every call until it succeeds.
            gSkin = Resources.Load("GUI_Chassis" + Memory.ScreenWidth) as GUISkin;
            return;
        } // Load

        GUI.skin = gSkin;
        // Unity draws GUI scripts with a lower depth on top of those with a higher one, so any GUI
        // script with a depth below 3 draws over this menu.
        GUI.depth = 3;

        if (Screen.width == 1024 || Screen.width == 2048)
        {
            // At widths 1024 and 2048 every later rectangle is scaled to 80% of its height and
            // moved down by 10% of the screen height. This maps the full 0-1 layout into the band
            // from 0.1 to 0.9 of the height. Example: a label placed at 0.0925 of the height lands
            // at 0.1 + 0.8 × 0.0925 = 0.174. Other widths draw unscaled.
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0.1f * Screen.height, 0), Quaternion.identity, new Vector3(1, 0.8f, 1));
        } // HD
        // The two side frames are drawn on every chassis sub-screen. On the "ChassisMenu" hub no
        // part is selected, so the preview is reset to the real code. Leaving a sub-screen without
        // buying therefore cancels its preview and triggers one more rebuild back to the stored
        // car.
        if (Memory.GameScreen != "ChassisMenu")
        {
            GUI.Label(new Rect(0.012f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameReversed");
            GUI.Label(new Rect(0.788f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrame");
        }
        else
        {
            VehicleID = Memory.VehicleID;
        }

        // Cage screen. Offset 40 of the code holds the cage digit: "0" means none, and the
        // installed value is otherwise the selected index. Indices come in groups of three, and
        // the group sets the name, picture and price.
        if (Memory.GameScreen == "ChassisCage")
        {
            GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Details", "MainTitle");
            GUI.Label(new Rect(0.015f * Screen.width, 0.18f * Screen.height, 0.195f * Screen.width, 0.25f * Screen.height), "Roll Bars & Cages Stiffen Chassis, Improve Launches & Lower Elapsed Times.", "MainTitle");

            // Groups PartIndex in threes: 1-3 becomes part 1, 4-6 part 2, and 7 or more part 3.
            // The group chooses the image, name and price. The exact index inside the group is
            // what gets written to the code and compared with the inventory.
            int SelectedPart = 0;
            if (Memory.PartIndex < 4)
            {
                SelectedPart = 1;
            }
            else if (Memory.PartIndex < 7)
            {
                SelectedPart = 2;
            }
            else
            {
                SelectedPart = 3;
            }

            if (SelectedPart < 3)
            {
                GUI.Label(new Rect(0.8030f * Screen.width, 0.16f * Screen.height, 0.170f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Chassis" + SelectedPart.ToString("0"));
            }
            else
            {
                GUI.Label(new Rect(0.8030f * Screen.width, 0.165f * Screen.height, 0.170f * Screen.width, 0.10f * Screen.height * 1.78f), string.Empty, "Chassis" + SelectedPart.ToString("0"));
            }
            GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Chassis / Cage", "MainTitle");

            // The arrows move by three, so the selection keeps its place inside the group.
            // Example: from index 5 the right arrow gives 8 and the left gives 2. The left arrow
            // appears only above 3 and the right only below 7, so an index that starts within 1 to
            // 9 stays there.
            if (Memory.PartIndex > 3)
            {
                if (GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    Memory.PartIndex -= 3;
                }
            } // -

            if (Memory.PartIndex < 7)
            {
                if (GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    Memory.PartIndex += 3;
                }
            } // +

            // The preview puts the selected index at offset 40 without touching Memory. Update
            // then rebuilds with the part before it is paid for. Returning to the ChassisMenu hub
            // restores the real code.
            VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);

            // Prices follow the group and not the exact index. Every variant in the first group
            // costs 1 gold or 1500 cash, and every variant in the third costs 3 gold or 20000
            // cash.
            if (SelectedPart == 1)
            {
                PartName = "Roll Bar"; GoldPrice = 1; CashPrice = 1500;
            } // Roll Bar
            else if (SelectedPart == 2)
            {
                PartName = "Roll Cage"; GoldPrice = 2; CashPrice = 2500;
            } // Roll Cage
            else if (SelectedPart == 3)
            {
                PartName = "Full Tube Chassis"; GoldPrice = 3; CashPrice = 20000;
            } // Full Tube Chassis

            bool Halt = false;
            GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText");
            // Ownership is judged by group. The inventory digit is rounded up to a multiple of
            // three, so owning any variant counts as owning its whole group and every lower group.
            // Example: digit 4 gives ceil(4/3) × 3 = 6, so indices 1 to 6 show Install when not
            // installed and 7 to 9 do not. Digit 0 gives 0, so nothing counts as owned.
            if ((Mathf.Ceil(Convert.ToInt32(Memory.VehiclePartsInventory.Substring(40, 1)) / 3f) * 3) >= Memory.PartIndex && Memory.VehicleID.Substring(40, 1) != Memory.PartIndex.ToString("0"))
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                {
                    // Installing from inventory rewrites only offset 40. It leaves the inventory
                    // string and both currencies unchanged.
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
                }
            } // Admin
            else if (Memory.GoldCash >= GoldPrice && (Mathf.Ceil(Convert.ToInt32(Memory.VehiclePartsInventory.Substring(40, 1)) / 3f) * 3) < Memory.PartIndex)
            {
                GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    Memory.GoldCash -= GoldPrice;
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
                }
            } // Gold
            else if (Memory.VehicleID.Substring(40, 1) == Memory.PartIndex.ToString("0"))
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Installed", "PartsText");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                {
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + "0" + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
                }
            } // Installed
            else
            {
                GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                // Reached for an uninstalled index the inventory does not cover, when gold is
                // below the price. The button switches to the "Gold" screen, which the check at
                // the top of OnGUI then skips.
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                {
                    Memory.GameScreen = "Gold";
                }
            } // No Gold

            // This return ends the whole OnGUI call, not only this screen. It skips just the cash
            // section because each screen block is the last thing OnGUI draws.
            if (Halt)
            {
                return;
            }

            GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
            // Cash reaches one group past the owned range: the owned range plus 4 must exceed the
            // index. Example: digit 0 allows indices 1 to 3, digit 2 (range 3) allows 1 to 6, and
            // digit 4 (range 6) allows all nine. An index outside that reach shows Locked unless
            // it is installed, and then nothing is drawn here.
            if ((Mathf.Ceil(Convert.ToInt32(Memory.VehiclePartsInventory.Substring(40, 1)) / 3f) * 3) + 4 > Memory.PartIndex)
            {
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    // Cash is checked only when the button is clicked. When cash falls short, the
                    // popup points to gold if enough gold is held and otherwise suggests adding
                    // gold. Neither failure case deducts anything or changes the code.
                    if (Memory.ModCash >= CashPrice)
                    {
                        Memory.ModCash -= CashPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 40) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(41, Memory.VehicleID.Length - 41);
                    }
                    else if (Memory.GoldCash >= GoldPrice)
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                    }
                    else
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                    }
                }
            }
            else if (Memory.VehicleID.Substring(40, 1) != Memory.PartIndex.ToString("0"))
            {
                GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
            }
        }
        else if (Memory.GameScreen == "ChassisSuspension")
        {
            GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Description", "MainTitle");
            if (Memory.PartIndex == 1)
            {
                GUI.Label(new Rect(0.025f * Screen.width, 0.11f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Bolt On Traction\nBars / Lift Bars Prevent Suspension Binding & Wheel Hop.\n\n No Tuning Options.", "MainBody");
            }
            else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
            {
                GUI.Label(new Rect(0.025f * Screen.width, 0.17f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Basic Weld In Rear Suspension System. Simple Yet Effective.", "MainTitle");
                GUI.Label(new Rect(0.025f * Screen.width, 0.365f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Limited Tuning and Adjustability.", "MainTitle");
            }
            else
            {
                GUI.Label(new Rect(0.025f * Screen.width, 0.185f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Advanced Rear Suspension System.", "MainTitle");
            }

            if (Memory.PartIndex == 1)
            {
                GUI.Label(new Rect(0.803f * Screen.width, 0.16f * Screen.height, 0.170f * Screen.width, 0.10f * Screen.height * 1.78f), string.Empty, "Suspension1");
            }
            else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
            {
                GUI.Label(new Rect(0.803f * Screen.width, 0.185f * Screen.height, 0.170f * Screen.width, 0.08f * Screen.height * 1.78f), string.Empty, "Suspension2");
            }
            else
            {
                GUI.Label(new Rect(0.803f * Screen.width, 0.16f * Screen.height, 0.170f * Screen.width, 0.10f * Screen.height * 1.78f), string.Empty, "Suspension3");
            }
            GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Rear Suspension", "MainTitle");

            // The left arrow from the middle group always returns to 1. From the top group it
            // lands on the middle variant currently installed (offset 50 holding 2, 3 or 4), or on
            // 2 when none is. Example: with "3" installed and index 7 selected, the left arrow
            // selects 3.
            if (Memory.PartIndex > 1)
            {
                if (GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
                    {
                        Memory.PartIndex = 1;
                    }
                    else if (Memory.VehicleID.Substring(50, 1) == "2")
                    {
                        Memory.PartIndex = 2;
                    }
                    else if (Memory.VehicleID.Substring(50, 1) == "3")
                    {
                        Memory.PartIndex = 3;
                    }
                    else if (Memory.VehicleID.Substring(50, 1) == "4")
                    {
                        Memory.PartIndex = 4;
                    }
                    else
                    {
                        Memory.PartIndex = 2;
                    }
                }
            } // -

            // The right arrow mirrors the left. From 1 it picks the installed middle variant or 2.
            // From the middle group it picks the installed top variant, 5 to 9, or 5. The arrow is
            // hidden from 5 upward, so the top group is the last stop.
            if (Memory.PartIndex < 5)
            {
                if (GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    if (Memory.PartIndex == 1)
                    {
                        if (Memory.VehicleID.Substring(50, 1) == "2")
                        {
                            Memory.PartIndex = 2;
                        }
                        else if (Memory.VehicleID.Substring(50, 1) == "3")
                        {
                            Memory.PartIndex = 3;
                        }
                        else if (Memory.VehicleID.Substring(50, 1) == "4")
                        {
                            Memory.PartIndex = 4;
                        }
                        else
                        {
                            Memory.PartIndex = 2;
                        }
                    }
                    else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
                    {
                        if (Memory.VehicleID.Substring(50, 1) == "5")
                        {
                            Memory.PartIndex = 5;
                        }
                        else if (Memory.VehicleID.Substring(50, 1) == "6")
                        {
                            Memory.PartIndex = 6;
                        }
                        else if (Memory.VehicleID.Substring(50, 1) == "7")
                        {
                            Memory.PartIndex = 7;
                        }
                        else if (Memory.VehicleID.Substring(50, 1) == "8")
                        {
                            Memory.PartIndex = 8;
                        }
                        else if (Memory.VehicleID.Substring(50, 1) == "9")
                        {
                            Memory.PartIndex = 9;
                        }
                        else
                        {
                            Memory.PartIndex = 5;
                        }
                    }
                }
            } // +

            // The preview splices the index into offset 50. After an arrow jump this index is the
            // installed variant of the new group when there is one, so the preview keeps the
            // variant and changes only the group.
            VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
            // Prices are per group: 1 gold or 500 cash for index 1, 2 gold or 2500 for indices 2
            // to 4, and 3 gold or 5000 for everything else.
            if (Memory.PartIndex == 1)
            {
                PartName = "Slapper Bars"; GoldPrice = 1; CashPrice = 500;
            } // 1
            else if (Memory.PartIndex > 1 && Memory.PartIndex < 5)
            {
                PartName = "Ladder Bars"; GoldPrice = 2; CashPrice = 2500;
            } // 2-4
            else
            {
                PartName = "Four Link"; GoldPrice = 3; CashPrice = 5000;
            } // 5-9

            GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText");
            bool Halt = false;
            if (Memory.PartIndex == 1)
            {
                // For index 1, any inventory digit of 1 or more counts as owned, so owning a
                // higher group also covers this part. On this screen the installed state shows
                // only a label, with no Remove button, so parts are swapped by installing another
                // one rather than cleared.
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(50, 1) != Memory.PartIndex.ToString("0"))
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                    }
                } // Admin
                else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(50, 1) != Memory.PartIndex.ToString("0"))
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= GoldPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                    }
                } // Gold
                else if (Memory.VehicleID.Substring(50, 1) == Memory.PartIndex.ToString("0"))
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Installed
                else
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold

                if (Halt)
                {
                    return;
                }

                GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
                // The cash button appears when the inventory digit plus one reaches the index. For
                // index 1 that holds for every digit from 0 upward.
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) + 1 >= Memory.PartIndex)
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        if (Memory.ModCash >= CashPrice)
                        {
                            Memory.ModCash -= CashPrice;
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                        }
                        else if (Memory.GoldCash >= GoldPrice)
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                        }
                        else
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                        }
                    }
                }
                else if (Memory.VehicleID.Substring(50, 1) != Memory.PartIndex.ToString("0"))
                {
                    GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
                }
                else
                {
                    GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                }
            } // 1
            else if (Memory.PartIndex == 2 || Memory.PartIndex == 3 || Memory.PartIndex == 4)
            {
                // The middle group counts as one part. An inventory digit of 2 or more means
                // owned, and any of 2, 3 or 4 at offset 50 counts as installed, whichever variant
                // is selected. Install and purchase write the selected index, so the variant shown
                // is the one that goes in. Once any middle variant is installed, the screen shows
                // Installed for all three.
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 2 && Memory.VehicleID.Substring(50, 1) != "2" && Memory.VehicleID.Substring(50, 1) != "3" && Memory.VehicleID.Substring(50, 1) != "4")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                    }
                } // Admin
                else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(50, 1) != "2" && Memory.VehicleID.Substring(50, 1) != "3" && Memory.VehicleID.Substring(50, 1) != "4")
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= GoldPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                    }
                } // Gold
                else if (Memory.VehicleID.Substring(50, 1) == "2" || Memory.VehicleID.Substring(50, 1) == "3" || Memory.VehicleID.Substring(50, 1) == "4")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Installed
                else
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold

                if (Halt)
                {
                    return;
                }

                GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
                // Cash purchase of the middle group is locked only when the inventory digit is
                // "0". Any digit from 1 upward opens it, so owning index 1 is enough.
                if (Memory.VehiclePartsInventory.Substring(50, 1) == "0")
                {
                    GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
                }
                else if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    if (Memory.ModCash >= CashPrice)
                    {
                        Memory.ModCash -= CashPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                    }
                    else if (Memory.GoldCash >= GoldPrice)
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                    }
                    else
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                    }
                }
            } // 2
            else
            {
                // The top group follows the same rules as the middle one. An inventory digit of 5
                // or more means owned, and 5 to 9 at offset 50 counts as installed. Example:
                // inventory "6" with "2" installed and index 8 selected shows Install, and
                // clicking it writes "8".
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(50, 1)) >= 5 && Memory.VehicleID.Substring(50, 1) != "5" && Memory.VehicleID.Substring(50, 1) != "6" && Memory.VehicleID.Substring(50, 1) != "7" && Memory.VehicleID.Substring(50, 1) != "8" && Memory.VehicleID.Substring(50, 1) != "9")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                    }
                } // Admin
                else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(50, 1) != "5" && Memory.VehicleID.Substring(50, 1) != "6" && Memory.VehicleID.Substring(50, 1) != "7" && Memory.VehicleID.Substring(50, 1) != "8" && Memory.VehicleID.Substring(50, 1) != "9")
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= GoldPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                    }
                } // Gold
                else if (Memory.VehicleID.Substring(50, 1) == "5" || Memory.VehicleID.Substring(50, 1) == "6" || Memory.VehicleID.Substring(50, 1) == "7" || Memory.VehicleID.Substring(50, 1) == "8" || Memory.VehicleID.Substring(50, 1) == "9")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Installed
                else
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold

                if (Halt)
                {
                    return;
                }

                GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
                // Cash purchase of the top group needs an inventory digit of 2 or more. Digits 0
                // and 1 show Locked.
                if (Memory.VehiclePartsInventory.Substring(50, 1) == "0" || Memory.VehiclePartsInventory.Substring(50, 1) == "1")
                {
                    GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
                }
                else
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        if (Memory.ModCash >= CashPrice)
                        {
                            Memory.ModCash -= CashPrice;
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 50) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(51, Memory.VehicleID.Length - 51);
                        }
                        else if (Memory.GoldCash >= GoldPrice)
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                        }
                        else
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                        }
                    }
                }
            } // 5-9
        } // Suspension
        else if (Memory.GameScreen == "ChassisBars")
        {
            if (Memory.PartIndex < 5)
            {
                GUI.Label(new Rect(0.8030f * Screen.width, 0.180f * Screen.height, 0.170f * Screen.width, 0.080f * Screen.height * 1.78f), string.Empty, "Wheelie1");
            }
            else
            {
                GUI.Label(new Rect(0.8030f * Screen.width, 0.16f * Screen.height, 0.170f * Screen.width, 0.10f * Screen.height * 1.78f), string.Empty, "Wheelie2");
            }
            GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Wheelie Bars", "MainTitle");

            GUI.Label(new Rect(0.01f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Description", "MainTitle");
            GUI.Label(new Rect(0.025f * Screen.width, 0.23f * Screen.height, 0.175f * Screen.width, 0.6f * Screen.height), "Wheelie Bar Height Adjustment Setting.", "MainTitle");
            if (Memory.PartIndex < 5)
            {
                // Each height has a round option and a text label. The selected height is drawn as
                // plain labels and the others as buttons. Clicking either one selects that index
                // and, if the inventory shows the style is owned, installs it at once. For owned
                // bars the options therefore act as a free height adjuster, while for unowned bars
                // they only move the preview.
                if (Memory.PartIndex == 1)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications");

                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 1;
                        // For the first style any inventory digit of 1 or more counts as owned. A
                        // digit from the second style, 5 to 8, therefore enables these options
                        // too.
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications"))
                    {
                        Memory.PartIndex = 1;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 1

                if (Memory.PartIndex == 2)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications");
                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 2;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications"))
                    {
                        Memory.PartIndex = 2;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 2

                if (Memory.PartIndex == 3)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications");
                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 3;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications"))
                    {
                        Memory.PartIndex = 3;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 3

                if (Memory.PartIndex == 4)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.570f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications");
                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.570f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 4;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications"))
                    {
                        Memory.PartIndex = 4;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 4
            } // 1-4
            else
            {
                // The second style repeats the same four heights at indices 5 to 8. A click
                // installs only when the inventory digit is 5 or more.
                if (Memory.PartIndex == 5)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications");
                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.405f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 5;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.3975f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+2 inches", "Specifications"))
                    {
                        Memory.PartIndex = 5;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 5

                if (Memory.PartIndex == 6)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications");
                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.46f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 6;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.4525f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+4 inches", "Specifications"))
                    {
                        Memory.PartIndex = 6;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 6

                if (Memory.PartIndex == 7)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications");
                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.515f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 7;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.5075f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+6 inches", "Specifications"))
                    {
                        Memory.PartIndex = 7;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 7

                if (Memory.PartIndex == 8)
                {
                    GUI.Label(new Rect(0.05f * Screen.width, 0.570f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOn");
                    GUI.Label(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications");
                }
                else
                {
                    if (GUI.Button(new Rect(0.05f * Screen.width, 0.570f * Screen.height, 0.02f * Screen.width, 0.02f * Screen.width), string.Empty, "OptionOff"))
                    {
                        Memory.PartIndex = 8;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                    if (GUI.Button(new Rect(0.075f * Screen.width, 0.5625f * Screen.height, 0.15f * Screen.width, 0.05f * Screen.height), "+8 inches", "Specifications"))
                    {
                        Memory.PartIndex = 8;
                        if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                    }
                } // 8
            } // 5-8

            if (Memory.PartIndex > 4)
            {
                if (GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    // Switching style keeps the height. Left from 5 to 8 jumps to an installed
                    // first-style digit (1 to 4) if there is one, and otherwise subtracts 4.
                    // Example: index 6 (+4 inches) with nothing installed becomes 2, also +4
                    // inches. The right arrow does the reverse, adding 4 or jumping to an
                    // installed 5 to 8.
                    if (Memory.VehicleID.Substring(39, 1) == "1")
                    {
                        Memory.PartIndex = 1;
                    }
                    else if (Memory.VehicleID.Substring(39, 1) == "2")
                    {
                        Memory.PartIndex = 2;
                    }
                    else if (Memory.VehicleID.Substring(39, 1) == "3")
                    {
                        Memory.PartIndex = 3;
                    }
                    else if (Memory.VehicleID.Substring(39, 1) == "4")
                    {
                        Memory.PartIndex = 4;
                    }
                    else
                    {
                        Memory.PartIndex -= 4;
                    }
                }
            } // -

            if (Memory.PartIndex < 5)
            {
                if (GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    if (Memory.VehicleID.Substring(39, 1) == "5")
                    {
                        Memory.PartIndex = 5;
                    }
                    else if (Memory.VehicleID.Substring(39, 1) == "6")
                    {
                        Memory.PartIndex = 6;
                    }
                    else if (Memory.VehicleID.Substring(39, 1) == "7")
                    {
                        Memory.PartIndex = 7;
                    }
                    else if (Memory.VehicleID.Substring(39, 1) == "8")
                    {
                        Memory.PartIndex = 8;
                    }
                    else
                    {
                        Memory.PartIndex += 4;
                    }
                }
            } // +

            // The preview at offset 39 follows the height options too, so each option click
            // changes the preview and triggers a rebuild even when the bars are not owned.
            VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
            // Both styles cost the same, 1 gold or 500 cash, and only the displayed name differs.
            if (Memory.PartIndex < 5)
            {
                PartName = "Double"; GoldPrice = 1; CashPrice = 500;
            } // 1

            else if (Memory.PartIndex > 4)
            {
                PartName = "Single"; GoldPrice = 1; CashPrice = 500;
            } // 5

            GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText");
            bool Halt = false;
            if (Memory.PartIndex < 5)
            {
                // Owned means an inventory digit from 1 to 8, whatever height was bought. The
                // checks treat any installed height of this style as installed. To change height,
                // use the options above, which install directly, rather than an Install button
                // here.
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 1 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) < 9 && Memory.VehicleID.Substring(39, 1) != "1" && Memory.VehicleID.Substring(39, 1) != "2" && Memory.VehicleID.Substring(39, 1) != "3" && Memory.VehicleID.Substring(39, 1) != "4")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                    }
                } // Admin
                else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(39, 1) != "1" && Memory.VehicleID.Substring(39, 1) != "2" && Memory.VehicleID.Substring(39, 1) != "3" && Memory.VehicleID.Substring(39, 1) != "4")
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= GoldPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                    }
                } // Gold
                else if (Memory.VehicleID.Substring(39, 1) == "1" || Memory.VehicleID.Substring(39, 1) == "2" || Memory.VehicleID.Substring(39, 1) == "3" || Memory.VehicleID.Substring(39, 1) == "4")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    // Remove writes "0", which clears both the style and the height. The inventory
                    // digit stays, so the next call offers Install again.
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + "0" + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                    }
                } // Installed
                else
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold

                if (Halt)
                {
                    return;
                }

                GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
                // Cash purchase is offered whenever no height of this style is installed. The bars
                // screen has no inventory lock on cash.
                if (Memory.VehicleID.Substring(39, 1) != "1" && Memory.VehicleID.Substring(39, 1) != "2" && Memory.VehicleID.Substring(39, 1) != "3" && Memory.VehicleID.Substring(39, 1) != "4")
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        if (Memory.ModCash >= CashPrice)
                        {
                            Memory.ModCash -= CashPrice;
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                        else if (Memory.GoldCash >= GoldPrice)
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                        }
                        else
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                        }
                    }
                }
            } // 1-4
            else
            {
                // The second style uses the same rules. Inventory digits 5 to 8 count as owned,
                // and installed digits 5 to 8 count as installed.
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) >= 5 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(39, 1)) < 9 && Memory.VehicleID.Substring(39, 1) != "5" && Memory.VehicleID.Substring(39, 1) != "6" && Memory.VehicleID.Substring(39, 1) != "7" && Memory.VehicleID.Substring(39, 1) != "8")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                    }
                } // Admin
                else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(39, 1) != "5" && Memory.VehicleID.Substring(39, 1) != "6" && Memory.VehicleID.Substring(39, 1) != "7" && Memory.VehicleID.Substring(39, 1) != "8")
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= GoldPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                    }
                } // Gold
                else if (Memory.VehicleID.Substring(39, 1) == "5" || Memory.VehicleID.Substring(39, 1) == "6" || Memory.VehicleID.Substring(39, 1) == "7" || Memory.VehicleID.Substring(39, 1) == "8")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + "0" + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                    }
                } // Installed
                else
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold

                if (Halt)
                {
                    return;
                }

                GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
                if (Memory.VehicleID.Substring(39, 1) != "5" && Memory.VehicleID.Substring(39, 1) != "6" && Memory.VehicleID.Substring(39, 1) != "7" && Memory.VehicleID.Substring(39, 1) != "8")
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        if (Memory.ModCash >= CashPrice)
                        {
                            Memory.ModCash -= CashPrice;
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 39) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(40, Memory.VehicleID.Length - 40);
                        }
                        else if (Memory.GoldCash >= GoldPrice)
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                        }
                        else
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                        }
                    }
                }
            } // 5-8
        } // Bars
        else if (Memory.GameScreen == "ChassisBrakes")
        {
            // Brakes screen. Offset 44 holds one digit shared by two panels: 1 to 3 are the brake
            // packages on the right, and 4 or 5 mean the single or dual parachute on the left. A
            // parachute therefore replaces the package digit. Halt is shared. The parachute block
            // uses it only to hide its own cash button, and it is reset before the package block.
            bool Halt = false;
            // ChuteType only chooses which parachute is shown; what is installed is read from
            // offset 44. The arrow that flips it sits next to the parachute image.
            if (ChuteType == 1)
            {
                if (GUI.Button(new Rect(0.183f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    ChuteType = 2;
                }
                GUI.Label(new Rect(0.052f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Brakes4");
                GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Single Parachute", "MainTitle");
                GUI.Label(new Rect(0.012f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Required > 150 mph", "PartsText");
                // An inventory digit of 4 or 5 means the single parachute is owned. The two cases
                // are separate branches with the same behaviour. Install also sets
                // Memory.PartIndex to 3, so the package panel points at the third package, which
                // the package block shows as installed while a parachute digit is present.
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) == 4 && Memory.VehicleID.Substring(44, 1) != "4")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        Memory.PartIndex = 3;
                    }
                } // Admin
                else if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) == 5 && Memory.VehicleID.Substring(44, 1) != "4")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        Memory.PartIndex = 3;
                    }
                } // Admin + 1
                else if (Memory.GoldCash >= 5 && Memory.VehicleID.Substring(44, 1) != "4")
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$5 Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= 5;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        Memory.PartIndex = 3;
                    }
                } // Gold
                else if (Memory.VehicleID.Substring(44, 1) == "4")
                {
                    // Removing the single parachute writes "3", so the third package stays
                    // installed. Removing the dual parachute below writes "4", which leaves the
                    // single parachute in place. Parachutes therefore come off one step at a time.
                    Halt = true;
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "3" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        VehicleID = Memory.VehicleID.Substring(0, 44) + "3" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        Memory.PartIndex = 3;
                    }
                } // Owned
                else
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$5 Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold

                // The cash button has no inventory lock. Unlike the gold path, a cash purchase
                // does not set Memory.PartIndex or the preview VehicleID; it writes only offset 44
                // of Memory.VehicleID.
                if (!Halt)
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$2500 Cash", "CashLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        if (Memory.ModCash >= 2500)
                        {
                            Memory.ModCash -= 2500;
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        }
                        else if (Memory.GoldCash >= 5)
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                        }
                        else
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                        }
                    }
                }
            } // Single
            if (ChuteType == 2)
            {
                if (GUI.Button(new Rect(-0.007f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    ChuteType = 1;
                }
                GUI.Label(new Rect(0.017f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Brakes4");
                GUI.Label(new Rect(0.100f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Brakes4");
                GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Dual Parachutes", "MainTitle");
                GUI.Label(new Rect(0.012f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), "Required > 200 mph", "PartsText");
                // Only inventory digit 5 counts as owning the dual parachute, while both 4 and 5
                // count for the single one above. Owning the dual parachute therefore also covers
                // the single.
                if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) == 5 && Memory.VehicleID.Substring(44, 1) != "5")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        Memory.PartIndex = 3;
                    }
                } // Admin
                else if (Memory.GoldCash >= 10 && Memory.VehicleID.Substring(44, 1) != "5")
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$10 Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= 10;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        Memory.PartIndex = 3;
                    }
                } // Gold
                else if (Memory.VehicleID.Substring(44, 1) == "5")
                {
                    Halt = true;
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        VehicleID = Memory.VehicleID.Substring(0, 44) + "4" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        Memory.PartIndex = 3;
                    }
                } // Owned
                else
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$10 Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold

                if (!Halt)
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$5000 Cash", "CashLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        if (Memory.ModCash >= 5000)
                        {
                            Memory.ModCash -= 5000;
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + "5" + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                        }
                        else if (Memory.GoldCash >= 10)
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                        }
                        else
                        {
                            MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                        }
                    }
                }
            } // Dual

            // Indices above 3 reuse the third package image. The arrows below move the index by
            // one and stop at 1 and 3, but an index brought over from another screen may start
            // outside that range.
            if (Memory.PartIndex == 1 || Memory.PartIndex == 2 || Memory.PartIndex == 3)
            {
                GUI.Label(new Rect(0.833f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Brakes" + Memory.PartIndex.ToString("0"));
            }
            else
            {
                GUI.Label(new Rect(0.833f * Screen.width, 0.155f * Screen.height, 0.11f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Brakes3");
            }
            GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Brake Packages", "MainTitle");

            if (Memory.PartIndex > 1)
            {
                if (GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    Memory.PartIndex -= 1;
                }
            } // -

            if (Memory.PartIndex < 3)
            {
                if (GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    Memory.PartIndex += 1;
                }
            } // +

            if (Memory.PartIndex == 1)
            {
                PartName = "Disk Brake Upgrade"; GoldPrice = 1; CashPrice = 500;
            } // 1
            else if (Memory.PartIndex == 2)
            {
                PartName = "Vented Rotors"; GoldPrice = 2; CashPrice = 1000;
            } // 2
            else if (Memory.PartIndex == 3)
            {
                PartName = "Dual Caliper"; GoldPrice = 3; CashPrice = 2000;
            } // 3

            // Reset so that a Halt raised by the parachute block does not hide the package cash
            // section.
            Halt = false;
            GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText");
            // The third package counts as installed whenever offset 44 holds a parachute digit, 4
            // or 5. This matches the parachute removals above, which step down to 3. Without these
            // checks the panel would offer to buy a package already covered by the parachute
            // digit.
            if (Memory.VehicleID.Substring(44, 1) == "4" && Memory.PartIndex == 3)
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
            } // Admin + 1
            else if (Memory.VehicleID.Substring(44, 1) == "5" && Memory.PartIndex == 3)
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
            } // Admin
            else if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(44, 1) != Memory.PartIndex.ToString("0"))
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                {
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                }
            } // Admin
            else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(44, 1) != Memory.PartIndex.ToString("0"))
            {
                GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    Memory.GoldCash -= GoldPrice;
                    Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                }
            } // Gold
            else if (Memory.VehicleID.Substring(44, 1) == Memory.PartIndex.ToString("0"))
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
            } // Installed
            else if (Memory.VehicleID.Substring(44, 1) == "4" && Memory.PartIndex == 3)
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
            } // Installed
            else
            {
                GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                {
                    Memory.GameScreen = "Gold";
                }
            } // No Gold

            if (Halt)
            {
                return;
            }

            GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
            // Cash reaches one package beyond the inventory. Example: digit 1 opens packages 1 and
            // 2 and locks 3, and digit 0 opens only package 1. A locked package shows Locked, or
            // Installed if offset 44 already holds it.
            if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(44, 1)) + 1 >= Memory.PartIndex)
            {
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    if (Memory.ModCash >= CashPrice)
                    {
                        Memory.ModCash -= CashPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 44) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(45, Memory.VehicleID.Length - 45);
                    }
                    else if (Memory.GoldCash >= GoldPrice)
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                    }
                    else
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                    }
                }
            }
            else if (Memory.VehicleID.Substring(44, 1) != Memory.PartIndex.ToString("0"))
            {
                GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
            }
            else
            {
                GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
            }
        } // Brakes
        else if (Memory.GameScreen == "ChassisTires")
        {
            GUI.Label(new Rect(0.052f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Wheels" + Memory.PartIndex.ToString("0"));
            GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Wheels", "MainTitle");

            // The wheel arrows sit on the left panel and step by one. They are hidden at index 1
            // and at 13.
            if (Memory.PartIndex > 1)
            {
                if (GUI.Button(new Rect(-0.007f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    Memory.PartIndex -= 1;
                }
            } // -

            if (Memory.PartIndex < 13)
            {
                if (GUI.Button(new Rect(0.183f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    Memory.PartIndex += 1;
                }
            } // +

            // Wheel indices pair into types: 1-2 become type 1, 3-4 type 2, and so on up to 11-12
            // as type 6, with 13 alone as type 7. In each pair the odd index is the standard wheel
            // and the even one the premium wheel of the same type.
            int PartType;
            if (Memory.PartIndex == 1 || Memory.PartIndex == 2)
            {
                PartType = 1;
            } // 1
            else if (Memory.PartIndex == 3 || Memory.PartIndex == 4)
            {
                PartType = 2;
            } // 2
            else if (Memory.PartIndex == 5 || Memory.PartIndex == 6)
            {
                PartType = 3;
            } // 3
            else if (Memory.PartIndex == 7 || Memory.PartIndex == 8)
            {
                PartType = 4;
            } // 4
            else if (Memory.PartIndex == 9 || Memory.PartIndex == 10)
            {
                PartType = 5;
            } // 5
            else if (Memory.PartIndex == 11 || Memory.PartIndex == 12)
            {
                PartType = 6;
            } // 6
            else
            {
                PartType = 7;
            } // 7
            // Here PartName and GoldPrice still hold the wheel values set at the end of the
            // previous call. The tire block below overwrites PartName with the tire name before
            // drawing it, and the wheel assignment after that restores it. After an arrow click
            // the left panel's name and price therefore update one call later.
            GUI.Label(new Rect(0.012f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText");
            if (Memory.PartIndex == 1 || Memory.PartIndex == 3 || Memory.PartIndex == 5 || Memory.PartIndex == 7 || Memory.PartIndex == 9 || Memory.PartIndex == 11)
            {
                // Standard wheels, the odd indices up to 11, go into offset 41 and are bought with
                // cash, with GoldPrice holding 500 for them. Ownership comes from the
                // PremiumWheels flag at position PartIndex - 1, not from the inventory string.
                // Example: index 5 reads the flag at position 4.
                if (Memory.VehicleID.Substring(41, 1) != PartType.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) != "1")
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Cash", "CashLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        if (Memory.ModCash >= GoldPrice)
                        {
                            Memory.ModCash -= GoldPrice;
                            // Writes the type and then "0", which clears any premium wheel at
                            // offset 42. Example: index 5, type 3, writes "30". The flag update
                            // replaces one character of PremiumWheels, so for index 5 the
                            // character at position 4 becomes "1" and the string length stays the
                            // same.
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 41) + PartType + "0" + Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43);
                            Memory.PremiumWheels = Memory.PremiumWheels.Substring(0, Memory.PartIndex - 1) + "1" + Memory.PremiumWheels.Substring(Memory.PartIndex, Memory.PremiumWheels.Length - Memory.PartIndex);
                        }
                        else
                        {
                            // Standard wheels have no gold fallback, so the popup only reports the
                            // shortfall.
                            MainMenu.PopUpText = "Not Enough Cash.";
                        }
                    }
                } // Shop
                else if (Memory.VehicleID.Substring(41, 1) != PartType.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) == "1")
                {
                    // A wheel whose flag is set but which is not in offset 41 counts as owned and
                    // installs without charge. Installing leaves the flags unchanged.
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 41) + PartType + "0" + Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43);
                    }
                } // Admin
                else
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                }
            } // Street
            else
            {
                // Premium wheels, the even indices and 13, go into offset 42 with offset 41
                // cleared, and they cost gold. Ownership again comes from the PremiumWheels flag,
                // so a bought wheel can be reinstalled later without paying. When gold is short
                // and the wheel is not owned, the last branch offers Add Gold.
                if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(42, 1) != PartType.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) != "1")
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                    {
                        Memory.GoldCash -= GoldPrice;
                        // Example: index 8, type 4, writes "04" at offsets 41-42.
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + PartType + Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43);
                        Memory.PremiumWheels = Memory.PremiumWheels.Substring(0, Memory.PartIndex - 1) + "1" + Memory.PremiumWheels.Substring(Memory.PartIndex, Memory.PremiumWheels.Length - Memory.PartIndex);
                    }
                } // Shop
                else if (Memory.VehicleID.Substring(42, 1) != PartType.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) == "1")
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + PartType + Memory.VehicleID.Substring(43, Memory.VehicleID.Length - 43);
                    }
                } // Admin
                else if (Memory.VehicleID.Substring(42, 1) == PartType.ToString("0") && Memory.PremiumWheels.Substring(Memory.PartIndex - 1, 1) == "1")
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Installed
                else
                {
                    GUI.Label(new Rect(0.033f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                    if (GUI.Button(new Rect(0.043f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                    {
                        Memory.GameScreen = "Gold";
                    }
                } // No Gold
            } // Drag

            // The tire panel reads the static PartIndex, so its choice persists apart from the
            // wheel choice. The transmission arrows reset it to street tires.
            GUI.Label(new Rect(0.828f * Screen.width, 0.155f * Screen.height, 0.12f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Tires" + PartIndex.ToString("0"));
            GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Rear Tires", "MainTitle");

            if (PartIndex > 1)
            {
                if (GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    PartIndex -= 1;
                }
            } // -

            if (PartIndex < 3)
            {
                if (GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    PartIndex += 1;
                }
            } // +

            // The tire code is the index minus one: street tires are 0, radials 1 and slicks 2.
            PartNumber = PartIndex - 1;
            if (PartIndex == 1)
            {
                PartName = "Street Tires"; CashPrice = 0;
            } // One
            else if (PartIndex == 2)
            {
                PartName = "Drag Radials"; CashPrice = 500;
            } // Two
            else if (PartIndex == 3)
            {
                PartName = "Drag Slicks"; CashPrice = 500;
            } // Three
            GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText");
            if (Memory.PartIndex == 1 || Memory.PartIndex == 3 || Memory.PartIndex == 5 || Memory.PartIndex == 7 || Memory.PartIndex == 9 || Memory.PartIndex == 11)
            {
                // The preview writes three characters at offsets 41-43: the wheel pair and then
                // the tire. Example: wheel 6, type 3 premium, with slicks gives "032", and wheel 5
                // with street tires gives "300". Index 13 falls to the last branch, which writes
                // the same pattern as 12 under a different name.
                VehicleID = Memory.VehicleID.Substring(0, 41) + PartType.ToString("0") + "0" + PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
                // For standard wheels GoldPrice holds a cash amount of 500. The left panel shows
                // it with a "Cash" label and charges it to ModCash.
                PartName = "Standard Wheel " + PartType; GoldPrice = 500;
            } // Street
            else if (Memory.PartIndex == 2 || Memory.PartIndex == 4 || Memory.PartIndex == 6 || Memory.PartIndex == 8 || Memory.PartIndex == 10)
            {
                VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + PartType.ToString("0") + PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
                PartName = "Premium Wheel " + PartType; GoldPrice = 1;
            } // Drag
            else if (Memory.PartIndex == 12)
            {
                VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + PartType.ToString("0") + PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
                PartName = "Gold Beadlocks"; GoldPrice = 3;
            } // Drag
            else
            {
                VehicleID = Memory.VehicleID.Substring(0, 41) + "0" + PartType.ToString("0") + PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
                PartName = "Red Beadlocks"; GoldPrice = 3;
            } // Drag
            GUI.Label(new Rect(0.807f * Screen.width, 0.48f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
            // Tires have no ownership record. Selecting a different tire charges its cash price
            // again on each change, and the tire in offset 43 shows Installed. Street tires cost
            // 0, so switching back to them is free.
            if (Memory.VehicleID.Substring(43, 1) != PartNumber.ToString("0"))
            {
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    if (Memory.ModCash >= CashPrice)
                    {
                        Memory.ModCash -= CashPrice;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 43) + PartNumber.ToString("0") + Memory.VehicleID.Substring(44, Memory.VehicleID.Length - 44);
                    }
                    else
                    {
                        MainMenu.PopUpText = "Not Enough Cash.";
                    }
                }
            } // Shop
            else
            {
                GUI.Label(new Rect(0.817f * Screen.width, 0.545f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
            } // Installed
        } // Wheels
        else if (Memory.GameScreen == "ChassisTrans")
        {
            if (Screen.width == 1024 || Screen.width == 2048)
            {
                // The background is drawn full-screen under the identity matrix and the squashed
                // HD matrix is restored straight after. Every later label on this screen then
                // keeps the same layout as the other screens.
                GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
                GUI.Label(new Rect(0, 0.044f * Screen.height, Screen.width, 0.76f * Screen.height), string.Empty, "TransmissionBackground");
                GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0.1f * Screen.height, 0), Quaternion.identity, new Vector3(1, 0.8f, 1));
            } // HD
            else
            {
                GUI.Label(new Rect(0, 0.044f * Screen.height, Screen.width, 0.72f * Screen.height), string.Empty, "TransmissionBackground");
            }

            // The side frames are drawn again because the background just drawn covers the ones
            // drawn at the top of OnGUI.
            GUI.Label(new Rect(0.012f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrameReversed");
            GUI.Label(new Rect(0.788f * Screen.width, 0.08f * Screen.height, 0.2f * Screen.width, 0.66f * Screen.height), string.Empty, "PartsFrame");

            string GearRatios = string.Empty;
            // Indices 2 and 4 relabel the panels for a stall converter, replacing the gear ratio
            // heading with RPM limits. The list text for both comes from the per-index assignments
            // below.
            if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
            {
                GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Stall", "MainTitle");
            }
            else
            {
                GUI.Label(new Rect(0.005f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Transmission", "MainTitle");
            }
            GUI.Label(new Rect(0.237f * Screen.width, 0.116f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description", "TitleShadow");
            GUI.Label(new Rect(0.234f * Screen.width, 0.110f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Part Description", "Title");
            GUI.Label(new Rect(0.225f * Screen.width, 0.218f * Screen.height, 0.2f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");

            if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
            {
                GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "RPM Limits", "TitleShadow");
                GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "RPM Limits", "Title");
                GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.125f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
            }
            else
            {
                GUI.Label(new Rect(0.237f * Screen.width, 0.316f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Gear Ratios", "TitleShadow");
                GUI.Label(new Rect(0.234f * Screen.width, 0.310f * Screen.height, 0.55f * Screen.width, 0.15f * Screen.height), "Gear Ratios", "Title");
                GUI.Label(new Rect(0.225f * Screen.width, 0.418f * Screen.height, 0.14f * Screen.width, 0.04f * Screen.height), string.Empty, "Underscore");
            }

            // PartDescription is drawn before the per-index block below assigns it, so after an
            // arrow click the description changes one call later.
            GUI.Label(new Rect(0.237f * Screen.width, 0.236f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription, "TextBodyShadow");
            GUI.Label(new Rect(0.234f * Screen.width, 0.230f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), PartDescription, "TextBody");

            if (Memory.PartIndex == 1 || Memory.PartIndex == 3 || Memory.PartIndex == 5)
            {
                GUI.Label(new Rect(0.8130f * Screen.width, 0.160f * Screen.height, 0.150f * Screen.width, 0.100f * Screen.height * 1.78f), string.Empty, "Trans" + Memory.PartIndex.ToString("0"));
            }
            else if (Memory.PartIndex == 2)
            {
                GUI.Label(new Rect(0.8330f * Screen.width, 0.150f * Screen.height, 0.120f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Trans" + Memory.PartIndex.ToString("0"));
            }
            else if (Memory.PartIndex == 4)
            {
                GUI.Label(new Rect(0.8380f * Screen.width, 0.155f * Screen.height, 0.110f * Screen.width, 0.110f * Screen.height * 1.78f), string.Empty, "Trans" + Memory.PartIndex.ToString("0"));
            }
            else if (Memory.PartIndex == 6 || Memory.PartIndex == 8)
            {
                GUI.Label(new Rect(0.8303f * Screen.width, 0.175f * Screen.height, 0.120f * Screen.width, 0.090f * Screen.height * 1.78f), string.Empty, "Trans6");
            }
            else
            {
                // Indices 7 and 9 reuse the Trans6 image with a negative width, spanning leftward
                // from 0.9503 to 0.8303 of the width. That is the same span the image covers for
                // indices 6 and 8.
                GUI.Label(new Rect(0.9503f * Screen.width, 0.175f * Screen.height, -0.120f * Screen.width, 0.090f * Screen.height * 1.78f), string.Empty, "Trans6");
            }
            GUI.Label(new Rect(0.8f * Screen.width, 0.0925f * Screen.height, 0.195f * Screen.width, 0.05f * Screen.height), "Transmission", "MainTitle");

            if (Memory.PartIndex > 1)
            {
                if (GUI.Button(new Rect(0.769f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "LeftArrow"))
                {
                    // Each transmission arrow click also resets the static tire selection to 1,
                    // street tires. The arrows step by one within 1 to 9.
                    PartIndex = 1;
                    Memory.PartIndex--;
                }
            } // -

            if (Memory.PartIndex < 9)
            {
                if (GUI.Button(new Rect(0.96f * Screen.width, 0.365f * Screen.height, Screen.width / 21, Screen.height / 5), string.Empty, "RightArrow"))
                {
                    PartIndex = 1;
                    Memory.PartIndex++;
                }
            } // +

            string Part2Make = string.Empty;
            // Prices for indices 6 to 9 depend on the inventory digit at offset 51. From an owned
            // 5, 6 or 7, the price covers only the modules still missing. Example: index 8 costs 3
            // gold or 3000 from digit 5, 2 or 2000 from 6, 1 or 1000 from 7, and 6 or 8000
            // otherwise. The ratio text is fixed per index and is not read from the vehicle code.
            if (Memory.PartIndex == 1)
            {
                PartName = "Street / Strip Trans"; PartDescription = "3 Speed Transmission."; GoldPrice = 1; CashPrice = 1500; Part2Make = "Medium Duty Easy To Shift Transmission"; GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.52\n3rd - 1:1";
            }
            else if (Memory.PartIndex == 2)
            {
                PartName = "Street / Strip Stall"; PartDescription = "High Performance Stall Converter."; GoldPrice = 1; CashPrice = 500; Part2Make = "Medium Duty Stall and RPM Limit Settings"; GearRatios = "RPM Limits:\n\nStall - 3000\nLaunch - 2600\nShift - 6000\nLimit - 7000";
            }
            else if (Memory.PartIndex == 3)
            {
                PartName = "Full Race Trans"; PartDescription = "3 Speed Racing Transmission with Trans Brake."; GoldPrice = 2; CashPrice = 3500; Part2Make = "Heavy Duty Full Race Transmission"; GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.52\n3rd - 1:1";
            }
            else if (Memory.PartIndex == 4)
            {
                PartName = "Full Race Stall"; PartDescription = "Racing Stall Converter."; GoldPrice = 2; CashPrice = 1250; Part2Make = "Heavy Duty Stall and RPM Limit Settings"; GearRatios = "RPM Limits:\n\nStall - 5000\nLaunch - 4500\nShift - 8000\nLimit - 9000";
            }
            else if (Memory.PartIndex == 5)
            {
                PartName = "Clutchless Trans"; PartDescription = "Full Race Transmission with 3 Gears."; GoldPrice = 3; CashPrice = 5000; Part2Make = "Heavy Duty Full Race Transmission"; GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.52\n3rd - 1:1";
            }
            else if (Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
            {
                PartName = "3 Speed Module"; PartDescription = "Add 3rd Gear Module."; GoldPrice = 1; CashPrice = 1000; Part2Make = "Heavy Duty Full Race Transmission"; GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.52\n3rd - 1:1";
            }
            else if (Memory.PartIndex == 6)
            {
                PartName = "3 Speed Module"; PartDescription = "Full Race Transmission with 3 Gears."; GoldPrice = 4; CashPrice = 6000; Part2Make = "Heavy Duty Full Race Transmission"; GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.52\n3rd - 1:1";
            }
            else if (Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
            {
                PartName = "4 Speed Module"; PartDescription = "Add 3rd and 4th Gear Modules."; GoldPrice = 2; CashPrice = 2000;
                Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.88\n3rd - 1.48\n4th - 1:1";
            }
            else if (Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 6)
            {
                PartName = "4 Speed Module"; PartDescription = "Add 4th Gear Module."; GoldPrice = 1; CashPrice = 1000;
                Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.88\n3rd - 1.48\n4th - 1:1";
            }
            else if (Memory.PartIndex == 7)
            {
                PartName = "4 Speed Module"; PartDescription = "Full Race Transmission with 4 Gears."; GoldPrice = 5; CashPrice = 7000; Part2Make = "Heavy Duty Full Race Transmission"; GearRatios = "Gear Ratios:\n\n1st - 2.52\n2nd - 1.88\n3rd - 1.48\n4th - 1:1";
            }
            else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
            {
                PartName = "5 Speed Module"; PartDescription = "Add 3rd, 4th and 5th Gear Modules."; GoldPrice = 3; CashPrice = 3000;
                Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.66\n2nd - 2.08\n3rd - 1.50\n4th - 1.22\n5th - 1:1";
            }
            else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 6)
            {
                PartName = "5 Speed Module"; PartDescription = "Add 4th and 5th Gear Modules."; GoldPrice = 2; CashPrice = 2000;
                Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.66\n2nd - 2.08\n3rd - 1.50\n4th - 1.22\n5th - 1:1";
            }
            else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 7)
            {
                PartName = "5 Speed Module"; PartDescription = "Add 5th Gear Module."; GoldPrice = 1; CashPrice = 1000;
                Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.66\n2nd - 2.08\n3rd - 1.50\n4th - 1.22\n5th - 1:1";
            }
            else if (Memory.PartIndex == 8)
            {
                PartName = "5 Speed Module"; PartDescription = "Full Race Transmission with 5 Gears."; GoldPrice = 6; CashPrice = 8000; Part2Make = "Heavy Duty Full Race Transmission"; GearRatios = "Gear Ratios:\n\n1st - 2.66\n2nd - 2.08\n3rd - 1.50\n4th - 1.22\n5th - 1:1";
            }
            else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 5)
            {
                PartName = "6 Speed Module"; PartDescription = "Add 3rd, 4th, 5th and 6th Gear Modules."; GoldPrice = 4; CashPrice = 4000; Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.74\n2nd - 2.12\n3rd - 1.73\n4th - 1.45\n5th - 1.27\n6th - 1:1";
            }
            else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 6)
            {
                PartName = "6 Speed Module"; PartDescription = "Add 4th, 5th and 6th Gear Modules."; GoldPrice = 3; CashPrice = 3000; Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.74\n2nd - 2.12\n3rd - 1.73\n4th - 1.45\n5th - 1.27\n6th - 1:1";
            }
            else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 7)
            {
                PartName = "6 Speed Module"; PartDescription = "Add 5th and 6th Gear Modules."; GoldPrice = 2; CashPrice = 2000; Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.74\n2nd - 2.12\n3rd - 1.73\n4th - 1.45\n5th - 1.27\n6th - 1:1";
            }
            else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) == 8)
            {
                PartName = "6 Speed Module"; PartDescription = "Add 6th Gear Module."; GoldPrice = 1; CashPrice = 1000; Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.74\n2nd - 2.12\n3rd - 1.73\n4th - 1.45\n5th - 1.27\n6th - 1:1";
            }
            else if (Memory.PartIndex == 9)
            {
                PartName = "6 Speed Module"; PartDescription = "Full Race Transmission with 6 Gears."; GoldPrice = 7; CashPrice = 9000; Part2Make = "Heavy Duty Full Race Transmission";
                GearRatios = "Gear Ratios:\n\n1st - 2.74\n2nd - 2.12\n3rd - 1.73\n4th - 1.45\n5th - 1.27\n6th - 1:1";
            }
            GUI.Label(new Rect(0.237f * Screen.width, 0.436f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), Part2Make, "TextBodyShadow");
            GUI.Label(new Rect(0.234f * Screen.width, 0.430f * Screen.height, 0.532f * Screen.width, 0.13f * Screen.height), Part2Make, "TextBody");

            if (Screen.width == 1024 || Screen.width == 2048)
            {
                GUI.Label(new Rect(0.012f * Screen.width, 0.155f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), GearRatios, "MainTitle");
            }
            else
            {
                GUI.Label(new Rect(0.012f * Screen.width, 0.18f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), GearRatios, "MainTitle");
            }

            bool Halt = false;
            GUI.Label(new Rect(0.788f * Screen.width, 0.365f * Screen.height, 0.2f * Screen.width, 0.05f * Screen.height), PartName, "PartsText");
            // Any inventory digit at least as high as the index counts as owning it, so digit 9
            // owns every index. Within this branch a higher installed digit can still mark the
            // selection as installed or offer Remove, depending on the index.
            if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) >= Memory.PartIndex && Memory.VehicleID.Substring(51, 1) != Memory.PartIndex.ToString("0"))
            {
                Halt = true;
                // Indices 1 to 3 show as installed when the installed digit is exactly one higher.
                // Indices 4 and 5 show as installed when it is 5 or more.
                if (Memory.PartIndex == 1 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) == 2)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Admin
                else if (Memory.PartIndex == 2 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) == 3)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Admin
                else if (Memory.PartIndex == 3 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) == 4)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Admin
                else if (Memory.PartIndex == 4 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 5)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Admin
                else if (Memory.PartIndex == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 5)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                } // Admin
                else if (Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 6)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    // For indices 6 to 9 with a higher one installed, Remove moves
                    // Memory.PartIndex down by one and writes the block of that lower index.
                    // Example: with 8 installed and 6 selected, Remove writes the block starting
                    // with "5" and selects 5, whatever higher index was there.
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                } // Admin
                else if (Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 7)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                } // Admin
                else if (Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 8)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                } // Admin
                else if (Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehicleID.Substring(51, 1)) >= 9)
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                } // Admin
                else
                {
                    GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Inventory", "PartsText");
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Install", "PartsButton"))
                    {
                        // A stall, 2 or 4, changes only offset 51 and leaves the gear slots as
                        // they were. A transmission replaces the whole 20-character block, which
                        // also resets the gear slots edited through DropTrigger. Installing from
                        // inventory leaves the stall slots at offsets 74-81 untouched, unlike the
                        // two purchase paths below.
                        if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(52, Memory.VehicleID.Length - 52);
                        }
                        else if (Memory.PartIndex == 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "13252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 3)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "33252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 6)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 7)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 8)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 9)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "96274212173145127100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                    }
                }
            } // Admin
            else if (Memory.GoldCash >= GoldPrice && Memory.VehicleID.Substring(51, 1) != Memory.PartIndex.ToString("0"))
            {
                // The gold purchase writes the same blocks as Install. Then, for index 2 or more,
                // it resets the four two-digit stall slots at offsets 74-81, using one
                // eight-character block for index 4 and up and another for 2 and 3. Index 1 leaves
                // those slots alone. The inventory string is not updated.
                GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    Memory.GoldCash -= GoldPrice;
                    if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(52, Memory.VehicleID.Length - 52);
                    }
                    else if (Memory.PartIndex == 1)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "13252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                    else if (Memory.PartIndex == 3)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "33252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                    else if (Memory.PartIndex == 5)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                    else if (Memory.PartIndex == 6)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                    else if (Memory.PartIndex == 7)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                    else if (Memory.PartIndex == 8)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                    else if (Memory.PartIndex == 9)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "96274212173145127100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                    if (Memory.PartIndex >= 4)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "50469880" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
                    }
                    else if (Memory.PartIndex >= 2)
                    {
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "30267060" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
                    }
                }
            } // Gold
            else if (Memory.VehicleID.Substring(51, 1) == Memory.PartIndex.ToString("0"))
            {
                Halt = true;
                GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "Owned", "PartsText");
                // When the installed digit equals the index, transmissions 6 to 9 offer Remove,
                // which drops to the block of the index below and moves the selection with it.
                // Modules therefore come off one per click, 9 to 8 to 7 to 6 to 5. Indices 1 to 5
                // show only a label, so there is no way to remove them here.
                if (Memory.PartIndex == 6)
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                }
                else if (Memory.PartIndex == 7)
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                }
                else if (Memory.PartIndex == 8)
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                }
                else if (Memory.PartIndex == 9)
                {
                    if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Remove", "PartsButton"))
                    {
                        Memory.PartIndex -= 1;
                        Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                    }
                }
                else
                {
                    GUI.Label(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
                }
            } // Installed
            else
            {
                GUI.Label(new Rect(0.807f * Screen.width, 0.42f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + GoldPrice + " Gold", "GoldLabel");
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.485f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Add Gold", "PartsButton"))
                {
                    Memory.GameScreen = "Gold";
                }
            } // No Gold

            if (Halt)
            {
                return;
            }

            GUI.Label(new Rect(0.807f * Screen.width, 0.563f * Screen.height, 0.16f * Screen.width, 0.075f * Screen.height), "$" + CashPrice + " Cash", "CashLabel");
            // Cash reaches one index past the inventory digit. Example: digit 3 opens indices 1 to
            // 4, and 5 to 9 show Locked unless installed.
            if (Convert.ToInt32(Memory.VehiclePartsInventory.Substring(51, 1)) + 1 >= Memory.PartIndex)
            {
                if (GUI.Button(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Purchase", "PartsButton"))
                {
                    if (Memory.ModCash >= CashPrice)
                    {
                        Memory.ModCash -= CashPrice;
                        // Same writes as the gold purchase. A stall changes offset 51, a
                        // transmission changes the 20-character block, and index 2 or more also
                        // resets the stall slots.
                        if (Memory.PartIndex == 2 || Memory.PartIndex == 4)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + Memory.PartIndex.ToString("0") + Memory.VehicleID.Substring(52, Memory.VehicleID.Length - 52);
                        }
                        else if (Memory.PartIndex == 1)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "13252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 3)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "33252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 5)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "53252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 6)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "63252152100100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 7)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "74252188148100100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 8)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "85266208150122100100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        else if (Memory.PartIndex == 9)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 51) + "96274212173145127100" + Memory.VehicleID.Substring(71, Memory.VehicleID.Length - 71);
                        }
                        if (Memory.PartIndex >= 4)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "50469880" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
                        }
                        else if (Memory.PartIndex >= 2)
                        {
                            Memory.VehicleID = Memory.VehicleID.Substring(0, 74) + "30267060" + Memory.VehicleID.Substring(82, Memory.VehicleID.Length - 82);
                        }
                    }
                    else if (Memory.GoldCash >= GoldPrice)
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Please Use Gold Coins For Purchase.";
                    }
                    else
                    {
                        MainMenu.PopUpText = "Not Enough Cash. Would You Like To Add Gold Coins?";
                    }
                }
            }
            else if (Memory.VehicleID.Substring(51, 1) != Memory.PartIndex.ToString("0"))
            {
                GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Locked", "PartsButton");
            }
            else
            {
                GUI.Label(new Rect(0.817f * Screen.width, 0.628f * Screen.height, 0.14f * Screen.width, 0.075f * Screen.height), "Installed", "PartsButton");
            }
        } // Trans
    } // OnGUI
} // ChassisMenu
