/*
 * Paints a car model from a fixed-width customization string and keeps that string in step with
 * edits made to shared static values. Start and Paint pick which string and vehicle ID to use from
 * Memory: the player's or the competitor's, chosen by level name, lane and the sign of the
 * object's x position. Paint parses the string into the static fields and loads lettering, rust or
 * blank textures for six texture slots. It then pushes colors, textures, offsets and scales onto
 * child renderers according to their tag. Update repaints when RepaintCar is set or when any
 * static differs from its Old copy; outside the three named levels it first re-encodes the statics
 * into Memory.PaintID. The Old copies must be refreshed after Paint, because Paint loads a slot
 * texture only when its index differs from its Old value.
 */
using UnityEngine;

public class PaintCar : Photon.MonoBehaviour {

	/// <summary>
	/// Found by name in Start. Paint gives Paint-tagged renderers shaderDoor when Lettering2 is
	/// above 36 and shaderBody otherwise. Shader.Find returns null if no shader has that name.
	/// </summary>
	Shader shaderDoor;
	Shader shaderBody;

	/// <summary>
	/// Instance copies of the values last painted, which Update compares with the static fields to
	/// detect an edit. Each starts equal to its static's default. Start does not refresh them, so
	/// the first Update after a parsed PaintID sees a change whenever a parsed value differs from
	/// its default. Paint also uses the index copies to decide whether a slot texture must be
	/// reloaded.
	/// </summary>
	float ColorRedOld = 0.2f;
	float ColorGreenOld = 0.3f;
	float ColorBlueOld = 0.4f;
	/// <summary>
	/// Static, so one set of values is shared by every PaintCar instance. Each Paint call
	/// overwrites them from its own PaintID, so with two cars the values reflect whichever car
	/// painted last.
	/// </summary>
	public static float ColorRed = 0.2f;
	public static float ColorGreen = 0.3f;
	public static float ColorBlue = 0.4f;

	/// <summary>
	/// Static request to re-read PaintID and repaint. The first instance whose Update clears it
	/// ends the request for all instances.
	/// </summary>
	public static bool RepaintCar;

	/// <summary>
	/// Texture index for the first lettering slot, two digits in PaintID. 0 loads the blank
	/// Lettering0 texture and 99 loads Rust01. Any other value n loads Lettering0 followed by n
	/// below 10, or Lettering followed by n from 10 up; for example 7 gives Lettering07 and 12
	/// gives Lettering12.
	/// </summary>
	public static int Lettering1;
	int Lettering1Old;
	/// <summary>
	/// Color components in the 0 to 1 range, held in PaintID as thousandths, so the four characters
	/// 0250 parse to 0.25.
	/// </summary>
	public static float Lettering1Red = 0.5f;
	public static float Lettering1Green = 0.5f;
	public static float Lettering1Blue = 0.5f;
	float Lettering1RedOld = 0.5f;
	float Lettering1GreenOld = 0.5f;
	float Lettering1BlueOld = 0.5f;
	/// <summary>
	/// ScaleX and ScaleY are stored in PaintID as three-digit hundredths, so 150 means 1.5.
	/// PositionX and PositionY are stored as raw four-digit integers and are divided by 1000 only
	/// when Paint turns them into texture offsets.
	/// </summary>
	public static float Lettering1ScaleX = 1f;
	float Lettering1ScaleXOld = 1f;
	public static float Lettering1PositionX;
	float Lettering1PositionXOld;
	public static float Lettering1ScaleY = 1f;
	float Lettering1ScaleYOld = 1f;
	public static float Lettering1PositionY;
	float Lettering1PositionYOld;

	/// <summary>
	/// Second lettering slot, laid out like the first. Its index also steers rendering: above 36,
	/// Paint-tagged renderers get shaderDoor, and Scoop and Wing renderers keep whatever
	/// _Lettering2 texture they already had.
	/// </summary>
	public static int Lettering2;
	int Lettering2Old;
	public static float Lettering2Red = 0.5f;
	public static float Lettering2Green = 0.5f;
	public static float Lettering2Blue = 0.5f;
	float Lettering2RedOld = 0.5f;
	float Lettering2GreenOld = 0.5f;
	float Lettering2BlueOld = 0.5f;
	public static float Lettering2ScaleX = 1f;
	float Lettering2ScaleXOld = 1f;
	public static float Lettering2PositionX;
	float Lettering2PositionXOld;
	public static float Lettering2ScaleY = 1f;
	float Lettering2ScaleYOld = 1f;
	public static float Lettering2PositionY;
	float Lettering2PositionYOld;

	/// <summary>
	/// Loaded textures persist between Paint calls. A slot is reloaded only when its index is 0 or
	/// differs from its Old copy, so an unchanged nonzero index keeps the texture already held.
	/// </summary>
	Texture2D Lettering1Texture;
	Texture2D Lettering2Texture;

	/// <summary>
	/// Scoop slots use the same layout as the lettering slots but are drawn on Scoop-tagged
	/// renderers. When either lettering index is 99, their texture is Rust01 whatever the scoop
	/// index is.
	/// </summary>
	public static int Scoop1;
	int Scoop1Old;
	public static float Scoop1Red = 0.5f;
	public static float Scoop1Green = 0.5f;
	public static float Scoop1Blue = 0.5f;
	float Scoop1RedOld = 0.5f;
	float Scoop1GreenOld = 0.5f;
	float Scoop1BlueOld = 0.5f;
	public static float Scoop1ScaleX = 1f;
	float Scoop1ScaleXOld = 1f;
	public static float Scoop1PositionX;
	float Scoop1PositionXOld;
	public static float Scoop1ScaleY = 1f;
	float Scoop1ScaleYOld = 1f;
	public static float Scoop1PositionY;
	float Scoop1PositionYOld;

	public static int Scoop2;
	int Scoop2Old;
	public static float Scoop2Red = 0.5f;
	public static float Scoop2Green = 0.5f;
	public static float Scoop2Blue = 0.5f;
	float Scoop2RedOld = 0.5f;
	float Scoop2GreenOld = 0.5f;
	float Scoop2BlueOld = 0.5f;
	public static float Scoop2ScaleX = 1f;
	float Scoop2ScaleXOld = 1f;
	public static float Scoop2PositionX;
	float Scoop2PositionXOld;
	public static float Scoop2ScaleY = 1f;
	float Scoop2ScaleYOld = 1f;
	public static float Scoop2PositionY;
	float Scoop2PositionYOld;
	
	Texture2D Scoop1Texture;
	Texture2D Scoop2Texture;

