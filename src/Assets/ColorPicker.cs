/*
 * Drives the paint and graphics editing panel. It picks colours from a resampled chart texture or
 * from preset swatch buttons, sets the position and scale of the lettering, scoop and wing
 * graphics through two drag bars, and switches a full-screen view on a tap. Start seeds the body
 * and graphics colours from fixed digit fields of Memory.VehicleID and builds the chart. Update
 * watches single touches for the full-screen tap. OnGUI draws only on the four paint screens and
 * on garage screens other than GarageMyCar, and after a pick copies the colour into PaintCar's
 * static fields.
 */
using System;
using UnityEngine;

/// <summary>
/// As a MonoBehaviour, Unity calls Start once, then Update every frame and OnGUI for each GUI
/// event; the instance fields carry pick and tap state between those calls.
/// </summary>
public class ColorPicker : MonoBehaviour
{
	public Texture2D colorPicker;
	
	/// <summary>
	/// Last pick point on the colour chart, in pixels from the chart group's top-left corner. Both
	/// start at 100, so the pointer is drawn at 100,100 until the first pick; OnGUI hides the
	/// pointer while either value is 0.
	/// </summary>
	private int mouseX = 100;
	
	private int mouseY = 100;
	
	/// <summary>
	/// Last horizontal drag position as a fraction of screen width, from 0 at the left edge to 1 at
	/// the right. Because it is public static, the value is shared by every ColorPicker and
	/// readable from other classes; the initial 100 is replaced on the first drag.
	/// </summary>
	public static float mouseX2 = 100f;
	
	/// <summary>
	/// Vertical counterpart of mouseX2: the last drag height divided by Screen.height, with 0 at
	/// the top because GUI coordinates grow downward.
	/// </summary>
	public static float mouseY2 = 100f;
	
	/// <summary>
	/// Current body colour. Start overwrites the default from VehicleID when that ID passes its
	/// test, and chart picks and swatches change it. It is copied into PaintCar.ColorRed/Green/Blue
	/// only on a call where a pick set guiChanged, and its alpha is not copied.
	/// </summary>
	private Color color = new Color(0.6f, 0.035f, 0f, 1f);
	
	/// <summary>
	/// Current graphics colour. It is handled like color, but is pushed into the Lettering, Scoop
	/// or Wing colour fields chosen by Memory.PartIndex and BodyMenu.SelectedLettering.
	/// </summary>
	private Color colorGraphics = new Color(0.5f, 0.5f, 0.5f, 1f);
	
	/// <summary>
	/// Chart texture resampled in Start to 17% of screen width by 53% of screen height. OnGUI both
	/// draws it and reads picked pixels back from it, so the image shown and the image sampled are
	/// the same.
	/// </summary>
	private Texture2D newtexture;
	
	/// <summary>
	/// Textures for the two drag bars. Each bar draws its bg image at full size, then the matching
	/// image inside a clipping group sized from the current value, then a roller texture at the
	/// edge of the fill.
	/// </summary>
	public Texture2D bgHorizontalImage;
	
	public Texture2D HorizontalImage;
	
	/// <summary>
	/// Roller marker for the horizontal bar, drawn mirrored when the fill is near empty.
	/// </summary>
	public Texture2D HorizontalRoller;
	
	public Texture2D bgVerticalImage;
	
	public Texture2D VerticalImage;
	
	/// <summary>
	/// Roller marker for the vertical bar, drawn flipped upward when the scale is near its maximum.
	/// </summary>
	public Texture2D VerticalRoller;
	
	/// <summary>
	/// Tap window. On a qualifying touch Began these hold the touch point ±10 pixels on each axis,
	/// and a touch Ended strictly inside the window counts as a tap. They keep their values across
	/// frames until the next qualifying Began.
	/// </summary>
	private float mouseX3Low;
	
	private float mouseY3Low;
	
	private float mouseX3High;
	
	private float mouseY3High;
	
	/// <summary>
	/// Axis selector for the PaintGraphics drag bars: false edits PaintCar's Y position and Y scale
	/// fields, true edits the X fields.
	/// </summary>
	private bool XY;
	
	/// <summary>
	/// Skin assigned to GUI.skin on each OnGUI call; every named style used below, such as Color1,
	/// Pointer, XButton or Swap, is looked up in it.
	/// </summary>
	private GUISkin gSkin;
	
	/// <summary>
	/// Loads the saved colours and builds the chart texture and skin that OnGUI reads on every
	/// call. OnGUI dereferences newtexture, so it depends on Start having completed.
	/// </summary>
	private void Start()
	{
		// Colours are read only when CarIndex isn't 99 and VehicleID doesn't begin with "00", the
		// same test OnGUI applies before drawing. The && short-circuits, so VehicleID is not
		// touched when CarIndex is 99; otherwise VehicleID must hold at least 26 characters for
		// the reads below.
		if (Memory.CarIndex != 99 && Memory.VehicleID.Substring(0, 2) != "00")
		{
			// Each channel is a four-digit field divided by 1000: the characters "0600" at index 2
			// parse to 600 and give red 0.6. A field that isn't a number makes float.Parse throw,
			// which ends Start before the chart is built.
			this.color.r = float.Parse(Memory.VehicleID.Substring(2, 4)) / 1000f;
			this.color.g = float.Parse(Memory.VehicleID.Substring(6, 4)) / 1000f;
			this.color.b = float.Parse(Memory.VehicleID.Substring(10, 4)) / 1000f;
			// Characters 14 to 25 hold the graphics colour in the same four-digit form, right
			// after the three body fields at 2 to 13.
			this.colorGraphics.r = float.Parse(Memory.VehicleID.Substring(14, 4)) / 1000f;
			this.colorGraphics.g = float.Parse(Memory.VehicleID.Substring(18, 4)) / 1000f;
			this.colorGraphics.b = float.Parse(Memory.VehicleID.Substring(22, 4)) / 1000f;
		}
		// Resamples the chart to a size fixed from the screen at startup. At 1024×768 that is
		// Convert.ToInt32(174.08) = 174 by Convert.ToInt32(407.04) = 407 pixels. The size is not
		// recomputed if the screen changes later.
		this.newtexture = this.Combine(Resources.Load("Lettering/ColorChartLeft") as Texture2D, Convert.ToInt32(0.17f * Screen.width), Convert.ToInt32(0.53f * Screen.height));
		// The as cast yields null if the loaded asset isn't a GUISkin.
		this.gSkin = (Resources.Load("GUI_ColorPicker") as GUISkin);
	}
	
