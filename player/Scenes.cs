// The game's scenes, built as the Unity editor's scene files would hold them: each scene's objects with the
// game's real components and the inspector fields those components use.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public const string First = "_Intro";

    public static void Register()
    {
        Engine.Scenes[First] = Intro;
        Engine.Scenes["_Garage"] = Garage;
        Engine.Scenes["_Track"] = Strip;
        Engine.Scenes["_City"] = Strip;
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

        // the garage car on its floor: the player's car, its body renderers (blank art) painted by PaintCar
        Ground(200f);
        GameObject car = Car("Car", 0f, typeof(Vehicle));
        car.AddComponent<PaintCar>();
        Child(car, "Body").AddComponent<Renderer>().tag = "Paint";
        Child(car, "Trim").AddComponent<Renderer>().tag = "Murdered";
        car.SetActive(true);

        GameObject sounds = new GameObject("GarageSounds");
        GarageSounds garageSounds = sounds.AddComponent<GarageSounds>();
        garageSounds.GarageRestored = Child(sounds, "GarageRestored").AddComponent<AudioSource>();
        garageSounds.GarageTurnKey = Child(sounds, "GarageTurnKey").AddComponent<AudioSource>();
    }

    // the drag strip, or the city street: the player's car in its lane, the computer's car in the other where it
    // races, the beams and zones at the start line (z 0), the christmas tree and the signs of the timing system,
    // the back-up zones where the burnout ends and the strip's lights; on the street the street lights
    static void Strip()
    {
        Ground(1100f);
        float lane = Memory.Lane == "Left" ? -2.5f : 2.5f;
        GameObject player = Car("Car", lane, typeof(Vehicle));
        player.SetActive(true);
        if (Memory.CompetitorVehicleID != string.Empty)
        {
            Car("Competitor", -lane, typeof(VehicleComp)).SetActive(true);
        }
        foreach (float x in new float[] { -2.5f, 2.5f })
        {
            string side = x < 0f ? "Left" : "Right";
            Zone("PreStage" + side, x, -0.6f, 1.2f, side == "Left" ? typeof(PreStageLeft) : typeof(PreStageRight));
            Zone("Stage" + side, x, 0.1f, 1f, side == "Left" ? typeof(StageLeft) : typeof(StageRight));
            Zone("TreeOn" + side, x, 0f, 60f, side == "Left" ? typeof(TreeOnLeft) : typeof(TreeOnRight));
            Zone("BackUp" + side, x, 15f, 10f, side == "Left" ? typeof(BackUpLeft) : typeof(BackUpRight));
        }
        if (Application.loadedLevelName == "_City")
        {
            Lights(new GameObject("StreetLights").AddComponent<TimingSystemLights>());
        }
        Lights(new GameObject("Marquee").AddComponent<Marquee>());
        Lights(new GameObject("FlashingLights").AddComponent<FlashingLights>());
        new GameObject("CompBio", typeof(CompBio));

        GameObject timing = new GameObject("TimingSystem");
        timing.SetActive(false);
        TimingSystem timingSystem = timing.AddComponent<TimingSystem>();
        foreach (string bulb in new string[] { "PreStageL", "StageL", "PreStageR", "StageR", "PreStageLOff", "StageLOff", "PreStageROff", "StageROff" })
        {
            Set(timingSystem, bulb, Part(timing, bulb, typeof(Renderer)));
        }
        foreach (string sign in new string[] { "ETSignLeft", "ETSignRight", "MPHSignLeft", "MPHSignRight", "WinSignLeft", "WinSignRight" })
        {
            Set(timingSystem, sign, Part(timing, sign, typeof(TextMesh)));
        }
        Lights(timingSystem);
        timingSystem.Vehicle = player;
        timing.SetActive(true);
    }

    // the lights a component drives: each of its LensFlare and Light fields on a child of its own
    static void Lights(Component c)
    {
        foreach (FieldInfo light in c.GetType().GetFields())
        {
            if (light.FieldType == typeof(LensFlare) || light.FieldType == typeof(Light)) { light.SetValue(c, Part(c.gameObject, light.Name, light.FieldType).GetComponent(light.FieldType)); }
        }
    }

    static void Ground(float length)
    {
        BoxCollider ground = new GameObject("Ground").AddComponent<BoxCollider>();
        ground.center = new Vector3(0f, -0.5f, length / 2f - 100f);
        ground.size = new Vector3(20f, 1f, length);
    }

    // a trigger zone across a lane, centred on z, with its flag's script
    static void Zone(string name, float x, float z, float depth, System.Type flag)
    {
        GameObject zone = new GameObject(name, flag);
        zone.transform.position = new Vector3(x, 0.5f, z);
        BoxCollider box = zone.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(3f, 2f, depth);
    }

    // a car as its prefab holds it, built inactive and woken whole: facing the strip (yaw 180, it drives toward +z),
    // its wheels, the collider tagged Stage at its front wheels, the places its parts go, lights and sounds
    static GameObject Car(string name, float x, System.Type driver)
    {
        GameObject car = new GameObject(name);
        car.SetActive(false);
        car.transform.position = new Vector3(x, 0.5f, -20f);
        car.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
        car.AddComponent<Rigidbody>().mass = 1500f;
        car.AddComponent<PhotonView>();
        car.AddComponent<UnitySampleAssets.Vehicles.Car.CarSelfRighting>();
        if (driver == typeof(Vehicle))
        {
            car.AddComponent<CarCamera>();
            car.AddComponent<DriverInput>().Vehicle = car;
            car.AddComponent<Dashboard>().Vehicle = car;
            car.AddComponent<ThirdPersonNetwork>();
        }
        Component script = car.AddComponent(driver);
        Set(script, "colliderFrontL", Wheel(car, "WheelFL", 0.8f, -1.4f));
        Set(script, "colliderFrontR", Wheel(car, "WheelFR", -0.8f, -1.4f));
        Set(script, "colliderRearL", Wheel(car, "WheelRL", 0.8f, 1.4f));
        Set(script, "colliderRearR", Wheel(car, "WheelRR", -0.8f, 1.4f));
        if (driver == typeof(Vehicle))
        {
            Set(script, "m_WheelEffects", new UnityStandardAssets.Vehicles.Car.WheelEffects[] {
                ((WheelCollider)Get(script, "colliderRearL")).gameObject.AddComponent<UnityStandardAssets.Vehicles.Car.WheelEffects>(),
                ((WheelCollider)Get(script, "colliderRearR")).gameObject.AddComponent<UnityStandardAssets.Vehicles.Car.WheelEffects>() });
        }
        BoxCollider stage = Child(car, "Stage").AddComponent<BoxCollider>();
        stage.tag = "Stage";
        stage.isTrigger = true;
        stage.size = new Vector3(1.2f, 1f, 0.6f);
        stage.transform.localPosition = new Vector3(0f, 0f, -1.4f);
        foreach (string place in new string[] { "WheelFrontScale", "WheelRearScale", "WheelieLocation", "ChuteLocation", "NitrousLeftLocation", "NitrousRightLocation" })
        {
            Set(script, place, Child(car, place).transform);
        }
        ((Transform)Get(script, "WheelieLocation")).localPosition = new Vector3(0f, 0f, 2.2f);
        ((Transform)Get(script, "ChuteLocation")).localPosition = new Vector3(0f, 0.5f, 2.3f);
        Set(script, "hLights", Part(car, "hLights", typeof(Renderer)).GetComponent<Renderer>());
        Set(script, "brakeLights", Part(car, "brakeLights", typeof(Renderer)).GetComponent<Renderer>());
        Set(script, "revLights", Part(car, "revLights", typeof(Renderer)).GetComponent<Renderer>());
        Set(script, "HeadLights", Child(car, "HeadLights"));
        Set(script, "BrakeLights", Child(car, "BrakeLights"));
        foreach (string sound in new string[] { "Idle_Sound", "Burnout_Sound", "Engine_Sound", "Decelerate_Sound", "EngineBoost_Sound", "Explode_Sound", "Backfire_Sound" })
        {
            Set(script, sound, Part(car, sound, typeof(AudioSource)).GetComponent<AudioSource>());
        }
        return car;
    }

    static WheelCollider Wheel(GameObject car, string name, float x, float z)
    {
        WheelCollider wheel = Child(car, name).AddComponent<WheelCollider>();
        wheel.transform.localPosition = new Vector3(x, 0f, z);
        wheel.radius = 0.35f;
        wheel.suspensionDistance = 0.3f;
        return wheel;
    }

    // the inspector's assignment of a field, public or serialized private
    static void Set(Component c, string field, object value)
    {
        c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);
    }

    static object Get(Component c, string field)
    {
        return c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
    }

    static GameObject Part(GameObject parent, string name, System.Type component)
    {
        GameObject g = Child(parent, name);
        g.AddComponent(component);
        return g;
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
