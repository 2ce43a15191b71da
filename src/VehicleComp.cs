/*
 * Simulates an autopilot-driven drag car in Unity over Photon networking. A long digit string,
 * VehicleID, picks the parts that BuildCar spawns and sets the gear ratios, RPM limits, horsepower
 * and traction cap that the rest of the code reads. Each frame, Update runs a staged autopilot
 * that writes the shared static pedal flags, then turns those flags into engine RPM, speed,
 * lights, wheel-mesh motion, timing flags and engine sound. FixedUpdate records or replays the
 * flags and pose, then turns horsepower, boost and gear into Rigidbody forces. Start must run
 * BuildCar first, because nearly every step slices VehicleID.
 */
using UnityEngine;
using System.Globalization;
[AddComponentMenu ("GaltaTia/VehicleComp")]

public class VehicleComp : Photon.MonoBehaviour {
    
    /// <summary>
    /// The pedal and shift flags are static, so every VehicleComp in the scene reads and writes the
    /// same values. The autopilot in Update sets them, a replay in FixedUpdate overwrites them from
    /// the recorded row, and the RPM, force and sound logic all read them.
    /// </summary>
    public static bool Throttle = false;		//Throttle Gas Pedal
    public static bool Brake = false;			//Brake Pedal
    public static bool Reverse = false;			//Shift To Reverse
    public static bool Purge = false;			//Nitrous Purge
    public static bool ShiftUp = false;		    //Shift Up
    public static bool ShiftDown = false;		//Shift Down
    /// <summary>
    /// AutopilotStage moves forward from 0 to 6 through the branches in Update. AutoPilotTime is
    /// both a running clock in seconds and a value the branches jump to (5, 7, 10, 20, about 39) so
    /// that later branches can wait for set intervals.
    /// </summary>
    public static int AutoPilotStage = 0;
    public static float AutoPilotTime = 0f;
    /// <summary>
    /// ReadLine holds the comma-split fields of the replay row being played back. Index 0 is the
    /// throttle and index 14 is the light index, in the order FixedUpdate writes them when
    /// recording.
    /// </summary>
    private string[] ReadLine;
    /// <summary>
    /// timeLeft is the countdown ExhaustFlames uses for the long-tube header code. It drops 100 per
    /// second and is re-rolled between 1 and 8 when it goes negative.
    /// </summary>
    private float timeLeft;

    /// <summary>
    /// VehicleSpeed is a whole-number speed that Update recomputes every frame. It is derived from
    /// engine RPM while the wheels spin, and from Rigidbody velocity otherwise.
    /// </summary>
    public static int VehicleSpeed = 0;			//Recorded Speed
    /// <summary>
    /// EngineRPM is simulated, not read from the wheel colliders. The long branch chain in Update
    /// raises or lowers it from the pedal flags, the staging beams and the RPM limits parsed out of
    /// VehicleID.
    /// </summary>
    public static float EngineRPM = 1000f;
    /// <summary>
    /// Boost runs on a 0 to 30 scale. Update ramps it for VehicleID index 95 codes 3 to 6, and
    /// Start sets it to 30 for codes 1 and 2.
    /// </summary>
    public static float Boost = 0f;				//Turbo/Supercharger RPM
    /// <summary>
    /// EffectiveBoost is reset to 1 at the start of each boost calculation in FixedUpdate. It is
    /// then rebuilt from Boost, the throttle ramps, the pulley-style ratios and the per-gear tables
    /// before it scales horsepower.
    /// </summary>
    public static float EffectiveBoost = 1f;
    public static float TireTemp = 0f;
    /// <summary>
    /// VehicleID is filled by BuildCar. The slicing code reads indices up to 99, so the string must
    /// hold at least 100 characters before Update or FixedUpdate run.
    /// </summary>
    private string VehicleID = string.Empty;
    /// <summary>
    /// LineLock is set true by other components. Brake clears it in Update, and while it is on the
    /// RPM chain spins the tires, ShiftUp and ShiftDown are ignored, and Gear is forced to 2 or 3.
    /// </summary>
    public static bool LineLock = false;
    public static bool TransBrake = false;
    public static bool DeployChute = false;
    /// <summary>
    /// Any positive TransBrakeDelay keeps forward movement frozen in Update and counts down by
    /// deltaTime. A true TransBrake holds the freeze and zeroes the delay.
    /// </summary>
    public static float TransBrakeDelay = 0f;
    public static bool BlownEngine = false;
    /// <summary>
    /// HasBlownEngine latches after the explosion sound has played once. This keeps a BlownEngine
    /// that stays true from restarting the sound every frame.
    /// </summary>
    public static bool HasBlownEngine = false;       //Has Blown Engine And Engine Sparcks and Smokes
    /// <summary>
    /// LostTraction marks spinning rear tires. It makes VehicleSpeed come from RPM, blocks the main
    /// drive force in FixedUpdate, and selects the burnout sound branches.
    /// </summary>
    public static bool LostTraction = false;
    /// <summary>
    /// VehicleSpeedLeft and VehicleSpeedRight hold the speed for each lane, picked by the sign of
    /// the car's x position. Both use the same 2.28 scale as VehicleSpeed.
    /// </summary>
    public static float VehicleSpeedLeft = 0f;
    public static float VehicleSpeedRight = 0f;
    /// <summary>
    /// Setting RebuildCar makes the next FixedUpdate outside the garage call BuildCar once, and
    /// then clear the flag.
    /// </summary>
    public static bool RebuildCar = false;
    /// <summary>
    /// VehicleCompVel caches the Rigidbody velocity. Update only refreshes it while the body is not
    /// kinematic, so it keeps the last moving value while kinematic.
    /// </summary>
    public static Vector3 VehicleCompVel = Vector3.zero;

    /// <summary>
    /// ShowChute gates the chute visuals and the chute-based stopping in Update. Awake can clear
    /// it, and BuildCar sets it when a chute model is spawned.
    /// </summary>
    private bool ShowChute;
    private float CompetitorDial;
    /// <summary>
    /// TirePressure is parsed each Update from the two VehicleID digits at index 48 and divided by
    /// 10, so "25" gives 2.5. It shifts the tire-temperature window and adds horsepower in
    /// FixedUpdate.
    /// </summary>
    private float TirePressure;
    /// <summary>
    /// forcePoint is copied from the car position each FixedUpdate. The reverse and brake branches
    /// raise its y slightly before applying force there.
    /// </summary>
    private Vector3 forcePoint;						//For Rigidbody Force Only
    /// <summary>
    /// forcePointWheelie sits 0.5 units along world z from the car position. Upward forces applied
    /// there also pitch the body.
    /// </summary>
    private Vector3 forcePointWheelie;						//For Rigidbody Force Only
    private RaycastHit hit;							//Used For Wheels Spinning And Collision Detection
    /// <summary>
    /// hpnew, tqnew and rpmnew are rebuilt from their base values by Dyno on every BuildCar. hpnew
    /// feeds DynoHorsepower and also chooses between the idle-only and the full engine sound logic.
    /// </summary>
    private int hpnew = 250;						//Dyno Engine Horsepower
    private int tqnew = 350;						//Dyno Engine Torque
    private int rpmnew = 5000;						//Dyno Engine RPM
    /// <summary>
    /// DynoHorsepower is recomputed each FixedUpdate from hpnew and tire pressure. It is compared
    /// with the traction cap in Update, so Update reads the value from the last physics step.
    /// </summary>
    private int DynoHorsepower = 4000;				//Engine Horsepower Based On Power Adders
    /// <summary>
    /// HorsepowerCapacity is the traction cap that BuildCar sums from tire, suspension, wing and
    /// weight digits. Update divides it by HorsepowerCapacityMod, which is 2 when the tires fall
    /// outside their temperature window.
    /// </summary>
    private int HorsepowerCapacity = 500;			//Max Force Horsepower Can Handle Before Tire Spin
    private float HorsepowerCapacityMod = 1f;		//Max Force Horsepower Can Handle Before Tire Spin
    /// <summary>
    /// Tune, Fuel and Weight are multipliers from BuildCar's tables. In the shown code they appear
    /// only in the full-traction forward force, so they change acceleration but not the wheelie
    /// lift or the early-track push.
    /// </summary>
    private float Tune=1f;						//Engine Health For Performance
    private float Fuel=1f;							//Nitrous, Racing Gas, Alcohol Boost Power Modifier
    private float Weight=1f;						//Vehicle Weight Modifier
    /// <summary>
    /// EngineRPMTire is the RPM the rear tires would turn at for the current speed and gearing, or
    /// a copy of EngineRPM during burnouts. Several RPM branches cap or compare the engine against
    /// it.
    /// </summary>
    private int EngineRPMTire = 1000;				//Engine RPM That Tires Can Handle
    /// <summary>
    /// BoostRamp sets how fast Boost climbs under throttle, as 6 × BoostRamp per second. Start
    /// picks it from VehicleID index 95.
    /// </summary>
    private float BoostRamp = 1f;					//Used To Enhance Boost
    private JointSpring suspensionSpring;				//Suspension Values

    /// <summary>
    /// Gear1 to Gear6 are ratios parsed by BuildCar from three-digit fields divided by 100. Update
    /// copies the one for the current gear into GearRatio.
    /// </summary>
    private float Gear1;
    private float Gear2;
    private float Gear3;
    private float Gear4;
    private float Gear5;
    private float Gear6;
    private float RearGear;

    /// <summary>
    /// Gear uses -1 for reverse, 0 for neutral and 1 upward for forward gears. It is static, so
    /// every instance shares it, and it is also written by the autopilot and by replay rows.
    /// </summary>
    public static int Gear = 0;					//Current Transmission Gear
    /// <summary>
    /// GearCount is the upper limit for ShiftUp. The autopilot's own upshift in stage 6 does not
    /// check it.
    /// </summary>
    private int GearCount = 0;					//Total Transmission Gears
    private float GearRatio = 0;				//Gear Rate
    /// <summary>
    /// StallRPM, LaunchRPM, LimitRPM and ShiftRPM are each two VehicleID digits times 100, so "45"
    /// becomes 4500. The staging branches hold the engine near the lower of StallRPM and LaunchRPM.
    /// </summary>
    private int StallRPM = 0;					//Engine RPM When Throttle Engaged
    private int LaunchRPM = 0;					//Max Safe RPM Before Engine Harm
    private int LimitRPM = 0;					//Max RPM Before Engine Harm
    private int ShiftRPM = 0;					//Maximum Shift RPM
    /// <summary>
    /// ThrottleTimer is one timer shared by the nitrous, turbo-code and transmission ramps in
    /// FixedUpdate. When more than one of these applies in the same step, it advances once for
    /// each.
    /// </summary>
    private float ThrottleTimer = 0f;			//Used To Ramp Up Horsepower For Gradual Drag Lunch

    /// <summary>
    /// These wheel and tire meshes are spawned by BuildCar and parented to the wheel colliders.
    /// Update places them each frame from raycasts, so they do not follow the colliders' own wheel
    /// poses.
    /// </summary>
    private GameObject wheelfrontL = null;			//Left Front Wheel Mesh Model
    private GameObject wheelfrontR = null;			//Right Front Wheel Mesh Model
    private GameObject wheelrearL = null;			//Left Rear Wheel Mesh Model
    private GameObject wheelrearR = null;			//Right Rear Wheel Mesh Model
    private GameObject tirerearL = null;			//Left Tire Mesh Model
    private GameObject tirerearR = null;			//Right Tire Mesh Model
    /// <summary>
    /// The four WheelCollider fields must be assigned in the Inspector. Start reads their
    /// transforms before BuildCar runs, and Update raycasts from their centers every frame.
    /// </summary>
    public WheelCollider colliderFrontL = null;		//Left Front Wheel Collider
    public WheelCollider colliderFrontR = null;		//Right Front Wheel Collider
    public WheelCollider colliderRearL = null;		//Left Rear Wheel Collider
    public WheelCollider colliderRearR = null;		//Right Rear Wheel Collider	
    /// <summary>
    /// These points are the collider centers in world space, refreshed each Update. They are the
    /// origins for the suspension and wheelie-bar raycasts.
    /// </summary>
    private Vector3 ColliderCenterPointFrontL = Vector3.zero;		//Used For Wheel Spin Effects
    private Vector3 ColliderCenterPointFrontR = Vector3.zero;		//Used For Wheel Spin Effects
    private Vector3 ColliderCenterPointRearL = Vector3.zero;		//Used For Wheel Spin Effects
    private Vector3 ColliderCenterPointRearR = Vector3.zero;		//Used For Wheel Spin Effects
    private Texture2D wheeltexture;
    private Texture2D tiretexture;

    /// <summary>
    /// Spooling is read by one RPM branch, which caps the engine at the lower of LaunchRPM and
    /// StallRPM while both pedals are down.
    /// </summary>
    bool Spooling = false;						//Used To Apply Engine Launch Power
    /// <summary>
    /// When OnLimiter is true, FixedUpdate skips the forward drive force and calls ExhaustFlames
    /// with state 2. The lost-traction and over-limit RPM branches set it.
    /// </summary>
    private bool OnLimiter = false;						//Used To Apply Engine RPM Fuel Cutoff
    private float BlownEngineCount = 0f;						//Count Time To Apply Blown Engine Effects
    private float PurgeCount = 0f;						//Used To Count Nitrous Purge Amount

    /// <summary>
    /// WheelsUp is true when the wheelie bar is fitted and both front wheels are off the ground.
    /// While it is true, Update stops zeroing the front steer angles and the wheelie-lift forces
    /// are skipped. CutPower follows the rear-wheel raycasts.
    /// </summary>
    bool WheelsUp = false;						//Used To Remove Horsepower If Wheels Off Ground
    bool CutPower = false;						//Used To Remove Horsepower If Both Wheels Off Ground
    /// <summary>
    /// LostTractionTimer is a random delay of 0 to 3 seconds, drawn while the throttle is off. It
    /// counts down under throttle above speed 20, and tire shake can start once it goes negative.
    /// </summary>
    float LostTractionTimer = 0f;					//Time Used Before Tire Spin
    public AudioSource Idle_Sound;
    public AudioSource Burnout_Sound;
    public AudioSource Engine_Sound;
    public AudioSource Decelerate_Sound;
    public AudioSource EngineBoost_Sound;
    public AudioSource Explode_Sound;
    public AudioSource Backfire_Sound;
    /// <summary>
    /// AudioFade fades the idle sound out under throttle. It is reset to 1 whenever the throttle is
    /// off.
    /// </summary>
    float AudioFade = 0f;
    float BoostVolume = 0f;
    float EngineVolume = 0f;

    private GameObject Hood = null;					//Hood Base, Scoop And Hood Scoop Meshes
    private GameObject Scoop = null;				//Used For Visuals And Horsepower Calculation
    private GameObject Wing = null;					//Used For Visuals And Horsepower Calculation
    private GameObject Wheelie = null;				//Wheelie Bar Model
    private GameObject Engine = null;				//Engine Supercharger Cowl
    private GameObject Headers = null;				//Engine Exhaust Headers
    private GameObject Chute = null;				//Drag Parachute Model
    private GameObject LicensePlate = null;			//VehicleComp License Plate With Text Mesh
    private GameObject BurnoutSmokeL = null;		//Left And Right Burnout Smoke
    private GameObject BurnoutSmokeR = null;		//Left And Right Burnout Smoke
    private GameObject SparksL = null;				//Left And Right Wheel Spin Sparks
    private GameObject SparksR = null;				//Left And Right Wheel Spin Sparks
    private GameObject NitrousPurgeL = null;		//Left And Right Nitrous Purge Smoke
    private GameObject NitrousPurgeR = null;		//Left And Right Nitrous Purge Smoke

    /// <summary>
    /// The FireBall reference gates several behaviors. While it is set, EngineRPM is held at 0, the
    /// idle sound stops, ExhaustFlames returns at once and the drive force is skipped.
    /// </summary>
    private GameObject FireL1=null;	
    private GameObject FireL2=null;
    private GameObject FireL3=null;
    private GameObject FireL4=null;
    private GameObject FireR1=null;
    private GameObject FireR2=null;
    private GameObject FireR3=null;
    private GameObject FireR4=null;
    private GameObject FireBall=null;
    private GameObject SmokeBallL=null;
    private GameObject SmokeBallR=null;
    /// <summary>
    /// BackfireCounter counts seconds while a burnout or staging hold is applied. After 1.5 s, a
    /// backfire fires for matching turbo and header codes, and the counter is reset to a random 1
    /// to 1.4.
    /// </summary>
    private float BackfireCounter=0f;

    /// <summary>
    /// BuildCar copies the lossyScale of these transforms onto the wheel and tire meshes before
    /// parenting them.
    /// </summary>
    public Transform WheelFrontScale;				//Used To Control Wheel Size Model Scale
    public Transform WheelRearScale;				//Used To Control Wheel Size Model Scale

    /// <summary>
    /// These are the stock local positions of the four wheel colliders, recorded in Start. BuildCar
    /// offsets ride height from these each time, so repeated rebuilds do not add up.
    /// </summary>
    private Vector3 WheelFrontLPositionStock;				//Used To Control Wheel Size Model Scale
    private Vector3 WheelFrontRPositionStock;				//Used To Control Wheel Size Model Scale
    private Vector3 WheelRearLPositionStock;				//Used To Control Wheel Size Model Scale
    private Vector3 WheelRearRPositionStock;				//Used To Control Wheel Size Model Scale

    /// <summary>
    /// ChuteLocation and WheelieLocation give the spawn pose for the chute and wheelie-bar prefabs.
    /// </summary>
    public Transform ChuteLocation;					//Drag Parachute Location
    public Transform RearBumperLocation;					//Drag Parachute Location
    public Transform WheelieLocation;				//Wheelie Bar Location

    private Transform FireL1Location;					//Used To Control Exhaust Flames Location
    private Transform FireL2Location;					//Used To Control Exhaust Flames Location
    private Transform FireL3Location;					//Used To Control Exhaust Flames Location
    private Transform FireL4Location;					//Used To Control Exhaust Flames Location
    private Transform FireR1Location;					//Used To Control Exhaust Flames Location
    private Transform FireR2Location;					//Used To Control Exhaust Flames Location
    private Transform FireR3Location;					//Used To Control Exhaust Flames Location
    private Transform FireR4Location;					//Used To Control Exhaust Flames Location
    public Transform SparksLeftLocation;					//Used To Control Wheel Spin Sparks Location
    public Transform SparksRightLocation;					//Used To Control Wheel Spin Sparks Location
    public Transform NitrousLeftLocation;					//Used To Control Nitrous Purge Location
    public Transform NitrousRightLocation;					//Used To Control Nitrous Purge Location
    /// <summary>
    /// The light renderers are switched through a material float named "_Intensity", alongside the
    /// matching GameObjects. Reading .material gives each renderer its own material instance.
    /// </summary>
    public Renderer hLights;							//Used For Control Headlights
    public Renderer brakeLights;							//Used For Control Brakelights
    public Renderer revLights;							//Used For Control Reverse Light
    public GameObject HeadLights;							//Used For Control Headlights Scripted Lighting
    public GameObject BrakeLights;							//Used For Control Brakelights

