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
