// The game's scenes, built as the Unity editor's scene files would hold them: each scene's objects with the
// game's real components and the inspector fields those components use.
using UnityEngine;

public static class Scenes
{
    public const string First = "_Intro";

    public static void Register()
    {
        Engine.Scenes[First] = Intro;
        Engine.Scenes["_Garage"] = Garage;
    }

    // the first scene: Memory (kept across scenes), Music and Intro
    static void Intro()
    {
        new GameObject("Memory", typeof(Memory));
        new GameObject("Music", typeof(AudioSource), typeof(Music));
        new GameObject("Intro", typeof(Intro));
    }

    static void Garage()
    {
        GameObject menus = new GameObject("Menus", typeof(MainMenu), typeof(Header), typeof(ProfileMenu), typeof(TuneMenu), typeof(GoldMenu), typeof(GooglePaymentManager));
        EngineMenu engineMenu = menus.AddComponent<EngineMenu>();
        engineMenu.bgImage = Blank("bgImage");
        engineMenu.hpImage = Blank("hpImage");
        engineMenu.tqImage = Blank("tqImage");
        engineMenu.rpmImage = Blank("rpmImage");
        new GameObject("ChassisMenu", typeof(ChassisMenu), typeof(DragDropSystem));
        new GameObject("BodyMenu", typeof(BodyMenu));
        ColorPicker colorPicker = new GameObject("ColorPicker").AddComponent<ColorPicker>();
        colorPicker.colorPicker = Blank("colorPicker");
        colorPicker.bgHorizontalImage = Blank("bgHorizontalImage");
        colorPicker.HorizontalImage = Blank("HorizontalImage");
        colorPicker.HorizontalRoller = Blank("HorizontalRoller");
        colorPicker.bgVerticalImage = Blank("bgVerticalImage");
        colorPicker.VerticalImage = Blank("VerticalImage");
        colorPicker.VerticalRoller = Blank("VerticalRoller");

        // the garage car: its body renderers (blank art) painted by PaintCar
        GameObject car = new GameObject("Car", typeof(PhotonView), typeof(PaintCar));
        Child(car, "Body").AddComponent<Renderer>().tag = "Paint";
        Child(car, "Trim").AddComponent<Renderer>().tag = "Murdered";

        GameObject sounds = new GameObject("GarageSounds");
        GarageSounds garageSounds = sounds.AddComponent<GarageSounds>();
        garageSounds.GarageRestored = Child(sounds, "GarageRestored").AddComponent<AudioSource>();
        garageSounds.GarageTurnKey = Child(sounds, "GarageTurnKey").AddComponent<AudioSource>();
    }

    // blank art for a texture the scene assigns
    static Texture2D Blank(string name)
    {
        Texture2D t = new Texture2D(1, 1);
        t.name = name;
        return t;
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent.transform, false);
        return g;
    }
}