    /// <summary>
    /// rotation accumulates front wheel spin in degrees. It grows each frame by 1.3 × forward speed
    /// × timeScale, with no deltaTime.
    /// </summary>
    float rotation;								//Applies Wheel Spin When Moving Forward And Reverse

    /// <summary>
    /// steerInput is written into each recorded replay row as its third field.
    /// </summary>
    float steerInput;							//Used For Decending Steering Speed

    /// <summary>
    /// Awake resets the blown-engine, chute and throttle-ramp state before BuildCar runs.
    /// DeployChute, BlownEngine and HasBlownEngine are static, so each new car's Awake clears them
    /// for every car.
    /// </summary>
    void Awake() {

        DeployChute = false;
        BlownEngineCount = 0f;
        BlownEngine = false;
        HasBlownEngine = false;
        ThrottleTimer = 0f;		

        // ShowChute is cleared when the car sits on the x side that matches Memory.Lane. BuildCar,
        // run later from Start, sets it back to true whenever it spawns a chute model.
        if (Memory.Lane == "Left") {
            if (transform.position.x < 0f){ShowChute = false;}
        } else if (Memory.Lane == "Right") {
            if (transform.position.x > 0f){ShowChute = false;}
        }
    }
		
    /// <summary>
    /// Start must record the stock collider positions, then build the car, then choose the boost
    /// ramp. The ramp choice slices VehicleID, which BuildCar fills.
    /// </summary>
    void Start() {

        // The stock positions are taken before BuildCar moves the colliders for ride height.
        // BuildCar applies its offsets to these saved values.
        WheelFrontLPositionStock = colliderFrontL.transform.localPosition;
        WheelFrontRPositionStock = colliderFrontR.transform.localPosition;
        WheelRearLPositionStock = colliderRearL.transform.localPosition;
        WheelRearRPositionStock = colliderRearR.transform.localPosition;

        BuildCar();																	//Assemble Vehicle With Parts Selected In Pre-Race
        TireTemp = 0f;
        LineLock = false;
        TransBrake = false;

        // VehicleID index 95 picks the induction behavior. Codes 1 and 2 start with Boost at 30
        // and are not ramped in Update. Codes 3 and 4 ramp at 180 per second, reaching 30 in about
        // 0.17 s. Codes 5 and 6 ramp at 18 per second, taking about 1.7 s. Any other code gets a
        // ramp of 0.
        if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2") {
            BoostRamp = 0.7f;
            Boost = 30f;
        } else if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {
            BoostRamp = 30f;
        } else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
            BoostRamp = 3f;
        } else {
            BoostRamp = 0f;
        }

        // Resources.FindObjectsOfTypeAll also returns inactive sources, so every AudioSource found
        // gets the reduced Doppler level, not just this car's.
        float gDopplerLevel=0.25f;
        foreach( AudioSource aSource in Resources.FindObjectsOfTypeAll(typeof( AudioSource ))) {
            aSource.dopplerLevel = gDopplerLevel;
        }

    }
    /// <summary>
    /// Update runs the autopilot, resolves gear and speed, sets lights and Rigidbody constraints,
    /// steps the RPM chain, checks traction, shifts, places the wheel meshes, raises timing flags
    /// and mixes engine audio, in that order. Later steps read flags that earlier steps set this
    /// frame.
    /// </summary>
    void Update() {

        // TireTemp is set to 110 at the start of every frame. The heating and cooling steps
        // further down only change it for the rest of the same frame. With TirePressure 2.5 the
        // window runs from 27.5 to 132.5, so 110 keeps HorsepowerCapacityMod at 1.
        TireTemp = 110f;
        // Velocity is cached only while the body is simulated. A kinematic car keeps its last
        // cached velocity for the speed and sound logic.
        if (!GetComponent<Rigidbody>().isKinematic)
        {
            VehicleCompVel = GetComponent<Rigidbody>().velocity;
        }

        // Only the owning client drives the autopilot, and not during replays; otherwise the
        // recorded row drives the flags. The branches form one else-if chain, so on each frame the
        // first matching condition wins and flags not written keep last frame's values.
        if(photonView.isMine && !Memory.Replay)
        {
            AutoPilotTime += Time.deltaTime;
            // Stage 0 starts with two seconds of brake alone, then one second of brake plus
            // throttle.
            if (AutoPilotTime < 2f && AutoPilotStage == 0) {
                Brake = true;

            } else if (AutoPilotTime < 3f && AutoPilotStage == 0) {
                Throttle = true;
                Brake = true;

            } else if (AutoPilotStage == 0 && transform.position.z < 10f && Application.loadedLevelName == "_Track") {
                Gear = 2;
                Throttle = true;
                Brake = true;

            } else if (AutoPilotStage == 0 && transform.position.z < 10f && Application.loadedLevelName == "_Rockingham") {
                Gear = 2;
                Throttle = true;
                Brake = true;

            } else if (AutoPilotStage == 0 && transform.position.z < 17f && Application.loadedLevelName == "_City") {
                Gear = 2;
                Throttle = true;
                Brake = true;

            } else if (GetComponent<Rigidbody>().velocity.magnitude > 1f && AutoPilotStage == 0) {
                Throttle = false;
                Brake = true;
                AutoPilotTime = 5f;

            } else if (AutoPilotStage == 0 && AutoPilotTime > 6f) {
                Reverse = true;
                Brake = false;
                AutoPilotStage = 1;

            } else if (AutoPilotStage == 1 && GetComponent<Rigidbody>().velocity.magnitude > 7f) {
                Reverse = false;

            } else if (AutoPilotStage == 1 && transform.position.z < -7f) {
                Brake = true;
                AutoPilotStage = 2;
                AutoPilotTime = 7f;

            } else if (AutoPilotStage == 2 && AutoPilotTime < 8.6f) {
                Brake = true;
                Gear = 1;
				
            } else if (AutoPilotStage == 2 && GetComponent<Rigidbody>().velocity.magnitude < 1f) {
                Brake = false;
                Gear = 1;
                AutoPilotStage = 3;

            } else if (AutoPilotStage == 3 && transform.position.x < 0f && PreStageLeft.PreStageL) {
                Brake = true;
                AutoPilotTime = 10f;
                AutoPilotStage = 4;

            } else if (AutoPilotStage == 4 && AutoPilotTime < 12f && transform.position.x < 0f && PreStageLeft.PreStageL) {
                Brake = true;

            } else if (AutoPilotStage == 4 && PreStageLeft.PreStageL && transform.position.x < 0f && !StageLeft.StageL && (PreStageRight.PreStageR || StageRight.StageR) && GetComponent<Rigidbody>().velocity.magnitude < 1) {
                Brake = false;

            } else if (AutoPilotStage == 4 && PreStageLeft.PreStageL && transform.position.x < 0f && !StageLeft.StageL && PreStageRight.PreStageR) {
                Brake = true;

            } else if (AutoPilotStage == 4 && transform.position.x < 0f && PreStageLeft.PreStageL && StageLeft.StageL && AutoPilotTime < 20f) {
                Brake = true;
                AutoPilotTime = 20f;

            } else if (AutoPilotStage == 4 && transform.position.x < 0f && PreStageLeft.PreStageL && StageLeft.StageL && AutoPilotTime > 21f) {
                Brake = true;
                AutoPilotStage = 5;

            } else if (AutoPilotStage == 5 && transform.position.x < 0f && (TimingSystem.lightIndexL == 1 || TimingSystem.lightIndexL == 7)) {
                Brake = true;
                TransBrake = true;
                Throttle = true;
                if (Memory.GameSubScreen != "QuickTournament") {
                    AutoPilotTime = 38.85f - Memory.ComputerLightAdjust;
                } else {
                    AutoPilotTime = 39.5f;
                }

            } else if (AutoPilotStage == 5 && transform.position.x < 0f && TimingSystem.lightIndexL > 2 && AutoPilotTime > 40f) {
                Brake = false;
                TransBrake = false;
                Throttle = true;
                AutoPilotStage = 6;

            } else if (AutoPilotStage == 3 && transform.position.x > 0f && PreStageRight.PreStageR) {
                Brake = true;
                AutoPilotTime = 10f;
                AutoPilotStage = 4;

            } else if (AutoPilotStage == 4 && AutoPilotTime < 12f && transform.position.x > 0f && PreStageRight.PreStageR) {
                Brake = true;

            } else if (AutoPilotStage == 4 && PreStageRight.PreStageR && transform.position.x > 0f && !StageRight.StageR && (PreStageLeft.PreStageL || StageLeft.StageL) && GetComponent<Rigidbody>().velocity.magnitude < 1) {
                Brake = false;

            } else if (AutoPilotStage == 4 && PreStageRight.PreStageR && transform.position.x > 0f && !StageRight.StageR && PreStageLeft.PreStageL) {
                Brake = true;

            } else if (AutoPilotStage == 4 && transform.position.x > 0f && PreStageRight.PreStageR && StageRight.StageR && AutoPilotTime < 20f) {
                Brake = true;
                AutoPilotTime = 20f;

            } else if (AutoPilotStage == 4 && transform.position.x > 0f && PreStageRight.PreStageR && StageRight.StageR && AutoPilotTime > 21f) {
                Brake = true;
                AutoPilotStage = 5;

            } else if (AutoPilotStage == 5 && transform.position.x > 0f && (TimingSystem.lightIndexR == 1 || TimingSystem.lightIndexR == 7)) {
                Brake = true;
                TransBrake = true;
                Throttle = true;
                if (Memory.GameSubScreen != "QuickTournament") {
                    AutoPilotTime = 38.85f - Memory.ComputerLightAdjust;
                } else {
                    AutoPilotTime = 39.5f;
                }

            } else if (AutoPilotStage == 5 && transform.position.x > 0f && TimingSystem.lightIndexR > 2 && AutoPilotTime > 40f) {
                Brake = false;
                TransBrake = false;
                Throttle = true;
                AutoPilotStage = 6;

            } else if (AutoPilotStage == 6 && EngineRPM > 7500f && transform.position.z < 435f) {
                Gear = Gear + 1;

            } else if (transform.position.z > 435f) {
                if (VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5") {
                    DeployChute = true;
                } else {
                    Brake = true;
                }
                Throttle = false;
            } 
            // In stage 4, PurgeCount runs in cycles of about four seconds. For index 95 codes 1
            // and 2, Purge turns on after two seconds if the car is slower than 5, and is cleared
            // when the counter passes 4. Outside stage 4, Purge is off but the counter keeps its
            // value.
            if (AutoPilotStage == 4) {
                PurgeCount = PurgeCount + Time.deltaTime;
                if (PurgeCount > 4f) {
                    Purge = false;
                    PurgeCount = 0f;
                } else if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2") {
                    if (GetComponent<Rigidbody>().velocity.magnitude < 5f && PurgeCount > 2f) {
                        Purge = true;
                    }
                }
            } else {
                Purge = false;
            }
        }

        // Reverse uses the first-gear ratio. Neutral, or any gear above 6, matches no branch and
        // keeps the previous GearRatio.
        if (Gear == 1) {
            GearRatio = Gear1;
        } else if (Gear == -1) {
            GearRatio = Gear1;
        } else if (Gear == 2) {
            GearRatio = Gear2;
        } else if (Gear == 3) {
            GearRatio = Gear3;
        } else if (Gear == 4) {
            GearRatio = Gear4;
        } else if (Gear == 5) {
            GearRatio = Gear5;
        } else if (Gear == 6) {
            GearRatio = Gear6;
        }

        // If the car has dropped below 1500 tire RPM and 2000 engine RPM in a gear above first, it
        // falls back to gear 1.
        if(EngineRPMTire < 1500 && EngineRPM < 2000f && Gear > 1) {			
            Gear = 1;
        }
        // While the wheels spin (lost traction with both pedals, line lock above 2000 RPM, or tire
        // RPM above engine RPM with both pedals), speed is computed as 0.089 × RPM ÷ (GearRatio ×
        // RearGear). For example, 6000 RPM with ratio 2.0 and rear gear 4.11 gives 534 ÷ 8.22 =
        // 64.96, which rounds to 65.
        if (LostTraction && EngineRPMTire > 1500 && Brake && Throttle) {
            VehicleSpeed = System.Convert.ToInt32((0.089f * EngineRPM) / (GearRatio * RearGear));
        } else if(LineLock && EngineRPM > 2000f) {
            VehicleSpeed = System.Convert.ToInt32((0.089f * EngineRPM) / (GearRatio * RearGear));
        } else if (EngineRPMTire > EngineRPM && Brake && Throttle) {
            VehicleSpeed = System.Convert.ToInt32((0.089f * EngineRPM) / (GearRatio * RearGear));
        } else {
            // Otherwise speed comes from the cached velocity times 2.28, so a velocity magnitude
            // of 20 gives 45.6, which rounds to 46.
            VehicleSpeed = System.Convert.ToInt32((VehicleCompVel.magnitude) * 2.28f);
        }
			
        //Turn Off Vehicle Bounce With Breaks Camera View
        if (LineLock && !GetComponent<Rigidbody>().isKinematic) {
            // While line-locked, sideways velocity is zeroed and forward velocity is divided by
            // 1.1 each frame. After ten frames, z velocity is about 0.39 of what it was.
            GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z/1.1f);
        }

        //Brakes
        if (Brake == true) {
            // Pressing the brake releases LineLock before anything else reads it this frame.
            LineLock = false;
            brakeLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 1f);	// set brakelight on
            BrakeLights.SetActive(true);
        } else {
            brakeLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0f);	// set brakelight off
            BrakeLights.SetActive(false);
        }

        //Reverse Lights
        if (Gear == -1) {
            // revLights is checked before use, unlike the brake and head light renderers, which
            // must be assigned.
            if(revLights){revLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 1f);}		// set reverse light on
        } else if(revLights){
            revLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0f);
        }

        //Headlights
        hLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0f);		// set headlight off
        // Headlights are switched off every frame.
        HeadLights.SetActive(false);

        //Gravity Settings For Racing Checked In Different Venues
        if((Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")) {			// compare level name
            // Outside the three race levels, the body is pinned in x and z and the pedals are
            // forced to brake. This keeps a car shown in menus or the garage from rolling away.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;			// freeze the RigidBody rotation axes and position axes that can be affected by collisions
            Throttle = false;
            Brake = true;
            Reverse = false;
        } else if (TransBrake == true) {
            // With the trans-brake on, z movement is frozen too, so throttle can build RPM and
            // lift the nose without the car moving.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;			// freeze the RigidBody rotation axes and position axes that can be affected by collisions
            TransBrakeDelay = 0f;
        } else if (TransBrakeDelay > 0f) {
            // After the trans-brake is released, a positive TransBrakeDelay keeps z frozen until
            // it counts down to zero.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;			// freeze the RigidBody rotation axes and position axes that can be affected by collisions
            TransBrakeDelay = TransBrakeDelay - Time.deltaTime;						
        } else if(TransBrake == false && TransBrakeDelay <=0f) {
            // When neither hold applies, z is unfrozen and only sideways position and yaw and roll
            // stay locked.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;			// release forward movement of the RigidBody
        }

        //Boost Gauge Increments When In Boosted Engine
        if (Throttle == true) {
            // Boost rises only for index 95 codes 3 to 6 and is capped at 30. For code 5
            // (BoostRamp 3) that is 18 per second; for code 3 (BoostRamp 30) it is 180 per second.
            if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                if (Boost < 30) {
                    Boost = Boost + (BoostRamp * 6f) * Time.deltaTime;
                }
                if (Boost > 30) {
                    Boost = 30;
                }
            }
        } else {
            if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                if (Boost > 0) {
                    // Off throttle, Boost falls 30 per second. It is only reduced while above 0,
                    // so it can end slightly negative: at 60 fps, 0.2 minus 0.5 gives -0.3.
                    Boost = Boost - (30f) * Time.deltaTime;
                }
            }
        }

        //Engine RPM
        if (Throttle == false && VehicleCompVel.magnitude < 2f) {
            // This is the first branch of the RPM chain. Off throttle and nearly stopped, the
            // engine falls 5000 RPM per second to 1200, then idles at 1000 plus a random whole
            // offset from -150 to 149. The chain is ordered: coasting, neutral, brake in reverse
            // or neutral, lane staging, line lock, brake burnout, spooling, lost traction, then
            // normal driving, so the earliest match decides.
            if (EngineRPM > 1200f) {
                EngineRPM = EngineRPM - (5000f) * Time.deltaTime;
            } else {
                EngineRPM = 1000 + Random.Range(-150, 150);
            }
            // Tire RPM follows the engine only while it is still above 1500. Below that, it and
            // LostTraction are cleared, which also stops the RPM-based speed.
            if (EngineRPMTire > 1500) {
                EngineRPMTire = (int)EngineRPM;
            } else {
                EngineRPMTire = 0;
                LostTraction = false;
            }
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == false && VehicleCompVel.magnitude > 50f) {
            if (EngineRPM > 1200f) {
                // Coasting above speed 50, the engine falls 1500 RPM per second but can never sit
                // above tire RPM. Between speeds 2 and 50 with no throttle, the chain drops
                // through to the line-lock or final idle branches.
                EngineRPM = (int)Mathf.Min(EngineRPM - (1500f) * Time.deltaTime, EngineRPMTire);
            } else {
                EngineRPM = 1000 + Random.Range(-150, 150);
            }
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && Brake == false && Gear == 0 && EngineRPM < LimitRPM) {
            // In neutral with no brake, the engine free-revs at 10000 RPM per second. The next
            // branch then holds it at LimitRPM with jitter.
            EngineRPM = EngineRPM + (10000f) * Time.deltaTime;
            LostTraction = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && Brake == false && Gear == 0) {
            EngineRPM = LimitRPM + Random.Range(-150, 150);
            LostTraction = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }
        } else if (Throttle == true && Brake == true && Gear <=0) {
            // Throttle and brake together in neutral or reverse force first gear and mark lost
            // traction, starting a burnout.
            Gear = 1;
            EngineRPM = EngineRPM + (10000) * Time.deltaTime;
            LostTraction = true;
            if (TireTemp > 0f) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && GetComponent<Rigidbody>().velocity.magnitude < 4f && transform.position.x < 0f && (PreStageLeft.PreStageL || StageLeft.StageL) && (EngineRPM > StallRPM || EngineRPM > LaunchRPM)) {
            // On the left lane with throttle, below speed 4 and inside a staging beam, the engine
            // is held near the lower of StallRPM and LaunchRPM. It falls 3000 per second above
            // that value, rises in whole steps of about 5000 per second below it, and the third
            // branch caps it exactly at that value. For example, with Stall 4000 and Launch 5000
            // it settles around 4000.
            EngineRPM = EngineRPM - (3000f) * Time.deltaTime;
            LostTraction = false;
            if (TireTemp > 0f) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && GetComponent<Rigidbody>().velocity.magnitude < 4f && transform.position.x < 0f && (PreStageLeft.PreStageL || StageLeft.StageL) && EngineRPM < StallRPM && EngineRPM < LaunchRPM) {
            EngineRPM = EngineRPM + (int)Mathf.Abs((5000f) * Time.deltaTime);
            LostTraction = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && GetComponent<Rigidbody>().velocity.magnitude < 4f && transform.position.x < 0f && (PreStageLeft.PreStageL || StageLeft.StageL)) {
            if (StallRPM < LaunchRPM) {
                EngineRPM = (int)Mathf.Min(EngineRPM + (15000f) * Time.deltaTime, StallRPM) + Random.Range(-150, 150);
            } else {
                EngineRPM = (int)Mathf.Min(EngineRPM + (15000f) * Time.deltaTime, LaunchRPM) + Random.Range(-150, 150);
            }

            LostTraction = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && GetComponent<Rigidbody>().velocity.magnitude < 4f && transform.position.x > 0f && (PreStageRight.PreStageR || StageRight.StageR) && (EngineRPM > StallRPM || EngineRPM > LaunchRPM)) {
            // The right-lane staging hold repeats the left-lane rules for x above 0 and the
            // right-side beams.
            EngineRPM = EngineRPM - (3000) * Time.deltaTime;
            LostTraction = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && GetComponent<Rigidbody>().velocity.magnitude < 4f && transform.position.x > 0f && (PreStageRight.PreStageR || StageRight.StageR) && EngineRPM < StallRPM && EngineRPM < LaunchRPM) {
            EngineRPM = EngineRPM + (int)Mathf.Abs((5000f) * Time.deltaTime);
            LostTraction = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && GetComponent<Rigidbody>().velocity.magnitude < 4f && transform.position.x > 0f && (PreStageRight.PreStageR || StageRight.StageR)) {
            if (StallRPM < LaunchRPM) {
                EngineRPM = (int)Mathf.Min(EngineRPM + (15000f) * Time.deltaTime, StallRPM) + Random.Range(-150, 150);
            } else {
                EngineRPM = (int)Mathf.Min(EngineRPM + (15000f) * Time.deltaTime, LaunchRPM) + Random.Range(-150, 150);
            }
            LostTraction = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && LineLock == true && EngineRPM < StallRPM) {
            // In a line lock below StallRPM, the engine rises 10000 per second, tire RPM copies it
            // and the tires heat 20 degrees per second, within the same frame.
            LostTraction = true;
            OnLimiter = false;
            EngineRPM = EngineRPM + (10000) * Time.deltaTime;
            EngineRPMTire = (int)EngineRPM;
            if (TireTemp < 200f) {
                TireTemp = TireTemp + (20f) * Time.deltaTime;
            }

        } else if (Throttle == true && LineLock == true && EngineRPM < LimitRPM) {
            // Between StallRPM and LimitRPM in a line lock, the climb rate equals the current RPM
            // clamped to 1500 to 9000, so it accelerates itself. At 5000 RPM it adds about 83 per
            // frame at 60 fps.
            EngineRPM = EngineRPM + (int)Mathf.Clamp(EngineRPM,1500f,9000f) * Time.deltaTime;
            if (TireTemp < 200f) {
                TireTemp = TireTemp + (20f) * Time.deltaTime;
            }

        } else if (Throttle == true && LineLock == true) {
            EngineRPM = LimitRPM + Random.Range(-150, 150);
            if (TireTemp < 200f) {
                TireTemp = TireTemp + (20f) * Time.deltaTime;
            }

        } else if (Throttle == true && Brake == true && EngineRPMTire < StallRPM) {
            // A brake-and-throttle burnout follows the same three steps as the line lock, checked
            // against tire RPM, but heats the tires 30 degrees per second. Each of these branches
            // clears OnLimiter so the limiter does not block drive force afterward.
            EngineRPM = EngineRPM + (10000) * Time.deltaTime;
            EngineRPMTire = (int)EngineRPM;
            LostTraction = true;
            OnLimiter = false;
            if (TireTemp < 200f) {
                TireTemp = TireTemp + (30f) * Time.deltaTime;
            }

        } else if (Throttle == true && Brake == true && EngineRPMTire < LimitRPM) {
            EngineRPM = EngineRPM + (int)Mathf.Clamp(EngineRPM,1500f,9000f) * Time.deltaTime;
            EngineRPMTire = (int)EngineRPM;
            LostTraction = true;
            OnLimiter = false;
            if (TireTemp < 200f) {
                TireTemp = TireTemp + (30f) * Time.deltaTime;
            }

        } else if (Throttle == true && Brake == true) {
            EngineRPM = LimitRPM + Random.Range(-150, 150);
            EngineRPMTire = (int)EngineRPM;
            LostTraction = true;
            OnLimiter = false;
            if (TireTemp < 200f) {
                TireTemp = TireTemp + (30f) * Time.deltaTime;
            }

        } else if (LineLock == true && EngineRPM > 1500f) {
            // A line lock without throttle lets the engine fall 3000 RPM per second down to 1500.
            EngineRPM = EngineRPM - (3000) * Time.deltaTime;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }

        } else if (Throttle == true && Brake == true && Spooling == true) {

            // Spooling with both pedals caps the engine at the lower of LaunchRPM and StallRPM,
            // plus jitter.
            if (LaunchRPM < StallRPM) {
                EngineRPM = (int)Mathf.Min(EngineRPM + (15000) * Time.deltaTime, LaunchRPM) + Random.Range(-150, 150);
            } else {
                EngineRPM = (int)Mathf.Min(EngineRPM + (15000) * Time.deltaTime, StallRPM) + Random.Range(-150, 150);
            }

        } else if (Throttle == true && LostTraction == true) {
            // With the tires spinning, tire RPM is recomputed from speed as v × 20 × GearRatio ×
            // 1.33 × RearGear, clamped and made positive. For v 30, ratio 1.5 and rear gear 4.11
            // that is about 4919. The engine climbs 20000 per second to LimitRPM, then sits 1 to
            // 300 below it, and OnLimiter cuts the drive force.
            EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp((VehicleCompVel.magnitude * 20f) * (GearRatio * 1.33f) * RearGear, -10000f,11000f));
            if (EngineRPM < LimitRPM) {
                EngineRPM = EngineRPM + (int)Mathf.Abs((20000) * Time.deltaTime);
            } else if (EngineRPM > LimitRPM) {
                EngineRPM = LimitRPM + Random.Range(-300, 0);
            }

            if (TireTemp < 200f) {
                TireTemp = TireTemp + (60f) * Time.deltaTime;
            }
            OnLimiter = true;

        } else if (Throttle == true && EngineRPM < StallRPM) {
            // In normal driving below StallRPM, the engine climbs freely at 10000 per second
            // regardless of tire RPM.
            EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp((VehicleCompVel.magnitude * 20f) * (GearRatio * 1.33f) * RearGear, -10000f, 11000f));
            EngineRPM = EngineRPM + (int)Mathf.Abs((10000) * Time.deltaTime);
            OnLimiter = false;

        } else if (Throttle == true && EngineRPMTire < StallRPM) {
            EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp((VehicleCompVel.magnitude * 20f) * (GearRatio * 1.33f) * RearGear, -10000f,11000f));
            // While tire RPM is still under StallRPM, the engine rises 5000 per second but is
            // capped at StallRPM, plus jitter.
            EngineRPM = (int)Mathf.Min(EngineRPM + (5000) * Time.deltaTime, StallRPM) + Random.Range(-150, 150);
            OnLimiter = false;

        } else if (Throttle == true && EngineRPMTire < LimitRPM) {
            EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp((VehicleCompVel.magnitude * 20f) * (GearRatio * 1.33f) * RearGear, -10000f,11000f));
            // Above stall, the engine is tied to tire RPM: it may rise 5000 per second but never
            // above the tire value, so a gear change that lowers tire RPM drops the engine at
            // once.
            EngineRPM = (int)Mathf.Min(EngineRPM + (5000) * Time.deltaTime, EngineRPMTire);
            OnLimiter = false;

        } else if(Throttle == true) {
            EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp((VehicleCompVel.magnitude * 20f) * (GearRatio * 1.33f) * RearGear, -10000f,11000f));
            // Once tire RPM reaches LimitRPM, the engine still follows the tires but OnLimiter is
            // set, so FixedUpdate stops the drive force until RPM falls back.
            EngineRPM = (int)Mathf.Min(EngineRPM + (5000) * Time.deltaTime, EngineRPMTire);
            OnLimiter = true;

        } else if (EngineRPM > 1200) {
            // With no throttle in any other state, the engine falls 5000 per second to 1200, and
            // the last branch idles it at 1000 with jitter.
            EngineRPM = EngineRPM - (5000) * Time.deltaTime;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }
        } else {
            EngineRPM = 1000 + Random.Range(-150, 150);
            OnLimiter = false;
            if (TireTemp > 0) {
                TireTemp = TireTemp - (3f) * Time.deltaTime;
            }
        }

        // A FireBall object pins the engine at 0 RPM after the chain has run, overriding any
        // branch above.
        if(FireBall){EngineRPM=0;}
        // The explosion plays once per blow-up: HasBlownEngine latches so a BlownEngine left true
        // does not restart it.
        if (BlownEngine && !FireBall && !HasBlownEngine) {
            Explode_Sound.volume=1f;
            Explode_Sound.Play();
            HasBlownEngine = true;
        }
        // A FireBall is removed once the car slows below 10, and the explosion sound is muted.
        if(VehicleCompVel.magnitude<10f && FireBall){
            Destroy(FireBall);
            Explode_Sound.volume=0f;
        }

        //Calculate Wheelie Force When In Drag
        TirePressure = float.Parse(VehicleID.Substring(48, 2))/10;
        // Traction is checked against HorsepowerCapacity ÷ HorsepowerCapacityMod. When power
        // exceeds it above speed 20, the random delay has run out and traction is still held, tire
        // shake starts only if TireTemp is above 140 − 3 × TirePressure. With pressure 2.5 that
        // threshold is 132.5, which the fixed 110 does not reach.
        if (DynoHorsepower > HorsepowerCapacity / HorsepowerCapacityMod && LostTractionTimer < 0 && LostTraction == false && (VehicleCompVel.magnitude > 20f)) {
            LostTraction = false;
            if(TireTemp>(140f - (TirePressure*3f))){Memory.TireShake=true;}
        } else if (DynoHorsepower > HorsepowerCapacity / HorsepowerCapacityMod && LostTractionTimer >= 0 && Throttle == true && (VehicleCompVel.magnitude > 20f)) {
            // Under throttle above speed 20, the traction delay counts down.
            LostTractionTimer = LostTractionTimer - Time.deltaTime;
        } else if (DynoHorsepower > HorsepowerCapacity / HorsepowerCapacityMod && Throttle == false) {
            // Lifting the throttle draws a new random 0 to 3 second delay and ends any tire shake.
            LostTractionTimer = Random.Range(0f, 3f);
            LostTraction = false;
            Memory.TireShake=false;
        }

        //Adjust Drag Horsepower Amount With Tire Pressure
        if (TireTemp < (20f + (TirePressure*3f)) || TireTemp > (140f - (TirePressure*3f))) {
            // Tires outside the window 20 + 3 × pressure to 140 − 3 × pressure halve the traction
            // cap. With pressure 2.5 the window is 27.5 to 132.5.
            HorsepowerCapacityMod = 2f;
        } else {
            HorsepowerCapacityMod = 1f;
        }

        //Manual Transmsission Gear Shift, Gear Max Depends On Transmission Type
        if (ShiftUp == true && Gear < GearCount && LineLock==false) {
            // ShiftUp is honoured only below GearCount and outside a line lock. The request is
            // consumed whether or not a shift happens, because both flags are cleared after this
            // block.
            Gear = Gear + 1;
            // Restarting Engine_Sound when it is already playing gives an audible cue for the
            // shift. A stopped sound is left stopped.
            if (Engine_Sound.isPlaying) {
                Engine_Sound.Play();
            }
            ShiftUp = false;
        }
        // ShiftDown can go down to -1, which is reverse.
        if (ShiftDown == true && Gear > -1 && LineLock==false) {
            Gear = Gear - 1;
            if (Engine_Sound.isPlaying) {
                Engine_Sound.Play();
            }
            ShiftDown = false;
        }

        // A line lock forces the gear, overriding any shift made this frame: gear 2 on a two-speed
        // box, gear 3 otherwise.
        if (LineLock && GearCount == 2) {
            Gear=2;
        } else if (LineLock) {
            Gear=3;
        }

        // Both shift requests are cleared every frame, so a request set while the shift was
        // refused is dropped rather than queued.
        ShiftUp = false;
        ShiftDown = false;

        //Pro, Super Chute: Deploy Chute Visual Based On Distance At Specific Speed
        if (ShowChute && DeployChute==true && VehicleCompVel.magnitude>50f && transform.position.z > (TimingSystem.RaceDistance/2f)) {
            //Drag Race
            ChuteAnimationComp.Deploy=true;
            // After half the race distance above speed 50, the chute animation flag is raised and
            // Rigidbody drag is set: 0.1 for index 44 code 4 and 0.15 otherwise. Drag stays at
            // that value after this point.
            if (VehicleID.Substring(44, 1) == "4") {
                GetComponent<Rigidbody>().drag=0.1f;
            } else {
                GetComponent<Rigidbody>().drag=0.15f;
            }

        } else if (ShowChute && DeployChute==true) {
            //RCS Zoom Zoom Track
            if (transform.position.z > 825f && Application.loadedLevelName == "_Track") {
                // When the chute is requested but the speed or distance test fails, the car brakes
                // past a per-level point: z 825 on _Track and _Rockingham, z 770 on _City.
                Brake = true;
                Throttle = false;

            //NHRA Texas World Speedway
            } else if (transform.position.z > 825f && Application.loadedLevelName == "_Rockingham") {
                Brake = true;
                Throttle = false;

            //City
            } else if (transform.position.z > 770f && Application.loadedLevelName == "_City") {
                Brake = true;
                Throttle = false;
            }
        }

        //Set Wheel Collider Suspension Data
        ColliderCenterPointFrontL = colliderFrontL.transform.TransformPoint(colliderFrontL.center);
        ColliderCenterPointFrontR = colliderFrontR.transform.TransformPoint(colliderFrontR.center);
        ColliderCenterPointRearL = colliderRearL.transform.TransformPoint(colliderRearL.center);
        ColliderCenterPointRearR = colliderRearR.transform.TransformPoint(colliderRearR.center);
			
        // Each wheel mesh is placed by a raycast straight down from its collider center, with
        // length suspension distance plus radius. A hit places the wheel a radius above the
        // contact; a miss hangs it at full droop. The shared hit field is overwritten by each
        // cast.
        if (Physics.Raycast(ColliderCenterPointFrontL, -colliderFrontL.transform.up, out hit, colliderFrontL.suspensionDistance + colliderFrontL.radius)) {			// check if we actually hit something
            wheelfrontL.transform.position = hit.point + (colliderFrontL.transform.up * colliderFrontL.radius);			
        } else {
            wheelfrontL.transform.position = ColliderCenterPointFrontL - (colliderFrontL.transform.up * colliderFrontL.suspensionDistance);			
        }

        if (Physics.Raycast(ColliderCenterPointFrontR, -colliderFrontR.transform.up, out hit, colliderFrontR.suspensionDistance + colliderFrontR.radius)) {			// check if we actually hit something
            wheelfrontR.transform.position = hit.point + (colliderFrontR.transform.up * colliderFrontR.radius);			
        } else {
            wheelfrontR.transform.position = ColliderCenterPointFrontR - (colliderFrontR.transform.up * colliderFrontR.suspensionDistance);
        }

        // Front wheel spin builds from forward speed along transform.forward. Time.timeScale is
        // multiplied in so slow motion slows the spin, but frame rate also changes the rate.
        rotation += 1.3f * Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * Time.timeScale; 			// wheels front rotate on rollaway

        // The two front wheels get opposite signs because BuildCar spawns the left and right
        // meshes rotated 180 degrees from each other.
        wheelfrontL.transform.localRotation = Quaternion.Euler(-rotation, 180f, 0f);			// wheel front left rotation
        wheelfrontR.transform.localRotation = Quaternion.Euler(rotation, 180f, 0f);			// wheel front right rotation

        // Steer angles are held at 0 while the front wheels are down. With the wheelie bar holding
        // the front up, they are left untouched.
        if(WheelsUp==false){
            colliderFrontL.steerAngle = 0f;				// assign wheel colliders front left steer angle
            colliderFrontR.steerAngle = 0f;				// assign wheel colliders front right steer angle
        }

        // A rear-wheel ray that misses sets CutPower, which blocks most drive and lift forces in
        // FixedUpdate.
        if (Physics.Raycast(ColliderCenterPointRearL, -colliderRearL.transform.up, out hit, colliderRearL.suspensionDistance + colliderRearL.radius)) {			// check if ray touched a collider
            wheelrearL.transform.position = hit.point + (colliderRearL.transform.up * colliderRearL.radius);			// get contact point on raycast and add radius of the wheel
            CutPower = false;
        } else {
            wheelrearL.transform.position = ColliderCenterPointRearL - (colliderRearL.transform.up * colliderRearL.suspensionDistance);			// get hightest point of raycast suspension (highest length of vehicle shock axle)
            CutPower = true;
        }

        // The right rear result is written after the left, so CutPower ends up reflecting the
        // right rear wheel's contact.
        if (Physics.Raycast(ColliderCenterPointRearR, -colliderRearR.transform.up, out hit, colliderRearR.suspensionDistance + colliderRearR.radius)) {			// check if ray touched a collider
            wheelrearR.transform.position = hit.point + (colliderRearR.transform.up * colliderRearR.radius);			// get contact point on raycast and add radius of the wheel
            CutPower = false;
        } else {
            wheelrearR.transform.position = ColliderCenterPointRearR - (colliderRearR.transform.up * colliderRearR.suspensionDistance);			// get hightest point of raycast suspension (highest length of vehicle shock axle)
            CutPower = true;
        }

        //Burnout Wheel Spin Calculations
        if (Throttle == true && Brake == true && transform.position.x < 0f && !StageLeft.StageL && !PreStageLeft.PreStageL) {
            //Left Rear Wheel Burnout
            wheelrearL.transform.Rotate(40f * Time.timeScale, 0f, 0f);
            //Right Rear Wheel Burnout
            wheelrearR.transform.Rotate(-40f * Time.timeScale, 0f, 0f);

        } else if (Throttle == true && Brake == true && transform.position.x > 0f && !StageRight.StageR && !PreStageRight.PreStageR) {
            //Left Rear Wheel Burnout
            wheelrearL.transform.Rotate(40f * Time.timeScale, 0f, 0f);
            //Right Rear Wheel Burnout
            wheelrearR.transform.Rotate(-40f * Time.timeScale, 0f, 0f);

        } else if (Throttle == true && LineLock == true) {
            //Left Rear Wheel Burnout
            wheelrearL.transform.Rotate((EngineRPM / 100f) * Time.timeScale, 0f, 0f);
            //Right Rear Wheel Burnout
            wheelrearR.transform.Rotate(-(EngineRPM / 100f) * Time.timeScale, 0f, 0f);

        } else if (Throttle == false && LostTraction==true && GetComponent<Rigidbody>().velocity.magnitude > 10f) {
            // Lifting off above speed 10 ends a wheel-spin state. The burnout branches above spin
            // the rear meshes 40 degrees per frame outside the staging beams, or at RPM ÷ 100
            // degrees in a line lock.
            LostTraction = false;

        } else if (LostTraction == true && EngineRPM > 2000f) {
            //Left Rear Wheel Burnout
            wheelrearL.transform.Rotate((EngineRPM / 100) * Time.timeScale, 0f, 0f);
            //Right Rear Wheel Burnout
            wheelrearR.transform.Rotate(-(EngineRPM / 100) * Time.timeScale, 0f, 0f);

        } else {
            // When nothing else spins the rear wheels, they roll with forward speed at 1.2 degrees
            // per unit per frame. LostTraction is cleared unless the brake or line lock is holding
            // it.
            if(Brake == false && LineLock == false) {
                LostTraction=false;
            }
            wheelrearL.transform.Rotate(-1.2f * Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * Time.timeScale, 0f, 0f);       // wheel left rear rotation
            wheelrearR.transform.Rotate(1.2f * Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * Time.timeScale, 0f, 0f);        // wheel right rear rotation
        }

        //Tire Parent To Modify Left And Right Values Based On User Selection
        tirerearL.transform.position = wheelrearL.transform.position;
        // Tires are separate meshes copied onto the rear wheel poses each frame, so any wheel
        // placement or spin above carries over to them.
        tirerearL.transform.rotation = wheelrearL.transform.rotation;
        tirerearR.transform.position = wheelrearR.transform.position;
        tirerearR.transform.rotation = wheelrearR.transform.rotation;

        //Check Wheelie Bar Impact Under Ride Height Level
        float WheelRideHeight = 0f;
        // The wheelie-bar check runs below speed 50 and outside RadialTournament and ProHeadsUp,
        // the same sub-screens where BuildCar skips the bar. The ray is lengthened by a
        // ride-height offset from VehicleID index 39: 0, 0.03, 0.06 or 0.1.
        if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp" && VehicleCompVel.magnitude < 50f) {
            if (VehicleID.Substring(39, 1) == "1" || VehicleID.Substring(39, 1) == "5") {
                WheelRideHeight = 0f;
            } else if (VehicleID.Substring(39, 1) == "2" || VehicleID.Substring(39, 1) == "6") {
                WheelRideHeight = 0.03f;
            } else if (VehicleID.Substring(39, 1) == "3" || VehicleID.Substring(39, 1) == "7") {
                WheelRideHeight = 0.06f;
            } else if (VehicleID.Substring(39, 1) == "4" || VehicleID.Substring(39, 1) == "8") {
                WheelRideHeight = 0.1f;
            }
            // Code 0 has no bar, so the front is never treated as up. Otherwise a hit on either
            // front ray keeps WheelsUp false, and it becomes true only when both miss.
            if (VehicleID.Substring(39, 1) == "0") {
                WheelsUp = false;
            } else if (Physics.Raycast(ColliderCenterPointFrontL, -colliderFrontL.transform.up, out hit, colliderFrontL.suspensionDistance + colliderFrontL.radius + WheelRideHeight)) {			// check if ray touched a collider
                WheelsUp = false;
            } else if (Physics.Raycast(ColliderCenterPointFrontR, -colliderFrontR.transform.up, out hit, colliderFrontR.suspensionDistance + colliderFrontR.radius + WheelRideHeight)) {			// check if ray touched a collider
                WheelsUp = false;
            } else {
                WheelsUp=true;
            }
        } else {
            WheelsUp=false;
        }

        //60 Foot Timing
        if (transform.position.x < 0f && TimingSystem.lightIndexL > 2) {
            // The sixty-foot and eighth-mile flags for a lane are raised at z 26 and z 213, only
            // after that lane's light index is above 2. The finish flag needs only z past
            // TimingSystem.RaceDistance.
            if (transform.position.z > 26f) {TimingSystem.SixtyFootL = true;}			//Time Slip Version Only
            if (transform.position.z > 213f) {TimingSystem.EightFinishL = true;}		//Time Slip Version Only
        }
        if (transform.position.x < 0f) {
            if (transform.position.z > TimingSystem.RaceDistance) {TimingSystem.QtrFinishL = true;}
        }

        if (transform.position.x > 0f && TimingSystem.lightIndexR > 2) {
            if (transform.position.z > 26f) {TimingSystem.SixtyFootR = true;}			//Time Slip Version Only
            if (transform.position.z > 213f) {TimingSystem.EightFinishR = true;}		//Time Slip Version Only
        }
        if (transform.position.x > 0f) {
            if (transform.position.z > TimingSystem.RaceDistance) {TimingSystem.QtrFinishR = true;}
        }

        if (transform.position.x < 0f) {
            // Lane speeds use the same 2.28 scale as VehicleSpeed, and a car at exactly x = 0
            // updates neither lane.
            VehicleSpeedLeft = VehicleCompVel.magnitude * 2.28f;
        } else if (transform.position.x > 0f) {
            VehicleSpeedRight = VehicleCompVel.magnitude * 2.28f;
        }

        //Play Idle Engine
        if(Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham" && Application.loadedLevelName != "_City" && (!Memory.GameScreen.Contains("Garage"))) {
            // Engine audio plays only in the three race levels or on a garage screen; anywhere
            // else the idle sound is stopped.
            Idle_Sound.Stop();
        } else {

            //Play Idle Engine
            if (hpnew < 1000) {
                // Engines under 1000 hpnew use just the idle sound, with pitch rising from RPM. At
                // 5000 RPM the pitch is 1 + (3000 ÷ 3000) × 0.5 = 1.5. At 1000 RPM the raw value
                // is 0.83, which is clamped up to 1.
                if (!Idle_Sound.isPlaying) {
                    Idle_Sound.Play();
                }
                float pitch = Mathf.Clamp(1f + ((EngineRPM - 2000) / 3000f) * 0.5f, 1f, 10f);
                Idle_Sound.pitch = pitch;
                // Idle volume slides toward 1 at 10 per second so it returns quickly after a fade.
                Idle_Sound.volume = Mathf.MoveTowards(Idle_Sound.volume, 1f, Time.deltaTime * 10f);
                if(FireBall){Idle_Sound.Stop();}

        //Play Drag Engine
            } else {
                if (Throttle == true) {
                    // Under throttle, the idle fades out at 1 per second from AudioFade. The value
                    // can run below zero, and the AudioSource clamps it at silence.
                    AudioFade = AudioFade - Time.deltaTime;
                    Idle_Sound.volume = AudioFade;				
                    if (Throttle == true && Brake == true) {

                        // For index 95 codes other than 3 and 4, the boost whine starts from
                        // silence and eases toward full volume. For codes 3 and 4, the engine
                        // pitch is driven from RPM instead, with the same floor of 1.
                        if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4") {
                            if (!EngineBoost_Sound.isPlaying) {
                                BoostVolume = 0f;
                                EngineBoost_Sound.Play();
                            }
                            BoostVolume = Mathf.Lerp(BoostVolume, 1f, Time.deltaTime);
                            EngineBoost_Sound.volume = BoostVolume;
                        } else {
                            Engine_Sound.pitch = Mathf.Clamp(0.5f + ((EngineRPM - 2000) / 3000f) * 0.5f, 1f, 10f);
                        }

                        // A burnout with both pedals swaps the engine loop for the burnout loop,
                        // except for codes 3 to 6, which keep the engine loop running.
                        if (!Burnout_Sound.isPlaying && VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4" && VehicleID.Substring(95, 1) != "5" && VehicleID.Substring(95, 1) != "6") {
                            Engine_Sound.Stop();
                            Burnout_Sound.Play();
                        } else if (!Engine_Sound.isPlaying && (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")) {
                            Engine_Sound.Play();
                        }
                        // Engine volume climbs toward 1 at 10 per second during the burnout.
                        Engine_Sound.volume = Mathf.MoveTowards(Engine_Sound.volume, 1f, Time.deltaTime * 10f);

                    } else if (Throttle == true && LostTraction == true) {

                        // Spinning tires without the brake use the same sound choice as the
                        // burnout, but codes 3 and 4 get a fixed pitch of 1.5 and the engine sits
                        // at full volume.
                        if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4") {
                            if (!EngineBoost_Sound.isPlaying) {
                                BoostVolume = 0f;
                                EngineBoost_Sound.Play();
                            }
                            BoostVolume = Mathf.Lerp(BoostVolume, 1f, Time.deltaTime);
                            EngineBoost_Sound.volume = BoostVolume;
                        } else {
                            Engine_Sound.pitch = 1.5f;
                        }

                        if (!Burnout_Sound.isPlaying && VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4" && VehicleID.Substring(95, 1) != "5" && VehicleID.Substring(95, 1) != "6") {
                            Burnout_Sound.Play();
                        } else if (!Engine_Sound.isPlaying && (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")) {
                            Engine_Sound.Play();
                        }
                        Engine_Sound.volume = 1f;

                    } else if (Throttle == true && Brake == false && LostTraction == false) {
                        // Normal driving stops the burnout loop and keeps both the engine and
                        // boost loops running.
                        Burnout_Sound.Stop();
                        if (!Engine_Sound.isPlaying) {
                            Engine_Sound.Play();
                        }

                        if (!EngineBoost_Sound.isPlaying) {
                            EngineBoost_Sound.Play();
                        }

                        if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4") {
                            // Outside codes 3 and 4, the pitch is 0.6 + RPM ÷ 8000, so 8000 RPM
                            // gives 1.6, and the boost volume eases toward Boost ÷ 30 over about
                            // three seconds. Codes 3 and 4 clamp the pitch between 0.7 and 3 and
                            // tie the boost volume to speed ÷ 1000.
                            Engine_Sound.pitch = 0.6f + ((EngineRPM / 8000f));
                            BoostVolume = Mathf.Lerp(BoostVolume, (Boost / 30f), Time.deltaTime / 3f);

                        } else {
                            Engine_Sound.pitch = Mathf.Clamp((EngineRPM / 6000f), 0.7f, 3f);
                            BoostVolume = VehicleCompVel.magnitude/1000f;
                        }
                        EngineBoost_Sound.volume = BoostVolume;

                        // Codes outside 3 to 6 run the engine at full volume. Codes 5 and 6 scale
                        // it as RPM ÷ 8000. Codes 3 and 4 scale it as RPM ÷ 5000 and also stop the
                        // idle.
                        if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4" && VehicleID.Substring(95, 1) != "5" && VehicleID.Substring(95, 1) != "6") {
                            Engine_Sound.volume = 1f;
                        } else if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4") {
                            Engine_Sound.volume = EngineRPM / 8000f;
                        } else {
                            Idle_Sound.Stop();
                            Engine_Sound.volume = EngineRPM / 5000f;
                        }
                    }
                    Decelerate_Sound.Stop();

            //No Throttle - Deceleration
                } else {
                    // Off throttle, the boost whine decays at twice deltaTime and stops below 0.1,
                    // and the engine and burnout loops stop. The deceleration sound plays only
                    // while moving forward in z.
                    Engine_Sound.pitch = 1f;
                    BoostVolume = Mathf.Lerp(BoostVolume, 0f, 2f * Time.deltaTime);
                    EngineBoost_Sound.volume = BoostVolume;
                    if (BoostVolume < 0.1f) {EngineBoost_Sound.Stop();}
                    if(!Decelerate_Sound.isPlaying){Decelerate_Sound.Play();}
                    if(VehicleCompVel.z<0f){Decelerate_Sound.Stop();}
                    // Deceleration volume is (speed − 25) ÷ 50, clamped to 0 to 0.75, so at speed
                    // 50 it is 0.5 and below 25 it is silent.
                    Decelerate_Sound.volume = Mathf.Clamp((VehicleCompVel.magnitude - 25f)/50f,0f,0.75f);
                    Engine_Sound.Stop();
                    Engine_Sound.volume = 0f;
                    Burnout_Sound.Stop();
                    if (!Idle_Sound.isPlaying) {
                        Idle_Sound.Play();
                    }
                    AudioFade = 1f;
                    Idle_Sound.volume = 1f;
                }
                // A FireBall silences the idle in the full-engine path as well.
                if(FireBall){Idle_Sound.Stop();}
            }
        }
    }
    /// <summary>
    /// FixedUpdate first handles paint-screen plates and garage early exits, then rebuilds if
    /// asked, records or replays one row, and applies the pre-tree hold. It then computes
    /// horsepower through tire pressure, boost and gearbox rules and applies exactly one group of
    /// forces. Inside FixedUpdate, Time.deltaTime returns the fixed step, so the ramps advance per
    /// physics step.
    /// </summary>
    void FixedUpdate() {
        //Transfers Comp Vehicle Paint Id
        if (Memory.GameScreen=="PaintGraphics" && Memory.CarIndex != 0) {
            //Competitor Car License Plate
            LicensePlate.GetComponentInChildren<TextMesh>().text=Memory.PlateID;
        }

        //Set Up Car In Garage To Build Existing Parts
        if(Memory.GameScreen.Contains("Garage")) {
            // On garage screens only the exhaust timer runs, and only for the Turn Key condition.
            // The return skips all physics forces, so a car in the garage does not drive.
            if(MainMenu.Condition=="Turn Key"){
                ExhaustFlames(1);	
            }
            return;
        }
        // A rebuild requested through RebuildCar runs here on the physics step, before any force
        // uses the new parts.
        if (RebuildCar) {
            BuildCar();
            RebuildCar=false;		
        }	

        //Vehicle Position Record For X, Y And Z
        if (Memory.Record && Memory.iReplay<1999 && !Memory.LockedCar) {
            //Wheel Replay
            if (Memory.Lane=="Left") {
                // Each recorded row has 15 comma-separated fields in this order: throttle, brake,
                // steer, purge, reverse, chute (as 1 or 0), gear, position x, y, z, Euler x, y, z,
                // z velocity and the lane light index. Floats use the invariant culture so the
                // replay parser reads them the same on any locale.
                Memory.RecordOpp[Memory.iReplay]=((Throttle) ? 1 : 0) + "," + ((Brake) ? 1 : 0) + "," + steerInput.ToString(CultureInfo.InvariantCulture) + "," + ((Purge) ? 1 : 0) + "," + ((Reverse) ? 1 : 0) + "," + ((DeployChute) ? 1 : 0) + "," + Gear + "," + transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture) + "," + transform.position.z.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.x.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.y.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + "," + GetComponent<Rigidbody>().velocity.z.ToString(CultureInfo.InvariantCulture) + "," + TimingSystem.lightIndexL;
            } else {
                Memory.RecordOpp[Memory.iReplay]=((Throttle) ? 1 : 0) + "," + ((Brake) ? 1 : 0) + "," + steerInput.ToString(CultureInfo.InvariantCulture) + "," + ((Purge) ? 1 : 0) + "," + ((Reverse) ? 1 : 0) + "," + ((DeployChute) ? 1 : 0) + "," + Gear + "," + transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture) + "," + transform.position.z.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.x.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.y.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + "," + GetComponent<Rigidbody>().velocity.z.ToString(CultureInfo.InvariantCulture) + "," + TimingSystem.lightIndexR;
            }
            // Recording stops once Memory.iReplay reaches 1999. The row is written at iReplay, and
            // this step advances Memory.iReplayComp.
            Memory.iReplayComp++;
        } else if (Memory.Replay && Memory.iReplay <2000) {

            //New System Array Read
            if (Memory.RecordOpp[Memory.iReplay]!=null) {
                // A null row ends this physics step early, skipping all forces. Replays stop once
                // Memory.iReplay reaches 2000.
                ReadLine = Memory.RecordOpp[Memory.iReplay].Split(","[0]);
            } else {
                return;
            }

            //Wheel Replay
            if (ReadLine[0]=="1") {Throttle=true;} else {Throttle=false;}
            // A field counts as true only when it is exactly "1". Any other text reads as false.
            if (ReadLine[1]=="1") {Brake=true;} else {Brake=false;}
            float steerInput = float.Parse(ReadLine[2], CultureInfo.InvariantCulture);	
            if (ReadLine[3]=="1") {Purge=true;} else {Purge=false;}
            if (ReadLine[4]=="1") {Reverse=true;} else {Reverse=false;}
            // The chute flag is only ever turned on by a replay row, never off, so once deployed
            // it stays requested.
            if (ReadLine[5]=="1") {DeployChute=true;}		
            // int.Parse and float.Parse throw on a malformed field, which would abort the rest of
            // this physics step.
            Gear=int.Parse(ReadLine[6]);		

            //New Map Starting Position 30-07-13
            if (Memory.iReplay <= 6 && Application.loadedLevelName=="_City") {
                // Replay places the car directly at the recorded pose each step instead of
                // simulating it. Only the z velocity is restored; the x and y velocities are left
                // as the physics produced them.
                transform.position = new Vector3(float.Parse(ReadLine[7], CultureInfo.InvariantCulture), float.Parse(ReadLine[8], CultureInfo.InvariantCulture), float.Parse(ReadLine[9], CultureInfo.InvariantCulture));			
            } else {
                transform.position = new Vector3(float.Parse(ReadLine[7], CultureInfo.InvariantCulture), float.Parse(ReadLine[8], CultureInfo.InvariantCulture), float.Parse(ReadLine[9], CultureInfo.InvariantCulture));			
            }

            transform.rotation = Quaternion.Euler(new Vector3(float.Parse(ReadLine[10], CultureInfo.InvariantCulture), float.Parse(ReadLine[11], CultureInfo.InvariantCulture), float.Parse(ReadLine[12], CultureInfo.InvariantCulture)));		
            GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, GetComponent<Rigidbody>().velocity.y, float.Parse(ReadLine[13], CultureInfo.InvariantCulture));	

            if (Memory.Lane=="Left") {
                // The recorded light index is written back into TimingSystem for this car's lane,
                // so the tree display follows the replay.
                TimingSystem.lightIndexL = int.Parse(ReadLine[14]);
            } else {
                TimingSystem.lightIndexR = int.Parse(ReadLine[14]);
            }
			
            Memory.iReplayComp++;
        }

        //Pointless Launch Delay Up Top Of Christmas Tree
        if (Memory.Lane=="Left" && Throttle == true && Brake == false && Gear > 0) {
            // Trying to drive forward past z 0 while the lane's light index is still 0 bleeds z
            // velocity by 1.05 each step, zeroes sideways drift and skips every force, so the car
            // cannot leave before the tree starts.
            if (transform.position.z > 0f && TimingSystem.lightIndexL==0 && !GetComponent<Rigidbody>().isKinematic) {
                GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z/1.05f);
                return;
            }
        }
        // The right-lane hold also requires Reverse to be off.
        if (Memory.Lane=="Right" && Throttle == true && Brake == false && Gear > 0 && !Reverse) {
            if (transform.position.z > 0f && TimingSystem.lightIndexR==0 && !GetComponent<Rigidbody>().isKinematic) {
                GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z/1.05f);
                return;
            }
        }

        forcePoint = transform.position;

        // Tire pressure adds horsepower in proportion to engine class: hpnew 800 with pressure 2.5
        // gains 25 × 2 = 50, giving 850. hpnew 1500 gains 100 and hpnew 2500 gains 150.
        if (hpnew < 1000) {
            DynoHorsepower = hpnew + (System.Convert.ToInt32(TirePressure * 10) * 2);
        } else if (hpnew < 2000) {
            DynoHorsepower = hpnew + (System.Convert.ToInt32(TirePressure * 10) * 4);
        } else if (hpnew > 1999) {
            DynoHorsepower = hpnew + (System.Convert.ToInt32(TirePressure * 10) * 6);				
        }

        // In third gear with VehicleID index 43 code 0, the figure is replaced by hpnew + 100,
        // dropping the tire-pressure bonus.
        if (Gear == 3 && VehicleID.Substring(43, 1) == "0") {
            DynoHorsepower = hpnew + 100;					//Street Stock Overdrive Bonus
        }

        //Don't Subtract DynoHorsepower For Tire Pressure When Traveling Very Slow To Prevent Gearbox Sounds
        if (GetComponent<Rigidbody>().velocity.magnitude<10f && DynoHorsepower<1000) {
            // Below speed 10, horsepower is floored at 1000.
            DynoHorsepower=1000;
        }

        //Add Boosted Horsepower For Competitor Vehicle
        if (!photonView.isMine) {
            // Cars owned by another client get 1000 extra horsepower on this client.
            DynoHorsepower=DynoHorsepower+1000;
        }

        EffectiveBoost = 1f;
        // Codes 1 and 2 compute EffectiveBoost as Clamp(Boost, 1, 15) − |Boost − 15|, which peaks
        // at 15 when Boost is 15 and falls on either side. Boost 20 gives 15 − 5 = 10, and the 30
        // that Start sets gives 0. Other codes take Boost as it is.
        if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2") {
            //2.0 Ext: Nitrous Calculation Force Something In Middle Starting To 10 Power
            EffectiveBoost = Mathf.Clamp(Boost,1f,15f) - Mathf.Abs(Boost - 15f);
        } else {
            EffectiveBoost = Boost;
        }

        //Trans Brake Throttle Horsepower Ramp Up After Set Time
        //Nitrous
        if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2") {

            //Nitrous 15%
            if (VehicleID.Substring(96, 1) == "2") {
                // For index 96 codes 2 to 9, the timer climbs toward 3 at 2, 3 or 6 per second
                // depending on the code. It resets when the car is below speed 10 and not both
                // throttling and moving.
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 3f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                // While the timer is under 3, boost is scaled by Clamp(timer, floor, 3) ÷ 3. With
                // a floor of 0.75 the scale starts at 0.25, and a timer of 1.5 gives 0.5.
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 0.75f, 3f) / 3f; }
            } else if (VehicleID.Substring(96, 1) == "3") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 6f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 0.75f, 3f) / 3f; }
            } else if (VehicleID.Substring(96, 1) == "4") {
                //Nitrous 25%
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 2f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                // Codes 4 to 6 raise the floor to 1.5, so the scale starts at 0.5. Codes 7 to 9
                // raise it to 2.25, so it starts at 0.75.
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 1.5f, 3f) / 3f; }
            } else if (VehicleID.Substring(96, 1) == "5") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 3f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 1.5f, 3f) / 3f; }
            } else if (VehicleID.Substring(96, 1) == "6") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 6f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 1.5f, 3f) / 3f; }
            } else if (VehicleID.Substring(96, 1) == "7") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 2f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 2.25f, 3f) / 3f; }
            } else if (VehicleID.Substring(96, 1) == "8") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 3f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 2.25f, 3f) / 3f; }
            } else if (VehicleID.Substring(96, 1) == "9") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 6f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                if (ThrottleTimer < 3f) { EffectiveBoost = EffectiveBoost * Mathf.Clamp(ThrottleTimer, 2.25f, 3f) / 3f; }
            }
        }

        // For index 95 codes 3 and 4, the digits at indices 93 and 94 each map to a value of 50 to
        // 63. Unmapped digits stay at 50.
        float RatioL = 50f;
        float RatioH = 50f;
        if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {
            if (VehicleID.Substring(93, 1) == "0") {
                RatioL = 50f;
            } else if (VehicleID.Substring(93, 1) == "1") {
                RatioL = 51f;
            } else if (VehicleID.Substring(93, 1) == "2") {
                RatioL = 52f;
            } else if (VehicleID.Substring(93, 1) == "3") {
                RatioL = 53f;
            } else if (VehicleID.Substring(93, 1) == "4") {
                RatioL = 55f;
            } else if (VehicleID.Substring(93, 1) == "5") {
                RatioL = 57f;
            } else if (VehicleID.Substring(93, 1) == "6") {
                RatioL = 59f;
            } else if (VehicleID.Substring(93, 1) == "7") {
                RatioL = 61f;
            } else if (VehicleID.Substring(93, 1) == "8") {
                RatioL = 63f;
            }
            if (VehicleID.Substring(94, 1) == "0") {
                RatioH = 50f;
            } else if (VehicleID.Substring(94, 1) == "1") {
                RatioH = 51f;
            } else if (VehicleID.Substring(94, 1) == "2") {
                RatioH = 52f;
            } else if (VehicleID.Substring(94, 1) == "3") {
                RatioH = 53f;
            } else if (VehicleID.Substring(94, 1) == "4") {
                RatioH = 55f;
            } else if (VehicleID.Substring(94, 1) == "5") {
                RatioH = 57f;
            } else if (VehicleID.Substring(94, 1) == "6") {
                RatioH = 59f;
            } else if (VehicleID.Substring(94, 1) == "7") {
                RatioH = 61f;
            } else if (VehicleID.Substring(94, 1) == "8") {
                RatioH = 63f;
            }
            // Blower boost is scaled by 0.74 + (RatioL ÷ RatioH − 1). With RatioL 55 and RatioH 50
            // that is 0.74 + 0.1 = 0.84; equal values give 0.74.
            float BlowerAdjust = (RatioL / RatioH) - 1f;
            EffectiveBoost = EffectiveBoost * (0.74f + BlowerAdjust);
        }

        //Gear Boost
        if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
            // For index 95 codes 5 and 6, the two digits at index 93 form one code. Codes 02 to 09
            // scale boost down in the low gears and leave higher gears untouched; code 04, for
            // example, gives 0.5 in first, 0.66 in second and 0.83 in third.
            if (VehicleID.Substring(93, 2) == "02") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.25f;
                } else if (Gear == 2) {
                    EffectiveBoost = EffectiveBoost * 0.5f;
                }
            } else if (VehicleID.Substring(93, 2) == "03") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.25f;
                }
            } else if (VehicleID.Substring(93, 2) == "04") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.5f;
                } else if (Gear == 2) {
                    EffectiveBoost = EffectiveBoost * 0.66f;
                } else if (Gear == 3) {
                    EffectiveBoost = EffectiveBoost * 0.83f;
                }
            } else if (VehicleID.Substring(93, 2) == "05") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.5f;
                } else if (Gear == 2) {
                    EffectiveBoost = EffectiveBoost * 0.75f;
                }
            } else if (VehicleID.Substring(93, 2) == "06") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.5f;
                }
            } else if (VehicleID.Substring(93, 2) == "07") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.75f;
                } else if (Gear == 2) {
                    EffectiveBoost = EffectiveBoost * 0.88f;
                } else if (Gear == 3) {
                    EffectiveBoost = EffectiveBoost * 0.94f;
                }
            } else if (VehicleID.Substring(93, 2) == "08") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.75f;
                } else if (Gear == 2) {
                    EffectiveBoost = EffectiveBoost * 0.88f;
                }
            } else if (VehicleID.Substring(93, 2) == "09") {
                if (Gear == 1) {
                    EffectiveBoost = EffectiveBoost * 0.75f;
                }
            } else if (VehicleID.Substring(93, 2) == "10") {
                // Codes 10 to 18 replace EffectiveBoost with Boost × Clamp(timer ÷ span, floor,
                // 1), discarding earlier adjustments. The timer runs at 1 per second up to the
                // span. For code 10 (span 3, floor 0.25), boost starts at a quarter and reaches
                // half after 1.5 s.
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/3f), 0.25f, 1f);
            } else if (VehicleID.Substring(93, 2) == "11") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 2f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/2f), 0.25f, 1f);
            } else if (VehicleID.Substring(93, 2) == "12") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 1f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/1f), 0.25f, 1f);
            } else if (VehicleID.Substring(93, 2) == "13") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/3f), 0.5f, 1f);
            } else if (VehicleID.Substring(93, 2) == "14") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 2f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/2f), 0.5f, 1f);
            } else if (VehicleID.Substring(93, 2) == "15") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 1f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/1f), 0.5f, 1f);
            } else if (VehicleID.Substring(93, 2) == "16") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 3f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/3f), 0.75f, 1f);
            } else if (VehicleID.Substring(93, 2) == "17") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 2f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/2f), 0.75f, 1f);
            } else if (VehicleID.Substring(93, 2) == "18") {
                if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                    ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 1f);
                } else if (VehicleCompVel.magnitude < 10f) {
                    ThrottleTimer = 0f;
                }
                EffectiveBoost = Boost * Mathf.Clamp((ThrottleTimer/1f), 0.75f, 1f);
            } else if (VehicleID.Substring(93, 2) == "19") {
                if (Gear == 1) {
                    // Codes 19 to 27 tie boost to RPM in the listed gears: Boost × RPM ÷ 10000,
                    // kept between a per-gear fraction and all of Boost. For example, Boost 30 at
                    // 6000 RPM in first with a floor of 0.25 gives 18, within 7.5 to 30. Gears not
                    // listed keep the earlier value.
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.25f*Boost,Boost);
                } else if (Gear == 2) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.5f*Boost,Boost);
                } else if (Gear == 3) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.75f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "20") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.25f*Boost,Boost);
                } else if (Gear == 2) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.625f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "21") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.25f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "22") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.5f*Boost,Boost);
                } else if (Gear == 2) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.68f*Boost,Boost);
                } else if (Gear == 3) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.86f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "23") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.5f*Boost,Boost);
                } else if (Gear == 2) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.8f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "24") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.5f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "25") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.75f*Boost,Boost);
                } else if (Gear == 2) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.83f*Boost,Boost);
                } else if (Gear == 3) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.9f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "26") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.5f*Boost,Boost);
                } else if (Gear == 2) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.88f*Boost,Boost);
                }
            } else if (VehicleID.Substring(93, 2) == "27") {
                if (Gear == 1) {
                    EffectiveBoost = Mathf.Clamp(Boost*(EngineRPM/10000f),0.75f*Boost,Boost);
                }
            }
        }

        //Adjust Boosted Horsepower
        float HorsepowerAdjustment = DynoHorsepower;
        // Boost blends horsepower between a reduced base and full DynoHorsepower, with Lerp
        // clamping the fraction to 0 to 1. For code 3 with Dyno 2000 and EffectiveBoost 22.2, the
        // base is 2000 ÷ 1.94 ≈ 1031, and a fraction of 0.74 gives about 1748.
        if (VehicleID.Substring(95, 1) == "1") {	//Drag Nitrous
            HorsepowerAdjustment = Mathf.Lerp(DynoHorsepower / 1.55f, DynoHorsepower, EffectiveBoost / 15f);
        } else if (VehicleID.Substring(95, 1) == "2") {		//Sportsman Nitrous
            HorsepowerAdjustment = Mathf.Lerp(DynoHorsepower / 1.94f, DynoHorsepower, EffectiveBoost / 15f);
        } else if (VehicleID.Substring(95, 1) == "3") {		//Drag Blower
            HorsepowerAdjustment = Mathf.Lerp(DynoHorsepower / 1.94f, DynoHorsepower, EffectiveBoost / 30f);
        } else if (VehicleID.Substring(95, 1) == "4") {		//Sportsman Blower
            HorsepowerAdjustment = Mathf.Lerp(DynoHorsepower / 2.71f, DynoHorsepower, EffectiveBoost / 30f);
        } else if (VehicleID.Substring(95, 1) == "5") {		//Drag Turbo
            HorsepowerAdjustment = Mathf.Lerp(DynoHorsepower / 2.1f, DynoHorsepower, EffectiveBoost / 30f);
        } else if (VehicleID.Substring(95, 1) == "6") {		//Sportsman Turbo
            HorsepowerAdjustment = Mathf.Lerp(DynoHorsepower / 2.94f, DynoHorsepower, EffectiveBoost / 30f);
        }

        // Horsepower is then mapped onto a range for each mode, 1000 to 4000, 1000 to 3250 or 1000
        // to 2500, by its share of 3500. Lerp clamps that share, so 1748 in the default mode
        // becomes about 1749, and anything at 3500 or above becomes 2500.
        if(Memory.GameSubScreen=="QuickTournament") {
            HorsepowerAdjustment = Mathf.Lerp(1000f, 4000f, HorsepowerAdjustment/3500f);
        } else if(Memory.GameSubScreen=="OutlawTournament") {
            HorsepowerAdjustment = Mathf.Lerp(1000f, 3250f, HorsepowerAdjustment/3500f);
        } else {
            HorsepowerAdjustment = Mathf.Lerp(1000f, 2500f, HorsepowerAdjustment/3500f);
        }

        //Transaxle Gareboxes Lose Some HP
        if (VehicleID.Substring(98, 1) == "4") {
            // For VehicleID index 98 code 4, power drops in each low gear, from 0.8 in first up to
            // 0.96 in fifth. Code 5 cuts only first and second.
            if (Gear == 1) {
                HorsepowerAdjustment *= 0.8f;
            } else if (Gear == 2) {
                HorsepowerAdjustment *= 0.84f;
            } else if (Gear == 3) {
                HorsepowerAdjustment *= 0.88f;
            } else if (Gear == 4) {
                HorsepowerAdjustment *= 0.92f;
            } else if (Gear == 5) {
                HorsepowerAdjustment *= 0.96f;
            }
        } else if (VehicleID.Substring(98, 1) == "5") {
            if (Gear == 1) {
                HorsepowerAdjustment *= 0.8f;
            } else if (Gear == 2) {
                HorsepowerAdjustment *= 0.88f;
            }
        } else if (VehicleID.Substring(98, 1) == "6") {
            // Codes 6 to 9 ramp power over time with the shared timer, starting at half (codes 6
            // and 8) or three quarters (codes 7 and 9). Code 8 lets the timer run to 5 but reaches
            // full power at 3, and code 9 ramps twice as fast.
            if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 3f);
            } else if (VehicleCompVel.magnitude < 10f) {
                ThrottleTimer = 0f;
            }
            HorsepowerAdjustment *= Mathf.Clamp((ThrottleTimer/3f), 0.5f, 1f);

        } else if (VehicleID.Substring(98, 1) == "7") {
            if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 3f);
            } else if (VehicleCompVel.magnitude < 10f) {
                ThrottleTimer = 0f;
            }
            HorsepowerAdjustment *= Mathf.Clamp((ThrottleTimer/3f),0.75f,1f);

        } else if (VehicleID.Substring(98, 1) == "8") {
            if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 1f, 0, 5f);
            } else if (VehicleCompVel.magnitude < 10f) {
                ThrottleTimer = 0f;
            }
            HorsepowerAdjustment *= Mathf.Clamp((ThrottleTimer/3f),0.5f,1f);

        } else if (VehicleID.Substring(98, 1) == "9") {
            if (Throttle == true && VehicleCompVel.magnitude > 0.1f) {
                ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 2f, 0, 3f);
            } else if (VehicleCompVel.magnitude < 10f) {
                ThrottleTimer = 0f;
            }
            HorsepowerAdjustment *= Mathf.Clamp((ThrottleTimer/3f),0.75f,1f);
        }

        // A force along transform.forward grows with the square of speed, so at speed 40 it is
        // 1600. It points opposite the drive force, which uses -transform.forward, and it is
        // applied before any early return below.
        GetComponent<Rigidbody>().AddForce(transform.forward * VehicleCompVel.magnitude * VehicleCompVel.magnitude);
						
        // The wheelie point is offset in world z, not along the car's axis.
        forcePointWheelie = transform.position;
        forcePointWheelie.z=forcePointWheelie.z+0.5f;

        // Calling ExhaustFlames here keeps the header flame timer running on every step that gets
        // this far.
        ExhaustFlames(1);
        //Burnout Wheelie
        if (Throttle == true && Brake == true && VehicleCompVel.magnitude < 2f) {
            // A burnout inside the left pre-stage beam, but not yet staged, lifts the nose with
            // 5000 units. For index 44 codes 3 to 5 it also bleeds z velocity by 1.2, and then it
            // returns so no drive force is added.
            if (transform.position.x < 0f && !StageLeft.StageL && PreStageLeft.PreStageL) {
                GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000f, forcePointWheelie);
                if (GetComponent<Rigidbody>().velocity.magnitude < 2f) {
                    if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5") {
                        GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z/1.2f);
                    }
                }
                // The backfire triggers after 1.5 s of holding, only for index 95 codes 5 and 6
                // with index 92 codes 3 or 4. The counter is reset to 1 to 1.4, so the next pop
                // comes 0.1 to 0.5 s later.
                BackfireCounter += Time.deltaTime;
                if(BackfireCounter>1.5f) {
                    if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                        if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4") {
                            Backfire_Sound.volume = 1f;
                            Backfire_Sound.Stop();
                            Backfire_Sound.Play();
                            BackfireCounter=Random.Range(1f,1.4f);
                            ExhaustFlames(4);
                        }
                    }
                }
                return;

            } else if (Throttle == true && Brake == true && VehicleCompVel.magnitude < 2f) {
                // The right-lane burnout hold mirrors the left-lane one for x above 0 and the
                // right-side beams.
                if (transform.position.x > 0f && !StageRight.StageR && PreStageRight.PreStageR) {
                    GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000f, forcePointWheelie);
                    if (GetComponent<Rigidbody>().velocity.magnitude < 2f) {
                        if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5") {
                            GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z/1.2f);
                        }
                    }
                    BackfireCounter += Time.deltaTime;
                    if(BackfireCounter>1.5f){
                        if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                            if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4") {
                                Backfire_Sound.volume = 1f;
                                Backfire_Sound.Stop();
                                Backfire_Sound.Play();
                                BackfireCounter=Random.Range(1f,1.4f);
                                ExhaustFlames(4);
                            }
                        }
                    }
                    return;
                }
            } else if (Throttle == true && LineLock == true) {
                GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000f, forcePointWheelie);
            }
        }

        //Left Stage Prestage
        if (Throttle == true && Brake == false && transform.position.x < 0f && PreStageLeft.PreStageL && !StageLeft.StageL) {
            // Throttle without brake inside a lane's pre-stage beam, for index 44 codes 3 to 5,
            // pushes the car forward with a fixed 10500. The step then returns, skipping
            // traction-based drive.
            if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5") {
                GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 10500f, forcePoint);
                BackfireCounter += Time.deltaTime;
                if(BackfireCounter>1.5f){
                    if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                        if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4") {
                            Backfire_Sound.volume = 1f;
                            Backfire_Sound.Stop();
                            Backfire_Sound.Play();
                            BackfireCounter=Random.Range(1f,1.4f);
                            ExhaustFlames(4);
                        }
                    }
                }				
                return;
            }
        }
        //Right Stage Prestage
        if (Throttle == true && Brake == false && transform.position.x > 0f && PreStageRight.PreStageR && !StageRight.StageR) {
            if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5") {
                GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 10500f, forcePoint);
                BackfireCounter += Time.deltaTime;
                if(BackfireCounter>1.5f){
                    if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                        if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4") {
                            Backfire_Sound.volume = 1f;
                            Backfire_Sound.Stop();
                            Backfire_Sound.Play();
                            BackfireCounter=Random.Range(1f,1.4f);
                            ExhaustFlames(4);
                        }
                    }
                }								
                return;
            }
        }
        //Left Stage
        if (Throttle == true && Brake == true && transform.position.x < 0f && StageLeft.StageL) {
            // Holding both pedals while staged lifts the nose, stops the car drifting below speed
            // 2, runs the backfire timer and returns before any drive force.
            GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000f, forcePointWheelie);
            if (GetComponent<Rigidbody>().velocity.magnitude < 2f) {
                GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z/1.2f);
            }
            BackfireCounter += Time.deltaTime;
            if(BackfireCounter>1.5f){
                if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                    if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4") {
                        Backfire_Sound.volume = 1f;
                        Backfire_Sound.Stop();
                        Backfire_Sound.Play();
                        BackfireCounter=Random.Range(1f,1.4f);
                        ExhaustFlames(4);
                    }
                }
            }						
            return;
        }
        //Right Stage
        if (Throttle == true && Brake == true && transform.position.x > 0f && StageRight.StageR) {
            GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000f, forcePointWheelie);
            if (GetComponent<Rigidbody>().velocity.magnitude < 2f) {
                GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,GetComponent<Rigidbody>().velocity.z/1.2f);
            }
            BackfireCounter += Time.deltaTime;
            if(BackfireCounter>1.5f){
                if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                    if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4") {
                        Backfire_Sound.volume = 1f;
                        Backfire_Sound.Stop();
                        Backfire_Sound.Play();
                        BackfireCounter=Random.Range(1f,1.4f);
                        ExhaustFlames(4);
                    }
                }
            }					
            return;
        }

        //Tires Locked
        if (Throttle == true && Brake == true && VehicleCompVel.magnitude < 50f) {
            // With both pedals below speed 50 and outside its own pre-stage beam, the car creeps.
            // Its z velocity eases toward 25 by deltaTime ÷ 5 per step, so at a 0.02 s step it
            // gains 0.1 per step from rest, and a 1500 push is added below speed 45.
            ExhaustFlames(3);
            if (PreStageLeft.PreStageL && !StageLeft.StageL && transform.position.x < 0f) {
            } else if (PreStageRight.PreStageR && !StageRight.StageR && transform.position.x > 0f) {
            } else {
                if (!GetComponent<Rigidbody>().isKinematic) {
                    GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,Mathf.Lerp(GetComponent<Rigidbody>().velocity.z,25f,Time.deltaTime/5f));
                }
                if(VehicleCompVel.magnitude<45f){
                    GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 1500f, forcePoint);
                }
            }
        } else {

            //Apply Forward Force
            if (Throttle == true && VehicleCompVel.magnitude < 1360f && transform.position.z < TimingSystem.RaceDistance && Gear > 0 && !OnLimiter && !FireBall && Gear > 0) {

                //Front Wheel Drive Kicker Method
                if (WheelsUp==false && CutPower==false && transform.position.z<-10f) {
                    // Drive needs throttle, a forward gear, no limiter, no FireBall and the car
                    // still short of the finish. The nose-lift force scales with GearRatio ×
                    // RearGear × horsepower × 45 × an RPM factor clamped to 0.9 to 1.1, with a
                    // multiplier of 0.012 behind the line, 0.006 on the trans-brake and 0.016
                    // otherwise.
                    GetComponent<Rigidbody>().AddForceAtPosition(transform.up * (GearRatio * RearGear) * HorsepowerAdjustment * 45f * Mathf.Clamp((EngineRPM / 8700f), 0.9f, 1.1f) * 0.012f,forcePointWheelie);
                } else if (TransBrake==true || TransBrakeDelay>0) {
                    GetComponent<Rigidbody>().AddForceAtPosition(transform.up * (GearRatio * RearGear) * HorsepowerAdjustment * 45f * Mathf.Clamp((EngineRPM / 8700f), 0.9f, 1.1f) * 0.006f,forcePointWheelie);
                } else if (WheelsUp==false && CutPower==false && LostTraction==false) {
                    GetComponent<Rigidbody>().AddForceAtPosition( transform.up * (GearRatio * RearGear) * HorsepowerAdjustment * 45f * Mathf.Clamp((EngineRPM / 8700f), 0.9f, 1.1f) * 0.016f,forcePointWheelie);
                }
                if (transform.position.z < -10f) {
                    // Behind z -10, or on the trans-brake, forward thrust uses a multiplier of
                    // 0.02. On track with grip it uses 0.04 times Tune, Fuel and Weight. With
                    // ratio 2.5, rear gear 4.11, 2000 horsepower and all multipliers at 1, that is
                    // 10.275 × 2000 × 45 × 0.04 ≈ 36990. Spinning tires or a lifted rear get none.
                    GetComponent<Rigidbody>().AddForce(-transform.forward * (GearRatio * RearGear) * HorsepowerAdjustment * 45f * Mathf.Clamp((EngineRPM / 8700f), 0.9f, 1.1f) * 0.02f);
                } else if (TransBrake==true || TransBrakeDelay>0) {
                    GetComponent<Rigidbody>().AddForce(-transform.forward * (GearRatio * RearGear) * HorsepowerAdjustment * 45f * Mathf.Clamp((EngineRPM / 8700f), 0.9f, 1.1f) * 0.02f);
                } else if (CutPower==false && LostTraction==false) {
                    GetComponent<Rigidbody>().AddForce(-transform.forward * (GearRatio * RearGear) * Tune * Fuel * Weight * HorsepowerAdjustment * 45f * Mathf.Clamp((EngineRPM / 8700f), 0.9f, 1.1f) * 0.04f);
                }

            //Apply Rollout Force		
            } else if (VehicleCompVel.magnitude < 2f && Gear > 0 && transform.position.z < 450 && !Brake && !Reverse) {
                // With no throttle, a forward gear, speed under 2 and brake and reverse off, the
                // car is nudged forward with 18500 unless it is already inside its own stage beam.
                // This lets the autopilot creep into the beams by releasing the brake.
                if (transform.position.z < 450) {
                    if (!Brake && !Reverse) {
                        if (StageLeft.StageL == true && transform.position.x < 0f) {
                        } else if (StageRight.StageR == true && transform.position.x > 0f) {
                        } else {
                            GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 18500f, forcePoint);
                        }
                    }
                }

            //Apply Reverse Force		
            } else if (Throttle == true || Reverse) {
                // Reverse force applies below speed 20 and before the finish, but only when Gear
                // is negative or Reverse is set. It is 14000 along transform.forward from a point
                // raised 0.2.
                if (VehicleCompVel.magnitude < 20) {
                    if (transform.position.z < TimingSystem.RaceDistance) {
                        if (Gear < 0 || Reverse) {
                            forcePoint.y = forcePoint.y + 0.2f;
                            GetComponent<Rigidbody>().AddForceAtPosition(transform.forward * 14000f, forcePoint);
                        }
                    }
                }

            //Apply Breaking Force
            } else if (Brake == true || Reverse) {
                // Braking force depends on speed and VehicleID index 44: 20000 below speed 20,
                // then 10000 for codes 0 to 2, rising to 17500 for code 5. Unlisted codes get
                // 20000.
                int qt;
                if (GetComponent<Rigidbody>().velocity.magnitude < 20) {
                    qt = 20000;
                } else if (VehicleID.Substring(44, 1) == "0") {
                    qt = 10000;
                } else if (VehicleID.Substring(44, 1) == "1") {
                    qt = 10000;
                } else if (VehicleID.Substring(44, 1) == "2") {
                    qt = 10000;
                } else if (VehicleID.Substring(44, 1) == "3") {
                    qt = 12500;
                } else if (VehicleID.Substring(44, 1) == "4") {
                    qt = 15000;
                } else if (VehicleID.Substring(44, 1) == "5") {
                    qt = 17500;
                } else {
                    qt = 20000;
                }
                forcePoint.y = forcePoint.y + 0.1f;
                if (GetComponent<Rigidbody>().velocity.magnitude < 2f && !GetComponent<Rigidbody>().isKinematic) {
                    // Below speed 2 the brake stops the car outright by zeroing x and z velocity,
                    // unless the body is kinematic.
                    GetComponent<Rigidbody>().velocity=new Vector3(0f,GetComponent<Rigidbody>().velocity.y,0f);
                } else {
                    // The brake pushes against the direction of z travel: -transform.forward while
                    // moving toward negative z, and +transform.forward otherwise.
                    if (VehicleCompVel.z < 0) {
                        GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * qt, forcePoint);
                    } else {
                        GetComponent<Rigidbody>().AddForceAtPosition(transform.forward * qt, forcePoint);
                    }
                }

            } else if (OnLimiter == true) {	
                // With nothing else applied, the flame state is 2 on the limiter and 1 otherwise.
                ExhaustFlames(2);
            } else {
                ExhaustFlames(1);
            }
        }
    }
    /// <summary>
    /// BuildCar fills VehicleID and applies the battle overrides. It then sets ride height,
    /// destroys old parts and parses the gearing, RPM and multiplier tables, spawns the body parts,
    /// sums the traction cap, runs Dyno, then spawns wheels and tires and sets textures and
    /// suspension. The same sequence runs again on each rebuild.
    /// </summary>
    void BuildCar () {

        //Ignore Selected Parts Build Car On Garage And Paint Screens
        if (Memory.GameScreen=="PaintWeight" || Memory.GameScreen=="PaintSprayBodyBasic" || Memory.GameScreen=="PaintGraphicsBasic" || Memory.GameScreen=="PaintPurchasePaint" || Memory.GameScreen=="PaintPurchaseGraphics" || Memory.GameScreen=="PaintSprayBody" || Memory.GameScreen=="PaintGraphics" ) {
            // On the paint screens the build is skipped entirely, leaving VehicleID and any
            // existing parts as they were.
            return;
        }

        //Competitor Vehicle Photon
        if (photonView.isMine) {
            // The owning client reads VehicleID from Memory. Remote copies take it, and the paint
            // string, from the first two Photon instantiation data entries, and copy them back
            // into Memory.
            VehicleID=Memory.CompetitorVehicleID;
        } else {
            object[] instanceData = photonView.instantiationData;
            VehicleID=(string)instanceData[0];
            Memory.CompetitorVehicleID=VehicleID;
            Memory.CompetitorPaintID=(string)instanceData[1];
        }

        //Battle Mode Inrace Adjustments Changes VehicleID String
        if (Memory.GameSubScreen=="Battle" && Memory.BattleSetup.Substring(4,1)=="1") {
            //Day Night Selection. VehicleID 85 0 Dawn, 1 Day
            VehicleID=VehicleID.Substring(0,84) + "1" + VehicleID.Substring(85, (VehicleID.Length - 85));
        }
        // Battle-mode settings rewrite single VehicleID characters before anything reads them:
        // index 84 to "1", index 95 to "0", indices 40 and 50 to "1", index 43 to "1" and index 39
        // to "0". Each is controlled by one BattleSetup character from index 4 to 8.
        if (Memory.GameSubScreen=="Battle" && Memory.BattleSetup.Substring(5,1)=="0") {
            //Injector Selection VehicleID 95, 0 MPFI, 1 Carb
            VehicleID=VehicleID.Substring(0,95) + "0" + VehicleID.Substring(96, (VehicleID.Length - 96));
        }
        if (Memory.GameSubScreen=="Battle" && Memory.BattleSetup.Substring(6,1)=="1") {
            //Street Racing Only VehicleID 40 And 50 Suspension
            VehicleID=VehicleID.Substring(0,40) + "1" + VehicleID.Substring(41, (VehicleID.Length - 41));
            VehicleID=VehicleID.Substring(0,50) + "1" + VehicleID.Substring(51, (VehicleID.Length - 51));
        }
        if (Memory.GameSubScreen=="Battle" && Memory.BattleSetup.Substring(7,1)=="1") {
            //Tire Sticky VehicleID 43
            VehicleID=VehicleID.Substring(0,43) + "1" + VehicleID.Substring(44, (VehicleID.Length - 44));
        }
        if (Memory.GameSubScreen=="Battle" && Memory.BattleSetup.Substring(8,1)=="1") {
            //Purge Disable VehicleID 39
            VehicleID=VehicleID.Substring(0,39) + "0" + VehicleID.Substring(40, (VehicleID.Length - 40));
        }

        // Prefab variants for the engine are loaded from a "Track" or "Garage" name suffix,
        // depending on whether a race level is loaded.
        string FolderScreen = string.Empty;
        if(Application.loadedLevelName=="_City" || Application.loadedLevelName=="_Track" || Application.loadedLevelName=="_Rockingham") {
            FolderScreen="Track";
        } else {
            FolderScreen="Garage";
        }

        //Check For Low, Mid Or High Suspension
        Vector3 WheelFrontLPositionModify=WheelFrontLPositionStock;
        Vector3 WheelFrontRPositionModify=WheelFrontRPositionStock;
        Vector3 WheelRearLPositionModify=WheelRearLPositionStock;
        Vector3 WheelRearRPositionModify=WheelRearRPositionStock;
        // VehicleID index 36 code 1 lowers the front colliders 0.2 and the rear 0.1, and code 2
        // raises all four by 0.1. Both start from the stock positions saved in Start.
        if (VehicleID.Substring(36, 1) == "1") {
            WheelFrontLPositionModify.y=WheelFrontLPositionModify.y-0.2f;
            WheelFrontRPositionModify.y=WheelFrontRPositionModify.y-0.2f;
            WheelRearLPositionModify.y=WheelRearLPositionModify.y-0.1f;
            WheelRearRPositionModify.y=WheelRearRPositionModify.y-0.1f;
        }
        if (VehicleID.Substring(36, 1) == "2") {
            WheelFrontLPositionModify.y=WheelFrontLPositionModify.y+0.1f;
            WheelFrontRPositionModify.y=WheelFrontRPositionModify.y+0.1f;
            WheelRearLPositionModify.y=WheelRearLPositionModify.y+0.1f;
            WheelRearRPositionModify.y=WheelRearRPositionModify.y+0.1f;
        }
        colliderFrontL.transform.localPosition = WheelFrontLPositionModify;
        colliderFrontR.transform.localPosition = WheelFrontRPositionModify;
        colliderRearL.transform.localPosition = WheelRearLPositionModify;
        colliderRearR.transform.localPosition = WheelRearRPositionModify;

        //Reset Wheel And Extra Parts Selection
        Destroy(wheelfrontL);
        Destroy(wheelfrontR);
        Destroy(wheelrearL);
        Destroy(wheelrearR);
        Destroy(tirerearL);
        Destroy(tirerearR);
        Destroy(Hood);
        Destroy(Scoop);
        Destroy(Wing);
        Destroy(Wheelie);
        Destroy(Engine);
        Destroy(Headers);
        Destroy(Chute);
        Destroy(LicensePlate);

        // GearCount is one digit and each ratio is three digits divided by 100, so "250" becomes
        // 2.5 and "098" becomes 0.98.
        GearCount = int.Parse(VehicleID.Substring(52, 1));										// gear count depending on the gear count number of the vehicle transmission
        Gear = 1;
        Gear1 = (float.Parse(VehicleID.Substring(53, 3)) / 100f);
        Gear2 = (float.Parse(VehicleID.Substring(56, 3)) / 100f);
        Gear3 = (float.Parse(VehicleID.Substring(59, 3)) / 100f);
        Gear4 = (float.Parse(VehicleID.Substring(62, 3)) / 100f);
        Gear5 = (float.Parse(VehicleID.Substring(65, 3)) / 100f);
        Gear6 = (float.Parse(VehicleID.Substring(68, 3)) / 100f);
        // VehicleID index 82 selects a rear ratio from 2.78 to 4.88. A non-digit keeps the
        // previous RearGear, which starts at 0.
        if (VehicleID.Substring(82, 1) == "0") { RearGear = 2.78f; } else if (VehicleID.Substring(82, 1) == "1") { RearGear = 3.08f; } else if (VehicleID.Substring(82, 1) == "2") { RearGear = 3.42f; } else if (VehicleID.Substring(82, 1) == "3") { RearGear = 3.55f; } else if (VehicleID.Substring(82, 1) == "4") { RearGear = 3.73f; } else if (VehicleID.Substring(82, 1) == "5") { RearGear = 3.9f; } else if (VehicleID.Substring(82, 1) == "6") { RearGear = 4.11f; } else if (VehicleID.Substring(82, 1) == "7") { RearGear = 4.33f; } else if (VehicleID.Substring(82, 1) == "8") { RearGear = 4.56f; } else if (VehicleID.Substring(82, 1) == "9") { RearGear = 4.88f; }
        // Each RPM field is two digits times 100, so "75" becomes 7500. int.Parse throws if a
        // field is not numeric.
        StallRPM = int.Parse(VehicleID.Substring(74, 2)) * 100;
        LaunchRPM = int.Parse(VehicleID.Substring(76, 2)) * 100;
        LimitRPM = int.Parse(VehicleID.Substring(78, 2)) * 100;
        ShiftRPM = int.Parse(VehicleID.Substring(80, 2)) * 100;

        // The Tune digit at index 97 steps from 1.0 to 1.2, and other values keep the previous
        // Tune. The Fuel digit at index 99 pairs codes into 1.04 to 1.16, with a default of 1.0.
        // The Weight digit at index 37 steps from 1.0 to 1.08.
        if (VehicleID.Substring(97, 1) == "0") {
            Tune = 1.0f;
        } else if (VehicleID.Substring(97, 1) == "1") {
            Tune = 1.0f;
        } else if (VehicleID.Substring(97, 1) == "2") {
            Tune = 1.04f;
        } else if (VehicleID.Substring(97, 1) == "3") {
            Tune = 1.08f;
        } else if (VehicleID.Substring(97, 1) == "4") {
            Tune = 1.12f;
        } else if (VehicleID.Substring(97, 1) == "5") {
            Tune = 1.16f;
        } else if (VehicleID.Substring(97, 1) == "6") {
            Tune = 1.2f;
        }
        if (VehicleID.Substring(99, 1) == "1" || VehicleID.Substring(99, 1) == "2") {
            Fuel = 1.04f;
        } else if (VehicleID.Substring(99, 1) == "3" || VehicleID.Substring(99, 1) == "4") {
            Fuel = 1.08f;
        } else if (VehicleID.Substring(99, 1) == "5" || VehicleID.Substring(99, 1) == "6") {
            Fuel = 1.12f;
        } else if (VehicleID.Substring(99, 1) == "7" || VehicleID.Substring(99, 1) == "8") {
            Fuel = 1.16f;
        } else {
            Fuel = 1.0f;
        }

        if (VehicleID.Substring(37, 1) == "0") {
            Weight = 1.0f;
        } else if (VehicleID.Substring(37, 1) == "1") {
            Weight = 1.02f;
        } else if (VehicleID.Substring(37, 1) == "2") {
            Weight = 1.04f;
        } else if (VehicleID.Substring(37, 1) == "3") {
            Weight = 1.05f;
        } else if (VehicleID.Substring(37, 1) == "4") {
            Weight = 1.06f;
        } else if (VehicleID.Substring(37, 1) == "5") {
            Weight = 1.07f;
        } else if (VehicleID.Substring(37, 1) == "6") {
            Weight = 1.08f;
        }

        //Load Engine Cowl If Present
        if ((VehicleID.Substring(46, 1) == "0" || VehicleID.Substring(46, 1) == "1") && int.Parse(VehicleID.Substring(91, 1))>2) {
            // Resource paths start with the first two VehicleID characters as a folder. An open
            // hood with a visible engine is used when VehicleID index 46 is 0 or 1 and index 91 is
            // above 2. The engine model is picked first by induction code at index 95, then by
            // index 91.
            Hood = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/HoodOpen"), transform.position, transform.rotation) as GameObject;

            if (VehicleID.Substring(95, 1) == "3") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07Roots" + FolderScreen), transform.position, transform.rotation) as GameObject;
            } else if (VehicleID.Substring(95, 1) == "4") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07Screw" + FolderScreen), transform.position, transform.rotation) as GameObject;
            } else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine08" + FolderScreen), transform.position, transform.rotation) as GameObject;
            } else if(VehicleID.Substring(91, 1) == "1") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine01" +FolderScreen), transform.position, transform.rotation) as GameObject;
            } else if(VehicleID.Substring(91, 1) == "2") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine03" +FolderScreen), transform.position, transform.rotation) as GameObject;
            } else if(VehicleID.Substring(91, 1) == "3") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine04" +FolderScreen), transform.position, transform.rotation) as GameObject;
            } else if(VehicleID.Substring(91, 1) == "4") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine05" +FolderScreen), transform.position, transform.rotation) as GameObject;
            } else if(VehicleID.Substring(91, 1) == "5") {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine06" +FolderScreen), transform.position, transform.rotation) as GameObject;
            } else {
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine02" +FolderScreen), transform.position, transform.rotation) as GameObject;
            }

            // Spawned parts are named and parented to the car so they move with it and can be
            // found by name.
            Engine.name = "Engine";
            Engine.transform.parent = this.transform;
        } else if (VehicleID.Substring(46, 1) == "2" || VehicleID.Substring(46, 1) == "5") {
            Hood = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/HoodOpen"), transform.position, transform.rotation) as GameObject;
        } else {
            Hood = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Hood"), transform.position, transform.rotation) as GameObject;
        }

        // Index 46 codes 2 and 3 load the matching scoop. With code 2 and induction code 3 or 4, a
        // blower-cowl engine is loaded as well. Codes 4 to 6 use Scoop4 and codes 7 to 9 use
        // Scoop5.
        Hood.name = "Hood";
        Hood.transform.parent = this.transform;
        if (int.Parse(VehicleID.Substring(46, 1)) > 1 && int.Parse(VehicleID.Substring(46, 1)) < 4) {
            if (VehicleID.Substring(95, 1) == "3" && VehicleID.Substring(46, 1) == "2") {								//Roots Blower Cowl Special
                Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop2Open"), transform.position, transform.rotation) as GameObject;				
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07RootsCowl" + FolderScreen), transform.position, transform.rotation) as GameObject;
                Engine.name = "Engine";
                Engine.transform.parent = this.transform;

            } else if (VehicleID.Substring(95, 1) == "4" && VehicleID.Substring(46, 1) == "2") {						//Screw Blower Cowl Special
                Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop2Open"), transform.position, transform.rotation) as GameObject;				
                Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07ScrewCowl" + FolderScreen), transform.position, transform.rotation) as GameObject;
                Engine.name = "Engine";
                Engine.transform.parent = this.transform;

            } else {
                Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop" + VehicleID.Substring(46, 1)), transform.position, transform.rotation) as GameObject;				
            }
            Scoop.name = "Scoop";
            Scoop.transform.parent = this.transform;

        } else if (int.Parse(VehicleID.Substring(46, 1)) > 3 && int.Parse(VehicleID.Substring(46, 1)) < 7) {	
            Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop4"), transform.position, transform.rotation) as GameObject;			
            Scoop.name = "Scoop";
            Scoop.transform.parent = this.transform;

        } else if (int.Parse(VehicleID.Substring(46, 1)) > 6 && int.Parse(VehicleID.Substring(46, 1)) < 10) {	
            Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop5"), transform.position, transform.rotation) as GameObject;			
            Scoop.name = "Scoop";
            Scoop.transform.parent = this.transform;
        }

        // Any nonzero wing digit at index 38 adds a wing: codes 1 to 3 use Wing1, codes 4 to 6 use
        // Wing2 and others use Wing3. The same digit adds 500 to the traction cap further down.
        if (VehicleID.Substring(38, 1) != "0") {					
            if (VehicleID.Substring(38, 1) == "1" || VehicleID.Substring(38, 1) == "2" || VehicleID.Substring(38, 1) == "3") {				
                Wing = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Wing1"), transform.position, transform.rotation) as GameObject;				
            } else if (VehicleID.Substring(38, 1) == "4" || VehicleID.Substring(38, 1) == "5" || VehicleID.Substring(38, 1) == "6") {				
                Wing = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Wing2"), transform.position, transform.rotation) as GameObject;				
            } else {				
                Wing = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Wing3"), transform.position, transform.rotation) as GameObject;				
            }
            Wing.name = "Wing";
            Wing.transform.parent = this.transform;
        }
        // Raising the paint flag tells the paint component to recolour the newly spawned parts.
        PaintCar.RepaintCar = true;
        // Only index 44 codes 4 and 5 spawn a chute, single or dual, and only they set ShowChute
        // back to true.
        if (VehicleID.Substring(44, 1) == "4") {
            Chute = Instantiate(Resources.Load("ChuteSingleComp"), ChuteLocation.transform.position, ChuteLocation.transform.rotation) as GameObject;
            Chute.name = "Chute";
            Chute.transform.parent = this.transform;
            ShowChute = true;

        } else if (VehicleID.Substring(44, 1) == "5") {
            Chute = Instantiate(Resources.Load("ChuteDualComp"), ChuteLocation.transform.position, ChuteLocation.transform.rotation) as GameObject;
            Chute.name = "Chute";
            Chute.transform.parent = this.transform;
            ShowChute = true;
        }

        //Headers
        if (VehicleID.Substring(92, 1) == "2") {									//Long Tube
            // Flame spawn points are taken from fixed child indices of each header prefab: eight
            // for code 2, two for codes 3 and 4. Other header codes leave the previous locations
            // in place.
            Headers = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Headers2"), transform.position, transform.rotation) as GameObject;			
            Headers.name = "Headers";
            Headers.transform.parent = this.transform;
            FireR1Location=(Headers.transform.GetChild(5) as Transform);
            FireR2Location=(Headers.transform.GetChild(4) as Transform);
            FireR3Location=(Headers.transform.GetChild(3) as Transform);
            FireR4Location=(Headers.transform.GetChild(2) as Transform);
            FireL1Location=(Headers.transform.GetChild(9) as Transform);
            FireL2Location=(Headers.transform.GetChild(8) as Transform);
            FireL3Location=(Headers.transform.GetChild(7) as Transform);
            FireL4Location=(Headers.transform.GetChild(6) as Transform);
        } else if (VehicleID.Substring(92, 1) == "3") {						//Extractors
            Headers = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Headers3"), transform.position, transform.rotation) as GameObject;			
            Headers.name = "Headers";
            Headers.transform.parent = this.transform;
            FireR1Location=(Headers.transform.GetChild(2) as Transform);
            FireL1Location=(Headers.transform.GetChild(3) as Transform);
        } else if (VehicleID.Substring(92, 1) == "4") {						//Side Exit
            Headers = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Headers4"), transform.position, transform.rotation) as GameObject;			
            Headers.name = "Headers";
            Headers.transform.parent = this.transform;
            FireR1Location=(Headers.transform.GetChild(2) as Transform);
            FireL1Location=(Headers.transform.GetChild(3) as Transform);
        }

        // Wheelie-bar codes 1 to 4 use Wheelie1 and codes 5 to 8 use Wheelie2, skipped in
        // RadialTournament and ProHeadsUp.
        if (VehicleID.Substring(39, 1) == "1" || VehicleID.Substring(39, 1) == "2" || VehicleID.Substring(39, 1) == "3" || VehicleID.Substring(39, 1) == "4") {
            if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp") {
                Wheelie = Instantiate(Resources.Load("Wheelie1"), WheelieLocation.transform.position, WheelieLocation.transform.rotation) as GameObject;
                Wheelie.name = "Wheelie";
                Wheelie.transform.parent = this.transform;
                Wheelie.transform.localScale = WheelieLocation.transform.lossyScale;
            }
        }
        if (VehicleID.Substring(39, 1) == "5" || VehicleID.Substring(39, 1) == "6" || VehicleID.Substring(39, 1) == "7" || VehicleID.Substring(39, 1) == "8") {
            if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp") {
                Wheelie = Instantiate(Resources.Load("Wheelie2"), WheelieLocation.transform.position, WheelieLocation.transform.rotation) as GameObject;
                Wheelie.name = "Wheelie";
                Wheelie.transform.parent = this.transform;
                Wheelie.transform.localScale = WheelieLocation.transform.lossyScale;
            }
        }

        //License Plate
        Vector3 WheelieLevel=WheelieLocation.transform.position;
        // The plate is spawned from the car's folder. For a saved car slot it shows and stores the
        // PlayerPrefs plate for that slot, with a default of "000-000"; otherwise it shows
        // Memory.PlateID.
        LicensePlate = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Plate"), transform.position, transform.rotation) as GameObject;
        LicensePlate.name = "LicensePlate";
        LicensePlate.transform.parent = this.transform;
        if (Memory.CarIndex>0) {
            LicensePlate.GetComponentInChildren<TextMesh>().text=PlayerPrefs.GetString("PlateID"+Memory.CarIndex,"000-000");
            Memory.PlateID=PlayerPrefs.GetString("PlateID"+Memory.CarIndex,"000-000");
        } else {
            LicensePlate.GetComponentInChildren<TextMesh>().text=Memory.PlateID;
        }

        // The bar height is shifted from WheelieLocation by the code at index 39, between -0.06
        // and +0.06. The same sub-screen guard as the spawn keeps Wheelie assigned whenever it is
        // positioned.
        if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp") {
            //Wheelie Ride Height Null/High/Low
            if (VehicleID.Substring(39, 1) == "1") {
                WheelieLevel.y=WheelieLevel.y-0.03f;
                Wheelie.transform.position=WheelieLevel;
            }
            if (VehicleID.Substring(39, 1) == "1") {
                WheelieLevel.y=WheelieLevel.y;
                Wheelie.transform.position=WheelieLevel;
            } else if (VehicleID.Substring(39, 1) == "3") {
                WheelieLevel.y=WheelieLevel.y+0.03f;
                Wheelie.transform.position=WheelieLevel;
            } else if (VehicleID.Substring(39, 1) == "4") {
                WheelieLevel.y=WheelieLevel.y+0.06f;
                Wheelie.transform.position=WheelieLevel;
            } else if (VehicleID.Substring(39, 1) == "5") {
                WheelieLevel.y=WheelieLevel.y-0.06f;
                Wheelie.transform.position=WheelieLevel;
            } else if (VehicleID.Substring(39, 1) == "6") {
                WheelieLevel.y=WheelieLevel.y-0.03f;
                Wheelie.transform.position=WheelieLevel;
            } else if (VehicleID.Substring(39, 1) == "7") {
                WheelieLevel.y=WheelieLevel.y;
                Wheelie.transform.position=WheelieLevel;
            } else if (VehicleID.Substring(39, 1) == "8") {
                WheelieLevel.y=WheelieLevel.y+0.03f;
                Wheelie.transform.position=WheelieLevel;
            }
        }

        //Wheelie Friction Shake Camera If Wheel On Ground
        HorsepowerCapacity = 500;				//Stock RWD Horsepower Cap
        // The traction cap starts at 500 and adds tire, rear suspension, wing, tire compound,
        // weight-transfer and panel bonuses. For example, index 43 code 1, index 40 code 5, a wing
        // and index 50 code 2 give 500 + 500 + 1000 + 500 + 750 = 3250 before the panel bonuses.
        if (VehicleID.Substring(43, 1) == "1" || VehicleID.Substring(43, 1) == "2") {
            HorsepowerCapacity = HorsepowerCapacity + 500;				//500RWD Radial Tire And 1000RWD Slick Tire Horsepower Bonus
        }

        if (VehicleID.Substring(40, 1) == "1" || VehicleID.Substring(40, 1) == "2" || VehicleID.Substring(40, 1) == "3") {		//Heavy Duty Rear
            HorsepowerCapacity = HorsepowerCapacity + 500;
        } else if (VehicleID.Substring(40, 1) == "4" || VehicleID.Substring(40, 1) == "5" || VehicleID.Substring(40, 1) == "6") {		//Roadster Shifter Rear
            HorsepowerCapacity = HorsepowerCapacity + 1000;
        } else if (VehicleID.Substring(40, 1) == "7" || VehicleID.Substring(40, 1) == "8" || VehicleID.Substring(40, 1) == "9") {		//Strip Track Pro 2 Link Rear
            HorsepowerCapacity = HorsepowerCapacity + 1500;
        }
        if (VehicleID.Substring(38, 1) != "0") {					//	Wing Present Bonus
            HorsepowerCapacity = HorsepowerCapacity + 500;
        }
        if (VehicleID.Substring(42, 1) == "6" || VehicleID.Substring(42, 1) == "7") {		//Slicks Or Ultimate Top Fuel Slime
            HorsepowerCapacity = HorsepowerCapacity + 250;
        }

        // Some weight-transfer codes at index 50 pay out only with a matching tire code at index
        // 43. A code 3 on slick tire code 2, for instance, adds nothing.
        if (VehicleID.Substring(50, 1) == "1") {					//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 500;
        } else if (VehicleID.Substring(50, 1) == "2") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 750;
        } else if (VehicleID.Substring(50, 1) == "3" && VehicleID.Substring(43, 1) == "0") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 1000;
        } else if (VehicleID.Substring(50, 1) == "3" && VehicleID.Substring(43, 1) == "1") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 1000;
        } else if (VehicleID.Substring(50, 1) == "4" && VehicleID.Substring(43, 1) == "2") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 1000;
        } else if (VehicleID.Substring(50, 1) == "5") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 1500;
        } else if (VehicleID.Substring(50, 1) == "6" && VehicleID.Substring(43, 1) == "0") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 1750;
        } else if (VehicleID.Substring(50, 1) == "6" && VehicleID.Substring(43, 1) == "1") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 2000;
        } else if (VehicleID.Substring(50, 1) == "7" && VehicleID.Substring(43, 1) == "0") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 1750;
        } else if (VehicleID.Substring(50, 1) == "7" && VehicleID.Substring(43, 1) == "1") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 2000;
        } else if (VehicleID.Substring(50, 1) == "8" && VehicleID.Substring(43, 1) == "2") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 2000;
        } else if (VehicleID.Substring(50, 1) == "9"  && VehicleID.Substring(43, 1) == "2") {		//Weight Transfer Added
            HorsepowerCapacity = HorsepowerCapacity + 2000;
        }

        if (VehicleID.Substring(71, 1) == "1" || VehicleID.Substring(71, 1) == "2" || VehicleID.Substring(71, 1) == "3") {		//Weight Shine Or Fully Stripped
            HorsepowerCapacity = HorsepowerCapacity + 250;
        } else if (VehicleID.Substring(71, 1) == "4" || VehicleID.Substring(71, 1) == "5" || VehicleID.Substring(71, 1) == "6") {		//Weight Acrylic Or Clear Coat
            HorsepowerCapacity = HorsepowerCapacity + 500;
        }

        // The bonuses for the digits at indices 72 and 73 depend on the tire code: codes 0 and 2
        // reward low digits with 400, while code 1 rewards high digits with 400.
        if (VehicleID.Substring(43, 1) == "0" || VehicleID.Substring(43, 1) == "2") {
            if (VehicleID.Substring(72, 1) == "1" || VehicleID.Substring(72, 1) == "2" || VehicleID.Substring(72, 1) == "3") {		//Weight Acrylic Or Clear Coat
                HorsepowerCapacity = HorsepowerCapacity + 400;
            } else if (VehicleID.Substring(72, 1) == "4" || VehicleID.Substring(72, 1) == "5" || VehicleID.Substring(72, 1) == "6") {		//Weight Shine Or Fully Stripped
                HorsepowerCapacity = HorsepowerCapacity + 300;
            } else if (VehicleID.Substring(72, 1) == "7" || VehicleID.Substring(72, 1) == "8" || VehicleID.Substring(72, 1) == "9") {		//Weight Shine Or Fully Stripped
                HorsepowerCapacity = HorsepowerCapacity + 100;
            }
        } else if (VehicleID.Substring(43, 1) == "1") {
            if (VehicleID.Substring(72, 1) == "1" || VehicleID.Substring(72, 1) == "2" || VehicleID.Substring(72, 1) == "3") {		//Weight Shine Or Fully Stripped
                HorsepowerCapacity = HorsepowerCapacity + 100;
            } else if (VehicleID.Substring(72, 1) == "4" || VehicleID.Substring(72, 1) == "5" || VehicleID.Substring(72, 1) == "6") {		//Weight Acrylic Or Clear Coat
                HorsepowerCapacity = HorsepowerCapacity + 300;
            } else if (VehicleID.Substring(72, 1) == "7" || VehicleID.Substring(72, 1) == "8" || VehicleID.Substring(72, 1) == "9") {		//Weight Shine Or Fully Stripped
                HorsepowerCapacity = HorsepowerCapacity + 400;
            }
        }

        if (VehicleID.Substring(43, 1) == "0" || VehicleID.Substring(43, 1) == "2") {
            if (VehicleID.Substring(73, 1) == "1" || VehicleID.Substring(73, 1) == "2" || VehicleID.Substring(73, 1) == "3") {			//Weight Acrylic Or Clear Coat
                HorsepowerCapacity = HorsepowerCapacity + 400;
            } else if (VehicleID.Substring(73, 1) == "4" || VehicleID.Substring(73, 1) == "5" || VehicleID.Substring(73, 1) == "6") {		//Weight Shine Or Fully Stripped
                HorsepowerCapacity = HorsepowerCapacity + 300;
            } else if (VehicleID.Substring(73, 1) == "7" || VehicleID.Substring(73, 1) == "8" || VehicleID.Substring(73, 1) == "9") {		//Weight Shine Or Fully Stripped
                HorsepowerCapacity = HorsepowerCapacity + 100;
            }
        } else if (VehicleID.Substring(43, 1) == "1") {
            if (VehicleID.Substring(73, 1) == "1" || VehicleID.Substring(73, 1) == "2" || VehicleID.Substring(73, 1) == "3") {		//Weight Shine Or Fully Stripped
            HorsepowerCapacity = HorsepowerCapacity + 100;
            } else if (VehicleID.Substring(73, 1) == "4" || VehicleID.Substring(73, 1) == "5" || VehicleID.Substring(73, 1) == "6") {		//Weight Acrylic Or Clear Coat
                HorsepowerCapacity = HorsepowerCapacity + 300;
            } else if (VehicleID.Substring(73, 1) == "7" || VehicleID.Substring(73, 1) == "8" || VehicleID.Substring(73, 1) == "9") {		//Weight Shine Or Fully Stripped
                HorsepowerCapacity = HorsepowerCapacity + 400;
            }
        }

        //Engine Horsepower Calculation
        Dyno();

        //Wheels And Tires Selection
        if (VehicleID.Substring(42, 1) == "0") {
            // Wheel models come from the Wheels folder by VehicleID index 42. Scale is copied from
            // the reference transforms while the meshes are still unparented, and parenting later
            // keeps that world size.
            wheelfrontL = Instantiate(Resources.Load("Wheels/WheelsF0"), transform.position, Quaternion.identity) as GameObject;
            // Outside the race levels the left-side meshes are turned 180 degrees; in the race
            // levels the right-side ones are. This matches the opposite spin signs used in Update.
            if(Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
                wheelfrontL.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelfrontL.name = "wheelfrontL";
            wheelfrontL.transform.localScale = WheelFrontScale.transform.lossyScale;
            wheelfrontR = Instantiate(Resources.Load("Wheels/WheelsF0"), transform.position, Quaternion.identity) as GameObject;
            if(Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham") {	
                wheelfrontR.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelfrontR.name = "wheelfrontR";
            wheelfrontR.transform.localScale = WheelFrontScale.transform.lossyScale;
            wheelrearL = Instantiate(Resources.Load("Wheels/WheelsR0"), transform.position, Quaternion.identity) as GameObject;
            if(Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
                wheelrearL.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelrearL.name = "wheelrearL";
            wheelrearL.transform.localScale = WheelRearScale.transform.lossyScale;
            wheelrearR = Instantiate(Resources.Load("Wheels/WheelsR0"), transform.position, Quaternion.identity) as GameObject;
            if(Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham") {
                wheelrearR.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelrearR.name = "wheelrearR";
            wheelrearR.transform.localScale = WheelRearScale.transform.lossyScale;	
        } else {
            wheelfrontL = Instantiate(Resources.Load("Wheels/WheelsF" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject;
            if(Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
                wheelfrontL.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelfrontL.name = "wheelfrontL";
            wheelfrontL.transform.localScale = WheelFrontScale.transform.lossyScale;
            wheelfrontR = Instantiate(Resources.Load("Wheels/WheelsF" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject;
            if(Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham") {
                wheelfrontR.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelfrontR.name = "wheelfrontR";
            wheelfrontR.transform.localScale = WheelFrontScale.transform.lossyScale;
            wheelrearL = Instantiate(Resources.Load("Wheels/WheelsR" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject;
            if(Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") {
                wheelrearL.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelrearL.name = "wheelrearL";
            wheelrearL.transform.localScale = WheelRearScale.transform.lossyScale;
            wheelrearR = Instantiate(Resources.Load("Wheels/WheelsR" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject;
            if(Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham") {
                wheelrearR.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            wheelrearR.name = "wheelrearR";
            wheelrearR.transform.localScale = WheelRearScale.transform.lossyScale;
        }
        // Tire code 0 at index 43 uses stock tires, code 1 radials and anything else slicks.
        if (VehicleID.Substring(43, 1) == "0") {
            tirerearL = Instantiate(Resources.Load("Wheels/TiresStock"), transform.position, Quaternion.identity) as GameObject;
            tirerearR = Instantiate(Resources.Load("Wheels/TiresStock"), transform.position, Quaternion.identity) as GameObject;		
        } else if (VehicleID.Substring(43, 1) == "1") {
            tirerearL = Instantiate(Resources.Load("Wheels/TiresRadial"), transform.position, Quaternion.identity) as GameObject;
            tirerearR = Instantiate(Resources.Load("Wheels/TiresRadial"), transform.position, Quaternion.identity) as GameObject;
        } else {
            tirerearL = Instantiate(Resources.Load("Wheels/TiresSlicks"), transform.position, Quaternion.identity) as GameObject;
            tirerearR = Instantiate(Resources.Load("Wheels/TiresSlicks"), transform.position, Quaternion.identity) as GameObject;
        }
        tirerearL.name = "tirerearL";
        tirerearR.name = "tirerearR";
        tirerearL.transform.localScale = WheelRearScale.transform.lossyScale;
        tirerearR.transform.localScale = WheelRearScale.transform.lossyScale;
        // Wheels and tires are parented to their colliders so they move with the suspension
        // offsets set above. Update then overrides their positions from raycasts.
        wheelfrontL.transform.parent = colliderFrontL.transform;
        wheelrearL.transform.parent = colliderRearL.transform;
        tirerearL.transform.parent = colliderRearL.transform;
        wheelfrontR.transform.parent = colliderFrontR.transform;
        wheelrearR.transform.parent = colliderRearR.transform;
        tirerearR.transform.parent = colliderRearR.transform;

        //Re-load applied texture to rewrite custom matte material
        Renderer[] o = GetComponentsInChildren<Renderer>();
        // Every child renderer tagged Wheel gets the texture chosen by VehicleID index 41, through
        // its own material instance, with clamped wrapping.
        foreach (Renderer r in o) {		
            if(r.CompareTag ("Wheel")) {
                wheeltexture = (Resources.Load("Wheels/Wheel" + VehicleID.Substring(41, 1)) as Texture2D);
                r.material.mainTexture = wheeltexture;
                r.material.mainTexture.wrapMode=TextureWrapMode.Clamp;
            }
        }

        //Set Suspension
        suspensionSpring.spring = 35000;
        // All four colliders share one spring setting, copied in as a struct: spring 35000, damper
        // 4500 and target 0.5.
        suspensionSpring.damper = 4500;
        suspensionSpring.targetPosition = 0.5f;		
        colliderFrontL.suspensionSpring = suspensionSpring;
        colliderFrontR.suspensionSpring = suspensionSpring;	
        colliderRearL.suspensionSpring = suspensionSpring;	
        colliderRearR.suspensionSpring = suspensionSpring;	

    }
    //Exhaust Flame Timing For Long Tube Headers
    void ExhaustFlames(int State) {
        // With a FireBall present, the flame logic is skipped.
        if(FireBall){return;}

        // For header code 2, the timer falls 100 per second and is re-rolled to 1 to 8 when it
        // goes negative, so it re-arms every 0.01 to 0.08 s.
        if (VehicleID.Substring(92, 1) == "2") {				//Header Forward Facing FlamethrowerSingle
            timeLeft -= 100 * Time.deltaTime;
            if (timeLeft<0) {
                timeLeft=Random.Range(1f,8f);
            }
        }
    }
    //Assign Engine Power Horsepower, Torque And RPM Behind Doors
    void Dyno() {
        // Dyno starts from 250 horsepower, 350 torque and 5000 RPM, then adds a fixed step for
        // each part digit at indices 84 to 92. Some codes subtract power while adding RPM. Because
        // it starts from base each call, a rebuild does not stack the additions.
        hpnew = 250;
        tqnew = 350;
        rpmnew = 5000;

        if (VehicleID.Substring(84, 1) == "1") {				//Headers +20HP,+10RPM,+100RPM= -1-+6=2 - 9-+6=3
            hpnew = hpnew + 20;
            tqnew = tqnew + 10;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(84, 1) == "2") {		//Headers X2
            hpnew = hpnew + 220;
            tqnew = tqnew + 210;
            rpmnew = rpmnew + 200;
        } else if (VehicleID.Substring(84, 1) == "3") {		//Headers X3
            hpnew = hpnew + 320;
            tqnew = tqnew + 285;
            rpmnew = rpmnew + 300;
        }

        if (VehicleID.Substring(85, 1) == "1") {				//Head Block +20HP, +10TQ, +100RPM
            hpnew = hpnew + 20;
            tqnew = tqnew + 10;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(85, 1) == "2") {		//Head Stage 2 +50HP, +30TQ, +300RPM
            hpnew = hpnew + 50;
            tqnew = tqnew + 30;
            rpmnew = rpmnew + 300;
        } else if (VehicleID.Substring(85, 1) == "3") {		//Racing Heads +150HP, +80TQ, +400RPM
            hpnew = hpnew + 150;
            tqnew = tqnew + 80;
            rpmnew = rpmnew + 400;
        }

        if (VehicleID.Substring(86, 1) == "1") {				//Lifters +20HP, +10RPM, +100RPM = 0,3-0-2-1,9-2-1-0
            hpnew = hpnew + 20;
            tqnew = tqnew + 10;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(86, 1) == "2") {		//Camshaft +40HP, +15RPM, +200RPM = -1-+5=2 - 9-+6=2
            hpnew = hpnew + 40;
            tqnew = tqnew + 15;
            rpmnew = rpmnew + 200;
        } else if (VehicleID.Substring(86, 1) == "3") {		//Camshaft +60HP, +35RPM, +500RPM = -20HP,TQ, -300RPM,1-9-4=3 - 9-4=1
            hpnew = hpnew + 60;
            tqnew = tqnew + 35;
            rpmnew = rpmnew + 500;
        }

        if (VehicleID.Substring(87, 1) == "1") {				//Springs +30HP, +10TQ,+100RPM = 0,1,2,1
            hpnew = hpnew + 30;
            tqnew = tqnew + 10;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(87, 1) == "2") {		//Springs X2
            hpnew = hpnew + 60;
            tqnew = tqnew + 20;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(87, 1) == "3") {		//Springs X2
            hpnew = hpnew - 20;
            tqnew = tqnew - 20;
            rpmnew = rpmnew + 300;
        }

        if (VehicleID.Substring(88, 1) == "1") {				//Roller Rockers +30HP, +20RPM, +100RPM = 0,1,2,1
            hpnew = hpnew + 30;
            tqnew = tqnew + 20;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(88, 1) == "2") {		//Mechanical Roller Rockers X2
            hpnew = hpnew + 80;
            tqnew = tqnew + 30;
            rpmnew = rpmnew + 200;
        } else if (VehicleID.Substring(88, 1) == "3") {		//Hydraulic Roller Rockers X2/3
            hpnew = hpnew - 20;
            tqnew = tqnew - 20;
            rpmnew = rpmnew + 400;
        }

        if (VehicleID.Substring(89, 1) == "1") {									//Over Sized Valves
            hpnew = hpnew + 50;
            tqnew = tqnew + 20;
            rpmnew = rpmnew + 300;
        } else if (VehicleID.Substring(89, 1) == "2") {		//Titanium Valves
            hpnew = hpnew + 100;
            tqnew = tqnew + 25;
            rpmnew = rpmnew + 400;
        } else if (VehicleID.Substring(89, 1) == "3") {		//Sodium Valves
            hpnew = hpnew + 170;
            tqnew = tqnew + 40;
            rpmnew = rpmnew + 500;
        }

        if (VehicleID.Substring(90, 1) == "1") {									//Iron Heads +20HP, +15TQ,+100RPM
            hpnew = hpnew + 20;
            tqnew = tqnew + 15;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(90, 1) == "2") {		//Aluminum Heads X2
            hpnew = hpnew + 50;
            tqnew = tqnew + 35;
            rpmnew = rpmnew + 200;
        } else if (VehicleID.Substring(90, 1) == "3") {		//Racing Heads +100HP, +85TQ,+400RPM
            hpnew = hpnew + 100;
            tqnew = tqnew + 85;
            rpmnew = rpmnew + 400;
        }

        if (VehicleID.Substring(91, 1) == "1") {									//Iron Pistons +50HP,+30TQ, +100RPM
            hpnew = hpnew + 50;
            tqnew = tqnew + 30;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(91, 1) == "2") {		//Aluminum Pistons X2
            hpnew = hpnew + 100;
            tqnew = tqnew + 55;
            rpmnew = rpmnew + 300;
        } else if (VehicleID.Substring(91, 1) == "3") {		//Forged Pistons X3
            hpnew = hpnew + 200;
            tqnew = tqnew + 205;
            rpmnew = rpmnew + 500;
        } else if (VehicleID.Substring(91, 1) == "4") {		//Forged Pistons X4
            hpnew = hpnew + 250;
            tqnew = tqnew + 255;
            rpmnew = rpmnew + 700;
        } else if (VehicleID.Substring(91, 1) == "5") {		//Forged Pistons X4
            hpnew = hpnew + 250;
            tqnew = tqnew + 255;
            rpmnew = rpmnew + 700;
        } else if (VehicleID.Substring(91, 1) == "6") {		//Billet Aluminum Pistons X2.5
            hpnew = hpnew + 100;
            tqnew = tqnew + 55;
            rpmnew = rpmnew + 200;
        }

        if (VehicleID.Substring(92, 1) == "1") {									//Street Forward Facing Exhaust Ports
            hpnew = hpnew + 30;
            tqnew = tqnew + 15;
            rpmnew = rpmnew + 100;
        } else if (VehicleID.Substring(92, 1) == "2") {		//Long Tube Headers
            hpnew = hpnew + 80;
            tqnew = tqnew + 40;
            rpmnew = rpmnew + 200;
        } else if (VehicleID.Substring(92, 1) == "3") {		//Side Exit Exhaust Port Header
            hpnew = hpnew + 80;
            tqnew = tqnew + 40;
            rpmnew = rpmnew + 200;
        } else if (VehicleID.Substring(92, 1) == "4") {		//Extractor Headers
            hpnew = hpnew + 80;
            tqnew = tqnew + 40;
            rpmnew = rpmnew + 200;
        }

        //Inductions Act Like Hidden Multiplier When Using Supercharger Or Turbo, Every +1HP = 10%
        if (VehicleID.Substring(95, 1) == "1") {		//Nitrous = HP X 1.1 X 1.5 X 0.9
            // Induction codes at index 95 scale horsepower and torque by a factor, round to whole
            // tens and add RPM. For example, 400 hp with code 1 becomes round(62) × 10 = 620, and
            // with code 4 becomes round(108.4) × 10 = 1080.
            hpnew = (System.Convert.ToInt32(hpnew * (0.155f)) * 10);
            tqnew = (System.Convert.ToInt32(tqnew * (0.167f)) * 10);
            rpmnew = rpmnew + 500;
        } else if (VehicleID.Substring(95, 1) == "2") {		//Nitrous = HP X 1 X 1.1 X 1
            hpnew = (System.Convert.ToInt32(hpnew * (0.194f)) * 10);
            tqnew = (System.Convert.ToInt32(tqnew * (0.185f)) * 10);
            rpmnew = rpmnew + 500;
        } else if (VehicleID.Substring(95, 1) == "3") {		//Nitrous = HP X 1.1 X 1.5 X 0.9
            hpnew = (System.Convert.ToInt32(hpnew * (0.194f)) * 10);
            tqnew = (System.Convert.ToInt32(tqnew * (0.185f)) * 10);
            rpmnew = rpmnew + 1000;
        } else if (VehicleID.Substring(95, 1) == "4") {		//Nitrous = HP X 1 X 1.1 X 1
            hpnew = (System.Convert.ToInt32(hpnew * (0.271f)) * 10);
            tqnew = (System.Convert.ToInt32(tqnew * (0.2315f)) * 10);
            rpmnew = rpmnew + 1000;
        } else if (VehicleID.Substring(95, 1) == "5") {		//Nitrous = HP X 1.1 X 1.5 X 0.9
            hpnew = (System.Convert.ToInt32(hpnew * (0.21f)) * 10);
            tqnew = (System.Convert.ToInt32(tqnew * (0.215f)) * 10);
            rpmnew = rpmnew + 1300;
        } else if (VehicleID.Substring(95, 1) == "6") {		//Nitrous = HP X 1 X 1.1 X 1
            hpnew = (System.Convert.ToInt32(hpnew * (0.294f)) * 10);
            tqnew = (System.Convert.ToInt32(tqnew * (0.269f)) * 10);
            rpmnew = rpmnew + 1300;
        }

        //Different Tournaments Have Unique Horsepower Ramp Up
        if (Memory.GameSubScreen == "OutlawTournament") {
            // Outlaw and Quick tournaments add 1000 and 2000 horsepower after the induction step.
            // That also moves the car past the 1000 mark that switches Update's engine sound
            // logic.
            hpnew = hpnew + 1000;
        } else if (Memory.GameSubScreen == "QuickTournament") {
            hpnew = hpnew + 2000;
        }

        //Engine Sound
        if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {
            // The idle clip is chosen by induction code first, then by whether hpnew exceeds 1000.
            // The engine and boost clips follow the induction code, and cars without forced
            // induction get no boost clip.
            Idle_Sound.clip = Resources.Load("Sound/Garage-Turbo1") as AudioClip;		// assign a new and larger idle sound if it's forced induction
        } else if (hpnew > 1000) {
            Idle_Sound.clip = Resources.Load("Sound/Idle1") as AudioClip;				// assign a new and larger idle sound if it's more than 4 cylinders
        } else {
            Idle_Sound.clip = Resources.Load("Sound/StockEngine") as AudioClip;
        }

        if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {	//Carb Supercharger
            Engine_Sound.clip = Resources.Load("Sound/EngineBlower") as AudioClip;
        } else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {	//Super Turbo
            Engine_Sound.clip = Resources.Load("Sound/EngineTurbo") as AudioClip;
        } else {
            Engine_Sound.clip = Resources.Load("Sound/EngineNA") as AudioClip;
        }

        if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {
            EngineBoost_Sound.clip = Resources.Load("Sound/Blower") as AudioClip;
        } else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
            EngineBoost_Sound.clip = Resources.Load("Sound/Turbo") as AudioClip;
        } else {
            EngineBoost_Sound.clip = null;
        }
    }
    /// <summary>
    /// Parts spawned by BuildCar are destroyed along with the component, so a removed car leaves
    /// none of its spawned parts behind.
    /// </summary>
    void OnDestroy () {
        Destroy(wheelfrontL);
        Destroy(wheelfrontR);
        Destroy(wheelrearL);
        Destroy(wheelrearR);
        Destroy(tirerearL);
        Destroy(tirerearR);
        Destroy(Hood);
        Destroy(Scoop);
        Destroy(Wing);
        Destroy(Wheelie);
        Destroy(Engine);
        Destroy(Headers);
        Destroy(Chute);
        Destroy(LicensePlate);
    }
}
