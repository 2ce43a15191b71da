/*
 * Drives the garage's Chassis and Body screens with scripted clicks, drags and taps, then checks
 * the results in Memory's VehicleID and PaintID strings, ModCash and the material on the painted
 * body. Each test starts fresh on Main through InTheGarage. Tests that pass a prefs file start the
 * game a second time on that file, to show that the saved paint comes back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ChassisBodyTests
{
    /// <summary>
    /// With prefs null, PlayerPrefs stay in memory. Five frames let the start finish before the
    /// Main screen's garage button is clicked.
    /// </summary>
    static Commands InTheGarage(string prefs = null)
    {
        Commands game = Game.Start(prefs);
        game.Play("frames 5\nclick Take It To The Garage");
        return game;
    }

    [Fact]
    public void DragSlicksBoughtWithCash()
    {
        Commands game = InTheGarage();
        // Only the character at index 43 is compared. It must differ once the slicks are bought,
        // while ModCash drops by 500 from the starting 10000.
        string tires = Memory.VehicleID.Substring(43, 1);
        game.Play("click Chassis\nclick Tires\nframes 2\nclick RightArrow 2\nclick RightArrow 2");
        Assert.Contains("Drag Slicks", game.Play("show"));
        game.Play("click Purchase\nframes 2");
        Assert.Equal(10000 - 500, Memory.ModCash);
        Assert.NotEqual(tires, Memory.VehicleID.Substring(43, 1));
    }

    [Fact]
    public void ARatioChipDraggedOntoFirstGear()
    {
        Commands game = InTheGarage();
        game.Play("click Chassis\nclick Trans\nframes 2");
        GUIControl chip = GUI.LastFrame.First(c => c.Text == "3.83");
        GUIControl first = GUI.LastFrame.First(c => c.Text == "1st" && c.Style == "Text");
        // This is a drag, not a click: press on the chip, move 5 to the right, move to 70 further
        // in y than the 1st label's centre, then release. The chip's text 3.83 lands as 383 at
        // index 53.
        game.Play("press " + chip.Rect.center.x + " " + chip.Rect.center.y + "\nmove " + (chip.Rect.center.x + 5) + " " + chip.Rect.center.y
            + "\nmove " + first.Rect.center.x + " " + (first.Rect.center.y + 70) + "\nrelease");
        Assert.Equal("383", Memory.VehicleID.Substring(53, 3));
    }

    [Fact]
    public void AChipDroppedOnABoughtGearOpensNoKeyboard()
    {
        Commands game = InTheGarage();
        game.Play("click Chassis\nclick Trans\nframes 2\nclick Purchase\nframes 2");
        GUIControl chip = GUI.LastFrame.First(c => c.Text == "3.83");
        // ElementAt(1) is the second Chip-styled button, counted from zero, on the screen after
        // Purchase.
        GUIControl second = GUI.LastFrame.Where(c => c.Kind == "Button" && c.Style == "Chip").ElementAt(1);
        game.Play("press " + chip.Rect.center.x + " " + chip.Rect.center.y + "\nmove " + (chip.Rect.center.x + 5) + " " + chip.Rect.center.y
            + "\nmove " + second.Rect.center.x + " " + second.Rect.center.y + "\nrelease");
        // The drop writes 383 at index 56 without showing the keyboard. Only a press and release
        // on that same button opens it.
        Assert.Equal("383", Memory.VehicleID.Substring(56, 3));
        Assert.False(TouchScreenKeyboard.visible);
        game.Play("press " + second.Rect.center.x + " " + second.Rect.center.y + "\nrelease");
        Assert.True(TouchScreenKeyboard.visible);
    }

    [Fact]
    public void ARatioTypedOnTheKeyboardIsClamped()
    {
        Commands game = InTheGarage();
        game.Play("click Chassis\nclick Trans\nframes 2\nclick Purchase\nframes 2\nclick 2.52");
        Assert.True(TouchScreenKeyboard.visible);
        // Typed ratios are stored as three digits with the dot dropped. Typing 2.75 gives 275 and
        // typing 9 is held to 350. After abc, the button is clicked again by its label 3.50 before
        // 2.6 gives 260.
        game.Play("type 2.75\nframes 1");
        Assert.Equal("275", Memory.VehicleID.Substring(53, 3));
        game.Play("click 2.75\ntype 9\nframes 1");
        Assert.Equal("350", Memory.VehicleID.Substring(53, 3));
        game.Play("click 3.50\ntype abc\nframes 1\nclick 3.50\ntype 2.6\nframes 1");
        Assert.Equal("260", Memory.VehicleID.Substring(53, 3));
    }

    [Fact]
    public void BoughtDoubleWheelieBarsTakeAnotherHeight()
    {
        Commands game = InTheGarage();
        game.Play("click Chassis\nclick Bars\nframes 2\nclick Purchase\nframes 3\nclick +4 inches\nframes 1");
        Assert.Equal("2", Memory.VehicleID.Substring(39, 1));
    }

    [Fact]
    public void AHoodBoughtWithCash()
    {
        Commands game = InTheGarage();
        string car = Memory.VehicleID;
        game.Play("click Body\nclick Hood\nframes 2\nclick Purchase\nframes 2");
        Assert.Equal(10000 - 200, Memory.ModCash);
        Assert.NotEqual(car, Memory.VehicleID);
    }

    [Fact]
    public void ABasicSwatchPaintsTheBodyAndThePaintIdComesBack()
    {
        string prefs = Game.TempFile();
        Commands game = InTheGarage(prefs);
        // A body colour must leave the characters from index 12 on untouched; only the first
        // twelve change.
        string graphics = Memory.PaintID.Substring(12);
        game.Play("click Body\nclick Paint\nframes 2\nclick Color1\nframes 2");
        Renderer body = Object.FindObjectOfType<PaintCar>().transform.Find("Body").GetComponent<Renderer>();
        Color painted = body.material.GetColor("_BodyColor");
        Assert.Equal(new Color(PaintCar.ColorRed, PaintCar.ColorGreen, PaintCar.ColorBlue), painted);
        // Each channel is stored as its value times 1000 in four digits, so a red of 0.82 gives
        // 0820.
        Assert.Equal((PaintCar.ColorRed * 1000).ToString("0000"), Memory.PaintID.Substring(0, 4));
        Assert.NotEqual("0000020002309910", Memory.PaintID.Substring(0, 16));
        Assert.Equal(graphics, Memory.PaintID.Substring(12));
        string paint = Memory.PaintID;

        // A second start on the same prefs file must rebuild the first twelve paint characters and
        // the same body colour.
        game = Game.Start(prefs);
        game.Play("frames 5");
        Assert.Equal(paint.Substring(0, 12), Memory.PaintID.Substring(0, 12));
        Assert.Equal(painted, Object.FindObjectOfType<PaintCar>().transform.Find("Body").GetComponent<Renderer>().material.GetColor("_BodyColor"));
    }

    [Fact]
    public void TwoPressesOnTheColourChartPaintTwoColoursAndTheSecondComesBack()
    {
        string prefs = Game.TempFile();
        Commands game = InTheGarage(prefs);
        // After the paint is bought, taps at two points of the colour chart must give two
        // different colours, and the first must not be black. Only the second colour survives a
        // restart.
        game.Play("click Body\nclick Buy Paint\nframes 2\nclick Purchase\nframes 2\nclick Paint\nframes 2\ntap 100 200\nframes 2");
        Material body = Object.FindObjectOfType<PaintCar>().transform.Find("Body").GetComponent<Renderer>().material;
        Color first = body.GetColor("_BodyColor");
        game.Play("tap 300 600\nframes 2");
        Color second = body.GetColor("_BodyColor");
        Assert.NotEqual(first, second);
        Assert.NotEqual(new Color(0f, 0f, 0f), first);
        Assert.Equal((second.r * 1000).ToString("0000") + (second.g * 1000).ToString("0000") + (second.b * 1000).ToString("0000"), Memory.PaintID.Substring(0, 12));

        game = Game.Start(prefs);
        game.Play("frames 5");
        Assert.Equal(second, Object.FindObjectOfType<PaintCar>().transform.Find("Body").GetComponent<Renderer>().material.GetColor("_BodyColor"));
    }

    [Fact]
    public void ABasicGraphicsSwatchColoursTheLetteringShown()
    {
        string prefs = Game.TempFile();
        Commands game = InTheGarage(prefs);
        game.Play("click Body\nclick Graphics\nframes 2\nclick SmallRight\nclick SmallRight\nclick Color2\nframes 2");
        Assert.Contains("Lettering " + PaintCar.Lettering1, game.Play("show"));
        // The expected id follows the same encoding: 0.82, 0.365 and 0 give 0820, 0365 and 0000,
        // read from index 14.
        Color swatch = new Color(0.82f, 0.365f, 0f);
        Assert.Equal(swatch, Object.FindObjectOfType<PaintCar>().transform.Find("Body").GetComponent<Renderer>().material.GetColor("_Lettering1Color"));
        Assert.Equal("082003650000", Memory.PaintID.Substring(14, 12));

        game = Game.Start(prefs);
        game.Play("frames 5");
        Assert.Equal(swatch, Object.FindObjectOfType<PaintCar>().transform.Find("Body").GetComponent<Renderer>().material.GetColor("_Lettering1Color"));
    }
}