	/// <summary>
	/// Switches Memory.FullScreen and TBOrbit.FullScreen on a single-finger tap, meaning a touch
	/// that begins and ends within 10 pixels of the same point. Touch phases other than Began and
	/// Ended are ignored, and a touch that ends outside its window switches nothing.
	/// </summary>
	private void Update()
	{
		// Entering full screen needs exactly one touch, full screen off, MainMenu.GarageFull
		// false, no pop-up text and a screen other than Main.
		if (Input.touchCount == 1 && !Memory.FullScreen && !MainMenu.GarageFull && MainMenu.PopUpText == string.Empty && Memory.GameScreen != "Main")
		{
			// A tap must start inside the central box from 30% to 70% of both width and height,
			// bounds excluded; at 1024×768 that is x 307.2–716.8 and y 230.4–537.6.
			if (Input.GetTouch(0).position.x > 0.3f * Screen.width && Input.GetTouch(0).position.x < 0.7f * Screen.width && Input.GetTouch(0).position.y > 0.3f * Screen.height && Input.GetTouch(0).position.y < 0.7f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// Records a 20-pixel square around the starting point; Ended is tested against it
				// in a later frame.
				this.mouseX3Low = Input.GetTouch(0).position.x - 10f;
				this.mouseX3High = Input.GetTouch(0).position.x + 10f;
				this.mouseY3Low = Input.GetTouch(0).position.y - 10f;
				this.mouseY3High = Input.GetTouch(0).position.y + 10f;
			}
			else if (Input.GetTouch(0).position.x > 0.3f * Screen.width && Input.GetTouch(0).position.x < 0.7f * Screen.width && Input.GetTouch(0).position.y > 0.3f * Screen.height && Input.GetTouch(0).position.y < 0.7f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Ended && Input.GetTouch(0).position.x > this.mouseX3Low && Input.GetTouch(0).position.x < this.mouseX3High && Input.GetTouch(0).position.y > this.mouseY3Low && Input.GetTouch(0).position.y < this.mouseY3High)
			{
				// Both flags are set together so Memory and TBOrbit agree on the mode; OnGUI hides
				// the whole panel while Memory.FullScreen is true.
				Memory.FullScreen = true;
				TBOrbit.FullScreen = true;
			}
		}
		else if (Input.touchCount == 1 && Memory.FullScreen && !MainMenu.GarageFull && MainMenu.PopUpText == string.Empty)
		{
			// Leaving full screen accepts a tap anywhere strictly inside the screen, and unlike
			// entry it does not check Memory.GameScreen. Multiplying by 0f and 1f leaves the
			// bounds at 0 and at the full width or height.
			if (Input.GetTouch(0).position.x > 0f * Screen.width && Input.GetTouch(0).position.x < 1f * Screen.width && Input.GetTouch(0).position.y > 0f * Screen.height && Input.GetTouch(0).position.y < 1f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// Uses the same ±10 pixel window as entry, so a touch that drifts 10 or more
				// pixels on either axis before lifting is not counted.
				this.mouseX3Low = Input.GetTouch(0).position.x - 10f;
				this.mouseX3High = Input.GetTouch(0).position.x + 10f;
				this.mouseY3Low = Input.GetTouch(0).position.y - 10f;
				this.mouseY3High = Input.GetTouch(0).position.y + 10f;
			}
			else if (Input.GetTouch(0).position.x > 0f * Screen.width && Input.GetTouch(0).position.x < 1f * Screen.width && Input.GetTouch(0).position.y > 0f * Screen.height && Input.GetTouch(0).position.y < 1f * Screen.height && Input.GetTouch(0).phase == TouchPhase.Ended && Input.GetTouch(0).position.x > this.mouseX3Low && Input.GetTouch(0).position.x < this.mouseX3High && Input.GetTouch(0).position.y > this.mouseY3Low && Input.GetTouch(0).position.y < this.mouseY3High)
			{
				// Clearing both flags brings the panel back on the next OnGUI call.
				Memory.FullScreen = false;
				TBOrbit.FullScreen = false;
			}
		}
	}
	