	/// <summary>
	/// Wing slots, same layout, drawn on Wing-tagged renderers. Unlike the other slots they have no
	/// rust case, so an index of 99 loads Lettering99.
	/// </summary>
	public static int Wing1;
	int Wing1Old;
	public static float Wing1Red = 0.5f;
	public static float Wing1Green = 0.5f;
	public static float Wing1Blue = 0.5f;
	float Wing1RedOld = 0.5f;
	float Wing1GreenOld = 0.5f;
	float Wing1BlueOld = 0.5f;
	public static float Wing1ScaleX = 1f;
	float Wing1ScaleXOld = 1f;
	public static float Wing1PositionX;
	float Wing1PositionXOld;
	public static float Wing1ScaleY = 1f;
	float Wing1ScaleYOld = 1f;
	public static float Wing1PositionY;
	float Wing1PositionYOld;
	
	public static int Wing2;
	int Wing2Old;
	public static float Wing2Red = 0.5f;
	public static float Wing2Green = 0.5f;
	public static float Wing2Blue = 0.5f;
	float Wing2RedOld = 0.5f;
	float Wing2GreenOld = 0.5f;
	float Wing2BlueOld = 0.5f;
	public static float Wing2ScaleX = 1f;
	float Wing2ScaleXOld = 1f;
	public static float Wing2PositionX;
	float Wing2PositionXOld;
	public static float Wing2ScaleY = 1f;
	float Wing2ScaleYOld = 1f;
	public static float Wing2PositionY;
	float Wing2PositionYOld;
	
	Texture2D Wing1Texture;
	Texture2D Wing2Texture;
	
	/// <summary>
	/// Single digit at character index 180 of PaintID that chooses the colors of Murdered-tagged
	/// renderers. TrimOptionOld is public static, unlike the other Old copies, so all instances
	/// share it.
	/// </summary>
	public static int TrimOption;
	public static int TrimOptionOld;

	/// <summary>
	/// PaintID is a fixed-width digit string of at least 181 characters: body RGB at 0 to 11, then
	/// six 28-character slot blocks (Lettering1 at 12, Lettering2 at 40, Scoop1 at 68, Scoop2 at
	/// 96, Wing1 at 124, Wing2 at 152), then the trim digit at 180. VehicleID is read only for its
	/// character at index 35, so it must be at least 36 characters long wherever that character is
	/// checked.
	/// </summary>
	string PaintID = string.Empty;
	string VehicleID = string.Empty;

	/// <summary>
	/// Picks the ID pair for this car and, when the paint string is long enough, parses it and
	/// paints once.
	/// </summary>
	void Start () {
		shaderDoor = Shader.Find("Reflective/shaderDoor");
		shaderBody = Shader.Find("Reflective/DiffuseMask");

		// Outside the three named levels the car always uses the player's IDs. In those levels,
		// lane and the sign of x decide: x above 0 with Right, or below 0 with Left, means the
		// player's IDs, and the opposite pairings mean the competitor's. At x exactly 0, or with
		// any other lane, no branch runs and both IDs stay empty, so nothing is parsed or painted.
		if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		} else if (transform.position.x>0 && Memory.Lane=="Right") {
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		} else if (transform.position.x<0 && Memory.Lane=="Left") {
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		} else if (transform.position.x<0 && Memory.Lane=="Right") {
			VehicleID = Memory.CompetitorVehicleID;
			PaintID = Memory.CompetitorPaintID;
		} else if (transform.position.x>0 && Memory.Lane=="Left") {
			VehicleID = Memory.CompetitorVehicleID;
			PaintID = Memory.CompetitorPaintID;
		}

