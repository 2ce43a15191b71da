/*
 * Runs an immediate-mode GUI panel, shown only while Memory.GameScreen is "ChassisTrans", in which
 * ten numeric chips from the static Modules table can be dragged from a five-by-two grid onto a
 * centred row of drop slots. Some drop slots are instead buttons that open a touch keyboard to
 * edit fixed-width digit fields inside the Memory.VehicleID string. Update picks the Modules table
 * and the number of drop slots from ChassisMenu.PartIndex, Memory.PartIndex and the digit at
 * position 51 of VehicleID. OnGUI then calls DrawDragDropIcons, which applies any finished
 * keyboard entry, draws the grid, the drop row with captions and the chip under the pointer, and
 * on a completed drop stores the chip and sends a DropTrigger message to the same GameObject.
 * Start must run first, since it scales the layout, fills the slots and loads the skin.
 */
using UnityEngine;
using System;
using System.Globalization;

public class DragDropSystem : MonoBehaviour {

	/// <summary>
	/// Records where the current drag began; dropItemInDrop writes into a drop slot only when this
	/// is DragBox, and each drag reset sets it back to None.
	/// </summary>
	public enum DragDropOrigin {
		DragBox,
		DropBox,
		None
	};

	//a class that contains the values we want to save during serialization.
	[Serializable ()]
	private class allTheData
	{
		/// <summary>
		/// Ten entries each, the same size as the component's own dragSlots and dropSlots arrays.
		/// </summary>
		public int[] dragSlots = new int[10];
		public int[] dropSlots = new int[10];
	}

	//this string is passed to the save and load functions.
	public string dragDropName = "My DragDrop";

	//used to toggle between the showing and hiding of the drag and drop panel
	public bool showDragDrop = true;
	
	//slot size of the drag box
	int dragRows = 5;
	/// <summary>
	/// Five rows by two columns gives ten drag slots; a slot's index y * dragCols + x indexes both
	/// dragSlots and Modules, so the product must not exceed the ten entries of those arrays.
	/// </summary>
	int dragCols = 2;

	//slot size of the drop box
	int dropRows = 1;
	int dropCols = 6;

	//these ints determine the size and position of the slots/boxes used GUIs system.
	int DragX = 73;
	/// <summary>
	/// Layout values here are given for a 1920 by 1080 screen; Start rescales each one to the real
	/// screen size.
	/// </summary>
	int DragY = 300;
	int DragPaddingX = 155;
	int DragPaddingY = 85;
	int DragSize = 125;
	
	/// <summary>
	/// DropX is recomputed for every drop slot drawn so the row stays centred for any
	/// DropItemsCount; this starting value only lasts until then.
	/// </summary>
	int DropX = 435;
	int DropY = 645;
	int DropPaddingX = 180;
	int DropSize = 150;
	int DraggingSize = 200;

	/// <summary>
	/// Number of drop slots drawn; Update recomputes it every frame to a value from 2 to 6, and the
	/// drop loop in DrawDragDropIcons runs this many times.
	/// </summary>
	int DropItemsCount = 3;
	
	//create the slots that contain the images which can be dragged and dropped
	int[] dragSlots = new int[10];
	/// <summary>
	/// Each drop slot holds the drag-slot id that was dropped into it, or -1 when empty.
	/// </summary>
	int[] dropSlots = new int[10];
	
	//This ints keep track of the id of the drag and drop slot that is being dragged.
	int draggedSlotIndex = -1;
	/// <summary>
	/// Both are -1 while nothing is dragged; draggedSlotIndex is the grid position, which also
	/// indexes Modules, and draggedIndex is the id stored in that drag slot.
	/// </summary>
	int draggedIndex = -1;

	// these rects are used for the mouseover/click area and position of the drag/drop boxes
	Rect totalRect = new Rect();
	Rect dragRect = new Rect();
	Rect dropRect = new Rect();
	
	///////////////////////////////Booleans:
	bool draggingItem;
	
	///////////////////////////////Texts:
	DragDropOrigin itemOrigin;

	/// <summary>
	/// Handle returned by TouchScreenKeyboard.Open; DrawDragDropIcons polls its done and
	/// wasCanceled flags on each GUI pass until an entry is finished.
	/// </summary>
	TouchScreenKeyboard keyboard;

	/// <summary>
	/// Loaded in Start and assigned to GUI.skin before each draw, so the named styles such as Chip,
	/// ChipOpen and TextShadow are looked up in it.
	/// </summary>
	GUISkin gSkin;