	/// <summary>
	/// Immediate-mode UI, which Unity calls once or more per frame for layout and input events. The
	/// nested checks decide whether anything is drawn. Inside, the chart and swatches set color or
	/// colorGraphics and raise guiChanged, the drag bars and Swap write PaintCar directly, and the
	/// final block copies the picked colour into PaintCar.
	/// </summary>
	private void OnGUI()
	{
		// Each !(a != b) is simply a == b, so this passes for PaintSprayBody, PaintSprayBodyBasic,
		// PaintGraphics, PaintGraphicsBasic and any screen name containing Garage. On a garage
		// screen none of the controls below match, so only the skin and group are set up and
		// guiChanged stays false.
		if (!(Memory.GameScreen != "PaintSprayBody") || !(Memory.GameScreen != "PaintSprayBodyBasic") || !(Memory.GameScreen != "PaintGraphics") || !(Memory.GameScreen != "PaintGraphicsBasic") || Memory.GameScreen.Contains("Garage"))
		{
			// Screens whose name contains GarageMyCar are excluded even though they passed the
			// Garage test above.
			if (!Memory.GameScreen.Contains("GarageMyCar"))
			{
				// Nothing is drawn in full-screen mode; Update's tap handling is the only way back
				// shown here.
				if (!Memory.FullScreen)
				{
					// Same usability test as Start. Several steps below also read or rewrite the
					// character at index 35 of VehicleID, which needs at least 36 characters.
					if (!(Memory.CarIndex == 99) && !(Memory.VehicleID.Substring(0, 2) == "00"))
					{
						// GUI.skin and GUI.depth are global IMGUI state, so they are set before
						// any control is drawn; depth 1 places this UI behind GUI drawn at lower
						// depth values.
						GUI.skin = this.gSkin;
						GUI.depth = 1;
						// Set only by a chart pick or a swatch press. The drag bars and Swap don't
						// raise it because they write PaintCar themselves.
						bool guiChanged = false;
						// At exactly 1024 or 2048 pixels wide the whole panel is squeezed
						// vertically. A GUI point at y is drawn at 0.8y + 0.1H, so y = 0 lands at
						// 10% and y = H at 90% of the screen height. The matrix is restored near
						// the end of the method.
						if (Screen.width == 1024 || Screen.width == 2048)
						{
							GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0.1f * Screen.height, 0f), Quaternion.identity, new Vector3(1f, 0.8f, 1f));
						}
						// Until EndGroup, controls use coordinates relative to this group's corner
						// at 2.5% of width and 15% of height, and anything beyond the chart size
						// plus 50 pixels on each axis is clipped. At 1024×768 the group is 224 by
						// 457 pixels, which holds the chart and the basic swatch grid.
						GUI.BeginGroup(new Rect(0.025f * Screen.width, 0.15f * Screen.height, 50 + this.newtexture.width, 50 + this.newtexture.height));
						if (Memory.GameScreen == "PaintSprayBody" || Memory.GameScreen == "PaintGraphics")
						{
							// The chart is interactive only on the two full paint screens.
							// RepeatButton returns true on every event while the finger or mouse
							// is held, so dragging across the chart picks continuously.
							if (GUI.RepeatButton(new Rect(0f, 0f, this.newtexture.width, this.newtexture.height), this.newtexture, GUIStyle.none))
							{
								// Inside the group, mousePosition is relative to its corner, which
								// is also the chart's top-left pixel because the button sits at
								// 0,0 with the texture's size.
								this.mouseX = (int)Event.current.mousePosition.x;
								this.mouseY = (int)Event.current.mousePosition.y;
								int x = this.mouseX;
								// GUI y grows downward while texture rows count up from the
								// bottom, so the row is flipped. With a 407-pixel-high chart,
								// mouseY 0 reads row 406 and mouseY 406 reads row 0.
								int y = this.newtexture.height - this.mouseY - 1;
								// The same chart feeds both colours; the active screen decides
								// which one the pick replaces.
								if (Memory.GameScreen == "PaintSprayBody")
								{
									// A body pick only changes the local colour here; PaintCar
									// receives it in the guiChanged block at the end.
									this.color = this.newtexture.GetPixel(x, y);
								}
								else
								{
									this.colorGraphics = this.newtexture.GetPixel(x, y);
								}
								// Flags the pick so the block at the end of OnGUI pushes the new
								// colour into PaintCar during this same call.
								guiChanged = true;
							}
						}
						// Basic body screen: a 3-by-4 swatch grid inside the group plus one lower
						// row of three greys. The else-if chain handles at most one press per
						// event, and on the event where a swatch fires, the swatches after it in
						// the chain are not drawn.
						if (Memory.GameScreen == "PaintSprayBodyBasic")
						{
							// Each swatch is square because its height is also taken from
							// Screen.width (4.5%, about 46 pixels at 1024 wide), so it stays
							// square on any aspect ratio. The named style gives the swatch its
							// look, and the label is empty.
							if (GUI.Button(new Rect(0.008f * Screen.width, 0.01f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color1"))
							{
								// Each swatch also rewrites the single character at index 35 of
								// VehicleID. The grid rows keep it within its pair: "1" or "2"
								// becomes "1", anything else becomes "3". The lower row below
								// writes "2" or "4" instead.
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									// Splices in one character: the 35 characters before index 35,
									// the new digit, then everything from index 36 on, so the
									// length is unchanged. For an ID of length 40 the tail is
									// Substring(36, 4).
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								// Same RGB as the class's initial body colour; every preset here
								// keeps alpha at 1.
								this.color = new Color(0.6f, 0.035f, 0f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.01f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color2"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.82f, 0.365f, 0f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.01f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color10"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.82f, 0.465f, 0.1f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.008f * Screen.width, 0.1f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color3"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.808f, 0.545f, 0.004f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.1f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color4"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0f, 0.2f, 0.23f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.1f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color7"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.302f, 0.047f, 0.518f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.008f * Screen.width, 0.19f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color5"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.004f, 0.604f, 0.639f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.19f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color6"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.004f, 0.239f, 0.576f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.19f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color8"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.529f, 0.051f, 0.376f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.008f * Screen.width, 0.28f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color11"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.1f, 0.1f, 0.1f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.28f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color12"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.35f, 0.35f, 0.35f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.28f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color13"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.7f, 0.7f, 0.7f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.008f * Screen.width, 0.45f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color11"))
							{
								// Lower row: same splice as above, but it writes "2" when the
								// character is "1" or "2" and "4" otherwise, paired with greys of
								// 0.2, 0.3 and 0.4.
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "2" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "4" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.2f, 0.2f, 0.2f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.45f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color12"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "2" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "4" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.3f, 0.3f, 0.3f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.45f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color13"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "2" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "4" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.4f, 0.4f, 0.4f, 1f);
								guiChanged = true;
							}
						}
						else if (Memory.GameScreen == "PaintGraphicsBasic")
						{
							// Basic graphics screen: the same palette in a grid starting lower,
							// with rows at 21% to 48% of height relative to the group. It changes
							// only colorGraphics and leaves VehicleID untouched.
							if (GUI.Button(new Rect(0.008f * Screen.width, 0.21f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color1"))
							{
								this.colorGraphics = new Color(0.6f, 0.035f, 0f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.21f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color2"))
							{
								this.colorGraphics = new Color(0.82f, 0.365f, 0f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.21f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color10"))
							{
								this.colorGraphics = new Color(0.82f, 0.465f, 0.1f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.008f * Screen.width, 0.3f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color3"))
							{
								this.colorGraphics = new Color(0.808f, 0.545f, 0.004f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.3f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color4"))
							{
								this.colorGraphics = new Color(0f, 0.2f, 0.23f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.3f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color7"))
							{
								this.colorGraphics = new Color(0.302f, 0.047f, 0.518f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.008f * Screen.width, 0.39f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color5"))
							{
								this.colorGraphics = new Color(0.004f, 0.604f, 0.639f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.39f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color6"))
							{
								this.colorGraphics = new Color(0.004f, 0.239f, 0.576f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.39f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color8"))
							{
								this.colorGraphics = new Color(0.529f, 0.051f, 0.376f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.008f * Screen.width, 0.48f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color11"))
							{
								this.colorGraphics = new Color(0.2f, 0.2f, 0.2f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.064f * Screen.width, 0.48f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color12"))
							{
								this.colorGraphics = new Color(0.5f, 0.5f, 0.5f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.12f * Screen.width, 0.48f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color13"))
							{
								// The graphics palette's last row is grey 0.2, grey 0.5 and pure
								// white, unlike the body palette's lower row.
								this.colorGraphics = new Color(1f, 1f, 1f, 1f);
								guiChanged = true;
							}
						}
						// The pointer marks the last pick only on screens with a chart, which
						// after the exclusions here leaves PaintSprayBody and PaintGraphics. It is
						// skipped while mouseX or mouseY is 0.
						if (this.mouseX != 0 && this.mouseY != 0 && !Memory.GameScreen.Contains("Garage") && Memory.GameScreen != "PaintPurchasePaint" && Memory.GameScreen != "PaintPurchaseGraphics" && Memory.GameScreen != "PaintSprayBodyBasic" && Memory.GameScreen != "PaintGraphicsBasic")
						{
							// Centred on the pick: the square is 5% of screen height, so at 768
							// high it is 38.4 pixels, offset 19.2 up and left.
							GUI.Label(new Rect(this.mouseX - 0.025f * Screen.height, this.mouseY - 0.025f * Screen.height, 0.05f * Screen.height, 0.05f * Screen.height), string.Empty, "Pointer");
						}
						// After EndGroup, rectangles are screen-based again but still under the
						// GUI matrix set above, so the controls below are placed against the whole
						// screen.
						GUI.EndGroup();
						// The full body screen repeats the basic swatch set as a block on the
						// right, at 80.8%, 86.4% and 92% of width, next to the chart.
						if (Memory.GameScreen == "PaintSprayBody")
						{
							// Same behaviour as the matching basic swatch: set color, splice "1"
							// or "3" into index 35, and raise guiChanged.
							if (GUI.Button(new Rect(0.808f * Screen.width, 0.16f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color1"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.6f, 0.035f, 0f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.864f * Screen.width, 0.16f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color2"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.82f, 0.365f, 0f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.92f * Screen.width, 0.16f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color10"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.82f, 0.465f, 0.1f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.808f * Screen.width, 0.25f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color3"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.808f, 0.545f, 0.004f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.864f * Screen.width, 0.25f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color4"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0f, 0.2f, 0.23f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.92f * Screen.width, 0.251f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color7"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.302f, 0.047f, 0.518f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.808f * Screen.width, 0.34f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color5"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.004f, 0.604f, 0.639f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.864f * Screen.width, 0.34f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color6"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.004f, 0.239f, 0.576f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.92f * Screen.width, 0.34f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color8"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.529f, 0.051f, 0.376f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.808f * Screen.width, 0.43f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color11"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.1f, 0.1f, 0.1f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.864f * Screen.width, 0.43f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color12"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.35f, 0.35f, 0.35f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.92f * Screen.width, 0.43f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color13"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "1" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "3" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.7f, 0.7f, 0.7f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.808f * Screen.width, 0.6f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color11"))
							{
								// Lower row at 60% of height: writes "2" or "4" into index 35,
								// like the basic screen's lower row.
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "2" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "4" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.2f, 0.2f, 0.2f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.864f * Screen.width, 0.6f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color12"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "2" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "4" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.3f, 0.3f, 0.3f, 1f);
								guiChanged = true;
							}
							else if (GUI.Button(new Rect(0.92f * Screen.width, 0.6f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "Color13"))
							{
								if (Memory.VehicleID.Substring(35, 1) == "1" || Memory.VehicleID.Substring(35, 1) == "2")
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "2" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								else
								{
									Memory.VehicleID = Memory.VehicleID.Substring(0, 35) + "4" + Memory.VehicleID.Substring(36, Memory.VehicleID.Length - 36);
								}
								this.color = new Color(0.4f, 0.4f, 0.4f, 1f);
								guiChanged = true;
							}
						}
						else if (Memory.GameScreen == "PaintGraphics")
						{
							// Value and scale of the selected part on the edited axis. They are
							// read back after the drag bars, so the bars drawn below show this
							// call's edits. If no PartIndex and SelectedLettering pair matches,
							// both stay 0.
							float lettering = 0f;
							float scale = 0f;
							// With XY false, XLabel is drawn as a label, YButton as a button, and
							// the bars write the Y fields.
							if (!this.XY)
							{
								GUI.Label(new Rect(0.6f * Screen.width, 0.09f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "XLabel");
								// Pressing sets XY, which takes effect on the next OnGUI call
								// because this branch has already been chosen.
								if (GUI.Button(new Rect(0.655f * Screen.width, 0.09f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "YButton"))
								{
									this.XY = true;
								}
								// Horizontal drag bar from 22.75% to 76.25% of width near the
								// bottom; while it is held it turns the pointer's x into a
								// position value for the selected part.
								if (GUI.RepeatButton(new Rect(0.2275f * Screen.width, 0.615f * Screen.height, 0.535f * Screen.width, 0.125f * Screen.height), string.Empty, GUIStyle.none))
								{
									// Dividing by Screen.width makes the value below independent
									// of resolution.
									ColorPicker.mouseX2 = Event.current.mousePosition.x / Screen.width;
									// PartIndex 1 moves lettering, scoop and wing together and
									// stores the value plus 1. PartIndex 2, 3 and 4 move only
									// lettering, scoop or wing respectively. SelectedLettering 1
									// writes the fields numbered 2, and SelectedLettering 2 writes
									// the fields numbered 1.
									if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 1)
									{
										// Position falls as the pointer moves right. mouseX2 0.5
										// gives 2250 − 1500 = 750; 0.25 or less clamps to 1500;
										// 0.75 or more clamps to 0. The bar's left end (0.2275 →
										// 1567.5) therefore already sits at the 1500 limit.
										PaintCar.Lettering2PositionY = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Scoop2PositionY = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Wing2PositionY = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1PositionY = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Scoop1PositionY = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Wing1PositionY = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Lettering2PositionY = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1PositionY = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Scoop2PositionY = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Scoop1PositionY = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Wing2PositionY = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Wing1PositionY = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
								}
								// Vertical drag bar on the left, from 9% to 70% of height. While
								// it is held it turns the pointer's y into a scale for the
								// selected part, with the same part and side mapping as the
								// position bar but no +1 offset.
								if (GUI.RepeatButton(new Rect(0.222f * Screen.width, 0.09f * Screen.height, 0.0765f * Screen.width, 0.61f * Screen.height), string.Empty, GUIStyle.none))
								{
									ColorPicker.mouseY2 = Event.current.mousePosition.y / Screen.height;
									if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 1)
									{
										// Scale is 3·mouseY2 − 0.19 clamped to 0.5–2. A y at 50%
										// of height gives 1.31, any y within the top 23% clamps to
										// the 0.5 floor, and the bar's lowest point at 70% gives
										// 1.91.
										PaintCar.Lettering2ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Scoop2ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Wing2ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Scoop1ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Wing1ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Lettering2ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Scoop2ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Scoop1ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Wing2ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Wing1ScaleY = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
								}
								// Reads back the selected part's Y position and scale for drawing.
								// PartIndex 1 reports the lettering fields, which it set together
								// with scoop and wing.
								if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Lettering2PositionY;
									scale = PaintCar.Lettering2ScaleY;
								}
								else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Lettering1PositionY;
									scale = PaintCar.Lettering1ScaleY;
								}
								else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Lettering2PositionY;
									scale = PaintCar.Lettering2ScaleY;
								}
								else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Lettering1PositionY;
									scale = PaintCar.Lettering1ScaleY;
								}
								else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Scoop2PositionY;
									scale = PaintCar.Scoop2ScaleY;
								}
								else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Scoop1PositionY;
									scale = PaintCar.Scoop1ScaleY;
								}
								else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Wing2PositionY;
									scale = PaintCar.Wing2ScaleY;
								}
								else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Wing1PositionY;
									scale = PaintCar.Wing1ScaleY;
								}
							}
							else
							{
								// X mode mirrors the Y branch: XButton returns to Y mode, and the
								// same two drag bars write the X position and X scale fields.
								if (GUI.Button(new Rect(0.6f * Screen.width, 0.09f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "XButton"))
								{
									this.XY = false;
								}
								GUI.Label(new Rect(0.655f * Screen.width, 0.09f * Screen.height, 0.045f * Screen.width, 0.045f * Screen.width), string.Empty, "YLabel");
								if (GUI.RepeatButton(new Rect(0.2275f * Screen.width, 0.615f * Screen.height, 0.535f * Screen.width, 0.125f * Screen.height), string.Empty, GUIStyle.none))
								{
									ColorPicker.mouseX2 = Event.current.mousePosition.x / Screen.width;
									if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 1)
									{
										// Same formula, and the same +1 offset for PartIndex 1, as
										// the Y branch; only the target fields differ.
										PaintCar.Lettering2PositionX = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Scoop2PositionX = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Wing2PositionX = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1PositionX = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Scoop1PositionX = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
										PaintCar.Wing1PositionX = 1f + Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Lettering2PositionX = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1PositionX = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Scoop2PositionX = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Scoop1PositionX = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Wing2PositionX = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Wing1PositionX = Mathf.Clamp(2250f - 3000f * ColorPicker.mouseX2, 0f, 1500f);
									}
								}
								if (GUI.RepeatButton(new Rect(0.222f * Screen.width, 0.09f * Screen.height, 0.0765f * Screen.width, 0.61f * Screen.height), string.Empty, GUIStyle.none))
								{
									// Scale from the vertical bar goes into the ScaleX fields
									// here, using the same 0.5–2 formula.
									ColorPicker.mouseY2 = Event.current.mousePosition.y / Screen.height;
									if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Lettering2ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Scoop2ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Wing2ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Scoop1ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
										PaintCar.Wing1ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Lettering2ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Lettering1ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Scoop2ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Scoop1ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 1)
									{
										PaintCar.Wing2ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
									else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 2)
									{
										PaintCar.Wing1ScaleX = Mathf.Clamp(3f * ColorPicker.mouseY2 - 0.19f, 0.5f, 2f);
									}
								}
								// Readback for drawing, with the same mapping as Y mode but using
								// the X fields.
								if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Lettering2PositionX;
									scale = PaintCar.Lettering2ScaleX;
								}
								else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Lettering1PositionX;
									scale = PaintCar.Lettering1ScaleX;
								}
								else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Lettering2PositionX;
									scale = PaintCar.Lettering2ScaleX;
								}
								else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Lettering1PositionX;
									scale = PaintCar.Lettering1ScaleX;
								}
								else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Scoop2PositionX;
									scale = PaintCar.Scoop2ScaleX;
								}
								else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Scoop1PositionX;
									scale = PaintCar.Scoop1ScaleX;
								}
								else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 1)
								{
									lettering = PaintCar.Wing2PositionX;
									scale = PaintCar.Wing2ScaleX;
								}
								else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 2)
								{
									lettering = PaintCar.Wing1PositionX;
									scale = PaintCar.Wing1ScaleX;
								}
							}
							// Swap exchanges every lettering, scoop and wing field numbered 1 with
							// its counterpart numbered 2: part ids, colours, and X and Y positions
							// and scales.
							if (GUI.Button(new Rect(0.71f * Screen.width, 0.09f * Screen.height, 0.065f * Screen.width, 0.045f * Screen.width), string.Empty, "Swap"))
							{
								// All 24 side-1 values are saved first, because the next block
								// overwrites the side-1 fields and the originals would otherwise
								// be lost.
								int leftLettering = PaintCar.Lettering1;
								int leftScoop = PaintCar.Scoop1;
								int leftWing = PaintCar.Wing1;
								float leftLetteringRed = PaintCar.Lettering1Red;
								float leftLetteringGreen = PaintCar.Lettering1Green;
								float leftLetteringBlue = PaintCar.Lettering1Blue;
								float leftLetteringScaleX = PaintCar.Lettering1ScaleX;
								float leftLetteringPositionX = PaintCar.Lettering1PositionX;
								float leftLetteringScaleY = PaintCar.Lettering1ScaleY;
								float leftLetteringPositionY = PaintCar.Lettering1PositionY;
								float leftScoopRed = PaintCar.Scoop1Red;
								float leftScoopGreen = PaintCar.Scoop1Green;
								float leftScoopBlue = PaintCar.Scoop1Blue;
								float leftScoopScaleX = PaintCar.Scoop1ScaleX;
								float leftScoopPositionX = PaintCar.Scoop1PositionX;
								float leftScoopScaleY = PaintCar.Scoop1ScaleY;
								float leftScoopPositionY = PaintCar.Scoop1PositionY;
								float leftWingRed = PaintCar.Wing1Red;
								float leftWingGreen = PaintCar.Wing1Green;
								float leftWingBlue = PaintCar.Wing1Blue;
								float leftWingScaleX = PaintCar.Wing1ScaleX;
								float leftWingPositionX = PaintCar.Wing1PositionX;
								float leftWingScaleY = PaintCar.Wing1ScaleY;
								float leftWingPositionY = PaintCar.Wing1PositionY;
								// Copies side 2 into side 1.
								PaintCar.Lettering1 = PaintCar.Lettering2;
								PaintCar.Scoop1 = PaintCar.Scoop2;
								PaintCar.Wing1 = PaintCar.Wing2;
								PaintCar.Lettering1Red = PaintCar.Lettering2Red;
								PaintCar.Lettering1Green = PaintCar.Lettering2Green;
								PaintCar.Lettering1Blue = PaintCar.Lettering2Blue;
								PaintCar.Lettering1ScaleX = PaintCar.Lettering2ScaleX;
								PaintCar.Lettering1PositionX = PaintCar.Lettering2PositionX;
								PaintCar.Lettering1ScaleY = PaintCar.Lettering2ScaleY;
								PaintCar.Lettering1PositionY = PaintCar.Lettering2PositionY;
								PaintCar.Scoop1Red = PaintCar.Scoop2Red;
								PaintCar.Scoop1Green = PaintCar.Scoop2Green;
								PaintCar.Scoop1Blue = PaintCar.Scoop2Blue;
								PaintCar.Scoop1ScaleX = PaintCar.Scoop2ScaleX;
								PaintCar.Scoop1PositionX = PaintCar.Scoop2PositionX;
								PaintCar.Scoop1ScaleY = PaintCar.Scoop2ScaleY;
								PaintCar.Scoop1PositionY = PaintCar.Scoop2PositionY;
								PaintCar.Wing1Red = PaintCar.Wing2Red;
								PaintCar.Wing1Green = PaintCar.Wing2Green;
								PaintCar.Wing1Blue = PaintCar.Wing2Blue;
								PaintCar.Wing1ScaleX = PaintCar.Wing2ScaleX;
								PaintCar.Wing1PositionX = PaintCar.Wing2PositionX;
								PaintCar.Wing1ScaleY = PaintCar.Wing2ScaleY;
								PaintCar.Wing1PositionY = PaintCar.Wing2PositionY;
								// Restores the saved side-1 values into side 2, completing the
								// exchange. Swap leaves guiChanged alone, and the bars below still
								// use the lettering and scale read before the swap.
								PaintCar.Lettering2 = leftLettering;
								PaintCar.Scoop2 = leftScoop;
								PaintCar.Wing2 = leftWing;
								PaintCar.Lettering2Red = leftLetteringRed;
								PaintCar.Lettering2Green = leftLetteringGreen;
								PaintCar.Lettering2Blue = leftLetteringBlue;
								PaintCar.Lettering2ScaleX = leftLetteringScaleX;
								PaintCar.Lettering2PositionX = leftLetteringPositionX;
								PaintCar.Lettering2ScaleY = leftLetteringScaleY;
								PaintCar.Lettering2PositionY = leftLetteringPositionY;
								PaintCar.Scoop2Red = leftScoopRed;
								PaintCar.Scoop2Green = leftScoopGreen;
								PaintCar.Scoop2Blue = leftScoopBlue;
								PaintCar.Scoop2ScaleX = leftScoopScaleX;
								PaintCar.Scoop2PositionX = leftScoopPositionX;
								PaintCar.Scoop2ScaleY = leftScoopScaleY;
								PaintCar.Scoop2PositionY = leftScoopPositionY;
								PaintCar.Wing2Red = leftWingRed;
								PaintCar.Wing2Green = leftWingGreen;
								PaintCar.Wing2Blue = leftWingBlue;
								PaintCar.Wing2ScaleX = leftWingScaleX;
								PaintCar.Wing2PositionX = leftWingPositionX;
								PaintCar.Wing2ScaleY = leftWingScaleY;
								PaintCar.Wing2PositionY = leftWingPositionY;
							}
							// The bars are drawn for every PartIndex except 5.
							if (Memory.PartIndex != 5)
							{
								// Horizontal bar: the background at full width, then the fill. The
								// fill width is 0.535W·(1 − value/1500), so value 0 fills the bar,
								// 1500 empties it and 750 fills half.
								GUI.DrawTexture(new Rect(0.2275f * Screen.width, 0.615f * Screen.height, 0.535f * Screen.width, 0.125f * Screen.height), this.bgHorizontalImage);
								// The group crops the full-size image drawn at its 0,0, so the
								// fill shows the image's left part instead of squeezing it.
								GUI.BeginGroup(new Rect(0.2275f * Screen.width, 0.615f * Screen.height, 0.535f * Screen.width * (1f - lettering / 1500f), 0.125f * Screen.height));
								GUI.DrawTexture(new Rect(0f, 0f, 0.535f * Screen.width, 0.125f * Screen.height), this.HorizontalImage);
								GUI.EndGroup();
								// The roller sits at the fill's right edge, starting 0.0675W to
								// its left. Value 750 gives a fill of 0.2675W and a roller at
								// 0.4275W. From 1300 up, when the fill is under about 13.3% of the
								// bar, the mirrored draw is used.
								if (lettering < 1300f)
								{
									GUI.DrawTexture(new Rect(0.16f * Screen.width + 0.535f * Screen.width * (1f - lettering / 1500f), 0.605f * Screen.height, 0.08f * Screen.width, 0.131f * Screen.height), this.HorizontalRoller);
								}
								else
								{
									// The negative width makes the rect span leftward from 0.3037W
									// + fill, covering 0.2237W + fill to 0.3037W + fill.
									GUI.DrawTexture(new Rect(0.3037f * Screen.width + 0.535f * Screen.width * (1f - lettering / 1500f), 0.605f * Screen.height, -0.08f * Screen.width, 0.131f * Screen.height), this.HorizontalRoller);
								}
								// Maps scale 0.5–2 to a factor of 0–1.5; a scale left at 0 because
								// no part matched gives −0.5.
								float factor = scale - 0.5f;
								GUI.DrawTexture(new Rect(0.222f * Screen.width, 0.09f * Screen.height, 0.0765f * Screen.width, 0.51f * Screen.height), this.bgVerticalImage);
								// The group's top moves down by 0.51H·factor/1.5 and its height
								// shrinks by the same amount. Scale 0.5 shows the whole bar, 2
								// shows none, and 1.25 (factor 0.75) shows the lower half,
								// starting at 0.345H.
								GUI.BeginGroup(new Rect(0.222f * Screen.width, 0.09f * Screen.height + 0.51f * Screen.height * (factor / 1.5f), 0.0765f * Screen.width, 0.51f * Screen.height * (1f - factor / 1.5f)));
								// Drawing the image shifted up by the group's offset keeps it
								// fixed on screen while the group crops its top.
								GUI.DrawTexture(new Rect(0f, -0.51f * Screen.height * (factor / 1.5f), 0.0765f * Screen.width, 0.51f * Screen.height), this.VerticalImage);
								GUI.EndGroup();
								// The roller follows the top edge of the fill. Past factor 1.15
								// (scale above 1.65) it is drawn with a negative height, so it
								// spans upward from its y.
								if (factor > 1.15f)
								{
									GUI.DrawTexture(new Rect(0.223f * Screen.width, 0.105f * Screen.height + 0.51f * Screen.height * (factor / 1.5f), 0.08f * Screen.width, -0.131f * Screen.height), this.VerticalRoller);
								}
								else
								{
									// Factor 0.75 puts the roller's top at 0.075H + 0.255H =
									// 0.33H, which is 0.015H above the fill's top at 0.345H.
									GUI.DrawTexture(new Rect(0.223f * Screen.width, 0.075f * Screen.height + 0.51f * Screen.height * (factor / 1.5f), 0.08f * Screen.width, 0.131f * Screen.height), this.VerticalRoller);
								}
							}
						}
						// Restores the identity matrix (zero translation, no rotation, unit scale)
						// so GUI drawn later isn't squeezed; it runs on the same two widths that
						// set the squeeze.
						if (Screen.width == 1024 || Screen.width == 2048)
						{
							GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(1f, 1f, 1f));
						}
						// Applies a chart or swatch pick made during this call.
						if (guiChanged)
						{
							// Body screens and garage screens take the body colour; the other
							// screens that reach here, PaintGraphics and PaintGraphicsBasic, take
							// colorGraphics.
							if (Memory.GameScreen == "PaintSprayBody" || Memory.GameScreen == "PaintSprayBodyBasic" || Memory.GameScreen.Contains("Garage"))
							{
								PaintCar.ColorRed = this.color.r;
								PaintCar.ColorGreen = this.color.g;
								PaintCar.ColorBlue = this.color.b;
							}
							else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 1)
							{
								// PartIndex 1 colours lettering, scoop and wing on side 2
								// together, matching how its drag bars move all three.
								PaintCar.Lettering2Red = this.colorGraphics.r;
								PaintCar.Lettering2Green = this.colorGraphics.g;
								PaintCar.Lettering2Blue = this.colorGraphics.b;
								PaintCar.Scoop2Red = this.colorGraphics.r;
								PaintCar.Scoop2Green = this.colorGraphics.g;
								PaintCar.Scoop2Blue = this.colorGraphics.b;
								PaintCar.Wing2Red = this.colorGraphics.r;
								PaintCar.Wing2Green = this.colorGraphics.g;
								PaintCar.Wing2Blue = this.colorGraphics.b;
							}
							else if (Memory.PartIndex == 1 && BodyMenu.SelectedLettering == 2)
							{
								PaintCar.Lettering1Red = this.colorGraphics.r;
								PaintCar.Lettering1Green = this.colorGraphics.g;
								PaintCar.Lettering1Blue = this.colorGraphics.b;
								PaintCar.Scoop1Red = this.colorGraphics.r;
								PaintCar.Scoop1Green = this.colorGraphics.g;
								PaintCar.Scoop1Blue = this.colorGraphics.b;
								PaintCar.Wing1Red = this.colorGraphics.r;
								PaintCar.Wing1Green = this.colorGraphics.g;
								PaintCar.Wing1Blue = this.colorGraphics.b;
							}
							else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 1)
							{
								// PartIndex 2, 3 and 4 colour only lettering, scoop or wing. With
								// any other pair, such as PartIndex 5, the pick changes
								// colorGraphics but nothing in PaintCar.
								PaintCar.Lettering2Red = this.colorGraphics.r;
								PaintCar.Lettering2Green = this.colorGraphics.g;
								PaintCar.Lettering2Blue = this.colorGraphics.b;
							}
							else if (Memory.PartIndex == 2 && BodyMenu.SelectedLettering == 2)
							{
								PaintCar.Lettering1Red = this.colorGraphics.r;
								PaintCar.Lettering1Green = this.colorGraphics.g;
								PaintCar.Lettering1Blue = this.colorGraphics.b;
							}
							else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 1)
							{
								PaintCar.Scoop2Red = this.colorGraphics.r;
								PaintCar.Scoop2Green = this.colorGraphics.g;
								PaintCar.Scoop2Blue = this.colorGraphics.b;
							}
							else if (Memory.PartIndex == 3 && BodyMenu.SelectedLettering == 2)
							{
								PaintCar.Scoop1Red = this.colorGraphics.r;
								PaintCar.Scoop1Green = this.colorGraphics.g;
								PaintCar.Scoop1Blue = this.colorGraphics.b;
							}
							else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 1)
							{
								PaintCar.Wing2Red = this.colorGraphics.r;
								PaintCar.Wing2Green = this.colorGraphics.g;
								PaintCar.Wing2Blue = this.colorGraphics.b;
							}
							else if (Memory.PartIndex == 4 && BodyMenu.SelectedLettering == 2)
							{
								PaintCar.Wing1Red = this.colorGraphics.r;
								PaintCar.Wing1Green = this.colorGraphics.g;
								PaintCar.Wing1Blue = this.colorGraphics.b;
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Resizes a texture by bilinear sampling into a new one of the given size, keeping the
	/// source's pixel format and creating no mipmaps. The source must be readable from script for
	/// GetPixelBilinear, and a null source fails at source.format.
	/// </summary>
	private Texture2D Combine(Texture2D source, int targetWidth, int targetHeight)
	{
		Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);
		float incX = 1f / targetWidth;
		float incY = 1f / targetHeight;
		// Rows and columns are filled in order, and each output pixel samples the source at its
		// normalised corner position.
		for (int i = 0; i < result.height; i++)
		{
			for (int j = 0; j < result.width; j++)
			{
				// u = j/width runs from 0 to (width−1)/width. For width 174, column 173 samples at
				// 0.9943, so the last column is taken just short of the source's right edge.
				Color newColor = source.GetPixelBilinear((float)j / (float)result.width, (float)i / (float)result.height);
				result.SetPixel(j, i, newColor);
			}
		}
		// Apply uploads the pixels set above to the GPU so the chart can be drawn; the texture
		// stays readable, so OnGUI's GetPixel can still sample it.
		result.Apply();
		return result;
	}
}