		// A length above 180 means at least 181 characters, enough for every field through the
		// trim digit at index 180.
		if (PaintID.Length > 180) {
			// Body color: each four-digit field is in thousandths, so 0800, 0400 and 0200 give red
			// 0.8, green 0.4 and blue 0.2.
			ColorRed = float.Parse(PaintID.Substring(0,4)) / 1000;
			ColorGreen = float.Parse(PaintID.Substring(4,4)) / 1000;
			ColorBlue = float.Parse(PaintID.Substring(8,4)) / 1000;
			
			// Each slot block is 28 characters: a two-digit index, three four-digit color fields,
			// then ScaleX (3), PositionX (4), ScaleY (3) and PositionY (4). For Lettering1 this
			// spans character indices 12 to 39.
			Lettering1 = int.Parse(PaintID.Substring(12,2));
			Lettering1Red = float.Parse(PaintID.Substring(14,4)) / 1000;
			Lettering1Green = float.Parse(PaintID.Substring(18,4)) / 1000;
			Lettering1Blue = float.Parse(PaintID.Substring(22,4)) / 1000;
			Lettering1ScaleX = float.Parse(PaintID.Substring(26,3)) / 100;
			// Positions stay whole numbers here, so 0250 becomes 250, not 0.25.
			Lettering1PositionX = float.Parse(PaintID.Substring(29,4));
			Lettering1ScaleY = float.Parse(PaintID.Substring(33,3)) / 100;
			Lettering1PositionY = float.Parse(PaintID.Substring(36,4));
			
			Lettering2 = int.Parse(PaintID.Substring(40,2));
			Lettering2Red = float.Parse(PaintID.Substring(42,4)) / 1000;
			Lettering2Green = float.Parse(PaintID.Substring(46,4)) / 1000;
			Lettering2Blue = float.Parse(PaintID.Substring(50,4)) / 1000;
			Lettering2ScaleX = float.Parse(PaintID.Substring(54,3)) / 100;
			Lettering2PositionX = float.Parse(PaintID.Substring(57,4));
			Lettering2ScaleY = float.Parse(PaintID.Substring(61,3)) / 100;
			Lettering2PositionY = float.Parse(PaintID.Substring(64,4));
			
			// Scoop1 spans 68 to 95, Scoop2 96 to 123, Wing1 124 to 151 and Wing2 152 to 179. Each
			// block repeats the lettering offsets shifted by 28.
			Scoop1 = int.Parse(PaintID.Substring(68,2));
			Scoop1Red = float.Parse(PaintID.Substring(70,4)) / 1000;
			Scoop1Green = float.Parse(PaintID.Substring(74,4)) / 1000;
			Scoop1Blue = float.Parse(PaintID.Substring(78,4)) / 1000;
			Scoop1ScaleX = float.Parse(PaintID.Substring(82,3)) / 100;
			Scoop1PositionX = float.Parse(PaintID.Substring(85,4));
			Scoop1ScaleY = float.Parse(PaintID.Substring(89,3)) / 100;
			Scoop1PositionY = float.Parse(PaintID.Substring(92,4));
			
			Scoop2 = int.Parse(PaintID.Substring(96,2));
			Scoop2Red = float.Parse(PaintID.Substring(98,4)) / 1000;
			Scoop2Green = float.Parse(PaintID.Substring(102,4)) / 1000;
			Scoop2Blue = float.Parse(PaintID.Substring(106,4)) / 1000;
			Scoop2ScaleX = float.Parse(PaintID.Substring(110,3)) / 100;
			Scoop2PositionX = float.Parse(PaintID.Substring(113,4));
			Scoop2ScaleY = float.Parse(PaintID.Substring(117,3)) / 100;
			Scoop2PositionY = float.Parse(PaintID.Substring(120,4));
			
			Wing1 = int.Parse(PaintID.Substring(124,2));
			Wing1Red = float.Parse(PaintID.Substring(126,4)) / 1000;
			Wing1Green = float.Parse(PaintID.Substring(130,4)) / 1000;
			Wing1Blue = float.Parse(PaintID.Substring(134,4)) / 1000;
			Wing1ScaleX = float.Parse(PaintID.Substring(138,3)) / 100;
			Wing1PositionX = float.Parse(PaintID.Substring(141,4));
			Wing1ScaleY = float.Parse(PaintID.Substring(145,3)) / 100;
			Wing1PositionY = float.Parse(PaintID.Substring(148,4));
			
			Wing2 = int.Parse(PaintID.Substring(152,2));
			Wing2Red = float.Parse(PaintID.Substring(154,4)) / 1000;
			Wing2Green = float.Parse(PaintID.Substring(158,4)) / 1000;
			Wing2Blue = float.Parse(PaintID.Substring(162,4)) / 1000;
			Wing2ScaleX = float.Parse(PaintID.Substring(166,3)) / 100;
			Wing2PositionX = float.Parse(PaintID.Substring(169,4));
			Wing2ScaleY = float.Parse(PaintID.Substring(173,3)) / 100;
			Wing2PositionY = float.Parse(PaintID.Substring(176,4));
			
			// The trim digit is the 181st character, which is why every length check requires at
			// least 181.
			TrimOption = int.Parse(PaintID.Substring(180,1));
			
			// Paint fetches the IDs from Memory again and re-parses whatever Memory holds at that
			// moment, overwriting the values set above.
			Paint();
		}
	}
	
	/// <summary>
	/// Runs two repaint paths each frame: a forced one when RepaintCar is set, and a change-driven
	/// one when any static differs from its Old copy.
	/// </summary>
	void Update () {
		
		// Forced path: re-parses this instance's current PaintID, which needs the same
		// 181-character minimum as Start. With a shorter string the flag stays set and control
		// falls through to the change check.
		if (RepaintCar && PaintID.Length > 180) {
			ColorRed = float.Parse(PaintID.Substring(0,4)) / 1000;
			ColorGreen = float.Parse(PaintID.Substring(4,4)) / 1000;
			ColorBlue = float.Parse(PaintID.Substring(8,4)) / 1000;
			
			Lettering1 = int.Parse(PaintID.Substring(12,2));
			Lettering1Red = float.Parse(PaintID.Substring(14,4)) / 1000;
			Lettering1Green = float.Parse(PaintID.Substring(18,4)) / 1000;
			Lettering1Blue = float.Parse(PaintID.Substring(22,4)) / 1000;
			Lettering1ScaleX = float.Parse(PaintID.Substring(26,3)) / 100;
			Lettering1PositionX = float.Parse(PaintID.Substring(29,4));
			Lettering1ScaleY = float.Parse(PaintID.Substring(33,3)) / 100;
			Lettering1PositionY = float.Parse(PaintID.Substring(36,4));
			
			Lettering2 = int.Parse(PaintID.Substring(40,2));
			Lettering2Red = float.Parse(PaintID.Substring(42,4)) / 1000;
			Lettering2Green = float.Parse(PaintID.Substring(46,4)) / 1000;
			Lettering2Blue = float.Parse(PaintID.Substring(50,4)) / 1000;
			Lettering2ScaleX = float.Parse(PaintID.Substring(54,3)) / 100;
			Lettering2PositionX = float.Parse(PaintID.Substring(57,4));
			Lettering2ScaleY = float.Parse(PaintID.Substring(61,3)) / 100;
			Lettering2PositionY = float.Parse(PaintID.Substring(64,4));

			Scoop1 = int.Parse(PaintID.Substring(68,2));
			Scoop1Red = float.Parse(PaintID.Substring(70,4)) / 1000;
			Scoop1Green = float.Parse(PaintID.Substring(74,4)) / 1000;
			Scoop1Blue = float.Parse(PaintID.Substring(78,4)) / 1000;
			Scoop1ScaleX = float.Parse(PaintID.Substring(82,3)) / 100;
			Scoop1PositionX = float.Parse(PaintID.Substring(85,4));
			Scoop1ScaleY = float.Parse(PaintID.Substring(89,3)) / 100;
			Scoop1PositionY = float.Parse(PaintID.Substring(92,4));
			
			Scoop2 = int.Parse(PaintID.Substring(96,2));
			Scoop2Red = float.Parse(PaintID.Substring(98,4)) / 1000;
			Scoop2Green = float.Parse(PaintID.Substring(102,4)) / 1000;
			Scoop2Blue = float.Parse(PaintID.Substring(106,4)) / 1000;
			Scoop2ScaleX = float.Parse(PaintID.Substring(110,3)) / 100;
			Scoop2PositionX = float.Parse(PaintID.Substring(113,4));
			Scoop2ScaleY = float.Parse(PaintID.Substring(117,3)) / 100;
			Scoop2PositionY = float.Parse(PaintID.Substring(120,4));
			
			Wing1 = int.Parse(PaintID.Substring(124,2));
			Wing1Red = float.Parse(PaintID.Substring(126,4)) / 1000;
			Wing1Green = float.Parse(PaintID.Substring(130,4)) / 1000;
			Wing1Blue = float.Parse(PaintID.Substring(134,4)) / 1000;
			Wing1ScaleX = float.Parse(PaintID.Substring(138,3)) / 100;
			Wing1PositionX = float.Parse(PaintID.Substring(141,4));
			Wing1ScaleY = float.Parse(PaintID.Substring(145,3)) / 100;
			Wing1PositionY = float.Parse(PaintID.Substring(148,4));
			
			Wing2 = int.Parse(PaintID.Substring(152,2));
			Wing2Red = float.Parse(PaintID.Substring(154,4)) / 1000;
			Wing2Green = float.Parse(PaintID.Substring(158,4)) / 1000;
			Wing2Blue = float.Parse(PaintID.Substring(162,4)) / 1000;
			Wing2ScaleX = float.Parse(PaintID.Substring(166,3)) / 100;
			Wing2PositionX = float.Parse(PaintID.Substring(169,4));
			Wing2ScaleY = float.Parse(PaintID.Substring(173,3)) / 100;
			Wing2PositionY = float.Parse(PaintID.Substring(176,4));
			
			TrimOption = int.Parse(PaintID.Substring(180,1));
			
			// Paint must run before the Old copies are refreshed. It reloads a texture only where
			// an index differs from its Old value, so refreshing first would skip those loads.
			Paint();
			// Clearing the static flag here ends the forced repaint for every instance, not only
			// this one.
			RepaintCar=false;
			
			ColorRedOld = ColorRed;
			ColorGreenOld = ColorGreen;
			ColorBlueOld = ColorBlue;
			
			Lettering1RedOld = Lettering1Red;
			Lettering1GreenOld = Lettering1Green;
			Lettering1BlueOld = Lettering1Blue;
			Lettering1Old = Lettering1;
			Lettering1PositionXOld = Lettering1PositionX;
			Lettering1ScaleXOld = Lettering1ScaleX;
			Lettering1PositionYOld = Lettering1PositionY;
			Lettering1ScaleYOld = Lettering1ScaleY;
			
			Lettering2RedOld = Lettering2Red;
			Lettering2GreenOld = Lettering2Green;
			Lettering2BlueOld = Lettering2Blue;
			Lettering2Old = Lettering2;
			Lettering2PositionXOld = Lettering2PositionX;
			Lettering2ScaleXOld = Lettering2ScaleX;
			Lettering2PositionYOld = Lettering2PositionY;
			Lettering2ScaleYOld = Lettering2ScaleY;
			
			Scoop1RedOld = Scoop1Red;
			Scoop1GreenOld = Scoop1Green;
			Scoop1BlueOld = Scoop1Blue;
			Scoop1Old = Scoop1;
			Scoop1PositionXOld = Scoop1PositionX;
			Scoop1ScaleXOld = Scoop1ScaleX;
			Scoop1PositionYOld = Scoop1PositionY;
			Scoop1ScaleYOld = Scoop1ScaleY;
			
			Scoop2RedOld = Scoop2Red;
			Scoop2GreenOld = Scoop2Green;
			Scoop2BlueOld = Scoop2Blue;
			Scoop2Old = Scoop2;
			Scoop2PositionXOld = Scoop2PositionX;
			Scoop2ScaleXOld = Scoop2ScaleX;
			Scoop2PositionYOld = Scoop2PositionY;
			Scoop2ScaleYOld = Scoop2ScaleY;
			
			Wing1RedOld = Wing1Red;
			Wing1GreenOld = Wing1Green;
			Wing1BlueOld = Wing1Blue;
			Wing1Old = Wing1;
			Wing1PositionXOld = Wing1PositionX;
			Wing1ScaleXOld = Wing1ScaleX;
			Wing1PositionYOld = Wing1PositionY;
			Wing1ScaleYOld = Wing1ScaleY;
			
			Wing2RedOld = Wing2Red;
			Wing2GreenOld = Wing2Green;
			Wing2BlueOld = Wing2Blue;
			Wing2Old = Wing2;
			Wing2PositionXOld = Wing2PositionX;
			Wing2ScaleXOld = Wing2ScaleX;
			Wing2PositionYOld = Wing2PositionY;
			Wing2ScaleYOld = Wing2ScaleY;
			
			TrimOptionOld = TrimOption;
			
		} else if (ColorRed!=ColorRedOld || ColorGreen!=ColorGreenOld || ColorBlue!=ColorBlueOld 
		           || Lettering1!=Lettering1Old || Lettering1Red!=Lettering1RedOld || Lettering1Green!=Lettering1GreenOld 
		           || Lettering1Blue!=Lettering1BlueOld || Lettering1PositionY!=Lettering1PositionYOld || Lettering1ScaleY!=Lettering1ScaleYOld 
			       || Lettering2!=Lettering2Old || Lettering2Red!=Lettering2RedOld || Lettering2Green!=Lettering2GreenOld 
		           || Lettering2Blue!=Lettering2BlueOld || Lettering2PositionY!=Lettering2PositionYOld || Lettering2ScaleY!=Lettering2ScaleYOld 
		           || Scoop1!=Scoop1Old || Scoop1Red!=Scoop1RedOld || Scoop1Green!=Scoop1GreenOld 
		           || Scoop1Blue!=Scoop1BlueOld || Scoop1PositionY!=Scoop1PositionYOld || Scoop1ScaleY!=Scoop1ScaleYOld 
		           || Scoop2!=Scoop2Old || Scoop2Red!=Scoop2RedOld || Scoop2Green!=Scoop2GreenOld 
		           || Scoop2Blue!=Scoop2BlueOld || Scoop2PositionY!=Scoop2PositionYOld || Scoop2ScaleY!=Scoop2ScaleYOld 
		           || Wing1!=Wing1Old || Wing1Red!=Wing1RedOld || Wing1Green!=Wing1GreenOld 
		           || Wing1Blue!=Wing1BlueOld || Wing1PositionY!=Wing1PositionYOld || Wing1ScaleY!=Wing1ScaleYOld 
		           || Wing2!=Wing2Old || Wing2Red!=Wing2RedOld || Wing2Green!=Wing2GreenOld 
		           || Wing2Blue!=Wing2BlueOld || Wing2PositionY!=Wing2PositionYOld || Wing2ScaleY!=Wing2ScaleYOld 
		           || TrimOption!=TrimOptionOld || Lettering1PositionX!=Lettering1PositionXOld || Lettering1ScaleX!=Lettering1ScaleXOld 
		           || Lettering2PositionX!=Lettering2PositionXOld || Lettering2ScaleX!=Lettering2ScaleXOld 
		           || Scoop1PositionX!=Scoop1PositionXOld || Scoop1ScaleX!=Scoop1ScaleXOld 
		           || Scoop2PositionX!=Scoop2PositionXOld || Scoop2ScaleX!=Scoop2ScaleXOld 
		           || Wing1PositionX!=Wing1PositionXOld || Wing1ScaleX!=Wing1ScaleXOld 
		           || Wing2PositionX!=Wing2PositionXOld || Wing2ScaleX!=Wing2ScaleXOld) {
			
			// Change path. A detected difference is acted on only outside the three named levels.
			// Inside them this branch does nothing and leaves the Old copies unchanged, so the
			// same difference is found again next frame.
			if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
				// A rust index of 99 in Lettering1 is cleared when the vehicle's character at
				// index 35 is anything but 0. All six slot indices go to 0, and their scale and
				// position are reset to the values stored in PaintID, discarding edits to them not
				// yet encoded. Colors are kept.
				if (Lettering1 == 99 && VehicleID.Substring (35, 1) != "0") {
					Lettering1 = 0; 
					// Reading from PaintID here, rather than keeping the statics, restores the
					// last encoded scale and position for each slot being zeroed.
					Lettering1ScaleX = float.Parse (PaintID.Substring (26, 3)) / 100;
					Lettering1PositionX = float.Parse (PaintID.Substring (29, 4));
					Lettering1ScaleY = float.Parse (PaintID.Substring (33, 3)) / 100;
					Lettering1PositionY = float.Parse (PaintID.Substring (36, 4));
					
					Lettering2 = 0; 
					Lettering2ScaleX = float.Parse (PaintID.Substring (54, 3)) / 100;
					Lettering2PositionX = float.Parse (PaintID.Substring (57, 4));
					Lettering2ScaleY = float.Parse (PaintID.Substring (61, 3)) / 100;
					Lettering2PositionY = float.Parse (PaintID.Substring (64, 4));
					
					Wing1 = 0;
					Wing1ScaleX = float.Parse (PaintID.Substring (138, 3)) / 100;
					Wing1PositionX = float.Parse (PaintID.Substring (141, 4));
					Wing1ScaleY = float.Parse (PaintID.Substring (145, 3)) / 100;
					Wing1PositionY = float.Parse (PaintID.Substring (148, 4));
					
					Wing2 = 0;
					Wing2ScaleX = float.Parse (PaintID.Substring (166, 3)) / 100;
					Wing2PositionX = float.Parse (PaintID.Substring (169, 4));
					Wing2ScaleY = float.Parse (PaintID.Substring (173, 3)) / 100;
					Wing2PositionY = float.Parse (PaintID.Substring (176, 4));
					
					Scoop1 = 0;
					Scoop1ScaleX = float.Parse (PaintID.Substring (82, 3)) / 100;
					Scoop1PositionX = float.Parse (PaintID.Substring (85, 4));
					Scoop1ScaleY = float.Parse (PaintID.Substring (89, 3)) / 100;
					Scoop1PositionY = float.Parse (PaintID.Substring (92, 4));
					
					Scoop2 = 0;
					Scoop2ScaleX = float.Parse (PaintID.Substring (110, 3)) / 100;
					Scoop2PositionX = float.Parse (PaintID.Substring (113, 4));
					Scoop2ScaleY = float.Parse (PaintID.Substring (117, 3)) / 100;
					Scoop2PositionY = float.Parse (PaintID.Substring (120, 4));
				}
				
				if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
					// Re-encodes every static in the layout Paint parses: colors times 1000 as
					// four digits, scales times 100 as three, positions and indices zero-padded,
					// trim as one digit. For example, red 0.25 gives 0250, ScaleX 1.5 gives 150
					// and PositionX 12 gives 0012. Formatting rounds, so a red of 0.2504 is stored
					// as 0250.
					Memory.PaintID = (ColorRed*1000).ToString("0000") + (ColorGreen*1000).ToString("0000") + (ColorBlue*1000).ToString("0000") + 
						Lettering1.ToString("00") + (Lettering1Red*1000).ToString("0000") + (Lettering1Green*1000).ToString("0000") + (Lettering1Blue*1000).ToString("0000") + 
							(Lettering1ScaleX*100).ToString("000") + Lettering1PositionX.ToString("0000") + (Lettering1ScaleY*100).ToString("000") + Lettering1PositionY.ToString("0000") + 
						Lettering2.ToString("00") + (Lettering2Red*1000).ToString("0000") + (Lettering2Green*1000).ToString("0000") + (Lettering2Blue*1000).ToString("0000") + 
							(Lettering2ScaleX*100).ToString("000") + Lettering2PositionX.ToString("0000") + (Lettering2ScaleY*100).ToString("000") + Lettering2PositionY.ToString("0000") + 
						Scoop1.ToString("00") + (Scoop1Red*1000).ToString("0000") + (Scoop1Green*1000).ToString("0000") + (Scoop1Blue*1000).ToString("0000") + 
							(Scoop1ScaleX*100).ToString("000") + Scoop1PositionX.ToString("0000") + (Scoop1ScaleY*100).ToString("000") + Scoop1PositionY.ToString("0000") + 
						Scoop2.ToString("00") + (Scoop2Red*1000).ToString("0000") + (Scoop2Green*1000).ToString("0000") + (Scoop2Blue*1000).ToString("0000") + 
							(Scoop2ScaleX*100).ToString("000") + Scoop2PositionX.ToString("0000") + (Scoop2ScaleY*100).ToString("000") + Scoop2PositionY.ToString("0000") + 
						Wing1.ToString("00") + (Wing1Red*1000).ToString("0000") + (Wing1Green*1000).ToString("0000") + (Wing1Blue*1000).ToString("0000") + 
							(Wing1ScaleX*100).ToString("000") + Wing1PositionX.ToString("0000") + (Wing1ScaleY*100).ToString("000") + Wing1PositionY.ToString("0000") + 
						Wing2.ToString("00") + (Wing2Red*1000).ToString("0000") + (Wing2Green*1000).ToString("0000") + (Wing2Blue*1000).ToString("0000") + 
							(Wing2ScaleX*100).ToString("000") + Wing2PositionX.ToString("0000") + (Wing2ScaleY*100).ToString("000") + Wing2PositionY.ToString("0000") + 
						TrimOption.ToString("0");
					// Keeps the instance string in step with the one just written, so the forced
					// path and later Paint calls parse the edited values.
					PaintID=Memory.PaintID;
				} else if (transform.position.x>0 && Memory.Lane=="Right") {
					PaintID=Memory.PaintID;
				} else if (transform.position.x<0 && Memory.Lane=="Left") {
					PaintID=Memory.PaintID;
				} else if (transform.position.x<0 && Memory.Lane=="Right") {
					PaintID=Memory.CompetitorPaintID;
				} else if (transform.position.x>0 && Memory.Lane=="Left") {
					PaintID=Memory.CompetitorPaintID;
				}
				
				// Paint reloads Memory.PaintID and parses it back, so the statics now hold the
				// rounded, encoded values. The Old copies taken next match them exactly, and the
				// change check stops firing until another edit.
				Paint();
				// Snapshot of the values just painted; the change check compares against these on
				// the next frame.
				ColorRedOld = ColorRed;
				ColorGreenOld = ColorGreen;
				ColorBlueOld = ColorBlue;
				
				Lettering1RedOld = Lettering1Red;
				Lettering1GreenOld = Lettering1Green;
				Lettering1BlueOld = Lettering1Blue;
				Lettering1Old = Lettering1;
				Lettering1PositionXOld = Lettering1PositionX;
				Lettering1ScaleXOld = Lettering1ScaleX;
				Lettering1PositionYOld = Lettering1PositionY;
				Lettering1ScaleYOld = Lettering1ScaleY;
				
				Lettering2RedOld = Lettering2Red;
				Lettering2GreenOld = Lettering2Green;
				Lettering2BlueOld = Lettering2Blue;
				Lettering2Old = Lettering2;
				Lettering2PositionXOld = Lettering2PositionX;
				Lettering2ScaleXOld = Lettering2ScaleX;
				Lettering2PositionYOld = Lettering2PositionY;
				Lettering2ScaleYOld = Lettering2ScaleY;
				
				Wing1RedOld = Wing1Red;
				Wing1GreenOld = Wing1Green;
				Wing1BlueOld = Wing1Blue;
				Wing1Old = Wing1;
				Wing1PositionXOld = Wing1PositionX;
				Wing1ScaleXOld = Wing1ScaleX;
				Wing1PositionYOld = Wing1PositionY;
				Wing1ScaleYOld = Wing1ScaleY;
				
				Wing2RedOld = Wing2Red;
				Wing2GreenOld = Wing2Green;
				Wing2BlueOld = Wing2Blue;
				Wing2Old = Wing2;
				Wing2PositionXOld = Wing2PositionX;
				Wing2ScaleXOld = Wing2ScaleX;
				Wing2PositionYOld = Wing2PositionY;
				Wing2ScaleYOld = Wing2ScaleY;
				
				Scoop1RedOld = Scoop1Red;
				Scoop1GreenOld = Scoop1Green;
				Scoop1BlueOld = Scoop1Blue;
				Scoop1Old = Scoop1;
				Scoop1PositionXOld = Scoop1PositionX;
				Scoop1ScaleXOld = Scoop1ScaleX;
				Scoop1PositionYOld = Scoop1PositionY;
				Scoop1ScaleYOld = Scoop1ScaleY;
				
				Scoop2RedOld = Scoop2Red;
				Scoop2GreenOld = Scoop2Green;
				Scoop2BlueOld = Scoop2Blue;
				Scoop2Old = Scoop2;
				Scoop2PositionXOld = Scoop2PositionX;
				Scoop2ScaleXOld = Scoop2ScaleX;
				Scoop2PositionYOld = Scoop2PositionY;
				Scoop2ScaleYOld = Scoop2ScaleY;

				TrimOptionOld = TrimOption;
				// Also cleared here, so a RepaintCar request raised before an edit is satisfied by
				// this repaint.
				RepaintCar=false;
			}
		}
	}
		
	/// <summary>
	/// Rebuilds the car's look from Memory. It picks the IDs, returns early on a short string, and
	/// parses every field into the statics. It then loads the slot textures that need it, sets
	/// material properties on tagged child renderers, and unloads assets no longer referenced.
	/// Offsets and scales are read straight from PaintID, not from the statics. A full garbage
	/// collection runs before and after.
	/// </summary>
	void Paint () {
		//LETTERING
		
		System.GC.Collect();

	    // Same ID selection as Start. It runs on every call, so a repaint uses what Memory holds
	    // now; when no branch matches, the previous strings are kept.
	    if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		} else if (transform.position.x>0 && Memory.Lane=="Right") {
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		} else if (transform.position.x<0 && Memory.Lane=="Left") {
			VehicleID = Memory.VehicleID;
			PaintID = Memory.PaintID;
		} else if (transform.position.x<0 && Memory.Lane=="Right") {
			VehicleID = Memory.CompetitorVehicleID;
			PaintID = Memory.CompetitorPaintID;
		} else if (transform.position.x>0 && Memory.Lane=="Left") {
			VehicleID = Memory.CompetitorVehicleID;
			PaintID = Memory.CompetitorPaintID;
		}
		
		// A string shorter than 181 characters leaves the statics, textures and materials as they
		// were.
		if (PaintID.Length < 181) {
			return;
		}

		// Overwrites every static from the string. Edits made to the statics since the last encode
		// are lost unless Update wrote them to Memory.PaintID first.
		ColorRed = float.Parse(PaintID.Substring(0,4)) / 1000;
		ColorGreen = float.Parse(PaintID.Substring(4,4)) / 1000;
		ColorBlue = float.Parse(PaintID.Substring(8,4)) / 1000;

		Lettering1 = int.Parse(PaintID.Substring(12,2));
		Lettering1Red = float.Parse(PaintID.Substring(14,4)) / 1000;
		Lettering1Green = float.Parse(PaintID.Substring(18,4)) / 1000;
		Lettering1Blue = float.Parse(PaintID.Substring(22,4)) / 1000;
		Lettering1ScaleX = float.Parse(PaintID.Substring(26,3)) / 100;
		Lettering1PositionX = float.Parse(PaintID.Substring(29,4));
		Lettering1ScaleY = float.Parse(PaintID.Substring(33,3)) / 100;
		Lettering1PositionY = float.Parse(PaintID.Substring(36,4));

		Lettering2 = int.Parse(PaintID.Substring(40,2));
		Lettering2Red = float.Parse(PaintID.Substring(42,4)) / 1000;
		Lettering2Green = float.Parse(PaintID.Substring(46,4)) / 1000;
		Lettering2Blue = float.Parse(PaintID.Substring(50,4)) / 1000;
		Lettering2ScaleX = float.Parse(PaintID.Substring(54,3)) / 100;
		Lettering2PositionX = float.Parse(PaintID.Substring(57,4));
		Lettering2ScaleY = float.Parse(PaintID.Substring(61,3)) / 100;
		Lettering2PositionY = float.Parse(PaintID.Substring(64,4));

		Scoop1 = int.Parse(PaintID.Substring(68,2));
		Scoop1Red = float.Parse(PaintID.Substring(70,4)) / 1000;
		Scoop1Green = float.Parse(PaintID.Substring(74,4)) / 1000;
		Scoop1Blue = float.Parse(PaintID.Substring(78,4)) / 1000;
		Scoop1ScaleX = float.Parse(PaintID.Substring(82,3)) / 100;
		Scoop1PositionX = float.Parse(PaintID.Substring(85,4));
		Scoop1ScaleY = float.Parse(PaintID.Substring(89,3)) / 100;
		Scoop1PositionY = float.Parse(PaintID.Substring(92,4));

		Scoop2 = int.Parse(PaintID.Substring(96,2));
		Scoop2Red = float.Parse(PaintID.Substring(98,4)) / 1000;
		Scoop2Green = float.Parse(PaintID.Substring(102,4)) / 1000;
		Scoop2Blue = float.Parse(PaintID.Substring(106,4)) / 1000;
		Scoop2ScaleX = float.Parse(PaintID.Substring(110,3)) / 100;
		Scoop2PositionX = float.Parse(PaintID.Substring(113,4));
		Scoop2ScaleY = float.Parse(PaintID.Substring(117,3)) / 100;
		Scoop2PositionY = float.Parse(PaintID.Substring(120,4));

		Wing1 = int.Parse(PaintID.Substring(124,2));
		Wing1Red = float.Parse(PaintID.Substring(126,4)) / 1000;
		Wing1Green = float.Parse(PaintID.Substring(130,4)) / 1000;
		Wing1Blue = float.Parse(PaintID.Substring(134,4)) / 1000;
		Wing1ScaleX = float.Parse(PaintID.Substring(138,3)) / 100;
		Wing1PositionX = float.Parse(PaintID.Substring(141,4));
		Wing1ScaleY = float.Parse(PaintID.Substring(145,3)) / 100;
		Wing1PositionY = float.Parse(PaintID.Substring(148,4));

		Wing2 = int.Parse(PaintID.Substring(152,2));
		Wing2Red = float.Parse(PaintID.Substring(154,4)) / 1000;
		Wing2Green = float.Parse(PaintID.Substring(158,4)) / 1000;
		Wing2Blue = float.Parse(PaintID.Substring(162,4)) / 1000;
		Wing2ScaleX = float.Parse(PaintID.Substring(166,3)) / 100;
		Wing2PositionX = float.Parse(PaintID.Substring(169,4));
		Wing2ScaleY = float.Parse(PaintID.Substring(173,3)) / 100;
		Wing2PositionY = float.Parse(PaintID.Substring(176,4));

		TrimOption = int.Parse(PaintID.Substring(180,1));

		// Same rust guard as in Update but narrower: only Lettering1, Scoop1 and Wing1 are zeroed
		// here, and Lettering2 stays as parsed.
		if (Lettering1 == 99 && VehicleID.Substring(35, 1) != "0") {
			Lettering1 = 0;
			Scoop1 = 0;
			Wing1 = 0;
		}
		
		// Index 0 always loads the blank Lettering0 texture, even when unchanged. A 0 that also
		// differs from its Old copy then falls into the below-10 case further down, and that later
		// load replaces this one.
		if (Lettering1 == 0) {
			Lettering1Texture = Resources.Load("Lettering/Lettering0") as Texture2D;
		}

		if (Lettering2 == 0) {
			Lettering2Texture = Resources.Load("Lettering/Lettering0") as Texture2D;
		}
		
		if (Wing1 == 0) {
			Wing1Texture = Resources.Load("Lettering/Lettering0") as Texture2D;
		}
		
		if (Wing2 == 0) {
			Wing2Texture = Resources.Load("Lettering/Lettering0") as Texture2D;
		}
		
		if (Scoop1 == 0) {
			Scoop1Texture = Resources.Load("Lettering/Lettering0") as Texture2D;
		}
		
		if (Scoop2 == 0) {
			Scoop2Texture = Resources.Load("Lettering/Lettering0") as Texture2D;
		}


		// Only a changed index triggers a load. On the first Paint after Start every Old index is
		// 0, so every nonzero slot loads here. Resources.Load returns null when no asset matches
		// the path, and the as cast gives null for a non-texture asset.
		if (Lettering1!=Lettering1Old){
			if (Lettering1 == 99) {
				Lettering1Texture = Resources.Load("Lettering/Rust01") as Texture2D;
			} else if (Lettering1 < 10) {
				Lettering1Texture = Resources.Load("Lettering/Lettering0" + Lettering1) as Texture2D;
			} else {
				Lettering1Texture = Resources.Load("Lettering/Lettering" + Lettering1) as Texture2D;
			}
		}
		if (Lettering2!=Lettering2Old){
			if (Lettering2 == 99) {
				Lettering2Texture = Resources.Load("Lettering/Rust01") as Texture2D;
			} else if (Lettering2 < 10) {
				Lettering2Texture = Resources.Load("Lettering/Lettering0" + Lettering2) as Texture2D;
			} else {
				Lettering2Texture = Resources.Load("Lettering/Lettering" + Lettering2) as Texture2D;
			}
		}
		
		// Scoop textures follow the letterings: if either lettering index is 99 the scoop gets
		// Rust01, otherwise its own index picks the name. Either way, a load happens only when the
		// scoop index itself changed.
		if (Scoop1!=Scoop1Old) {
			if (Lettering1 == 99 || Lettering2 == 99) {
				Scoop1Texture = Resources.Load("Lettering/Rust01") as Texture2D;
			} else if (Scoop1 < 10) {
				Scoop1Texture = Resources.Load("Lettering/Lettering0" + Scoop1) as Texture2D;
			} else {
				Scoop1Texture = Resources.Load("Lettering/Lettering" + Scoop1) as Texture2D;
			}
		}
		
		if (Scoop2!=Scoop2Old) {
			if (Lettering1 == 99 || Lettering2 == 99) {
				Scoop2Texture = Resources.Load("Lettering/Rust01") as Texture2D;
			} else if (Scoop2 < 10) {
				Scoop2Texture = Resources.Load("Lettering/Lettering0" + Scoop2) as Texture2D;
			} else {
				Scoop2Texture = Resources.Load("Lettering/Lettering" + Scoop2) as Texture2D;
			}
		}
		
		// Wings have no rust case, so 99 resolves to Lettering99.
		if (Wing1!=Wing1Old){
			if (Wing1 < 10) {
				Wing1Texture = Resources.Load("Lettering/Lettering0" + Wing1) as Texture2D;
			} else {
				Wing1Texture = Resources.Load("Lettering/Lettering" + Wing1) as Texture2D;
			}
		}
		
		if (Wing2!=Wing2Old){
			if (Wing2 < 10) {
				Wing2Texture = Resources.Load("Lettering/Lettering0" + Wing2) as Texture2D;
			} else {
				Wing2Texture = Resources.Load("Lettering/Lettering" + Wing2) as Texture2D;
			}
		}
		
		//COLORS and TEXTURES
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		// Each renderer is matched by tag, and any other tag is left alone. Reading
		// renderer.material gives the renderer its own material instance, so these settings do not
		// change the shared material asset.
		foreach (Renderer renderer in renderers) {
			if (renderer.CompareTag("Paint")) {
				// Lettering2 above 36 selects shaderDoor; at or below 36, shaderBody.
				if (Lettering2 > 36) {
					renderer.material.shader = shaderDoor;
				} else {
					renderer.material.shader = shaderBody;
				}
				renderer.material.SetColor("_BodyColor", new Color(ColorRed, ColorGreen, ColorBlue));

				renderer.material.SetTexture("_Lettering1", Lettering1Texture);
				renderer.material.SetColor("_Lettering1Color", new Color(Lettering1Red, Lettering1Green, Lettering1Blue));
				// Offsets are the raw position digits divided by 1000, with 1 subtracted from Y.
				// For example, PositionX 0250 and PositionY 0500 give an offset of (0.25, -0.5).
				// int.Parse here needs plain digits in these fields.
				renderer.material.SetTextureOffset("_Lettering1", new Vector2(int.Parse(PaintID.Substring(29, 4)) / 1000f, int.Parse(PaintID.Substring(36, 4)) / 1000f - 1f));
				// Scale digits are hundredths, so ScaleX 150 and ScaleY 100 give a scale of (1.5,
				// 1.0).
				renderer.material.SetTextureScale("_Lettering1", new Vector2(int.Parse(PaintID.Substring(26, 3)) / 100f, int.Parse(PaintID.Substring(33, 3)) / 100f));
				
				renderer.material.SetTexture("_Lettering2", Lettering2Texture);
				renderer.material.SetColor("_Lettering2Color", new Color(Lettering2Red, Lettering2Green, Lettering2Blue));
				renderer.material.SetTextureOffset("_Lettering2", new Vector2(int.Parse(PaintID.Substring(57, 4)) / 1000f, int.Parse(PaintID.Substring(64, 4)) / 1000f - 1f));
				renderer.material.SetTextureScale("_Lettering2", new Vector2(int.Parse(PaintID.Substring(54, 3)) / 100f, int.Parse(PaintID.Substring(61, 3)) / 100f));
				// Vehicle character 2 or 4 turns reflection off on painted panels. Any other
				// value, including 0, gives a 0.3 grey reflection.
				if (VehicleID.Substring(35,1) == "2" || VehicleID.Substring(35,1) == "4") {
					renderer.material.SetColor("_ReflectColor", new Color(0f, 0f, 0f));				
				} else {
					renderer.material.SetColor("_ReflectColor", new Color(.3f, .3f, .3f));				
				}
			} else if (renderer.CompareTag("Murdered")) {
				// Vehicle character 2 or 4 takes precedence over TrimOption and gives flat 0.35
				// grey. Otherwise trim 1 gives the same, 2 gives half the body color, and 3 gives
				// near-black 0.1 with a faint 0.1 reflection. Any other value gives 0.35 grey with
				// a 0.3 reflection.
				if (VehicleID.Substring(35,1) == "2" || VehicleID.Substring(35,1) == "4") {
					renderer.material.SetColor("_Color", new Color(.35f, .35f, .35f));
					renderer.material.SetColor("_ReflectColor", new Color(0f, 0f, 0f));				
				} else if (TrimOption == 1) {
					renderer.material.SetColor("_Color", new Color(.35f, .35f, .35f));
					renderer.material.SetColor("_ReflectColor", new Color(0f, 0f, 0f));				
				} else if (TrimOption == 2) {
					// Half the body color: for example, body (0.8, 0.4, 0.2) gives trim (0.4, 0.2,
					// 0.1).
					renderer.material.SetColor("_Color", new Color(ColorRed/2, ColorGreen/2, ColorBlue/2));
					renderer.material.SetColor("_ReflectColor", new Color(0f, 0f, 0f));				
				} else if (TrimOption == 3) {
					renderer.material.SetColor("_Color", new Color(.1f, .1f, .1f));
					renderer.material.SetColor("_ReflectColor", new Color(.1f, .1f, .1f));				
				} else {
					renderer.material.SetColor("_Color", new Color(.35f, .35f, .35f));
					renderer.material.SetColor("_ReflectColor", new Color(.3f, .3f, .3f));				
				}
				
			} else if (renderer.CompareTag("Scoop")) {
				// Rust overrides Scoop1Texture again for this renderer, even if the index-change
				// check earlier skipped it. Scoop2Texture is not overridden here.
				if (Lettering1 == 99 || Lettering2 == 99) {
					Scoop1Texture = Resources.Load("Lettering/Rust01") as Texture2D;
				}

				renderer.material.SetColor("_BodyColor", new Color(ColorRed, ColorGreen, ColorBlue));

				renderer.material.SetTexture("_Lettering1", Scoop1Texture);
				renderer.material.SetColor("_Lettering1Color", new Color(Scoop1Red, Scoop1Green, Scoop1Blue));
				renderer.material.SetTextureOffset("_Lettering1", new Vector2(int.Parse(PaintID.Substring(85, 4)) / 1000f, int.Parse(PaintID.Substring(92, 4)) / 1000f - 1f));
				renderer.material.SetTextureScale("_Lettering1", new Vector2(int.Parse(PaintID.Substring(82, 3)) / 100f, int.Parse(PaintID.Substring(89, 3)) / 100f));

				// With Lettering2 above 36 the second scoop texture is not assigned, but its
				// color, offset and scale still are.
				if (Lettering2 <= 36) {
					renderer.material.SetTexture("_Lettering2", Scoop2Texture);
				}
				renderer.material.SetColor("_Lettering2Color", new Color(Scoop2Red, Scoop2Green, Scoop2Blue));
				renderer.material.SetTextureOffset("_Lettering2", new Vector2(int.Parse(PaintID.Substring(113, 4)) / 1000f, int.Parse(PaintID.Substring(120, 4)) / 1000f - 1f));
				renderer.material.SetTextureScale("_Lettering2", new Vector2(int.Parse(PaintID.Substring(110, 3)) / 100f, int.Parse(PaintID.Substring(117, 3)) / 100f));
				// Unlike Paint-tagged panels, scoops also lose reflection when the vehicle
				// character is 0.
				if (VehicleID.Substring(35,1) == "0" || VehicleID.Substring(35,1) == "2" || VehicleID.Substring(35,1) == "4") {
					renderer.material.SetColor("_ReflectColor", new Color(0f, 0f, 0f));				
				} else {
					renderer.material.SetColor("_ReflectColor", new Color(.3f, .3f, .3f));				
				}
			} else if (renderer.CompareTag("Wing")) {
				// Wings mirror the scoop setup using the Wing slot fields, with no rust override.
				renderer.material.SetColor("_BodyColor", new Color(ColorRed, ColorGreen, ColorBlue));
				
				renderer.material.SetTexture("_Lettering1", Wing1Texture);
				renderer.material.SetColor("_Lettering1Color", new Color(Wing1Red, Wing1Green, Wing1Blue));
				renderer.material.SetTextureOffset("_Lettering1", new Vector2(int.Parse(PaintID.Substring(141, 4)) / 1000f, int.Parse(PaintID.Substring(148, 4)) / 1000f - 1f));
				renderer.material.SetTextureScale("_Lettering1", new Vector2(int.Parse(PaintID.Substring(138, 3)) / 100f, int.Parse(PaintID.Substring(145, 3)) / 100f));
				
				if (Lettering2 <= 36) {
					renderer.material.SetTexture("_Lettering2", Wing2Texture);
				}
				renderer.material.SetColor("_Lettering2Color", new Color(Wing2Red, Wing2Green, Wing2Blue));
				renderer.material.SetTextureOffset("_Lettering2", new Vector2(int.Parse(PaintID.Substring(169, 4)) / 1000f, int.Parse(PaintID.Substring(176, 4)) / 1000f - 1f));
				renderer.material.SetTextureScale("_Lettering2", new Vector2(int.Parse(PaintID.Substring(166, 3)) / 100f, int.Parse(PaintID.Substring(173, 3)) / 100f));
				if (VehicleID.Substring(35,1) == "0" || VehicleID.Substring(35,1) == "2" || VehicleID.Substring(35,1) == "4") {
					renderer.material.SetColor("_ReflectColor", new Color(0f, 0f, 0f));				
				} else {
					renderer.material.SetColor("_ReflectColor", new Color(.3f, .3f, .3f));				
				}
			}
		}
			
		// Frees assets that are no longer referenced, such as textures replaced in this call, and
		// then collects again.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
}