	/// <summary>
	/// Which VehicleID field the open keyboard edits: 0 for none, 1 to 6 for the three-digit fields
	/// starting at characters 53, 56, 59, 62, 65 and 68, and 7 to 10 for the two-digit fields at
	/// 74, 76, 80 and 78.
	/// </summary>
	int KeyboardInputField = 0;

	/// <summary>
	/// Static, so all instances share one table; Update swaps in a new ten-value array when a part
	/// index changes, and drag slot n shows and drops Modules[n].
	/// </summary>
	public static float[] Modules = {2000f,2200f,2400f,2600f,2800f,3000f,3200f,3400f,3600f,3800f};
	/// <summary>
	/// Both are set by dropItemInDrop before the DropTrigger message is sent, so a receiver can
	/// read where the chip landed and what value it carried.
	/// </summary>
	public int destinationSlot { get; set; }
	public float droppedItemValue { get; set; }
	/// <summary>
	/// Last part indices seen by Update, so Modules is rebuilt only when either one changes; both
	/// start at 0, so the first frame with a nonzero index triggers a rebuild.
	/// </summary>
	int PartIndexOld;
	int MemoryPartIndexOld;

	//--
	public int[] getDragSlots(){
		// Returns the component's own array rather than a copy, so changes made by a caller show
		// up in the grid.
		return dragSlots;
	}
	//--
	public int[] getDropSlots(){
		// Also the live array; entries are drag-slot ids or -1.
		return dropSlots;
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event, and the drag and drop
	/// logic reads Event.current, so all of it has to run inside this call.
	/// </summary>
	void OnGUI () {
		//draw the drag and drop system if it is toggled on.
		if(showDragDrop == true)
			if(Memory.GameScreen == "ChassisTrans"){
				GUI.skin = gSkin;
				DrawDragDropIcons();
			}
	}	
	
	/// <summary>
	/// Runs before the GUI each frame and derives the two inputs the panel draws from: the Modules
	/// table and DropItemsCount.
	/// </summary>
	void Update(){

		// The table is rebuilt only when a part index differs from the one cached on the last
		// rebuild.
		if(ChassisMenu.PartIndex != PartIndexOld || Memory.PartIndex != MemoryPartIndexOld){
			// When Memory.PartIndex is not 2 or 4, ChassisMenu.PartIndex 1 to 4 picks one of four
			// descending two-decimal tables; when it is 2 or 4, the same index picks a run of
			// thousands, for example 3 gives 6000 to 7800 in steps of 200. Any other
			// ChassisMenu.PartIndex keeps the current table.
			if(ChassisMenu.PartIndex == 1 && Memory.PartIndex != 2 && Memory.PartIndex != 4) Modules = new float[] {3.83f,3.55f,3.24f,2.91f,2.62f,2.34f,1.93f,1.58f,1.18f,1.00f};
			else if(ChassisMenu.PartIndex == 2 && Memory.PartIndex != 2 && Memory.PartIndex != 4) Modules = new float[] {3.92f,3.85f,3.76f,3.66f,3.58f,3.46f,3.34f,3.28f,3.15f,3.06f};
			else if(ChassisMenu.PartIndex == 3 && Memory.PartIndex != 2 && Memory.PartIndex != 4) Modules = new float[] {2.97f,2.86f,2.74f,2.62f,2.56f,2.43f,2.34f,2.20f,2.14f,2.07f};
			else if(ChassisMenu.PartIndex == 4 && Memory.PartIndex != 2 && Memory.PartIndex != 4) Modules = new float[] {1.91f,1.82f,1.76f,1.65f,1.52f,1.43f,1.33f,1.27f,1.18f,1.00f};
			
			else if(ChassisMenu.PartIndex == 1) Modules = new float[] {2000f,2200f,2400f,2600f,2800f,3000f,3200f,3400f,3600f,3800f};
			else if(ChassisMenu.PartIndex == 2) Modules = new float[] {4000f,4200f,4400f,4600f,4800f,5000f,5200f,5400f,5600f,5800f};
			else if(ChassisMenu.PartIndex == 3) Modules = new float[] {6000f,6200f,6400f,6600f,6800f,7000f,7200f,7400f,7600f,7800f};
			else if(ChassisMenu.PartIndex == 4) Modules = new float[] {8000f,8200f,8400f,8600f,8800f,9000f,9200f,9400f,9600f,9800f};
			
			// The cache is updated even when no branch matched, so an unmatched index does not
			// re-run the chain every frame.
			PartIndexOld = ChassisMenu.PartIndex;
			MemoryPartIndexOld = Memory.PartIndex;
		}

		     // Parts 1 and 3 get three slots and parts 2 and 4 get four. For parts 5 to 9 the
		     // count is the larger of the part index and the digit at VehicleID position 51, minus
		     // three: part 6 with digit 8 gives 5, and part 6 with digit 4 falls to the plain
		     // part-6 case and gives 3. Any other part gives 2. The digit is read only for parts 5
		     // to 9, where it must be a decimal digit or Convert.ToInt32 throws.
		     if(Memory.PartIndex == 1 || Memory.PartIndex == 3) 							DropItemsCount = 3;
		else if(Memory.PartIndex == 2 || Memory.PartIndex == 4) 							DropItemsCount = 4;
		
		else if(Memory.PartIndex == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 5) DropItemsCount = 2;
		else if(Memory.PartIndex == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 6) DropItemsCount = 3;
		else if(Memory.PartIndex == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 7) DropItemsCount = 4;
		else if(Memory.PartIndex == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 8) DropItemsCount = 5;
		else if(Memory.PartIndex == 5 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 9) DropItemsCount = 6;

		else if(Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 6) DropItemsCount = 3;
		else if(Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 7) DropItemsCount = 4;
		else if(Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 8) DropItemsCount = 5;
		else if(Memory.PartIndex == 6 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 9) DropItemsCount = 6;

		else if(Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 7) DropItemsCount = 4;
		else if(Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 8) DropItemsCount = 5;
		else if(Memory.PartIndex == 7 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 9) DropItemsCount = 6;

		else if(Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 8) DropItemsCount = 5;
		else if(Memory.PartIndex == 8 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 9) DropItemsCount = 6;

		else if(Memory.PartIndex == 9 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) == 9) DropItemsCount = 6;

		else if(Memory.PartIndex == 5) DropItemsCount = 2;
		else if(Memory.PartIndex == 6) DropItemsCount = 3;
		else if(Memory.PartIndex == 7) DropItemsCount = 4;
		else if(Memory.PartIndex == 8) DropItemsCount = 5;
		else if(Memory.PartIndex == 9) DropItemsCount = 6;

		else DropItemsCount = 2;
		
		
	}//update


	/// <summary>
	/// Called from the drop loop when the pointer is released over drop slot index. The index is
	/// recorded in every case, but the slot contents, the value and the message change only for
	/// drags that began in the grid.
	/// </summary>
	void dropItemInDrop(int index) {
		
		destinationSlot = index;	//this remembers to where the item was dropped
		
		if(itemOrigin == DragDropOrigin.DragBox)
		{
			//make the drop slot contain the image that was dragged into it and call the trigger
			dropSlots[index] = draggedIndex;

			// The value comes from the grid position, not the stored id; after initializeDrag
			// these agree because drag slot n holds id n.
			droppedItemValue = Modules[draggedSlotIndex];

			// SendMessage calls a method named DropTrigger on each component of this GameObject,
			// passing this component so the receiver can read destinationSlot and
			// droppedItemValue.
			gameObject.SendMessage("DropTrigger", this);
		}
	}




	/// <summary>
	/// Draws the whole panel for the current GUI event and handles its input. Finished keyboard
	/// entries are written first so the buttons below show the new digits, the grid is drawn before
	/// the drop row, and the dragged chip is drawn last so it sits on top.
	/// </summary>
	void DrawDragDropIcons () {
		float parsedKeyboardValue = 0f;
		// A finished, uncancelled entry that does not parse, or parses to NaN, is dropped by
		// clearing the field. The same test fills parsedKeyboardValue, using a dot as decimal
		// point and allowing thousands commas, and the branches below read it only under the same
		// done and not-cancelled condition, so they never see the initial 0.
		if(KeyboardInputField != 0 && keyboard != null && keyboard.done && !keyboard.wasCanceled && (!float.TryParse(keyboard.text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out parsedKeyboardValue) || float.IsNaN(parsedKeyboardValue)))
			KeyboardInputField = 0;
		
		if(KeyboardInputField == 1){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				// Fields 1 to 6 are stored as three digits of hundredths clamped to 50..350:
				// typing 2.9 gives 290, written as "290" and shown as 2.90; typing 4 gives 400,
				// clamped to "350"; typing 0.2 becomes "050".
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue*100,0.50f*100,3.50f*100);
				// Replaces exactly characters 53 to 55 and keeps the rest, so the string's length
				// is unchanged; fields 2 to 6 do the same at 56, 59, 62, 65 and 68.
				Memory.VehicleID = Memory.VehicleID.Substring(0,53) + TextFieldMath.ToString("000") + Memory.VehicleID.Substring(56,Memory.VehicleID.Length - 56);
				// Clearing the field ends the edit, so the entry is applied once even though the
				// keyboard stays done on later passes.
				KeyboardInputField = 0;
			}
		}

		else if(KeyboardInputField == 2){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue*100,0.50f*100,3.50f*100);
				Memory.VehicleID = Memory.VehicleID.Substring(0,56) + TextFieldMath.ToString("000") + Memory.VehicleID.Substring(59,Memory.VehicleID.Length - 59);
				KeyboardInputField = 0;
			}
		}

		else if(KeyboardInputField == 3){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue*100,0.50f*100,3.50f*100);
				Memory.VehicleID = Memory.VehicleID.Substring(0,59) + TextFieldMath.ToString("000") + Memory.VehicleID.Substring(62,Memory.VehicleID.Length - 62);
				KeyboardInputField = 0;
			}
		}

		else if(KeyboardInputField == 4){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue*100,0.50f*100,3.50f*100);
				Memory.VehicleID = Memory.VehicleID.Substring(0,62) + TextFieldMath.ToString("000") + Memory.VehicleID.Substring(65,Memory.VehicleID.Length - 65);
				KeyboardInputField = 0;
			}
		}

		else if(KeyboardInputField == 5){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue*100,0.50f*100,3.50f*100);
				Memory.VehicleID = Memory.VehicleID.Substring(0,65) + TextFieldMath.ToString("000") + Memory.VehicleID.Substring(68,Memory.VehicleID.Length - 68);
				KeyboardInputField = 0;
			}
		}

		else if(KeyboardInputField == 6){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue*100,0.50f*100,3.50f*100);
				Memory.VehicleID = Memory.VehicleID.Substring(0,68) + TextFieldMath.ToString("000") + Memory.VehicleID.Substring(71,Memory.VehicleID.Length - 71);
				KeyboardInputField = 0;
			}
		}

		
		else if(KeyboardInputField == 7){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				// Fields 7 to 10 take a whole number and keep it in hundreds as two digits: typing
				// 4500 gives 45, shown as 4500. The upper clamp is 98 for all, and the floor here
				// is 10, so 900 becomes 1000 and 12345 becomes 9800.
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue/100,1.00f*10,1.00f*98);
				// Field 7 covers characters 74 and 75 and belongs to the Stall button; field 8 at
				// 76 is Launch, field 9 at 80 is Shift and field 10 at 78 is Limit.
				Memory.VehicleID = Memory.VehicleID.Substring(0,74) + TextFieldMath.ToString("00") + Memory.VehicleID.Substring(76,Memory.VehicleID.Length - 76);
				KeyboardInputField = 0;
			}
		}

		
		else if(KeyboardInputField == 8){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue/100,1.00f*10,1.00f*98);
				Memory.VehicleID = Memory.VehicleID.Substring(0,76) + TextFieldMath.ToString("00") + Memory.VehicleID.Substring(78,Memory.VehicleID.Length - 78);
				KeyboardInputField = 0;
			}
		}

		
		else if(KeyboardInputField == 9){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				// Field 9 has a floor of 20, so it never holds less than 2000.
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue/100,1.00f*20,1.00f*98);
				Memory.VehicleID = Memory.VehicleID.Substring(0,80) + TextFieldMath.ToString("00") + Memory.VehicleID.Substring(82,Memory.VehicleID.Length - 82);
				KeyboardInputField = 0;
			}
		}

		
		else if(KeyboardInputField == 10){
			if (keyboard != null && keyboard.done && !keyboard.wasCanceled) {
				// Field 10 has a floor of 30, so it never holds less than 3000.
				float TextFieldMath = Mathf.Clamp(parsedKeyboardValue/100,1.00f*30,1.00f*98);
				Memory.VehicleID = Memory.VehicleID.Substring(0,78) + TextFieldMath.ToString("00") + Memory.VehicleID.Substring(80,Memory.VehicleID.Length - 80);
				KeyboardInputField = 0;
			}
		}

		// A fresh local rect, reused and fully re-set for each slot and for the dragged chip; it
		// shadows the field of the same name, which this method leaves untouched.
		Rect totalRect = new Rect ();
		float dragImageSizeOffset = totalRect.width / 2f;
		
		//first draw the boxes that hold the items that can be draged. do this first so they are behind the dragging images when one is active.
		for(int y = 0; y < dragRows; y++)
		{
			for(int x = 0; x < dragCols; x++)
			{
				//create abox rect used to hold the image of the dragged item that fits a box.
				totalRect.x = DragX + (x * DragPaddingX);
				// At 1920 by 1080, column 1 of row 2 sits at x 73 + 155 = 228 and y 300 + 2 * 85 =
				// 470.
				totalRect.y = DragY + (y * DragPaddingY);
				totalRect.width = DragSize;
				totalRect.height = DragSize;
				saveSong(dragDropName);
				// A drag starts only on a left-button MouseDrag inside a non-empty slot while no
				// drag is active, so a plain click does nothing and a second chip cannot be picked
				// up mid-drag.
				if(totalRect.Contains(Event.current.mousePosition) && dragSlots[y * dragCols + x] != -1 && Event.current.isMouse && Event.current.button == 0 && Event.current.type == EventType.MouseDrag && draggingItem == false)
				{
					//start dragging an item that is in the drag box
					draggingItem = true;
					// For row 2, column 1 the grid index is 2 * 2 + 1 = 5, so the chip carries
					// Modules[5].
					draggedSlotIndex = y * dragCols + x;
					draggedIndex = dragSlots[draggedSlotIndex];
					itemOrigin = DragDropOrigin.DragBox;
				}

				// Parts 2 and 4 use the whole-number tables and show no decimals; other parts show
				// two.
				if(Memory.PartIndex != 2 && Memory.PartIndex != 4){
					GUI.Label(totalRect, Modules[y * dragCols + x].ToString("0.00"),"Chip");
				}else{
					GUI.Label(totalRect, Modules[y * dragCols + x].ToString("0"),"Chip");
				}
			}
		}

		//draw the drop box that contains the items that can be dropped in them
		for(int i = 0; i < DropItemsCount; i++){
			// Centres the row: at a 1920 width with three slots, padding 180 and size 150, DropX
			// is 960 - 180 - 75 = 705, so slots start at 705, 885 and 1065 and the middle one is
			// centred on 960. The arithmetic is integer, so halves are truncated.
			DropX = (Screen.width / 2) - ((DropItemsCount-1 )* DropPaddingX / 2) - DropSize / 2;
			totalRect.x = DropX + (i * DropPaddingX);
			totalRect.y = DropY;
			totalRect.width = DropSize;
			totalRect.height = DropSize;
			
			// A release inside this slot while dragging completes the drop; clearing the drag
			// state here keeps the catch-all MouseUp reset at the end from firing again for it.
			if(totalRect.Contains(Event.current.mousePosition) && Event.current.isMouse && Event.current.type == EventType.MouseUp && draggingItem == true)
			{
				dropItemInDrop(i);	//stop dragging and drop the image
				saveSong(dragDropName);
				draggingItem = false;
				draggedSlotIndex = -1;
				draggedIndex = -1;
				itemOrigin = DragDropOrigin.None;
			}

			// This slot's rect is already placed, so the padding chosen here applies from the next
			// slot onward: 250 at a 1920 width for parts 2 and 4, 180 otherwise.
			if(Memory.PartIndex == 2 || Memory.PartIndex == 4){
				DropPaddingX = 250 * Screen.width/1920;
			}else{
				DropPaddingX = 180 * Screen.width/1920;
			}
			// Editable buttons appear when the part index is at most the digit at VehicleID
			// position 51, except for parts 2 and 4; each shows a three-digit field as d.dd, so
			// characters "252" show 2.52. This test converts the digit for every part, so that
			// character must be a decimal digit whenever the panel draws.
			if(Memory.PartIndex <= Convert.ToInt32(Memory.VehicleID.Substring(51,1)) && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				if(i == 0){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(53,1) + "." + Memory.VehicleID.Substring(54,2), "Chip")){
						// Opens the touch keyboard prefilled with the shown value and records
						// which field it edits; the value is written back at the top of a later
						// pass once the keyboard reports done.
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(53,1) + "." + Memory.VehicleID.Substring(54,2), TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 1;
					}
				}else if(i == 1){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(56,1) + "." + Memory.VehicleID.Substring(57,2), "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(56,1) + "." + Memory.VehicleID.Substring(57,2), TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 2;
					}
				}else if(i == 2){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(59,1) + "." + Memory.VehicleID.Substring(60,2), "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(59,1) + "." + Memory.VehicleID.Substring(60,2), TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 3;
					}
				}else if(i == 3){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(62,1) + "." + Memory.VehicleID.Substring(63,2), "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(62,1) + "." + Memory.VehicleID.Substring(63,2), TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 4;
					}
				}else if(i == 4){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(65,1) + "." + Memory.VehicleID.Substring(66,2), "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(65,1) + "." + Memory.VehicleID.Substring(66,2), TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 5;
					}
				}else if(i == 5){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(68,1) + "." + Memory.VehicleID.Substring(69,2), "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(68,1) + "." + Memory.VehicleID.Substring(69,2), TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 6;
					}
				}
			}else if(Memory.PartIndex <= 4 && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     // Other parts up to 4 besides 2 and 4 show these three fixed values in the
				     // ChipOpen style.
				     if(i == 0) GUI.Label(totalRect, "2.52" ,"ChipOpen");
				else if(i == 1) GUI.Label(totalRect, "1.52" ,"ChipOpen");
				else if(i == 2) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 5 && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				    if(i == 0) GUI.Label(totalRect, "1.82" ,"ChipOpen");
				else if(i == 1) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 6 && Memory.VehicleID.Substring(51,1) == "5" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     // For parts 6 to 9 the branch chosen by the digit at position 51 sets how
				     // many leading slots use the Chip style, the rest using ChipOpen; any other
				     // digit below the part index falls to the all-ChipOpen branch that follows.
				     if(i == 0) GUI.Label(totalRect, "2.52" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "1.52" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 6 && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.52" ,"ChipOpen");
				else if(i == 1) GUI.Label(totalRect, "1.52" ,"ChipOpen");
				else if(i == 2) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 7 && Memory.VehicleID.Substring(51,1) == "5" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.52" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "1.88" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.48" ,"ChipOpen");
				else if(i == 3) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 7 && Memory.VehicleID.Substring(51,1) == "6" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.52" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "1.88" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.48" ,"Chip");
				else if(i == 3) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 7 && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.52" ,"ChipOpen");
				else if(i == 1) GUI.Label(totalRect, "1.88" ,"ChipOpen");
				else if(i == 2) GUI.Label(totalRect, "1.48" ,"ChipOpen");
				else if(i == 3) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 8 && Memory.VehicleID.Substring(51,1) == "5" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.66" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "2.08" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.50" ,"ChipOpen");
				else if(i == 3) GUI.Label(totalRect, "1.22" ,"ChipOpen");
				else if(i == 4) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 8 && Memory.VehicleID.Substring(51,1) == "6" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.66" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "2.08" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.50" ,"Chip");
				else if(i == 3) GUI.Label(totalRect, "1.22" ,"ChipOpen");
				else if(i == 4) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 8 && Memory.VehicleID.Substring(51,1) == "7" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.66" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "2.08" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.50" ,"Chip");
				else if(i == 3) GUI.Label(totalRect, "1.22" ,"Chip");
				else if(i == 4) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 8 && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.66" ,"ChipOpen");
				else if(i == 1) GUI.Label(totalRect, "2.08" ,"ChipOpen");
				else if(i == 2) GUI.Label(totalRect, "1.50" ,"ChipOpen");
				else if(i == 3) GUI.Label(totalRect, "1.22" ,"ChipOpen");
				else if(i == 4) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 9 && Memory.VehicleID.Substring(51,1) == "5" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.74" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "2.12" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.73" ,"Chip");
				else if(i == 3) GUI.Label(totalRect, "1.45" ,"ChipOpen");
				else if(i == 4) GUI.Label(totalRect, "1.27" ,"ChipOpen");
				else if(i == 5) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 9 && Memory.VehicleID.Substring(51,1) == "6" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.74" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "2.12" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.73" ,"Chip");
				else if(i == 3) GUI.Label(totalRect, "1.45" ,"ChipOpen");
				else if(i == 4) GUI.Label(totalRect, "1.27" ,"ChipOpen");
				else if(i == 5) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 9 && Memory.VehicleID.Substring(51,1) == "7" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.74" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "2.12" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.73" ,"Chip");
				else if(i == 3) GUI.Label(totalRect, "1.45" ,"Chip");
				else if(i == 4) GUI.Label(totalRect, "1.27" ,"ChipOpen");
				else if(i == 5) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 9 && Memory.VehicleID.Substring(51,1) == "8" && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.74" ,"Chip");
				else if(i == 1) GUI.Label(totalRect, "2.12" ,"Chip");
				else if(i == 2) GUI.Label(totalRect, "1.73" ,"Chip");
				else if(i == 3) GUI.Label(totalRect, "1.45" ,"Chip");
				else if(i == 4) GUI.Label(totalRect, "1.27" ,"Chip");
				else if(i == 5) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 9 && Memory.PartIndex != 2 && Memory.PartIndex != 4){
				     if(i == 0) GUI.Label(totalRect, "2.74" ,"ChipOpen");
				else if(i == 1) GUI.Label(totalRect, "2.12" ,"ChipOpen");
				else if(i == 2) GUI.Label(totalRect, "1.73" ,"ChipOpen");
				else if(i == 3) GUI.Label(totalRect, "1.45" ,"ChipOpen");
				else if(i == 4) GUI.Label(totalRect, "1.27" ,"ChipOpen");
				else if(i == 5) GUI.Label(totalRect, "1.00" ,"ChipOpen");
			}else if(Memory.PartIndex == 2 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) > 1){
				// Parts 2 and 4 get four editable buttons once the digit at position 51 exceeds 1
				// or 3 respectively; each shows a two-digit field followed by 00, so characters
				// "45" show 4500, and the slots open fields 8, 7, 9 and 10 in order.
				if(i == 0){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(76,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(76,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 8;
					}
				}else if(i == 1){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(74,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(74,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 7;
					}
				}else if(i == 2){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(80,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(80,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 9;
					}
				}else if(i == 3){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(78,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(78,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 10;
					}
				}
			}else if(Memory.PartIndex == 4 && Convert.ToInt32(Memory.VehicleID.Substring(51,1)) > 3){
				if(i == 0){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(76,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(76,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 8;
					}
				}else if(i == 1){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(74,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(74,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 7;
					}
				}else if(i == 2){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(80,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(80,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 9;
					}
				}else if(i == 3){
					if(GUI.Button(totalRect, Memory.VehicleID.Substring(78,2) + "00", "Chip")){
						keyboard = TouchScreenKeyboard.Open(Memory.VehicleID.Substring(78,2) + "00", TouchScreenKeyboardType.NumbersAndPunctuation, false);
						KeyboardInputField = 10;
					}
				}
			}else{
				    // Parts 2 and 4 below their digit threshold, and part indices matched by no
				    // branch above, show the same fields read-only.
				    if(i == 0) GUI.Label(totalRect, Memory.VehicleID.Substring(76,2) + "00" ,"ChipOpen");
				else if(i == 1) GUI.Label(totalRect, Memory.VehicleID.Substring(74,2) + "00" ,"ChipOpen");
				else if(i == 2) GUI.Label(totalRect, Memory.VehicleID.Substring(80,2) + "00" ,"ChipOpen");
				else if(i == 3) GUI.Label(totalRect, Memory.VehicleID.Substring(78,2) + "00" ,"ChipOpen");
			}


			// Each slot gets a caption lifted 70 reference pixels above it: 1st to 6th for ratio
			// parts, Launch, Stall, Shift and Limit for parts 2 and 4. The shadow copy is drawn
			// first, offset by 0.3% of the width and 0.6% of the height, about 5.8 by 6.5 pixels
			// at 1920 by 1080, and the main text is drawn over it.
			if(Memory.PartIndex != 2 && Memory.PartIndex != 4){
				
				totalRect.x += 0.003f * Screen.width;
				totalRect.y += 0.006f * Screen.height;
				// Integer arithmetic: the lift is 70 at a 1080 height and 46 at 720.
				totalRect.y -= 70 * Screen.height/1080;
				if(i == 0)      GUI.Label(totalRect, "1st","TextShadow");
				else if(i == 1) GUI.Label(totalRect, "2nd","TextShadow");
				else if(i == 2) GUI.Label(totalRect, "3rd","TextShadow");
				else if(i == 3) GUI.Label(totalRect, "4th","TextShadow");
				else if(i == 4) GUI.Label(totalRect, "5th","TextShadow");
				else if(i == 5) GUI.Label(totalRect, "6th","TextShadow");

				// Only the shadow offset is removed, so the main caption keeps the lift; the rect
				// is rebuilt at the next iteration, so these shifts never accumulate.
				totalRect.x -= 0.003f * Screen.width;
				totalRect.y -= 0.006f * Screen.height;
				if(i == 0)      GUI.Label(totalRect, "1st","Text");
				else if(i == 1) GUI.Label(totalRect, "2nd","Text");
				else if(i == 2) GUI.Label(totalRect, "3rd","Text");
				else if(i == 3) GUI.Label(totalRect, "4th","Text");
				else if(i == 4) GUI.Label(totalRect, "5th","Text");
				else if(i == 5) GUI.Label(totalRect, "6th","Text");
				
			}else{

				totalRect.x += 0.003f * Screen.width;
				totalRect.y += 0.006f * Screen.height;
				totalRect.y -= 70 * Screen.height/1080;
				if(i == 0) 	  GUI.Label(totalRect, "Launch","TextShadowSmall");
				else if(i == 1) GUI.Label(totalRect, "Stall","TextShadowSmall");
				else if(i == 2) GUI.Label(totalRect, "Shift","TextShadowSmall");
				else if(i == 3) GUI.Label(totalRect, "Limit","TextShadowSmall");

				totalRect.x -= 0.003f * Screen.width;
				totalRect.y -= 0.006f * Screen.height;
				if(i == 0) 	    GUI.Label(totalRect, "Launch","TextSmall");
				else if(i == 1) GUI.Label(totalRect, "Stall","TextSmall");
				else if(i == 2) GUI.Label(totalRect, "Shift","TextSmall");
				else if(i == 3) GUI.Label(totalRect, "Limit","TextSmall");

			}

		}
		
		
		
		//if the drag box is currently being used drag the image over the users mouse position
		if(draggingItem == true)
		{
			// The dragged chip is a larger rect centred on the pointer; at a 1920 width
			// DraggingSize is 200, so its corner sits 100 pixels up and left of the pointer.
			totalRect.width = DraggingSize;
			totalRect.height = DraggingSize;
			totalRect.x = Event.current.mousePosition.x - DraggingSize / 2;
			totalRect.y = Event.current.mousePosition.y - DraggingSize / 2;

			if(Memory.PartIndex != 2 && Memory.PartIndex != 4){
				GUI.Label(totalRect, Modules[draggedSlotIndex].ToString("0.00"),"ChipDrag");
			}else{
				GUI.Label(totalRect, Modules[draggedSlotIndex].ToString("0"),"ChipDrag");
			}
		}

		//if the mouse is raised cancel any drag and drop attempt.
		if(Event.current.isMouse && Event.current.type == EventType.MouseUp && draggingItem == true)
		{
			// Reached only when the release missed every drop slot, since a completed drop already
			// cleared draggingItem; dragSlots is never changed by a drag, so nothing needs
			// restoring.
			draggingItem = false;
			draggedSlotIndex = -1;
			draggedIndex = -1;
			itemOrigin = DragDropOrigin.None;
		}

	}

	/// <summary>
	/// Fills drag slot n with id n and empties every drop slot. It loops over Modules.Length, so
	/// the table must have no more than the ten entries of the slot arrays.
	/// </summary>
	public void initializeDrag(){
		for(int i = 0; i < Modules.Length; i++)
		{
			//these populate the modules in the bank with their numbers 
			     if(i < 10) dragSlots[i] =  i;
			else			dragSlots[i] = -1;


			//Set all of the drop slots to empty
			dropSlots[i] = -1;
		}
	}




	/// <summary>
	/// Must run before the first OnGUI: it sizes the layout, fills the slots and loads the skin.
	/// </summary>
	void Start () {
		
		// Each reference value is scaled by screen width or height with integer division; at 1280
		// by 720, DragX becomes 48 and DragY 200.
		DragX = 73 * Screen.width/1920;
		DragY = 300 * Screen.height/1080;
		DragPaddingX = 155 * Screen.width/1920;
		DragPaddingY = 85 * Screen.height/1080;
		DragSize = 125 * Screen.width/1920;
		DropX = 435 * Screen.width/1920;
		DropY = 645 * Screen.height/1080;
		DropPaddingX = 180 * Screen.width/1920;
		// DropSize, DragSize and DraggingSize scale with width only, so slots stay square but do
		// not follow the height.
		DropSize = 150 * Screen.width/1920;
		DraggingSize = 200 * Screen.width/1920;

		// initializeDrag runs before loadSong so the defaults loadSong writes are not cleared back
		// to -1.
		initializeDrag();
		loadSong(dragDropName);

		// The skin name ends with Memory.ScreenWidth; the as cast leaves gSkin null if the asset
		// is missing or not a GUISkin.
		gSkin = Resources.Load("GUI_Chips"+Memory.ScreenWidth) as GUISkin;

	}//start


	public void saveSong (string name) {
	}

	/// <summary>
	/// Writes fixed drag-slot ids into the first six drop slots; slots 6 to 9 keep the -1 set by
	/// initializeDrag, since Start calls this second.
	/// </summary>
	public void loadSong (string name) {
		//here we are setting a default for the drop box
		dropSlots [0] = 1;
		dropSlots [1] = 7;
		dropSlots [2] = 1;
		dropSlots [3] = 1;
		dropSlots [4] = 3;
		dropSlots [5] = 1;
	}

	
}//main class
