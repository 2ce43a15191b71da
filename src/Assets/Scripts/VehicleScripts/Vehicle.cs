/*
 * Simulates one drag-race car on Unity physics and Photon networking. Awake turns the camera,
 * input, dashboard and network components on only in the _City, _Track and _Rockingham scenes.
 * Start stores the stock wheel positions and calls BuildCar, which reads digits at fixed indices
 * of VehicleID into gearing, RPM limits, multipliers and spawned parts, and calls Dyno for
 * horsepower and sound clips. Each frame Update steers, runs the engine and tire RPM logic, and
 * sets constraints, traction, gear, wheel meshes, timing flags and audio. FixedUpdate records or
 * replays the inputs and applies drive, brake and lift forces and wheel friction, all through
 * shared fields.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class Vehicle : Photon.MonoBehaviour
{
	public GameObject LeftLane;
	public GameObject RightLane;

	/// <summary>
	/// Driver input flags. Other components set them, and replay in FixedUpdate overwrites them;
	/// Update and FixedUpdate read them. ShiftUp and ShiftDown act once: Update clears both every
	/// frame whether or not the shift was allowed.
	/// </summary>
	public bool Throttle;
	public bool Brake;
	public bool Reverse;
	public bool Purge;
	public bool ShiftUp;
	public bool ShiftDown;
	/// <summary>
	/// Target for steering. Arrow keys give exactly -1 or 1, while tilt input is scaled by a
	/// speed-dependent gain and can go past 1. Update eases the steering field toward it rather
	/// than copying it.
	/// </summary>
	public float steerInput;

	/// <summary>
	/// Comma-split fields of the replay entry being applied in FixedUpdate. They are kept in the
	/// recorded order: throttle, brake, steer, purge, reverse, chute, gear, position xyz, euler
	/// xyz, z velocity and light index.
	/// </summary>
	string[] ReadLine;
	float timeLeft;

	/// <summary>
	/// Two digits at index 48 divided by 10, parsed again each Update, so "25" gives 2.5. It
	/// narrows the tire temperature window and adds to DynoHorsepower in FixedUpdate.
	/// </summary>
	float TirePressure;
	/// <summary>
	/// Displayed speed as an integer. It is normally rigidbody speed times 2.28. While the wheels
	/// spin in place it is derived instead from engine RPM through the gearing.
	/// </summary>
	public int VehicleSpeed;

	/// <summary>
	/// World points where FixedUpdate applies forces. forcePointWheelie is the car position moved
	/// 0.5 along world z, and the lift forces act there.
	/// </summary>
	Vector3 forcePoint;
	Vector3 forcePointWheelie;
	/// <summary>
	/// Shared RaycastHit reused by every wheel ray in Update. Each cast overwrites it, so it is
	/// only meaningful straight after its own Raycast call.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// Forward gear ratios. BuildCar parses them from VehicleID as three digits over 100 and then
	/// replaces them from a fixed table keyed by the gear-count digit.
	/// </summary>
	float Gear1;
	float Gear2;
	float Gear3;
	float Gear4;
	float Gear5;
	float Gear6;
	float RearGear;

	/// <summary>
	/// -1 is reverse, 0 neutral and 1..GearCount forward. Update maps it onto GearRatio, with
	/// reverse reusing the first-gear ratio and neutral keeping the last ratio.
	/// </summary>
	public int Gear;
	int GearCount;
	float GearRatio;

	/// <summary>
	/// Set in BuildCar from digit 51. Values of 4 and up give 5000/4600/9800/8000; lower values
	/// give 3000/2600/7000/6000. Update holds revs near the lower of StallRPM and LaunchRPM while
	/// staging, bounces them at LimitRPM, and lights the shift light above ShiftRPM.
	/// </summary>
	int StallRPM;
	int LaunchRPM;
	int LimitRPM;
	int ShiftRPM;

	/// <summary>
	/// Runs from 0 to 30. Update raises or lowers it depending on the group of the digit at index
	/// 95 (1–2, 3–4 or 5–6), and FixedUpdate turns it into EffectiveBoost.
	/// </summary>
	public float Boost;

	/// <summary>
	/// Tire heat grows only while below 200 and drops only while above 0, so it can pass either
	/// bound by at most one frame's step. It sets the traction window and the smoke and tire-shake
	/// checks.
	/// </summary>
	public float TireTemp;
	/// <summary>
	/// Ramp timer shared by the boost ramps keyed on digits 96 and 93–94 and by the horsepower
	/// ramps keyed on digit 98. Every ramp resets it to 0 whenever speed is below 10.
	/// </summary>
	float ThrottleTimer;

	/// <summary>
	/// LineLock holds the car for a burnout and forces a gear. TransBrake freezes the car in the
	/// staging beams. DeployChute asks for the chute, and replay can set it but never clears it.
	/// </summary>
	public bool LineLock;
	public bool TransBrake;
	public bool DeployChute;

	/// <summary>
	/// Seconds the car stays frozen after the trans brake is released. Update picks the value from
	/// the mode and dial-ins while the brake is held, then counts it down by frame time.
	/// </summary>
	public float TransBrakeDelay;

	public int ShiftDirection = 1;

	GameObject wheelfrontL;
	GameObject wheelfrontR;
	GameObject wheelrearL;
	GameObject wheelrearR;
	GameObject tirerearL;
	GameObject tirerearR;

	public WheelCollider colliderFrontL;
	public WheelCollider colliderFrontR;
	public WheelCollider colliderRearL;
	public WheelCollider colliderRearR;

	Vector3 ColliderCenterPointFrontL;
	Vector3 ColliderCenterPointFrontR;
	Vector3 ColliderCenterPointRearL;
	Vector3 ColliderCenterPointRearR;

	/// <summary>
	/// Two entries: index 0 serves the rear-left wheel and index 1 the rear-right. Update calls
	/// EmitTyreSmoke on them during wheelspin with cool tires and EndSkidTrail otherwise.
	/// </summary>
	[SerializeField] private WheelEffects[] m_WheelEffects = new WheelEffects[2];

	Texture2D wheeltexture;
	Texture2D tiretexture;

	public bool ShowLineLock;
	public bool ShowTirePressure;
	public bool ShowTirePressureDown;
	public bool ShowTirePressureUp;
	public bool ShowTransBrake;
	public bool ShowChute;
	public bool ShiftLightOn;

	bool Spooling;
	/// <summary>
	/// Set by Update's RPM branches. While true, FixedUpdate applies no throttle drive force, and
	/// an upshift earns no shifting money.
	/// </summary>
	bool OnLimiter;
	/// <summary>
	/// BlownEngineCount adds up seconds spent above rpmnew at speed above 50 and is only reset in
	/// Awake. BlownEngine marks failure, and HasBlownEngine makes sure the fireball is spawned only
	/// once.
	/// </summary>
	public bool BlownEngine;
	public bool HasBlownEngine;
	float BlownEngineCount;
	/// <summary>
	/// True when neither front wheel reaches ground within suspension, radius and the offset chosen
	/// from digit 39. While it is true the front steer angles are left unchanged.
	/// </summary>
	bool WheelsUp;

	/// <summary>
	/// Set whenever the rear-right wheel ray, cast last, misses the ground. While set it blocks
	/// drive and some lift force. CutPowerCounter adds up the airborne seconds and is reset on
	/// contact.
	/// </summary>
	bool CutPower;
	float CutPowerCounter;

	/// <summary>
	/// Wheelspin state read by RPM, sound, smoke, friction and force code. LostTractionOnce is
	/// never cleared here, so the random mid-run traction loss can happen once per object.
	/// LostTractionTimer holds the random 0–3 s delay before it.
	/// </summary>
	public bool LostTraction;
	private bool LostTractionOnce;
	private float LostTractionTimer;

	public AudioSource Idle_Sound;
	public AudioSource Burnout_Sound;
	public AudioSource Engine_Sound;
	public AudioSource Decelerate_Sound;
	public AudioSource EngineBoost_Sound;
	public AudioSource Explode_Sound;
	public AudioSource Backfire_Sound;

	/// <summary>
	/// Idle volume while on throttle, falling by one unit per second. It returns to 1 as soon as
	/// throttle is lifted.
	/// </summary>
	float AudioFade;
	float BoostVolume;

	GameObject Hood;
	GameObject Scoop;
	GameObject Wing;
	GameObject Wheelie;
	GameObject Engine;
	GameObject Headers;
	GameObject Cage;
	GameObject Chute;
	GameObject LicensePlate;
	GameObject BurnoutSmokeL;
	GameObject BurnoutSmokeR;
	GameObject TireSmokeL;
	GameObject TireSmokeR;
	GameObject SparksL;
	GameObject SparksR;
	GameObject Dashboard;
	GameObject NitrousPurgeL;
	GameObject NitrousPurgeR;
	GameObject FireL1;
	GameObject FireL2;
	GameObject FireL3;
	GameObject FireL4;
	GameObject FireR1;
	GameObject FireR2;
	GameObject FireR3;
	GameObject FireR4;
	/// <summary>
	/// 0 at start, 1 after the throttle-on flames were spawned, 2 after the throttle-off ones.
	/// ExhaustFlames compares against it so flame objects are only rebuilt when throttle changes.
	/// </summary>
	int ExhaustFlameState;
	GameObject FireBall;
	GameObject SmokeBallL;
	GameObject SmokeBallR;
	/// <summary>
	/// Seconds since the last backfire while a staging branch runs. After a backfire it restarts at
	/// a random 1.0–1.4, so the next one is due 0.1–0.5 s later.
	/// </summary>
	float BackfireCounter;

	public Transform WheelFrontScale;
	public Transform WheelRearScale;
	/// <summary>
	/// Collider local positions captured in Start before the first BuildCar. Ride-height offsets
	/// always start from these, so repeated rebuilds do not stack their offsets.
	/// </summary>
	Vector3 WheelFrontLPositionStock;
	Vector3 WheelFrontRPositionStock;
	Vector3 WheelRearLPositionStock;
	Vector3 WheelRearRPositionStock;
	public Transform ChuteLocation;
	public Transform RearBumperLocation;
	public Transform WheelieLocation;
	Transform FireL1Location;
	Transform FireL2Location;
	Transform FireL3Location;
	Transform FireL4Location;
	Transform FireR1Location;
	Transform FireR2Location;
	Transform FireR3Location;
	Transform FireR4Location;
	public Transform SparksLeftLocation;
	public Transform SparksRightLocation;
	public Transform NitrousLeftLocation;
	public Transform NitrousRightLocation;

	/// <summary>
	/// Template reused for all four suspensions. The friction values below are copied into every
	/// sideways friction curve that FixedUpdate builds.
	/// </summary>
	JointSpring suspensionSpring = new JointSpring();
	float extremumSlip = 0.2f;
	float extremumValue = 1.0f;
	float asymptoteSlip = 0.5f;
	float asymptoteValue = 0.75f;

	public Renderer hLights;
	public Renderer brakeLights;
	public Renderer revLights;
	public GameObject HeadLights;
	public GameObject BrakeLights;

    /// <summary>
    /// Sibling components found in Awake. They are disabled outside the three race scenes, so the
    /// car in a garage or menu scene is not driven or networked.
    /// </summary>
    private CarCamera cameraScript;
	private DriverInput controllerScript;
	private Dashboard dashboardScript;
	private ThirdPersonNetwork networkScript;

	/// <summary>
	/// Build description read by character index everywhere, up to index 98, so it must be at least
	/// 99 characters long. BuildCar fills it, and Start reads index 95 right after that call. The
	/// first two characters form the folder prefix of every model prefab.
	/// </summary>
	string VehicleID = string.Empty;
	/// <summary>
	/// Static, so one flag serves every Vehicle. The first instance whose FixedUpdate sees it true
	/// rebuilds itself and clears it.
	/// </summary>
	public static bool RebuildCar = false;
	/// <summary>
	/// Dyno outputs. hpnew feeds DynoHorsepower and the choice of idle-only audio. rpmnew is the
	/// RPM above which high-tune engines start counting toward failure.
	/// </summary>
	int hpnew = 250; 
	int tqnew = 350;
	int rpmnew = 5000;
	/// <summary>
	/// Rated horsepower recomputed each FixedUpdate from hpnew and tire pressure. Update compares
	/// it with HorsepowerCapacity to arm traction loss.
	/// </summary>
	int DynoHorsepower = 4000;

	/// <summary>
	/// Current steering, eased toward steerInput in Update or set by steering assist. Both front
	/// colliders and the front meshes turn 30 degrees per unit.
	/// </summary>
	public float steering;
	/// <summary>
	/// Summed in BuildCar from part digits. When DynoHorsepower exceeds HorsepowerCapacity divided
	/// by HorsepowerCapacityMod, traction loss is armed. The mod is 2 outside the tire temperature
	/// window, which halves the capacity.
	/// </summary>
	int HorsepowerCapacity = 500;
	float HorsepowerCapacityMod = 1.0f;
	/// <summary>
	/// Multipliers in the on-track drive force. Tune also picks how long the engine may run above
	/// rpmnew before failing: 2.5, 1.5 or 1 s for 1.12, 1.16 and 1.2.
	/// </summary>
	float Tune = 1f;	
	float Fuel = 1f;
	float Weight = 1f;
	/// <summary>
	/// EngineRPM drives sound, display and force scaling. EngineRPMTire is the RPM implied by wheel
	/// speed, or it follows EngineRPM during a burnout.
	/// </summary>
	public float EngineRPM = 1000f;
	int EngineRPMTire = 1000;
	/// <summary>
	/// EffectiveBoost is recomputed each FixedUpdate. BoostRamp is the per-second climb rate of
	/// Boost that Start sets from the index-95 group.
	/// </summary>
	public float EffectiveBoost = 1f;
	float BoostRamp = 1f;

	/// <summary>
	/// Accumulated spin angle of the front wheel meshes, in degrees. It grows with forward speed
	/// and is never wrapped.
	/// </summary>
	private float rotation;
	public Transform CenterOfMass;

	/// <summary>
	/// Steering response tuning. Start overwrites all of these by platform, so inspector values do
	/// not last past Start.
	/// </summary>
	public float steerReleaseTime = .6f; 	
	public float veloSteerReleaseTime = 1f;
	public float steerTime = 1.2f; 			
	public float veloSteerTime = 1f;
	public float SteerDeadZone = 0.1f;
	public float SteeringSensitivity = 2f;
	public float steerCorrectionFactor = 16f; 	
	public float maxSteeringAngle = 28f; 	
	/// <summary>
	/// Cycles from 0 to 0.5 s while the car is nearly stopped. During its last 0.05 s a push is
	/// applied that rocks the body.
	/// </summary>
	float EngineRockTimer;

	/// <summary>
	/// Runs before Start. The scene-name check separates a live race from a preview: in a preview
	/// the control components stay off and the car is held with brake on and throttle off.
	/// </summary>
	private void Awake()
	{
		cameraScript = GetComponent<CarCamera> ();
		controllerScript = GetComponent<DriverInput>();
		dashboardScript = GetComponent<Dashboard>();
		networkScript = GetComponent<ThirdPersonNetwork> ();

		// The same three-scene test appears in Update, FixedUpdate's callees and BuildCar. Adding
		// a race scene means updating every copy.
		if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")
		{
            cameraScript.enabled = false;
            controllerScript.enabled = false;
            dashboardScript.enabled = false;
            networkScript.enabled = false;
            Brake = true;
            Throttle = false;
        }
		else
		{
            cameraScript.enabled = true;
            controllerScript.enabled = true;
            dashboardScript.enabled = true;
            networkScript.enabled = true;

            // The chute is hidden for a car on the negative-x side when the lane is Left, and on
            // the positive-x side when it is Right. BuildCar, which runs later from Start, sets
            // ShowChute true again for chute digits 4 and 5.
            if (Memory.Lane == "Left")
			{
				if (this.transform.position.x < 0)
				{
					ShowChute = false;
				}
			}
			if (Memory.Lane == "Right")
			{
				if (this.transform.position.x > 0)
				{
					ShowChute = false;
				}
			}
		}

		// Resets race-damage state so a new instance never starts blown or pre-timed.
		DeployChute = false;

		BlownEngineCount = 0f;
		BlownEngine = false;
		HasBlownEngine = false;
		ThrottleTimer = 0f;
	}


	/// <summary>
	/// Order matters: stock positions must be stored before BuildCar offsets the colliders, and
	/// BuildCar must fill VehicleID before the Substring reads below.
	/// </summary>
	void Start ()
	{
		// Local positions are relative to each collider's parent, so they stay valid however the
		// car is placed in the world.
		WheelFrontLPositionStock = colliderFrontL.transform.localPosition;
		WheelFrontRPositionStock = colliderFrontR.transform.localPosition;
		WheelRearLPositionStock = colliderRearL.transform.localPosition;
		WheelRearRPositionStock = colliderRearR.transform.localPosition;

		BuildCar ();

		TireTemp = 0f;
		LineLock = false;
		TransBrake = false;

		// Index 95 sets the boost behaviour. For 1–2, Boost starts full at 30 and recovers at 0.7
		// per second. For 3–4 and 5–6, Update multiplies the ramp by 6, giving 180 and 9 per
		// second. Any other value ramps at 0, so Boost never rises.
		if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
		{
			BoostRamp = 0.7f;
			Boost = 30f;
		}
		else if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4")
		{
			BoostRamp = 30f;
		}
		else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
		{
			BoostRamp = 1.5f;
		}
		else 
		{
			BoostRamp = 0f;
		}

		if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4")
		{
			Idle_Sound.clip = (Resources.Load("Sound/Garage-Turbo1") as AudioClip);
		}

		// FindObjectsOfTypeAll returns every loaded AudioSource, including inactive ones and those
		// on other objects. This therefore sets doppler 0.25 on audio beyond this car.
		float DopplerLevel = 0.25f;
		UnityEngine.Object[] objs = Resources.FindObjectsOfTypeAll(typeof(AudioSource));
		foreach (AudioSource audioS in objs)
		{
			audioS.dopplerLevel = DopplerLevel;
		}

		// On phones, the base steer times are zeroed so steering follows tilt without the fixed
		// lag. Only the speed terms of 0.5 remain, and full lock is 20 degrees instead of 28.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			steerReleaseTime = 0;
			veloSteerReleaseTime = .5f;
			steerTime = 0;
			veloSteerTime = .5f;
			SteerDeadZone = 0.1f;
			SteeringSensitivity = 2f;
			steerCorrectionFactor = 16f;
			maxSteeringAngle = 20f;
		}
		else
		{
			steerReleaseTime = 0.6f;
			veloSteerReleaseTime = 1f;
			steerTime = 1.2f;
			veloSteerTime = 1f;
			SteerDeadZone = 0.1f;
			SteeringSensitivity = 2f;
			steerCorrectionFactor = 16f;
			maxSteeringAngle = 28f;
		}
    }


	protected void LateUpdate()
	{
	}


	/// <summary>
	/// Runs once per frame in a fixed order: steering, gear ratio, displayed speed, lights,
	/// trans-brake timing and constraints, boost, the RPM state machine, failure, traction,
	/// shifting, chute, wheel placement and anti-roll, front lift, timing flags, then audio. Later
	/// blocks read what earlier ones wrote in the same frame.
	/// </summary>
	void Update()
	{ 
        Vector3 forward = transform.forward;
        
        float velMag = GetComponent<Rigidbody>().velocity.magnitude;

        Vector3 velDir = GetComponent<Rigidbody>().velocity * (1.0f / velMag);

        // The y component of the cross product of velocity direction and heading is the sine of
        // the slip angle; it is clamped so rounding cannot push Asin out of range. Dividing by
        // maxSteeringAngle in radians gives the steering that would align the car. For example,
        // 0.1 rad with 28 degrees (0.489 rad) gives about 0.2.
        float angle = -Mathf.Asin(Mathf.Clamp(Vector3.Cross(velDir, forward).y, -1f, 1.0f));
        
		float optimalAngle = angle / (maxSteeringAngle * Mathf.Deg2Rad);

        // At zero speed the velocity direction has no meaning, so below speed 1 no steering
        // correction target is used.
        if (velMag < 1)
        {
            optimalAngle = 0;
        }

        // During replay this whole block is skipped: steering keeps its last value while
        // FixedUpdate writes steerInput from the recording.
        if (!Memory.Replay)
        {

            steerInput = 0f;

            // Past the 0.1 dead zone, the tilt minus the dead zone is multiplied by a gain of
            // 10/(speed+1) clamped to 0.1..2. At speed 4 with tilt 0.5 the gain is 2 and the input
            // 0.8; at speed 99 it is 0.1 and the input 0.04.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (Mathf.Abs(Input.acceleration.x) > SteerDeadZone)
                {
                    if (Input.acceleration.x > 0)
                    {
                        steerInput = Mathf.Clamp((10 / (GetComponent<Rigidbody>().velocity.magnitude + 1)), .1f, SteeringSensitivity) * (Input.acceleration.x - SteerDeadZone);
                    }
                    else if (Input.acceleration.x < 0)
                    {
                        steerInput = Mathf.Clamp((10 / (GetComponent<Rigidbody>().velocity.magnitude + 1)), .1f, SteeringSensitivity) * (Input.acceleration.x + SteerDeadZone);
                    }
                }
                else
                {
                    steerInput = 0f;
                }
            }
            else
            {
                // With both arrows held, the right arrow wins because it is tested last.
                if (Input.GetKey(KeyCode.LeftArrow))
                    steerInput = -1f;
                if (Input.GetKey(KeyCode.RightArrow))
                    steerInput = 1f;
            }            

            // steering moves toward steerInput at 4 × steerSpeed per second, and the final check
            // stops it overshooting. Release times apply when heading back toward centre and
            // turn-in times otherwise, and both slow with speed. Being past optimalAngle
            // multiplies the rate by 1 + excess × 16.
            if (steerInput < steering)
            {
                // On desktop from rest, turning left from 0 uses 1/1.2 ≈ 0.83, so steering changes
                // about 3.3 per second and reaches full lock in about 0.3 s. At speed 20 it is
                // 1/(1.2 + 20) ≈ 0.047, about 0.19 per second.
                float steerSpeed = steering > 0 ? (1 / (steerReleaseTime + veloSteerReleaseTime * velMag)) : (1 / (steerTime + veloSteerTime * velMag));
                if (steering > optimalAngle)
                {
                    steerSpeed *= 1.0f + (steering - optimalAngle) * steerCorrectionFactor;
                }

                steering -= (4.0f * steerSpeed * Time.deltaTime);
                if (steerInput > steering)
                {
                    steering = steerInput;
                }
            }
            else if (steerInput > steering)
            {
                float steerSpeed = steering < 0 ? (1 / (steerReleaseTime + veloSteerReleaseTime * velMag)) : (1 / (steerTime + veloSteerTime * velMag));
                if (steering < optimalAngle)
                {
                    steerSpeed *= 1.0f + (optimalAngle - steering) * steerCorrectionFactor;
                }
                
                steering += (4.0f * steerSpeed * Time.deltaTime);
                if (steerInput < steering)
                {
                    steering = steerInput;
                }
            }
        }

		// Neutral keeps whatever ratio was last set, and reverse reuses first gear. GearRatio
		// feeds displayed speed, tire RPM and every drive force.
		if (Gear == 1 || Gear == -1)
		{
			GearRatio = Gear1;
		}
		else if (Gear == 2)
		{
			GearRatio = Gear2;
		}
		else if (Gear == 3)
		{
			GearRatio = Gear3;
		}
		else if (Gear == 4)
		{
			GearRatio = Gear4;
		}
		else if (Gear == 5)
		{
			GearRatio = Gear5;
		}
		else if (Gear == 6)
		{
			GearRatio = Gear6;
		}

		// Drops back to first when both engine and tire RPM are low. This keeps a slowed car from
		// launching in a high gear.
		if (EngineRPMTire < 1500 && EngineRPM < 2000 && Gear > 1)
		{
			Gear = 1;
		}
		// A dot above 0.8 means the car's forward axis is within about 37 degrees of world +z.
		// Drive pushes along −forward, so this is a car turned to face down-track, and it is put
		// back in first.
		if (Vector3.Dot(new Vector3 (0f, 0f, 1f), transform.forward) > .8f && Gear > 1)
		{
			Gear = 1;
		}

		// While the wheels spin in place, the shown speed comes from RPM: 0.089 × RPM / (GearRatio
		// × RearGear). For example, 5000 RPM with 2.52 and 3.9 gives 445 / 9.83 ≈ 45.
		if (LostTraction && EngineRPMTire > 1500 && Brake && Throttle)
		{
			VehicleSpeed = Convert.ToInt32 (.089f*EngineRPM / (GearRatio*RearGear));
		}
		else if (LineLock && EngineRPM > 2000)
		{
            VehicleSpeed = Convert.ToInt32(0.089f*EngineRPM / (GearRatio*RearGear));
        }
		else if (EngineRPMTire > EngineRPM && Brake && Throttle)
		{
			VehicleSpeed = Convert.ToInt32 (.089f*EngineRPM / (GearRatio*RearGear));
		}
		else
		{
        	// Convert.ToInt32 rounds to the nearest integer, with exact halves going to the even
        	// neighbour.
        	VehicleSpeed = Convert.ToInt32 (GetComponent<Rigidbody>().velocity.magnitude * 2.28f);
		}

		// Line lock zeroes sideways velocity and divides forward velocity by 1.1 every frame, so
		// the car stays almost in place during a locked burnout.
		if (LineLock)
		{
			GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z / 1.1f);
		}

		// Brake lights stay off while either tire-pressure adjust flag is showing, even with the
		// brake held.
		if (Brake && !ShowTirePressureUp && !ShowTirePressureDown)
		{
			brakeLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 1f);
			BrakeLights.SetActive (true);
		}
		else 
		{
			brakeLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0f);
			BrakeLights.SetActive (false);
		}

		if (Gear == -1 && revLights)
		{
			revLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 1f);
		}
		else if (revLights)
		{
			revLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0f);
		}

		hLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0f);
		HeadLights.SetActive (false);

		// Compares against ShiftRPM from BuildCar. An upshift made while this is on and not on the
		// limiter is rewarded further down.
		if (EngineRPM > ShiftRPM)
		{
			ShiftLightOn = true;
		}
		else
		{
			ShiftLightOn = false;
		}

		// The trans brake is dropped, with no delay, whenever the car's lane is not staged or the
		// car is not in first gear. This keeps it from holding a car that has moved off the line.
		if (Memory.Lane == "Left" && !StageLeft.StageL)
		{
			TransBrake = false;
			TransBrakeDelay = 0f;
		}
		else if (Memory.Lane == "Right" && !StageRight.StageR)
		{
			TransBrake = false;
			TransBrakeDelay = 0f;
		}
		else if (Gear != 1)
		{
			TransBrake = false;
			TransBrakeDelay = 0f;
		} 

        // Outside the race scenes the car is pinned in x and z and in yaw, and the inputs are
        // forced to idle with brake every frame.
        if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            Throttle = false;
            Brake = true;
            Reverse = false;
        }
        else
        {
            // With the trans brake held once the lane has a stage count, the car is frozen and
            // TransBrakeDelay is chosen. In "TandT" it is the box value minus 0.1, and in the
            // listed tournament and heads-up modes it is 0. Otherwise it depends on the dial-ins
            // and the lane's light index.
            if (TransBrake && ((TimingSystem.StageCountLeft > 0 && Memory.Lane == "Left") || (TimingSystem.StageCountRight > 0 && Memory.Lane == "Right")))
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;

                if (Memory.GameSubScreen == "TandT")
                {
                    TransBrakeDelay = Memory.DelayBox - .1f;
                }
                else if (Memory.GameSubScreen == "StreetTournament" || Memory.GameSubScreen == "ProTournament" || Memory.GameSubScreen == "RadialTournament" ||
                         Memory.GameSubScreen == "OutlawTournament" || Memory.GameSubScreen == "QuickTournament" || Memory.GameSubScreen == "ProBracket" ||
                         Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "ProHeadsUp" || Memory.GameSubScreen == "Index" || Memory.GameSubScreen == "Battle")
                {
                    TransBrakeDelay = 0f;
                }
                else if (Memory.Lane == "Left" && Memory.DialLeft <= Memory.DialRight && Memory.DelayBox > 0f && TransBrakeDelay == 0f)
                {
                    // The lane with the smaller or equal dial waits the box plus the dial
                    // difference minus 0.1. This is set once, while the delay is still 0. With
                    // dials 10.0 and 10.5 and a 0.5 box, the 10.0 car waits 0.5 + 0.5 − 0.1 = 0.9
                    // s.
                    TransBrakeDelay = Memory.DelayBox + Memory.DialRight - Memory.DialLeft - .1f;
                }
                else if (Memory.Lane == "Left" && Memory.DialLeft <= Memory.DialRight && Memory.DelayBox > 0f && TimingSystem.lightIndexL == 2 && TimingSystem.lightIndexR != 2)
                {
                    // On later frames, when only this lane's light index is 2, the delay is cut
                    // back to the box minus 0.1. Index 4 clears it in the next branch.
                    TransBrakeDelay = Memory.DelayBox - .1f;
                }
                else if (Memory.Lane == "Left" && Memory.DialLeft <= Memory.DialRight && Memory.DelayBox > 0f && TimingSystem.lightIndexL == 4)
                {
                    TransBrakeDelay = 0f;
                }
                else if (Memory.Lane == "Left" && Memory.DialLeft > Memory.DialRight)
                {
                    // The lane with the larger dial always gets just the box minus 0.1.
                    TransBrakeDelay = Memory.DelayBox - .1f;
                }
                else if (Memory.Lane == "Right" && Memory.DialRight <= Memory.DialLeft && Memory.DelayBox > 0f && TransBrakeDelay == 0f)
                {
                    TransBrakeDelay = Memory.DelayBox + Memory.DialLeft - Memory.DialRight - .1f;
                }
                else if (Memory.Lane == "Right" && Memory.DialRight <= Memory.DialLeft && Memory.DelayBox > 0f && TimingSystem.lightIndexR == 2 && TimingSystem.lightIndexL != 2)
                {
                    TransBrakeDelay = Memory.DelayBox - .1f;
                }
                else if (Memory.Lane == "Right" && Memory.DialRight <= Memory.DialLeft && Memory.DelayBox > 0f && TimingSystem.lightIndexR == 4)
                {
                    TransBrakeDelay = 0f;
                }
                else if (Memory.Lane == "Right" && Memory.DialRight > Memory.DialLeft)
                {
                    TransBrakeDelay = Memory.DelayBox - .1f;
                }
            }
            else if (TransBrake && GetComponent<Rigidbody>().velocity.magnitude < 1f)
            {
                // A held trans brake under speed 1 keeps the car pinned even before the lane is
                // staged.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            }           
            else if (TransBrakeDelay > 0)
            {
                // After release the car stays frozen while the delay counts down by frame time; at
                // 60 fps, 0.9 s lasts about 54 frames.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
                TransBrakeDelay -= Time.deltaTime;
            }
            else if (!TransBrake && TransBrakeDelay <= 0)
            {
                // Once released with no delay left, x and yaw stay locked, while z stays free,
                // when steering assist is on or the car is nearly stopped. Otherwise the earlier
                // constraints are left as they were.
                if (Memory.SteeringAssist == 1 || GetComponent<Rigidbody>().velocity.magnitude < 1f)
                {
                    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY;
                }
            }
            else if (Memory.SteeringAssist == 1)
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY;
            }
            else
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }


        // This second pass runs after the first. Where it assigns constraints it replaces the
        // first pass's result for the frame, but its velocity-only branches leave the first pass's
        // constraints in place.
        if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            Throttle = false;
            Brake = true;
            Reverse = false;
        }
        else
        {
            // Throttle and brake together at low speed in the pre-stage or stage beams zero
            // sideways velocity and divide forward velocity by 1.5 each frame. This holds the car
            // while it revs.
            if (Throttle && Brake && (PreStageLeft.PreStageL || StageLeft.StageL) && GetComponent<Rigidbody>().velocity.magnitude < 5f)
            {
                GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z / 1.5f);
            }
            else if (Throttle && Brake && (PreStageLeft.PreStageL || StageLeft.StageL) && GetComponent<Rigidbody>().velocity.magnitude < 2f)
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            }
            else if (Throttle && Brake && (PreStageRight.PreStageR || StageRight.StageR) && GetComponent<Rigidbody>().velocity.magnitude < 5f)
            {
                GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z / 1.5f);
            }
            else if (Throttle && Brake && (PreStageRight.PreStageR || StageRight.StageR) && GetComponent<Rigidbody>().velocity.magnitude < 2f)
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            }
            else if ((TransBrake || TransBrakeDelay > 0) && GetComponent<Rigidbody>().velocity.magnitude < 1f)
            {
                // A held trans brake or a running delay pins the car only while it is nearly
                // stopped.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
            }
            else if (Memory.SteeringAssist == 1)
            {
                // With steering assist, only x is locked. Steering is then computed straight from
                // yaw, which overrides the eased value for this frame.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX;
                // Moving forward, yaw 190 gives (−190 + 180) / 30 = −0.33, negated to 0.33, so the
                // car is steered back toward 180. Thirty degrees off heading reaches full lock,
                // and the sign flips when moving backward.
                if (Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) > 0)
                {
                    steering = -Mathf.Clamp((-transform.eulerAngles.y + 180f) / 30f, -1f, 1f);
                }
                else
                {
                    steering = Mathf.Clamp((-transform.eulerAngles.y + 180f) / 30f, -1f, 1f);
                }
            }
            else if (GetComponent<Rigidbody>().velocity.magnitude < 1f)
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationY;
            }
            else
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }

        // Memory.LockedCar pins the car after every other constraint choice, so it always wins.
        if (Memory.LockedCar)
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationY;
        }


        // Group 1–2 below speed 5 without purge: Boost refills by BoostRamp per second up to 30,
        // and any purge effects are scheduled for destruction after 3 s.
        if ((VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2") && !Purge && GetComponent<Rigidbody>().velocity.magnitude < 5f)
		{
			if (Boost < 30)
			{
				Boost += BoostRamp * 1f * Time.deltaTime;
			}
			if (Boost > 30)
			{
				Boost = 30f;
			}
			Destroy (NitrousPurgeL, 3f);
			Destroy (NitrousPurgeR, 3f);
		}
		else if ((VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2") && Purge && GetComponent<Rigidbody>().velocity.magnitude < 5f)
		{
			if (Boost > 5)
			{
				Boost -= BoostRamp * 5f * Time.deltaTime;
			}
			// With purge held, Boost drains at 5 × BoostRamp per second while above 5. One effect
			// per side is kept alive, because Unity treats a destroyed object as false and a new
			// one is spawned.
			if (!NitrousPurgeL)
			{
				NitrousPurgeL = Instantiate(Resources.Load("NitrousPurge"), NitrousLeftLocation.transform.position, NitrousLeftLocation.transform.rotation) as GameObject;
				NitrousPurgeL.name = "NitrousPurgeL";
				NitrousPurgeL.transform.parent = transform;
			}
			if (!NitrousPurgeR)
			{
				NitrousPurgeR = Instantiate(Resources.Load("NitrousPurge"), NitrousRightLocation.transform.position, NitrousRightLocation.transform.rotation) as GameObject;
				NitrousPurgeR.name = "NitrousPurgeR";
				NitrousPurgeR.transform.parent = transform;
			}
		}
		else
		{
			Destroy (NitrousPurgeL, 3f);
			Destroy (NitrousPurgeR, 3f);
		}

		// Group 3–6: throttle raises Boost at 6 × BoostRamp per second, capped at 30.
		if (Throttle && (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6"))
		{
			if (Boost < 30)
			{
				Boost += BoostRamp * 6f * Time.deltaTime;
			}
			if (Boost > 30)
			{
				Boost = 30f;
			}
		}
		else if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
		{
			if (Boost > 0)
			{
				// Off throttle it falls 30 per second and stops once at or below 0. The last step
				// can leave it slightly negative.
				Boost -= 30f * Time.deltaTime;
			}
		}

		// Engine and tire RPM follow the first branch whose condition matches, so the order sets
		// priority. The branches run: coasting near rest, coasting fast, neutral revs, throttle
		// and brake from neutral or reverse, staging holds, line lock, power-brake burnout,
		// line-lock release, spooling, wheelspin, then normal driving, where tire RPM is taken
		// from wheel speed.
		if (!Throttle && GetComponent<Rigidbody>().velocity.magnitude < 2f)
		{
			// Falls 5000 per second to 1200, then settles at idle. The int Random.Range excludes
			// its upper bound, so idle is 850..1149.
			if (EngineRPM > 1200)
			{
				EngineRPM -= 5000f * Time.deltaTime;
			}
			else
			{
				EngineRPM = 1000 + UnityEngine.Random.Range (-150, 150);
			}
			if (EngineRPMTire > 1500)
			{
				EngineRPMTire = (int)EngineRPM;
			}
			else
			{
				EngineRPMTire = 0;
				LostTraction = false;
			}
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if (!Throttle && GetComponent<Rigidbody>().velocity.magnitude > 50f)
		{
			// Coasting fast, RPM drops 1500 per second but never above EngineRPMTire, the last
			// wheel-speed figure.
			if (EngineRPM > 1200)
			{
				EngineRPM = (int)Mathf.Min((EngineRPM - 1500f * Time.deltaTime), EngineRPMTire);
			}
			else
			{
				EngineRPM = 1000 + UnityEngine.Random.Range (-150, 150);
			}
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if (Throttle && !Brake && Gear == 0 && EngineRPM < LimitRPM)
		{
			// Free revving in neutral climbs 10000 per second to LimitRPM. The next branch then
			// bounces it within the limiter's ±150 jitter.
			EngineRPM += 10000f*Time.deltaTime;
			LostTraction = false;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if (Throttle && !Brake && Gear == 0)
		{
			EngineRPM = LimitRPM + UnityEngine.Random.Range (-150, 150);
			LostTraction = false;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if (Throttle && Brake && Gear <= 0)
		{
			// Throttle with brake in neutral or reverse selects first gear and starts a burnout:
			// revs climb and wheelspin is flagged.
			Gear = 1;
			EngineRPM += 10000f*Time.deltaTime;
			LostTraction = true;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if ((Throttle && GetComponent<Rigidbody>().velocity.magnitude < 4f) && transform.position.x < 0f && (PreStageLeft.PreStageL || StageLeft.StageL))
		{
			// Staging on the left side at low speed: revs fall 3000 per second while above either
			// StallRPM or LaunchRPM, and rise 5000 per second while below both. With 3000 and 2600
			// they settle around 2600.
			if (EngineRPM > StallRPM || EngineRPM > LaunchRPM)
			{
				EngineRPM -= 3000f*Time.deltaTime;
			}
			else if (EngineRPM < StallRPM && EngineRPM < LaunchRPM)
			{
				EngineRPM += (int)Mathf.Abs (5000f * Time.deltaTime);
			}
			else if (StallRPM < LaunchRPM)
			{
				EngineRPM = (int)Mathf.Min((EngineRPM + 15000f * Time.deltaTime), StallRPM) + UnityEngine.Random.Range (-150, 150);
			}
			else
			{
				EngineRPM = (int)Mathf.Min((EngineRPM + 15000f * Time.deltaTime), LaunchRPM) + UnityEngine.Random.Range (-150, 150);
			}
			LostTraction = false;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if ((Throttle && GetComponent<Rigidbody>().velocity.magnitude < 4f) && transform.position.x > 0f && (PreStageRight.PreStageR || StageRight.StageR))
		{
			if (EngineRPM > StallRPM || EngineRPM > LaunchRPM)
			{
				EngineRPM -= 3000f*Time.deltaTime;
			}
			else if (EngineRPM < StallRPM && EngineRPM < LaunchRPM)
			{
				EngineRPM += (int)Mathf.Abs (5000f * Time.deltaTime);
			}
			else if (StallRPM < LaunchRPM)
			{
				EngineRPM = (int)Mathf.Min((EngineRPM + 15000f * Time.deltaTime), StallRPM) + UnityEngine.Random.Range (-150, 150);
			}
			else
			{
				EngineRPM = (int)Mathf.Min((EngineRPM + 15000f * Time.deltaTime), LaunchRPM) + UnityEngine.Random.Range (-150, 150);
			}
			LostTraction = false;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if (Throttle && LineLock && EngineRPM < StallRPM)
		{
			// Line lock below StallRPM: revs climb 10000 per second and tire RPM follows the
			// engine, so the shown speed reflects the spin. Tires heat 20 per second.
			LostTraction = true;
			OnLimiter = false;
			EngineRPM += 10000f*Time.deltaTime;
			EngineRPMTire = (int)EngineRPM;
			if (TireTemp < 200f)
			{
				TireTemp += 20f*Time.deltaTime;
			}
		}
		else if (Throttle && LineLock && EngineRPM < LimitRPM)
		{
			// Between StallRPM and LimitRPM revs rise by their own value, clamped to 1500..9000,
			// each second. At 4000 RPM that adds 4000 per second.
			EngineRPM += (int)Mathf.Clamp(EngineRPM, 1500, 9000)*Time.deltaTime;
			if (TireTemp < 200f)
			{
				TireTemp += 20f*Time.deltaTime;
			}
		}
		else if (Throttle && LineLock)
		{
			EngineRPM = LimitRPM + UnityEngine.Random.Range (-150, 150);
			if (TireTemp < 200f)
			{
				TireTemp += 20f*Time.deltaTime;
			}
		}
		else if (Throttle && Brake && EngineRPMTire < StallRPM)
		{
			// Power-brake burnout: the same rev climb as line lock, but tire RPM always tracks the
			// engine and tires heat 30 per second.
			EngineRPM += 10000f*Time.deltaTime;
			EngineRPMTire = (int)EngineRPM;
			LostTraction = true;
			OnLimiter = false;
			if (TireTemp < 200f)
			{
				TireTemp += 30f*Time.deltaTime;
			}
		}
		else if (Throttle && Brake && EngineRPMTire < LimitRPM)
		{
			EngineRPM += (int)Mathf.Clamp(EngineRPM, 1500, 9000)*Time.deltaTime;
			EngineRPMTire = (int)EngineRPM;
			LostTraction = true;
			OnLimiter = false;
			if (TireTemp < 200f)
			{
				TireTemp += 30f*Time.deltaTime;
			}
		}
		else if (Throttle && Brake)
		{
			EngineRPM = LimitRPM + UnityEngine.Random.Range (-150, 150);
			EngineRPMTire = (int)EngineRPM;
			LostTraction = true;
			OnLimiter = false;
			if (TireTemp < 200f)
			{
				TireTemp  += 30f * Time.deltaTime;
			}
		}
		else if (LineLock && EngineRPM > 1500)
		{
			// After line lock, with the throttle off, revs fall 3000 per second toward 1500.
			EngineRPM -= 3000f*Time.deltaTime;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else if (Throttle && Brake && Spooling)
		{
			if (LaunchRPM < StallRPM)
			{
				EngineRPM = (int)Mathf.Min((EngineRPM + 15000f * Time.deltaTime), LaunchRPM) + UnityEngine.Random.Range (-150, 150);
			}
			else
			{
				EngineRPM = (int)Mathf.Min((EngineRPM + 15000f * Time.deltaTime), StallRPM) + UnityEngine.Random.Range (-150, 150);
			}
		}
		else if (Throttle && LostTraction)
		{
			// Under wheelspin, tire RPM is |speed × 20 × GearRatio × 1.33 × RearGear| capped at
			// 11000. Speed 10 with 2.52 and 3.9 gives about 2614. Revs race 20000 per second to
			// the limiter, tires heat 60 per second, and OnLimiter cuts drive force.
			EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp(GetComponent<Rigidbody>().velocity.magnitude * 20f * GearRatio * 1.33f * RearGear, -10000f, 11000f));
			if (EngineRPM < LimitRPM)
			{
				EngineRPM += (int)Mathf.Abs(20000f*Time.deltaTime);
			}
			else if (EngineRPM > LimitRPM)
			{
				EngineRPM = LimitRPM + UnityEngine.Random.Range (-300, 0);
			}
			if (TireTemp < 200f)
			{
				TireTemp += 60f*Time.deltaTime;
			}
			OnLimiter = true;
		}
		else if (Throttle && EngineRPM < StallRPM)
		{
			// Below StallRPM the engine climbs 10000 per second regardless of wheel speed.
			EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp(GetComponent<Rigidbody>().velocity.magnitude * 20f * GearRatio * 1.33f * RearGear, -10000f, 11000f));
			EngineRPM += (int)Mathf.Abs(10000f*Time.deltaTime);
			OnLimiter = false;
		}
		else if (Throttle && EngineRPMTire < StallRPM)
		{
			// While wheel speed is still below stall, revs climb 5000 per second but are capped at
			// StallRPM with jitter.
			EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp(GetComponent<Rigidbody>().velocity.magnitude * 20f * GearRatio * 1.33f * RearGear, -10000f, 11000f));
			EngineRPM = (int)Mathf.Min((EngineRPM + 5000f * Time.deltaTime), StallRPM) + UnityEngine.Random.Range (-150, 150);
			OnLimiter = false;
		}
		else if (Throttle && EngineRPMTire < LimitRPM)
		{
			// Once wheel speed passes stall, revs climb 5000 per second but never above the
			// wheel-speed RPM. This ties the engine to road speed.
			EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp(GetComponent<Rigidbody>().velocity.magnitude * 20f * GearRatio * 1.33f * RearGear, -10000f, 11000f));
			EngineRPM = (int)Mathf.Min((EngineRPM + 5000f*Time.deltaTime), EngineRPMTire);
			OnLimiter = false;
		}
		else if (Throttle)
		{
			EngineRPMTire = (int)Mathf.Abs(Mathf.Clamp(GetComponent<Rigidbody>().velocity.magnitude * 20f * GearRatio * 1.33f * RearGear, -10000f, 11000f));
			EngineRPM = (int)Mathf.Min((EngineRPM + 5000f*Time.deltaTime), EngineRPMTire);
			OnLimiter = true;
		}
		else if (EngineRPM > 1200f)
		{
			// Off throttle at speed, revs fall 5000 per second down to 1200, and the tires cool 3
			// per second.
			EngineRPM -= 5000f * Time.deltaTime;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}
		else
		{
			EngineRPM = 1000 + UnityEngine.Random.Range (-150, 150);
			OnLimiter = false;
			if (TireTemp > 0f)
			{
				TireTemp  -= 3f * Time.deltaTime;
			}
		}

		// Failure only counts above rpmnew and speed 50, and only for tunes 1.12, 1.16 and 1.2.
		// Exact float equality holds because Tune is only assigned those same literals. The
		// counter is not reset when revs drop, so time adds up across the run.
		if (EngineRPM > rpmnew)
		{
			if (GetComponent<Rigidbody>().velocity.magnitude > 50f)
			{
				if (Tune == 1.12f)
				{
					if (!BlownEngine && BlownEngineCount < 2.5f)
					{
						BlownEngineCount += Time.deltaTime;
					}
					else
					{
						BlownEngine = true;	
					}
				}
				else if (Tune == 1.16f)
				{
					if (!BlownEngine && BlownEngineCount < 1.5f)
					{
						BlownEngineCount += Time.deltaTime;
					}
					else
					{
						BlownEngine = true;	
					}
				}
				else if (Tune == 1.2f)
				{
					if (!BlownEngine && BlownEngineCount < 1f)
					{
						BlownEngineCount += Time.deltaTime;
					}
					else
					{
						BlownEngine = true;	
					}
				}					
			}
		}

		// While the fireball exists, RPM is pinned to 0, which also stops the revs from feeding
		// sound and force.
		if (FireBall)
		{
			EngineRPM = 0;
		}

		// Spawns the fireball at the wheelie anchor once. HasBlownEngine keeps a later frame from
		// spawning another after this one is destroyed.
		if (BlownEngine && !FireBall && !HasBlownEngine)
		{
			FireBall = Instantiate(Resources.Load("FireBall"), WheelieLocation.transform.position, WheelieLocation.transform.rotation) as GameObject;
			FireBall.name = "FireBall";
			FireBall.transform.parent = transform;
			Explode_Sound.volume = 1f;
			Explode_Sound.Play ();
			HasBlownEngine = true;
		}
		// The fireball is removed once the car slows below 10; RPM is then released from 0.
		if (GetComponent<Rigidbody>().velocity.magnitude < 10f && FireBall)
		{
			Destroy (FireBall);
			Explode_Sound.volume = 0f;
		}

		// Parsed with the current culture; two plain digits parse the same in any culture.
		TirePressure = float.Parse(VehicleID.Substring(48, 2))/10f;
		// Off throttle a random 0–3 s delay is drawn. On throttle above speed 20 it counts down,
		// and once negative traction is lost once per object. Memory.TireShake is raised if the
		// tires are hotter than 140 − 3 × pressure, which is 132.5 at pressure 2.5.
		if (DynoHorsepower > HorsepowerCapacity / HorsepowerCapacityMod && LostTractionTimer < 0f && !LostTraction && GetComponent<Rigidbody>().velocity.magnitude > 20f && DynoHorsepower > 1000 && !LostTractionOnce)
		{
			LostTraction = true;
			LostTractionOnce = true;

			if (TireTemp > 140f - TirePressure * 3f)
			{
				Memory.TireShake = true;
			}
		}
		else if (DynoHorsepower > HorsepowerCapacity / HorsepowerCapacityMod && LostTractionTimer >= 0f && Throttle && GetComponent<Rigidbody>().velocity.magnitude > 20f)
		{
			LostTractionTimer -= Time.deltaTime;
		}
		else if (DynoHorsepower > HorsepowerCapacity / HorsepowerCapacityMod && Throttle == false)
		{
			LostTractionTimer = UnityEngine.Random.Range (0f, 3f);
			LostTraction = false;
			Memory.TireShake = false;
		}

		// The grip window is 20 + 3p to 140 − 3p, so pressure 2.5 gives 27.5..132.5. Outside it
		// the capacity used above is halved.
		if (TireTemp < (20 + TirePressure * 3f) || TireTemp > (140 - TirePressure * 3f))
		{
			HorsepowerCapacityMod = 2.0f;
		}
		else
		{
			HorsepowerCapacityMod = 1.0f;
		}

		// Upshifts stop at GearCount and downshifts at −1, and neither works during line lock.
		// Restarting a playing Engine_Sound makes the change audible.
		if (ShiftUp && Gear < GearCount && !LineLock)
		{
			Gear ++;
			if (Engine_Sound.isPlaying)
			{
				Engine_Sound.Play ();
			}
			ShiftUp = false;

			// Shifting with the light on and off the limiter adds 50 to
			// TimingSystem.RoundMoneyShifting.
			if (ShiftLightOn && !OnLimiter)
			{
				TimingSystem.RoundMoneyShifting += 50;
			}
		}
		if (ShiftDown && Gear > -1 && !LineLock)
		{
			Gear --;
			if (Engine_Sound.isPlaying)
			{
				Engine_Sound.Play ();
			}
			ShiftDown = false;
		}
		// Line lock overrides any gear: second for a two-speed, third otherwise.
		if (LineLock && GearCount == 2)
		{
			Gear = 2;
		}
		else if (LineLock)
		{
			Gear = 3;
		}


		// Clearing both here means a refused shift request is dropped, not retried next frame.
		ShiftUp = false;
		ShiftDown = false;

		// Reverse or line lock gives 1. Coasting off throttle with forward z speed above 2 gives
		// −1, as does a forward gear under speed 3. Otherwise speed 3 or more gives 1, and neutral
		// near rest keeps the last value.
		if (Gear == -1 || LineLock)
		{
			ShiftDirection = 1;
		}
		else if (Gear > -1 && !Throttle && GetComponent<Rigidbody>().velocity.z > 2f)
		{
			ShiftDirection = -1;
		}
		else if (Gear >= 1 && GetComponent<Rigidbody>().velocity.magnitude < 3f)
		{
			ShiftDirection = -1;
		}
		else if (GetComponent<Rigidbody>().velocity.magnitude >= 3f)
		{
			ShiftDirection = 1;
		}

		// Drag is reset each frame so chute drag only lasts while the chute branch keeps matching.
		GetComponent<Rigidbody>().drag = 0.05f;

		// The chute flag clears once nearly stopped. Above speed 25 past half of RaceDistance,
		// drag rises to 0.1 for chute digit 4 and 0.15 otherwise. Because that branch is tested
		// first, the forced braking past z 825 (or 770 in _City) only happens at speed 25 or
		// below.
		if (ShowChute && DeployChute && GetComponent<Rigidbody>().velocity.magnitude < 1f)
		{
			ChuteAnimation.Deploy = false;
			DeployChute = false;
		}
		else if (ShowChute && DeployChute && GetComponent<Rigidbody>().velocity.magnitude > 25f && transform.position.z > .5f * TimingSystem.RaceDistance)
		{
			ChuteAnimation.Deploy = true;
			if (VehicleID.Substring(44, 1) == "4")
			{
				GetComponent<Rigidbody>().drag = 0.1f;
			}
			else 
			{
				GetComponent<Rigidbody>().drag = 0.15f;
			}
			
		}
		else if (ShowChute && DeployChute && transform.position.z > 825 && Application.loadedLevelName == "_Track")
		{
			Brake = true;
			Throttle = false;	
		}
		else if (ShowChute && DeployChute && transform.position.z > 825 && Application.loadedLevelName == "_Rockingham")
		{
			Brake = true;
			Throttle = false;	
		}
		else if (ShowChute && DeployChute && transform.position.z > 770 && Application.loadedLevelName == "_City")
		{
			Brake = true;
			Throttle = false;	
		}

		// World-space centres of the wheel colliders, used as ray origins for placing the wheel
		// meshes.
		ColliderCenterPointFrontL = colliderFrontL.transform.TransformPoint( colliderFrontL.center ); 
		ColliderCenterPointFrontR = colliderFrontR.transform.TransformPoint( colliderFrontR.center );
		ColliderCenterPointRearL = colliderRearL.transform.TransformPoint( colliderRearL.center ); 
		ColliderCenterPointRearR = colliderRearR.transform.TransformPoint( colliderRearR.center );

		float FL = 1f;
		float FR = 1f;
		float RL = 1f;
		float RR = 1f;

		// Each wheel mesh sits one radius above the ground hit, or hangs at full suspension travel
		// when the ray misses.
		if( Physics.Raycast(ColliderCenterPointFrontL, -colliderFrontL.transform.up, out hit, (colliderFrontL.suspensionDistance + colliderFrontL.radius)))
		{			
			wheelfrontL.transform.position = hit.point + (colliderFrontL.transform.up * colliderFrontL.radius);
			// Extension fraction: distance to ground minus radius, divided by suspension travel. A
			// hit 0.45 below with radius 0.35 and travel 0.2 gives 0.5. A miss leaves the default
			// 1, fully extended.
			FL = (-colliderFrontL.transform.InverseTransformPoint(hit.point).y - colliderFrontL.radius) / colliderFrontL.suspensionDistance;
		}
		else
		{
			wheelfrontL.transform.position = ColliderCenterPointFrontL - (colliderFrontL.transform.up * colliderFrontL.suspensionDistance);
		}
		if( Physics.Raycast(ColliderCenterPointFrontR, -colliderFrontR.transform.up, out hit, (colliderFrontR.suspensionDistance + colliderFrontR.radius)))
		{			
			wheelfrontR.transform.position = hit.point + (colliderFrontR.transform.up * colliderFrontR.radius);
			FR = (-colliderFrontR.transform.InverseTransformPoint(hit.point).y - colliderFrontR.radius) / colliderFrontR.suspensionDistance;
		}
		else
		{
			wheelfrontR.transform.position = ColliderCenterPointFrontR - (colliderFrontR.transform.up * colliderFrontR.suspensionDistance);
		}

		// Grows by 1.3 × forward speed each frame, scaled by timeScale so it stops when time is
		// paused. The left wheel turns the opposite way because its mesh is mirrored.
		rotation += 1.3f * Vector3.Dot (GetComponent<Rigidbody>().velocity, transform.forward) * Time.timeScale;
		wheelfrontL.transform.localRotation = Quaternion.Euler (-rotation, 30 * steering + 180f, 0);
		wheelfrontR.transform.localRotation = Quaternion.Euler (rotation, 30 * steering + 180f, 0);

		// The difference in front extension times 5000, scaled by 1..4 as speed goes 0..100,
		// pushes the more extended side down and the other up. FL 0.6 and FR 0.4 at speed 50 give
		// 0.2 × 5000 × 2.5 = 2500.
		float antiRollFront = (FL - FR) * 5000 * Mathf.Lerp (1f, 4f, GetComponent<Rigidbody>().velocity.magnitude / 100f);
		GetComponent<Rigidbody>().AddForceAtPosition(colliderFrontL.transform.up * -antiRollFront, colliderFrontL.transform.position); 
		GetComponent<Rigidbody>().AddForceAtPosition(colliderFrontR.transform.up * antiRollFront, colliderFrontR.transform.position); 

		// At rest, during the last 0.05 s of each 0.5 s cycle, a downward 1500 push one unit to
		// the car's left rocks the body.
		if (GetComponent<Rigidbody>().velocity.magnitude < 1f)
		{
			EngineRockTimer += Time.deltaTime;
			if (EngineRockTimer > 0.5f)
			{
				EngineRockTimer = 0f;
			}
			else if (EngineRockTimer > 0.45f)
			{
				GetComponent<Rigidbody>().AddForceAtPosition(-1500 * transform.up, transform.position - transform.right);
			}
		}


		// Steer angles are held while the front is off the ground, so the car cannot be steered in
		// the air.
		if (!WheelsUp)
		{
			colliderFrontL.steerAngle = 30 * steering;
			colliderFrontR.steerAngle = 30 * steering;
		}

		// Both rear rays write CutPower, and the right-rear result is written last, so it decides
		// the value for the frame.
		if( Physics.Raycast(ColliderCenterPointRearL, -colliderRearL.transform.up, out hit, (colliderRearL.suspensionDistance + colliderRearL.radius)))
		{
			wheelrearL.transform.position = hit.point + (colliderRearL.transform.up * colliderRearL.radius);
			CutPower = false;
			CutPowerCounter = 0f;
			RL = (-colliderRearL.transform.InverseTransformPoint(hit.point).y - colliderRearL.radius) / colliderRearL.suspensionDistance;

			// Tire smoke only while spinning with tires under 140; otherwise the skid trail ends.
			if (LostTraction && TireTemp < 140f)
			{
				m_WheelEffects[0].EmitTyreSmoke();
			}
			else
			{
				m_WheelEffects[0].EndSkidTrail();
			}
		}
		else
		{
			wheelrearL.transform.position = ColliderCenterPointRearL - (colliderRearL.transform.up * colliderRearL.suspensionDistance);
			CutPower = true;
			CutPowerCounter += Time.deltaTime;
		}

		if (Physics.Raycast(ColliderCenterPointRearR, -colliderRearR.transform.up, out hit, (colliderRearR.suspensionDistance + colliderRearR.radius)))
		{
			wheelrearR.transform.position = hit.point + (colliderRearR.transform.up * colliderRearR.radius);
			CutPower = false;
			CutPowerCounter = 0f;
			RR = (-colliderRearR.transform.InverseTransformPoint(hit.point).y - colliderRearR.radius) / colliderRearR.suspensionDistance;

			if (LostTraction && TireTemp < 140f)
			{
				m_WheelEffects[1].EmitTyreSmoke();
			}
			else
			{
				m_WheelEffects[1].EndSkidTrail();
			}
		}
		else
		{
			wheelrearR.transform.position = ColliderCenterPointRearR - (colliderRearR.transform.up * colliderRearR.suspensionDistance);
			CutPower = true;
			CutPowerCounter += Time.deltaTime;
		}

		// The rear anti-roll uses the same 5000 gain as the front but is not scaled by speed.
		float antiRollRear = (RL - RR) * 5000;
		GetComponent<Rigidbody>().AddForceAtPosition(colliderRearL.transform.up * -antiRollRear, colliderRearL.transform.position); 
		GetComponent<Rigidbody>().AddForceAtPosition(colliderRearR.transform.up * antiRollRear, colliderRearR.transform.position); 


		// The rear meshes spin 40 degrees a frame for a burnout off the beams, and RPM/100 degrees
		// a frame under line lock or wheelspin above 2000 RPM. Lifting throttle above speed 10
		// ends wheelspin; otherwise they roll with forward speed.
		if (Throttle && Brake && transform.position.x < 0f && !StageLeft.StageL && !PreStageLeft.PreStageL)
		{
			wheelrearL.transform.Rotate (40f*Time.timeScale, 0f ,0f);
			wheelrearR.transform.Rotate (-40f*Time.timeScale, 0f ,0f);
		}
		else if (Throttle && Brake && transform.position.x > 0f && !StageRight.StageR && !PreStageRight.PreStageR)
		{
			wheelrearL.transform.Rotate (40f*Time.timeScale, 0f ,0f);
			wheelrearR.transform.Rotate (-40f*Time.timeScale, 0f ,0f);
		}
		else if (Throttle && LineLock)
		{
			wheelrearL.transform.Rotate (EngineRPM/100f*Time.timeScale, 0f ,0f);
			wheelrearR.transform.Rotate (-EngineRPM/100f*Time.timeScale, 0f ,0f);
		}
		else if (!Throttle && LostTraction && GetComponent<Rigidbody>().velocity.magnitude > 10f)
		{
			LostTraction = false;
		}
		else if (LostTraction && EngineRPM > 2000)
		{
			wheelrearL.transform.Rotate (EngineRPM/100f*Time.timeScale, 0f ,0f);
			wheelrearR.transform.Rotate (-EngineRPM/100f*Time.timeScale, 0f ,0f);
		}
		else
		{
			if (!Brake && !LineLock)
			{
				LostTraction = false;
			}
			wheelrearL.transform.Rotate (-1.2f * Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward)*Time.timeScale, 0f ,0f);
			wheelrearR.transform.Rotate (1.2f * Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward)*Time.timeScale, 0f ,0f);
		}

		// The tire meshes copy the wheel transforms so tire and rim stay together.
		tirerearL.transform.position = wheelrearL.transform.position;
		tirerearL.transform.rotation = wheelrearL.transform.rotation;
		tirerearR.transform.position = wheelrearR.transform.position;
		tirerearR.transform.rotation = wheelrearR.transform.rotation;

		// Digit 39 extends the front rays: 1/5 by 0, 2/6 by 0.03, 3/7 by 0.06 and 4/8 by 0.1. A
		// longer reach makes WheelsUp harder to trigger. License class 4 and the two radial modes
		// never lift.
		float OffSet = 0f;
		if (Memory.GameSubScreen == "License" && Memory.LicenseClass == 4)
		{
			WheelsUp = false;
		}
		else if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp")
		{
			if (VehicleID.Substring(39, 1) == "1" || VehicleID.Substring(39, 1) == "5")
			{
				OffSet = 0f;
			}
			else if (VehicleID.Substring(39, 1) == "2" || VehicleID.Substring(39, 1) == "6")
			{
				OffSet = 0.03f;
			}
			else if (VehicleID.Substring(39, 1) == "3" || VehicleID.Substring(39, 1) == "7")
			{
				OffSet = 0.06f;
			}
			else if (VehicleID.Substring(39, 1) == "4" || VehicleID.Substring(39, 1) == "8")
			{
				OffSet = 0.1f;
			}

			// Digit 0 never lifts. For other digits WheelsUp is true only when both extended front
			// rays miss.
			if (VehicleID.Substring(39, 1) == "0")
			{
				WheelsUp = false;							
			}
			else if (Physics.Raycast( ColliderCenterPointFrontL, -colliderFrontL.transform.up, out hit, (colliderFrontL.suspensionDistance + colliderFrontL.radius + OffSet)))
			{
				WheelsUp = false;
			}
			else if (Physics.Raycast(ColliderCenterPointFrontR, -colliderFrontR.transform.up, out hit, (colliderFrontR.suspensionDistance + colliderFrontR.radius + OffSet)))
			{
				WheelsUp = false;
			}
			else
			{
				WheelsUp = true;
			}

		}
		else
		{
			WheelsUp = false;
		}

		// The line-lock prompt shows behind z −15 when digit 98 is not 0.
		if (transform.position.z < -15 && VehicleID.Substring(98, 1) != "0")
		{
			ShowLineLock = true;
		}
		else
		{
			ShowLineLock = false;
		}

		// The trans-brake prompt needs either lane staged, digit 98 above 1 and the car nearly
		// stopped.
		if (((StageLeft.StageL && VehicleID.Substring(98, 1) != "0" && VehicleID.Substring(98, 1) != "1") || (StageRight.StageR && VehicleID.Substring(98, 1) != "0" && VehicleID.Substring(98, 1) != "1")) && GetComponent<Rigidbody>().velocity.magnitude < 2f)
		{
			ShowTransBrake = true;
		}
		else
		{
			ShowTransBrake = false;
		}

		if (transform.position.z < -20)
		{
			ShowTirePressure = false;
		}
		else
		{
			ShowTirePressure = false;
		}


		// The side comes from the sign of x. The 60-foot and eighth flags need the side's light
		// index above 2 and z past 26 and 213. These flags are only set here, never cleared.
		if (transform.position.x < 0 && TimingSystem.lightIndexL > 2 && transform.position.z > 26f)
		{
			TimingSystem.SixtyFootL = true;
		}
		if (transform.position.x < 0 && TimingSystem.lightIndexL > 2 && transform.position.z > 213f)
		{
			TimingSystem.EightFinishL = true;
		}
		// The finish flag needs only z past RaceDistance, with no light check.
		if (transform.position.x < 0 && transform.position.z > TimingSystem.RaceDistance)
		{
			TimingSystem.QtrFinishL = true;
		}

		if (transform.position.x > 0 && TimingSystem.lightIndexR > 2 && transform.position.z > 26f)
		{
			TimingSystem.SixtyFootR = true;
		}
		if (transform.position.x > 0 && TimingSystem.lightIndexR > 2 && transform.position.z > 213f)
		{
			TimingSystem.EightFinishR = true;
		}
		if (transform.position.x > 0 && transform.position.z > TimingSystem.RaceDistance)
		{
			TimingSystem.QtrFinishR = true;
		}

		// Only the local player's car: drifting toward the centre line (x above −1 in the left
		// lane, below 1 in the right) before the finish, once the light index passes 2, sets the
		// lane's DQ flag.
		if (Memory.Lane == "Left" && transform.position.z < TimingSystem.RaceDistance && TimingSystem.lightIndexL > 2 && transform.position.x > -1 && photonView.isMine)
		{
			Memory.DQL = true;
		}
		if (Memory.Lane == "Right" && transform.position.z < TimingSystem.RaceDistance && TimingSystem.lightIndexR > 2 && transform.position.x < 1 && photonView.isMine)
		{
			Memory.DQR = true;
		}

		// The side's speed is published with the same 2.28 scale as VehicleSpeed for display
		// elsewhere.
		if (transform.position.x < 0)
		{
			Memory.VehicleSpeedLeft = GetComponent<Rigidbody>().velocity.magnitude * 2.28f;
		}
		else if (transform.position.x > 0)
		{
			Memory.VehicleSpeedRight = GetComponent<Rigidbody>().velocity.magnitude * 2.28f;
		}

		// While spinning, unless camera view 3 is active, a new pair of smoke objects is
		// instantiated and parented to the car every frame.
		if (LostTraction && Memory.CameraView != 3)
		{
			BurnoutSmokeL = Instantiate(Resources.Load("TireSmoke"), colliderRearL.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
			BurnoutSmokeL.name = "BurnoutSmokeL";
			BurnoutSmokeL.transform.parent = transform;
			BurnoutSmokeR = Instantiate(Resources.Load("TireSmoke"), colliderRearR.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
			BurnoutSmokeR.name = "BurnoutSmokeR";
			BurnoutSmokeR.transform.parent = transform;
		}

		// Engines under 1000 hp play only the idle source, which fades in at 10 per second and
		// stops while the fireball exists.
		if (hpnew < 1000)
		{
			if (!Idle_Sound.isPlaying)
			{
				Idle_Sound.Play ();
			}
			// Pitch rises 0.5 per 3000 RPM above 2000, with a floor of 1, so 5000 RPM gives 1.5.
			float pitch = Mathf.Clamp (1f + ((EngineRPM - 2000f) / 3000f * .5f), 1f, 10f);
			Idle_Sound.pitch = pitch;
			Idle_Sound.volume = Mathf.MoveTowards(Idle_Sound.volume, 1f, Time.deltaTime * 10);
			if (FireBall)
			{
				Idle_Sound.Stop ();
			}
		}
		else
		{
			// Above 1000 hp, throttle fades the idle out through AudioFade while the engine layers
			// take over.
			if (Throttle)
			{
				AudioFade -= Time.deltaTime;
				Idle_Sound.volume = AudioFade;

				// Burnout audio: groups other than 3–4 fade the boost source in with Lerp. Groups
				// outside 3–6 switch Engine_Sound to Burnout_Sound, while 3–6 keep Engine_Sound
				// playing.
				if (Throttle && Brake)
				{
					if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4")
					{
						if (!EngineBoost_Sound.isPlaying)
						{
							BoostVolume = 0f;
							EngineBoost_Sound.Play ();
						}
						BoostVolume = Mathf.Lerp(BoostVolume, 1f, Time.deltaTime);
						EngineBoost_Sound.volume = BoostVolume;
					}
					else
					{
						// For 3–4 the pitch is 0.5 + 0.5 per 3000 RPM above 2000, with a floor of
						// 1; 6000 RPM gives about 1.17.
						Engine_Sound.pitch = Mathf.Clamp (.5f + ((EngineRPM - 2000f) / 3000f * .5f), 1f, 10f);
					}

					if (!Burnout_Sound.isPlaying && VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4" && VehicleID.Substring(95, 1) != "5" && VehicleID.Substring(95, 1) != "6")
					{
						Engine_Sound.Stop();
						Burnout_Sound.Play ();
					}
					else if (!Engine_Sound.isPlaying)
					{
						if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
						{
							Engine_Sound.Play ();
						}
					}
					Engine_Sound.volume = Mathf.MoveTowards(Engine_Sound.volume, 1f, Time.deltaTime * 10);
				}
				else if (Throttle && LostTraction)
				{
					if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4")
					{
						if (!EngineBoost_Sound.isPlaying)
						{
							BoostVolume = 0f;
							EngineBoost_Sound.Play ();
						}
						BoostVolume = Mathf.Lerp(BoostVolume, 1f, Time.deltaTime);
						EngineBoost_Sound.volume = BoostVolume;
					}
					else
					{
						Engine_Sound.pitch = 1.5f;
					}

					if (!Burnout_Sound.isPlaying && VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4" && VehicleID.Substring(95, 1) != "5" && VehicleID.Substring(95, 1) != "6")
					{
						Burnout_Sound.Play ();
					}
					else if (!Engine_Sound.isPlaying)
					{
						if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4" || VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
						{
							Engine_Sound.Play ();
						}
					}
					Engine_Sound.volume = 1f;
				}
				else if (!Brake && !LostTraction)
				{
					// Normal driving stops the burnout layer and keeps the engine and boost layers
					// playing.
					Burnout_Sound.Stop();
					if (!Engine_Sound.isPlaying)
					{
						Engine_Sound.Play();
					}
					if (!EngineBoost_Sound.isPlaying)
					{
						EngineBoost_Sound.Play ();
					}

					// Groups other than 3–4 pitch at 0.6 + RPM/8000 (1.6 at 8000), and boost
					// volume eases toward Boost/30. For 3–4 the pitch is RPM/6000 clamped to
					// 0.7..3, and boost volume is speed/1000.
					if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4")
					{
						Engine_Sound.pitch = (0.6f + (EngineRPM / 8000f));
						BoostVolume = Mathf.Lerp(BoostVolume, Boost / 30f, Time.deltaTime / 3);
					}
					else
					{
						Engine_Sound.pitch = (Mathf.Clamp(EngineRPM / 6000f, 0.7f, 3f));
						BoostVolume = GetComponent<Rigidbody>().velocity.magnitude / 1000f;
					}
					EngineBoost_Sound.volume = BoostVolume;

					// Groups outside 3–6 play the engine at full volume, 5–6 scale it by RPM/8000,
					// and 3–4 stop the idle and scale by RPM/5000.
					if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4" && VehicleID.Substring(95, 1) != "5" && VehicleID.Substring(95, 1) != "6")
					{
						Engine_Sound.volume = 1f;
					}
					else if (VehicleID.Substring(95, 1) != "3" && VehicleID.Substring(95, 1) != "4")
					{
						Engine_Sound.volume = EngineRPM / 8000f;
					}
					else
					{
						Idle_Sound.Stop();
						Engine_Sound.volume = EngineRPM / 5000f;
					}
				}
				Decelerate_Sound.Stop();
			}
			else
			{
				// Off throttle the boost layer fades by 2 × frame time per frame and stops below
				// 0.1, and the idle returns at full volume.
				Engine_Sound.pitch = 1f;

				BoostVolume = Mathf.Lerp(BoostVolume, 0, 2f * Time.deltaTime);
				EngineBoost_Sound.volume = BoostVolume;
				if (BoostVolume < .1f)
				{
					EngineBoost_Sound.Stop();
				}

				if (!Decelerate_Sound.isPlaying)
				{
					Decelerate_Sound.Play ();
				}

				if (GetComponent<Rigidbody>().velocity.z < 0)
				{
					Decelerate_Sound.Stop();
				}
				// The deceleration sound is silent up to speed 25 and grows to 0.75 at speed 62.5;
				// at 50 it is 0.5.
				Decelerate_Sound.volume = Mathf.Clamp((GetComponent<Rigidbody>().velocity.magnitude - 25f) / 50f, 0f, .75f);
				Engine_Sound.Stop();
				Engine_Sound.volume = 0f;
				Burnout_Sound.Stop();

				if (!Idle_Sound.isPlaying)
				{
					Idle_Sound.Play ();
				}
				AudioFade = 1f;
				Idle_Sound.volume = AudioFade;
			}

			// The idle is stopped every frame while the fireball exists, whatever the branches
			// above started.
			if (FireBall)
			{
				Idle_Sound.Stop ();
			}
		}
	}


	/// <summary>
	/// Runs at the physics rate: exhaust flames, loading-popup check, plate text, pending rebuild,
	/// then recording or replay, then drive, brake and lift forces and wheel friction. Two early
	/// returns skip the force code: an empty replay slot and a car creeping out before its lane's
	/// light index leaves 0.
	/// </summary>
	void FixedUpdate()
	{
		ExhaustFlames();

		// The "Loading" popup is cleared once the car has settled: nearly stopped and below y 0.
		if (MainMenu.PopUpText == "Loading")
		{
			if (GetComponent<Rigidbody>().velocity.magnitude < 0.05f)
			{
				if (transform.position.y < 0)
				{
					MainMenu.PopUpText = string.Empty;
				}
			}
		}

		// On the PaintGraphics screen the plate text follows Memory.PlateID every step, so edits
		// show immediately.
		if (Memory.GameScreen == "PaintGraphics" && Memory.CarIndex != 0)
		{
			LicensePlate.GetComponentInChildren<TextMesh>().text = Memory.PlateID;
		}

		// Rebuilding inside FixedUpdate swaps every part and all tuning values at once for the
		// following physics steps.
		if (RebuildCar)
		{
			BuildCar ();
			RebuildCar = false;
		}

		// Each step writes one 15-field comma line into Memory.RecordDriver, up to index 1998.
		// Floats use the invariant culture so the decimal point never clashes with the comma
		// separator.
		if (Memory.Record && Memory.iReplay < 1999 && !Memory.LockedCar)
		{
			if (Memory.Lane == "Left")
			{
				Memory.RecordDriver[Memory.iReplay] = (Throttle?1:0) + "," + (Brake?1:0) + "," + steerInput.ToString(CultureInfo.InvariantCulture) + "," + (Purge?1:0) + "," + (Reverse?1:0) + "," + (DeployChute?1:0) + "," + Gear + "," + transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture) + "," + transform.position.z.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.x.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.y.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + "," + GetComponent<Rigidbody>().velocity.z.ToString(CultureInfo.InvariantCulture) + "," + TimingSystem.lightIndexL;
			}
			else
			{
				Memory.RecordDriver[Memory.iReplay] = (Throttle?1:0) + "," + (Brake?1:0) + "," + steerInput.ToString(CultureInfo.InvariantCulture) + "," + (Purge?1:0) + "," + (Reverse?1:0) + "," + (DeployChute?1:0) + "," + Gear + "," + transform.position.x.ToString(CultureInfo.InvariantCulture) + "," + transform.position.y.ToString(CultureInfo.InvariantCulture) + "," + transform.position.z.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.x.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.y.ToString(CultureInfo.InvariantCulture) + "," + transform.eulerAngles.z.ToString(CultureInfo.InvariantCulture) + "," + GetComponent<Rigidbody>().velocity.z.ToString(CultureInfo.InvariantCulture) + "," + TimingSystem.lightIndexR;
			}
			Memory.iReplay ++;
		}
		else if (Memory.Replay && Memory.iReplay < 2000)
		{
			// A missing entry ends this step here, so no forces are applied for it.
			if (Memory.RecordDriver[Memory.iReplay] != null)
			{
				ReadLine = Memory.RecordDriver[Memory.iReplay].Split (","[0]);
			}
			else
			{
				return;
			}
			if (ReadLine[0] == "1")
			{
				Throttle = true;
			}
			else
			{
				Throttle = false;
			}
			if (ReadLine[1] == "1")
			{
				Brake = true;
			}
			else
			{
				Brake = false;
			}
			// Parsed with the invariant culture to match how it was written.
			steerInput = float.Parse (ReadLine[2], CultureInfo.InvariantCulture);
			if (ReadLine[3] == "1")
			{
				Purge = true;
			}
			else
			{
				Purge = false;
			}
			if (ReadLine[4] == "1")
			{
				Reverse = true;
			}
			else
			{
				Reverse = false;
			}
			// Replay can only set the chute flag, never clear it.
			if (ReadLine[5] == "1")
			{
				DeployChute = true;
			}
			Gear = int.Parse (ReadLine[6]);

			// During the first seven replay steps in _City the height is pinned to a fixed value
			// instead of the recorded y.
			if (Memory.iReplay <= 6 && Application.loadedLevelName == "_City")
			{
				transform.position = new Vector3 (float.Parse (ReadLine[7], CultureInfo.InvariantCulture), 0.005043035f, float.Parse (ReadLine[9], CultureInfo.InvariantCulture));
			}
			else
			{
				transform.position = new Vector3(float.Parse (ReadLine[7], CultureInfo.InvariantCulture), float.Parse (ReadLine[8], CultureInfo.InvariantCulture), float.Parse (ReadLine[9], CultureInfo.InvariantCulture));
			}

			transform.rotation = Quaternion.Euler(new Vector3(float.Parse (ReadLine[10], CultureInfo.InvariantCulture), float.Parse (ReadLine[11], CultureInfo.InvariantCulture), float.Parse (ReadLine[12], CultureInfo.InvariantCulture)));
			// Position, rotation and forward velocity come from the recording; sideways and
			// vertical velocity stay under physics control.
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, GetComponent<Rigidbody>().velocity.y, float.Parse (ReadLine[13], CultureInfo.InvariantCulture));
			if (Memory.Lane == "Left")
			{
				TimingSystem.lightIndexL = int.Parse (ReadLine[14]);		
			}
			else
			{
				TimingSystem.lightIndexR = int.Parse (ReadLine[14]);	
			}
			Memory.iReplay ++;
		}

		// A car creeping forward in gear before its lane's light index leaves 0 has its x velocity
		// zeroed and its z velocity divided by 1.05, and it gets no drive. The right-lane test
		// also requires Reverse to be off.
		if (Memory.Lane == "Left" && Throttle && !Brake && Gear > 0 && transform.position.z > 0 && TimingSystem.lightIndexL == 0)
		{
			GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z / 1.05f);
			return;
		}
		else if (Memory.Lane == "Right" && Throttle && !Brake && Gear > 0 && transform.position.z > 0 && TimingSystem.lightIndexR == 0 && !Reverse)
		{
			GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z / 1.05f);
			return;
		}

		forcePoint = transform.position;

		// Tire pressure adds 2, 4 or 6 hp per tenth by power band. hpnew 1500 at pressure 2.5
		// gives 1500 + 25 × 4 = 1600.
		if (hpnew < 1000)
		{
			DynoHorsepower = hpnew + Convert.ToInt32(TirePressure*10) * 2;
		}
		else if (hpnew < 2000)
		{
			DynoHorsepower = hpnew + Convert.ToInt32(TirePressure*10) * 4;
		}
		else
		{
			DynoHorsepower = hpnew + Convert.ToInt32(TirePressure*10) * 6;
		}

		// In third gear, tire digit 0 resets the figure to hpnew + 100. Any third-gear figure is
		// then raised to at least 900.
		if (Gear == 3 && VehicleID.Substring(43, 1) == "0")
		{
        	DynoHorsepower = hpnew + 100;
		}
		if (Gear == 3 && DynoHorsepower < 900)
		{
			DynoHorsepower = 900;
		}
		// Below speed 10 the figure is at least 1000, so launches use a floor.
		if (GetComponent<Rigidbody>().velocity.magnitude < 10f && DynoHorsepower < 1000)
		{
			DynoHorsepower = 1000;
		}

		// Groups 1–2 peak at 15: Boost 15 gives 15, Boost 10 gives 10 − 5 = 5, Boost 20 gives 15 −
		// 5 = 10, and a full 30 gives 0. Other groups pass Boost through.
		EffectiveBoost = 1f;
		if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
		{
			EffectiveBoost = Mathf.Clamp(Boost, 1, 15) - Mathf.Abs(Boost - 15);
		}
		else
		{
			EffectiveBoost = Boost;
		}
		// Digit 96 picks a timer rate (2, 3 or 6 per second) and a floor (0.75, 1.5 or 2.25). The
		// digit value is not touched.
		if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
		{
			if (VehicleID.Substring(96, 1) == "2")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 3, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				// Until the timer reaches 3, boost is scaled by max(timer, floor)/3. For digit 2
				// the factor starts at 0.25 above speed 10 and is 0.5 after 0.5 s.
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, .75f, 3f) / 3f;
				}
			}
			else if (VehicleID.Substring(96, 1) == "3")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 6, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, .75f, 3f) / 3f;
				}
			}
			else if (VehicleID.Substring(96, 1) == "4")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 2, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, 1.5f, 3f) / 3f;
				}
			}
			else if (VehicleID.Substring(96, 1) == "5")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 3, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, 1.5f, 3f) / 3f;
				}
			}
			else if (VehicleID.Substring(96, 1) == "6")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 6, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, 1.5f, 3f) / 3f;
				}
			}
			else if (VehicleID.Substring(96, 1) == "7")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 2, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, 2.25f, 3f) / 3f;
				}
			}
			else if (VehicleID.Substring(96, 1) == "8")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 3, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, 2.25f, 3f) / 3f;
				}
			}
			else if (VehicleID.Substring(96, 1) == "9")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 6, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				if (ThrottleTimer < 3f)
				{
					EffectiveBoost *= Mathf.Clamp(ThrottleTimer, 2.25f, 3f) / 3f;
				}
			}
		} 

		// Groups 3–4 double EffectiveBoost: (63 + 50) / 50 − 1 = 1.26, and 0.74 + 1.26 = 2.0.
		if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4")
		{
			float Inches = ((63f + 50) / 50f) - 1f;
			EffectiveBoost *= (.74f + Inches);
		}

		// For groups 5–6, digits 93–94 select the shaping. Codes 02–09 scale boost by fixed
		// factors in the low gears. Codes 10–18 ramp it with ThrottleTimer over 3, 2 or 1 s from
		// floors of 0.25, 0.5 or 0.75. Codes 19–27 follow RPM. Unlisted codes leave it unchanged.
		if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
		{
			if (VehicleID.Substring(93, 2) == "02")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .25f;
				}
				else if (Gear == 2)
				{
					EffectiveBoost *= .5f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "03")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .25f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "04")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .5f;
				}
				else if (Gear == 2)
				{
					EffectiveBoost *= .66f;
				}
				else if (Gear == 3)
				{
					EffectiveBoost *= .83f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "05")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .50f;
				}
				else if (Gear == 2)
				{
					EffectiveBoost *= .75f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "06")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .50f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "07")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .75f;
				}
				else if (Gear == 2)
				{
					EffectiveBoost *= .88f;
				}
				else if (Gear == 3)
				{
					EffectiveBoost *= .94f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "08")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .75f;
				}
				else if (Gear == 2)
				{
					EffectiveBoost *= .88f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "09")
			{
				if (Gear == 1)
				{
					EffectiveBoost *= .75f;
				}
			}
			else if (VehicleID.Substring(93, 2) == "10")
			{
				// ThrottleTimer here is shared with the digit-98 block below, which can advance it
				// again in the same step.
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 3f, .25f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "11")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 2f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 2f, .25f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "12")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 1f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 1f, .25f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "13")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 3f, .5f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "14")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 2f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 2f, .5f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "15")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 1f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 1f, .5f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "16")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 3f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 3f, .75f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "17")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 2f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 2f, .75f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "18")
			{
				if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
				{
					ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 1f);
				}
				if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
				{
					ThrottleTimer = 0f;
				}
				EffectiveBoost = Boost * Mathf.Clamp(ThrottleTimer / 1f, .75f, 1f);
			}
			else if (VehicleID.Substring(93, 2) == "19")
			{
				// Boost × RPM/10000 within a per-gear floor and full Boost. Boost 30 at 5000 RPM
				// in first gives 15, above the 7.5 floor.
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .25f * Boost, Boost);
				}
				else if (Gear == 2)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .5f * Boost, Boost);
				}
				else if (Gear == 3)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .75f * Boost, Boost);
				}				
			}
			else if (VehicleID.Substring(93, 2) == "20")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .25f * Boost, Boost);
				}
				else if (Gear == 2)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .625f * Boost, Boost);
				}
			}
			else if (VehicleID.Substring(93, 2) == "21")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .25f * Boost, Boost);
				}
			}
			else if (VehicleID.Substring(93, 2) == "22")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .5f * Boost, Boost);
				}
				else if (Gear == 2)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .68f * Boost, Boost);
				}
				else if (Gear == 3)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .86f * Boost, Boost);
				}
			}
			else if (VehicleID.Substring(93, 2) == "23")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .5f * Boost, Boost);
				}
				else if (Gear == 2)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .8f * Boost, Boost);
				}					
			}
			else if (VehicleID.Substring(93, 2) == "24")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .5f * Boost, Boost);
				}
			}
			else if (VehicleID.Substring(93, 2) == "25")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .75f * Boost, Boost);
				}
				else if (Gear == 2)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .83f * Boost, Boost);
				}
				else if (Gear == 3)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .9f * Boost, Boost);
				}
			}
			else if (VehicleID.Substring(93, 2) == "26")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .5f * Boost, Boost);
				}
				else if (Gear == 2)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .88f * Boost, Boost);
				}
			}
			else if (VehicleID.Substring(93, 2) == "27")
			{
				if (Gear == 1)
				{
					EffectiveBoost = Mathf.Clamp(Boost * EngineRPM / 10000f, .75f * Boost, Boost);
				}
			}
		}

		// Boost interpolates from a reduced base to the full dyno figure. For group 1, 1550 dyno
		// at EffectiveBoost 7.5 gives halfway from 1000 to 1550, which is 1275. Lerp clamps its
		// fraction, so a doubled group 3–4 boost of 60 still means full power. Group 0 keeps the
		// dyno figure.
		float Horsepower = DynoHorsepower;
		if (VehicleID.Substring(95, 1) == "1")
		{
			Horsepower = Mathf.Lerp(((float)DynoHorsepower / 1.55f), DynoHorsepower, EffectiveBoost / 15);
		}
		else if (VehicleID.Substring(95, 1) == "2")
		{
			Horsepower = Mathf.Lerp(((float)DynoHorsepower / 1.94f), DynoHorsepower, EffectiveBoost / 15);
		}			
		else if (VehicleID.Substring(95, 1) == "3")
		{
			Horsepower = Mathf.Lerp(((float)DynoHorsepower / 1.94f), DynoHorsepower, EffectiveBoost / 30);
		}
		else if (VehicleID.Substring(95, 1) == "4")
		{
			Horsepower = Mathf.Lerp(((float)DynoHorsepower / 2.71f), DynoHorsepower, EffectiveBoost / 30);
		}
		else if (VehicleID.Substring(95, 1) == "5")
		{
			Horsepower = Mathf.Lerp(((float)DynoHorsepower / 2.1f), DynoHorsepower, EffectiveBoost / 30);
		}
		else if (VehicleID.Substring(95, 1) == "6")
		{
			Horsepower = Mathf.Lerp(((float)DynoHorsepower / 2.94f), DynoHorsepower, EffectiveBoost / 30);
		}
        
		// Compresses every figure into 1000..2500: 1750 stays 1750, and anything at or above 3500
		// gives 2500.
		Horsepower = Mathf.Lerp(1000, 2500, Horsepower / 3500f);

		// Digit 98 trims power: 4 by gear from 0.8 to 0.96, 5 in the first two gears, and 6–9 ramp
		// with ThrottleTimer from a 0.5 or 0.75 floor.
		if (VehicleID.Substring(98, 1) == "4") 
		{
			if (Gear == 1)
			{
				Horsepower *= .8f;
			}
			else if (Gear == 2)
			{
				Horsepower *= .84f;
			}
			else if (Gear == 3)
			{
				Horsepower *= .88f;		
			}
			else if (Gear == 4)
			{
				Horsepower *= .92f;
			}
			else if (Gear == 5)
			{
				Horsepower *= .96f;
			}	
		}
		else if (VehicleID.Substring(98, 1) == "5")
		{
			if (Gear == 1)
			{
				Horsepower *= .8f;
			}
			else if (Gear == 2)
			{
				Horsepower *= .88f;
			}
		}
		else if (VehicleID.Substring(98, 1) == "6")
		{
			if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
			{
				ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 3f);
			}
			if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
			{
				ThrottleTimer = 0f;
			}
			Horsepower *= Mathf.Clamp(ThrottleTimer / 3f, .5f, 1f);
		}
		else if (VehicleID.Substring(98, 1) == "7")
		{
			if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
			{
				ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 3f);
			}
			if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
			{
				ThrottleTimer = 0f;
			}
			Horsepower *= Mathf.Clamp(ThrottleTimer / 3f, .75f, 1f);
		}
		else if (VehicleID.Substring(98, 1) == "8")
		{
			// Digit 8 lets the timer reach 5 but divides by 3, so the factor hits 1 at 3 s.
			if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
			{
				ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime, 0f, 5f);
			}
			if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
			{
				ThrottleTimer = 0f;
			}
			Horsepower *= Mathf.Clamp(ThrottleTimer / 3f, .5f, 1f);
		}
		else if (VehicleID.Substring(98, 1) == "9")
		{
			if (Throttle && GetComponent<Rigidbody>().velocity.magnitude > .1f)
			{
				ThrottleTimer = Mathf.Clamp(ThrottleTimer + Time.deltaTime * 2, 0f, 3f);
			}
			if (GetComponent<Rigidbody>().velocity.magnitude < 10f)
			{
				ThrottleTimer = 0f;
			}
			Horsepower *= Mathf.Clamp(ThrottleTimer / 3f, .75f, 1f);
		}

        // A push of speed squared along +forward. Drive moves the car along −forward, so while
        // driving this resists motion: speed 40 gives 1600.
        GetComponent<Rigidbody>().AddForce (transform.forward * GetComponent<Rigidbody>().velocity.magnitude * GetComponent<Rigidbody>().velocity.magnitude);

		// The lift point is 0.5 ahead in world z, giving the lift forces a lever on the body.
		forcePointWheelie = transform.position;
		forcePointWheelie.z += .5f;

		// A fresh curve each step. The branches below only pick its stiffness, and the blocks
		// after them decide which colliders receive it.
		WheelFrictionCurve sideWaysFriction;
		sideWaysFriction = new WheelFrictionCurve();
        // Throttle and brake nearly stopped in the pre-stage beam but not staged: a 5000 lift, and
        // for digit 44 of 3–5 the forward motion is damped by 1.2.
        if (Throttle && Brake && GetComponent<Rigidbody>().velocity.magnitude < 2f && transform.position.x < 0f && !StageLeft.StageL && PreStageLeft.PreStageL)
		{	
			sideWaysFriction.stiffness = 1f;
			GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000, forcePointWheelie);
			if (GetComponent<Rigidbody>().velocity.magnitude < 2f)
			{
				if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5")
				{
					GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z / 1.2f);
				}
			}
			// The backfire only sounds for groups 5–6 with header digit 3 or 4; otherwise the
			// counter keeps growing.
			BackfireCounter += Time.deltaTime;
			if (BackfireCounter > 1.5f)
			{
				if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
				{
					if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
					{
						Backfire_Sound.volume = 1f;
						Backfire_Sound.Stop();
						Backfire_Sound.Play();
						BackfireCounter = UnityEngine.Random.Range(1.0f, 1.4f);
					}
				}
			}
		}
		else if (Throttle && Brake && GetComponent<Rigidbody>().velocity.magnitude < 2f && transform.position.x > 0f && !StageRight.StageR && PreStageRight.PreStageR)
		{
			sideWaysFriction.stiffness = 1f;
			GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000, forcePointWheelie);
			if (GetComponent<Rigidbody>().velocity.magnitude < 2f)
			{
				if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5")
				{
					GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, GetComponent<Rigidbody>().velocity.z / 1.2f);
				}
			}
			BackfireCounter += Time.deltaTime;
			if (BackfireCounter > 1.5f)
			{
				if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
				{
					if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
					{
						Backfire_Sound.volume = 1f;
						Backfire_Sound.Stop();
						Backfire_Sound.Play();
						BackfireCounter = UnityEngine.Random.Range(1.0f, 1.4f);
					}
				}
			}
		}
		else if (Throttle && LineLock)
		{
			// Under line lock with throttle, the front is lifted, and line lock in any case keeps
			// full side grip.
			sideWaysFriction.stiffness = 1f;
			GetComponent<Rigidbody>().AddForceAtPosition(Vector3.up * 5000, forcePointWheelie);
		}
		else if (LineLock)
		{
			sideWaysFriction.stiffness = 1f;
		}
		else if (Throttle && !Brake && transform.position.x < 0f && PreStageLeft.PreStageL && !StageLeft.StageL)
		{
			// Rolling into the beam with throttle and no brake, digit 44 of 3–5 in a forward gear
			// applies the full on-track drive formula.
			if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5")
			{
				if (Gear > 0)
				{
					sideWaysFriction.stiffness = 1f;
					GetComponent<Rigidbody>().AddForce(-transform.forward * GearRatio * RearGear * Horsepower * Tune * Fuel * Weight * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) *.04f);
					BackfireCounter += Time.deltaTime;
					if (BackfireCounter > 1.5f)
					{
						if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
						{
							if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
							{
								Backfire_Sound.volume = 1f;
								Backfire_Sound.Stop();
								Backfire_Sound.Play();
								BackfireCounter = UnityEngine.Random.Range(1.0f, 1.4f);
							}
						}
					}
				}
			}
		}
		else if (Throttle && !Brake && transform.position.x > 0f && PreStageRight.PreStageR && !StageRight.StageR)
		{
			if (VehicleID.Substring(44, 1) == "3" || VehicleID.Substring(44, 1) == "4" || VehicleID.Substring(44, 1) == "5")
			{
				if (Gear > 0)
				{
					sideWaysFriction.stiffness = 1f;
					GetComponent<Rigidbody>().AddForce(-transform.forward * GearRatio * RearGear * Horsepower * Tune * Fuel * Weight * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) * .04f);
					BackfireCounter += Time.deltaTime;
					if (BackfireCounter > 1.5f)
					{
						if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
						{
							if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
							{
								Backfire_Sound.volume = 1f;
								Backfire_Sound.Stop();
								Backfire_Sound.Play();
								BackfireCounter = UnityEngine.Random.Range(1.0f, 1.4f);
							}
						}
					}
				}
			}
		}
		else if (Throttle && Brake && transform.position.x < 0f && StageLeft.StageL)
		{
			// Staged with throttle and brake, horizontal velocity is zeroed below speed 4 so the
			// car stays on the line.
			sideWaysFriction.stiffness = 1f;
			if (GetComponent<Rigidbody>().velocity.magnitude < 4f)
			{
				GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, 0f);
			}
			BackfireCounter += Time.deltaTime;
			if (BackfireCounter > 1.5f)
			{
				if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
				{
					if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
					{
						Backfire_Sound.volume = 1f;
						Backfire_Sound.Stop();
						Backfire_Sound.Play();
						BackfireCounter = UnityEngine.Random.Range(1.0f, 1.4f);
					}
				}
			}
		}
		else if (Throttle && Brake && transform.position.x > 0f && StageRight.StageR)
		{
			sideWaysFriction.stiffness = 1f;
			if (GetComponent<Rigidbody>().velocity.magnitude < 4f)
			{
				GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, 0f);
			}
			BackfireCounter += Time.deltaTime;
			if (BackfireCounter > 1.5f)
			{
				if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
				{
					if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
					{
						Backfire_Sound.volume = 1f;
						Backfire_Sound.Stop();
						Backfire_Sound.Play();
						BackfireCounter = UnityEngine.Random.Range(1.0f, 1.4f);
					}
				}
			}
		}
		else if (Throttle && Brake && GetComponent<Rigidbody>().velocity.magnitude < 50f)
		{
			// A burnout away from the beams below speed 50 gives zero side grip. The car drifts
			// toward 25 units along −forward at frame time/5 per step, with a 1500 push while
			// under 45.
			sideWaysFriction.stiffness = 0f;
			if (PreStageLeft.PreStageL && !StageLeft.StageL && transform.position.x < 0f)
			{

			}
			else if (PreStageRight.PreStageR && !StageRight.StageR && transform.position.x > 0f)
			{

			}
			else
			{
				// Inside the pre-stage beam both burnout sub-branches are empty, so no extra force
				// is added there.
				GetComponent<Rigidbody>().velocity = Vector3.Lerp(GetComponent<Rigidbody>().velocity, -25 * transform.forward, Time.deltaTime / 5);
				if (GetComponent<Rigidbody>().velocity.magnitude < 45)
				{
					GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 1500f, forcePoint);
				}
			}
		}
		else if (Throttle && GetComponent<Rigidbody>().velocity.magnitude < 1360 && Gear > 0 && !OnLimiter && !FireBall)
		{
			// Throttle in a forward gear off the limiter, with no fireball. From rest an extra
			// 80000 push is applied for that step.
			if (GetComponent<Rigidbody>().velocity.magnitude < 1f)
			{
				GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 80000, forcePoint);
			}

			// Past the finish above speed 50 the throttle is released automatically.
			if (transform.position.z > TimingSystem.RaceDistance && GetComponent<Rigidbody>().velocity.magnitude > 50)
			{
				Throttle = false;
			}

			sideWaysFriction.stiffness = 1f;

			// The two-digit model number here comes from Memory.VehicleID; above 30 power rises
			// 10%.
			if (Convert.ToInt32(Memory.VehicleID.Substring(0, 2)) > 30)
			{
				Horsepower *= 1.1f;
			}

			// Outside z −20..RaceDistance or beyond |x| 10, a flat 28500 replaces all formula
			// forces.
			if (transform.position.z < -20f || transform.position.z > TimingSystem.RaceDistance || transform.position.x > 10f || transform.position.x < -10f)
			{
				GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 28500f, forcePoint);
			}
			else
			{
				// Lift at the wheelie point scales with the drive formula: 0.012 behind z −10,
				// 0.006 under the trans brake or its delay, and 0.016 with all wheels down and no
				// wheelspin.
				if (!WheelsUp && !CutPower && transform.position.z < -10f)
				{
					GetComponent<Rigidbody>().AddForceAtPosition(transform.up * GearRatio * RearGear * Horsepower * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) * .012f, forcePointWheelie);
				}
				else if (TransBrake || TransBrakeDelay > 0f)
				{
					GetComponent<Rigidbody>().AddForceAtPosition(transform.up * GearRatio * RearGear * Horsepower * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) * .006f, forcePointWheelie); 
				}
				else if (!WheelsUp && !CutPower && !LostTraction)
				{
					GetComponent<Rigidbody>().AddForceAtPosition(transform.up * GearRatio * RearGear * Horsepower * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) * .016f, forcePointWheelie); 
				}

				// The drive force is GearRatio × RearGear × Horsepower × 45 × RPM/8700 clamped to
				// 0.9..1.1, times 0.02 behind the line or under the trans brake.
				if (transform.position.z < -10f)
				{
					GetComponent<Rigidbody>().AddForce(-transform.forward * GearRatio * RearGear * Horsepower * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) * .02f);
				}
				else if (TransBrake || TransBrakeDelay > 0f)
				{
					GetComponent<Rigidbody>().AddForce(-transform.forward * GearRatio * RearGear * Horsepower * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) * .02f);  
				}
				else if (!CutPower && !LostTraction)
				{
					// On track with grip, Tune, Fuel and Weight join at 0.04. In first gear, 2.52
					// × 3.9 × 1750 × 1 × 1.04 × 1 × 45 × 1 × 0.04 ≈ 32,200. There is no drive
					// force during wheelspin or CutPower.
					GetComponent<Rigidbody>().AddForce(-transform.forward * GearRatio * RearGear * Horsepower * Tune * Fuel * Weight * 45f * Mathf.Clamp(EngineRPM / 8700f, 0.9f, 1.1f) *.04f);
				}

			}
		}
		else if (GetComponent<Rigidbody>().velocity.magnitude < 2f && Gear > 0 && transform.position.z < 450f && !Brake && !Reverse)
		{
			// At rest in a forward gear before z 450 with no brake or reverse, an 18500 push
			// creeps the car forward, except when it is staged.
			sideWaysFriction.stiffness = 1f;
			if (StageLeft.StageL && transform.position.x < 0)
			{

			}
			else if (StageRight.StageR && transform.position.x > 0)
			{

			}
			else
			{
				GetComponent<Rigidbody>().AddForceAtPosition(-transform.forward * 18500, forcePoint);
			}
		}
		else if ((Throttle || Reverse) && GetComponent<Rigidbody>().velocity.magnitude < 20 && (Gear < 0 || Reverse))
		{
			// Reverse pushes along +forward from a point raised 0.2: 140000 from rest, 14000
			// otherwise, and only below speed 20.
			sideWaysFriction.stiffness = 1f;
			forcePoint.y += .2f;
			
			if (GetComponent<Rigidbody>().velocity.magnitude < 1f)
			{
				GetComponent<Rigidbody>().AddForceAtPosition(transform.forward * 140000f, forcePoint);	
			}
			else
			{
				GetComponent<Rigidbody>().AddForceAtPosition(transform.forward * 14000f, forcePoint);
			}
		}
		else if (Brake || Reverse)
		{
			sideWaysFriction.stiffness = 1f;
			forcePoint.y += .1f;
			// Brake force is 10000 between z 0 and 100 and 20000 under speed 20. Otherwise digit
			// 44 sets it: 0–2 give 10000, 3 gives 12500, 4 gives 15000 and anything else 20000.
			int BrakeForce;
			if (transform.position.z > 0 && transform.position.z < 100)
			{
				BrakeForce = 10000;
			}
			else if (GetComponent<Rigidbody>().velocity.magnitude < 20)
			{
				BrakeForce = 20000;
			}
			else if (VehicleID.Substring(44, 1) == "0")
			{
				BrakeForce = 10000;
			}
			else if (VehicleID.Substring(44, 1) == "1")
			{
				BrakeForce = 10000;
			}
			else if (VehicleID.Substring(44, 1) == "2")
			{
				BrakeForce = 10000;
			}
			else if (VehicleID.Substring(44, 1) == "3")
			{
				BrakeForce = 12500;
			}
			else if (VehicleID.Substring(44, 1) == "4")
			{
				BrakeForce = 15000;
			}
			else if (VehicleID.Substring(44, 1) == "4")
			{
				BrakeForce = 17500;
			}
			else
			{
				BrakeForce = 20000;
			}

			// Below speed 2 horizontal velocity is zeroed to stop cleanly instead of pushing past
			// zero.
			if (GetComponent<Rigidbody>().velocity.magnitude < 2)
			{
				GetComponent<Rigidbody>().velocity = new Vector3(0f, GetComponent<Rigidbody>().velocity.y, 0f);
			}
			else
			{
				GetComponent<Rigidbody>().AddForceAtPosition(-GetComponent<Rigidbody>().velocity.normalized * BrakeForce, forcePoint);
			}
		} 
		else if (OnLimiter)
		{
			sideWaysFriction.stiffness = 1f;
		}
		else
		{
			sideWaysFriction.stiffness = 1f;
		}

		// Slip values come from the fields so every collider shares one curve shape.
		sideWaysFriction.extremumSlip = extremumSlip;
		sideWaysFriction.extremumValue = extremumValue;
		sideWaysFriction.asymptoteSlip = asymptoteSlip;
		sideWaysFriction.asymptoteValue = asymptoteValue;

		// Nearly stopped or under the trans brake, all four wheels get full side grip. In a
		// burnout the fronts keep grip while the rears get none.
		if (TransBrake || GetComponent<Rigidbody>().velocity.magnitude < 1f)
		{
			sideWaysFriction.stiffness = 1f;
			colliderRearL.sidewaysFriction = sideWaysFriction;
			colliderRearR.sidewaysFriction = sideWaysFriction;
			colliderFrontL.sidewaysFriction = sideWaysFriction;
			colliderFrontR.sidewaysFriction = sideWaysFriction;
		}
        else if (Throttle && Brake && !TransBrake)
        {
			sideWaysFriction.stiffness = 1f;
			colliderFrontL.sidewaysFriction = sideWaysFriction;
			colliderFrontR.sidewaysFriction = sideWaysFriction;
			sideWaysFriction.stiffness = 0f;
			colliderRearL.sidewaysFriction = sideWaysFriction;
			colliderRearR.sidewaysFriction = sideWaysFriction;
		}


		// Sliding sideways faster than 3 without steering assist spawns a smoke pair every step.
		if (transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity).x > 3 && Memory.SteeringAssist != 1)
		{
			BurnoutSmokeL = Instantiate(Resources.Load("TireSmoke"), colliderRearL.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
			BurnoutSmokeL.name = "BurnoutSmokeL";
			BurnoutSmokeL.transform.parent = transform;
			BurnoutSmokeR = Instantiate(Resources.Load("TireSmoke"), colliderRearR.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
			BurnoutSmokeR.name = "BurnoutSmokeR";
			BurnoutSmokeR.transform.parent = transform;
		}
		// Past z 400, wheelspin also spawns smoke every step.
		if (LostTraction)
		{
			if (transform.position.z > 400f)
			{
				BurnoutSmokeL = Instantiate(Resources.Load("TireSmoke"), colliderRearL.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
				BurnoutSmokeL.name = "BurnoutSmokeL";
				BurnoutSmokeL.transform.parent = transform;
				BurnoutSmokeR = Instantiate(Resources.Load("TireSmoke"), colliderRearR.transform.position, Quaternion.Euler(0, 180, 0)) as GameObject;
				BurnoutSmokeR.name = "BurnoutSmokeR";
				BurnoutSmokeR.transform.parent = transform;
			}

		    // Wheelspin gives the rears no side grip. The fronts get full grip in a burnout and
		    // 0.1 otherwise.
		    sideWaysFriction.stiffness = 0f;
		    colliderRearL.sidewaysFriction = sideWaysFriction;
		    colliderRearR.sidewaysFriction = sideWaysFriction;
			if (Throttle && Brake)
			{
				sideWaysFriction.stiffness = 1f;
			}
			else
			{
				sideWaysFriction.stiffness = 0.1f;
			}
			colliderFrontL.sidewaysFriction = sideWaysFriction;
			colliderFrontR.sidewaysFriction = sideWaysFriction;
		}
		else
		{
			// Without wheelspin, the rears take the stiffness the branches chose and the fronts
			// are set to 1. This block always assigns, so it decides the result except below speed
			// 1.
			colliderRearL.sidewaysFriction = sideWaysFriction;
			colliderRearR.sidewaysFriction = sideWaysFriction;
			sideWaysFriction.stiffness = 1f;
			colliderFrontL.sidewaysFriction = sideWaysFriction;
			colliderFrontR.sidewaysFriction = sideWaysFriction;
		}

		// Damping rises to 4500 above speed 10 and is 3000 otherwise. The spring and target stay
		// the same.
		if (GetComponent<Rigidbody>().velocity.magnitude > 10f)
		{
			suspensionSpring.spring = 35000f;
			suspensionSpring.damper = 4500f;
			suspensionSpring.targetPosition = 0.5f;
			colliderFrontL.suspensionSpring = suspensionSpring;
			colliderFrontR.suspensionSpring = suspensionSpring;
			colliderRearL.suspensionSpring = suspensionSpring;
			colliderRearR.suspensionSpring = suspensionSpring;
		}
		else
		{
			suspensionSpring.spring = 35000f;
			suspensionSpring.damper = 3000f;
			suspensionSpring.targetPosition = 0.5f;
			colliderFrontL.suspensionSpring = suspensionSpring;
			colliderFrontR.suspensionSpring = suspensionSpring;
			colliderRearL.suspensionSpring = suspensionSpring;
			colliderRearR.suspensionSpring = suspensionSpring;
		}

		// Below speed 1 all four wheels end with full side grip, whatever the earlier blocks set.
		if (GetComponent<Rigidbody>().velocity.magnitude < 1f)
		{
			sideWaysFriction.stiffness = 1f;
			colliderRearL.sidewaysFriction = sideWaysFriction;
			colliderRearR.sidewaysFriction = sideWaysFriction;
			colliderFrontL.sidewaysFriction = sideWaysFriction;
			colliderFrontR.sidewaysFriction = sideWaysFriction;
		}
	}


    /// <summary>
    /// Rebuilds every part and tuning value from VehicleID. It picks the ID source, applies battle
    /// overrides, resets ride height, destroys the old parts and spawns new ones under the
    /// first-two-digit folder. Start and a raised RebuildCar call it.
    /// </summary>
    void BuildCar()
    {
		// On the listed paint screens nothing is rebuilt and VehicleID keeps its previous value.
		if (Memory.GameScreen == "PaintWeight" || Memory.GameScreen == "PaintSprayBodyBasic" || 
            Memory.GameScreen == "PaintGraphicsBasic" || Memory.GameScreen == "PaintPurchasePaint" || 
            Memory.GameScreen == "PaintPurchaseGraphics" || Memory.GameScreen == "PaintSprayBody" ||
			Memory.GameScreen == "PaintGraphics")
		{
			return;
		}

        // Outside race scenes the ID comes from the chassis or body menu, depending on the screen
        // name, or from Memory.
        if (Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham" && Application.loadedLevelName != "_City")
        {
            if (Memory.GameScreen.Contains("Chassis"))
            {
                VehicleID = ChassisMenu.VehicleID;
            }
            else if (Memory.GameScreen.Contains("Paint"))
            {
                VehicleID = BodyMenu.VehicleID;
            }
            else
            {
                VehicleID = Memory.VehicleID;
            }
        }
        else if (photonView.isMine)
        {
            VehicleID = Memory.VehicleID;
        }
        else
        {
            // A remote car's instantiation data must hold the ID at index 0 and the paint ID at
            // index 1. Both are also stored as the competitor's.
            object[] data = photonView.instantiationData;
            VehicleID = (string)data[0];
            Memory.CompetitorVehicleID = VehicleID;
            Memory.CompetitorPaintID = (string)data[1];
        }

		// Each BattleSetup digit from 4 to 8 forces one VehicleID character by splicing. Digit 5 =
		// 0 sets index 95 to 0, which puts the car outside every boost, sound and horsepower
		// group.
		if (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(4, 1) == "1")
		{
			VehicleID = VehicleID.Substring(0, 84) + "1" + VehicleID.Substring(85, VehicleID.Length - 85);
		}
		if (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(5, 1) == "0")
		{
			VehicleID = VehicleID.Substring(0, 95) + "0" + VehicleID.Substring(96, VehicleID.Length - 96);
		}
		if (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(6, 1) == "1")
		{
			VehicleID = VehicleID.Substring(0, 40) + "1" + VehicleID.Substring(41, VehicleID.Length - 41);
			VehicleID = VehicleID.Substring(0, 50) + "1" + VehicleID.Substring(51, VehicleID.Length - 51);
		}
		if (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(7, 1) == "1")
		{
			VehicleID = VehicleID.Substring(0, 43) + "1" + VehicleID.Substring(44, VehicleID.Length - 44);
		}
		if (Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(8, 1) == "1")
		{
			VehicleID = VehicleID.Substring(0, 39) + "0" + VehicleID.Substring(40, VehicleID.Length - 40);
		}

		// The suffix picks track or garage versions of the engine prefabs.
		string Environment = string.Empty;
		if (Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
		{
			Environment = "Track";
		}
		else
		{
			Environment = "Garage";
		}
			
		// Digit 36 shifts the colliders from stock: 0 raises front 0.05 and rear 0.025, 1 lowers
		// front 0.2 and rear 0.1, and 2 raises all four 0.1.
		Vector3 TempWheelFrontLPositionStock = WheelFrontLPositionStock;
		Vector3 TempWheelFrontRPositionStock = WheelFrontRPositionStock;
		Vector3 TempWheelRearLPositionStock = WheelRearLPositionStock;
		Vector3 TempWheelRearRPositionStock = WheelRearRPositionStock;

		if (VehicleID.Substring(36, 1) == "0")
		{
			TempWheelFrontLPositionStock.y += .05f;
			TempWheelFrontRPositionStock.y += .05f;
			TempWheelRearLPositionStock.y += .025f;
			TempWheelRearRPositionStock.y += .025f;
		}
		else if (VehicleID.Substring(36, 1) == "1")
		{
			TempWheelFrontLPositionStock.y -= .2f;
			TempWheelFrontRPositionStock.y -= .2f;
			TempWheelRearLPositionStock.y -= .1f;
			TempWheelRearRPositionStock.y -= .1f;
		}
		else if (VehicleID.Substring(36, 1) == "2")
		{
			TempWheelFrontLPositionStock.y += .1f;
			TempWheelFrontRPositionStock.y += .1f;
			TempWheelRearLPositionStock.y += .1f;
			TempWheelRearRPositionStock.y += .1f;
		}

		// The colliders move before the wheel meshes are respawned and parented, so the new meshes
		// start at the new height.
		colliderFrontL.transform.localPosition = TempWheelFrontLPositionStock;
		colliderFrontR.transform.localPosition = TempWheelFrontRPositionStock;
		colliderRearL.transform.localPosition = TempWheelRearLPositionStock;
		colliderRearR.transform.localPosition = TempWheelRearRPositionStock;

		// Destroy is deferred to the end of the frame, so old and new parts briefly coexist in
		// this frame.
		Destroy (wheelfrontL);
		Destroy (wheelfrontR);
		Destroy (wheelrearL);
		Destroy (wheelrearR);
		Destroy (tirerearL);
		Destroy (tirerearR);
		Destroy (Hood);
		Destroy (Scoop);
		Destroy (Wing);
		Destroy (Wheelie);
		Destroy (Engine);
		Destroy (Headers);
		Destroy (Cage);
		Destroy (Chute);
		Destroy (LicensePlate);
		Destroy (Dashboard);

		// The gear-count digit caps upshifts in Update, and a rebuild always restarts in first.
		GearCount = int.Parse(VehicleID.Substring(52, 1));
		Gear = 1;

		// Three digits over 100, so "245" becomes 2.45.
		Gear1 = float.Parse (VehicleID.Substring (53, 3)) / 100f;
		Gear2 = float.Parse (VehicleID.Substring (56, 3)) / 100f;
		Gear3 = float.Parse (VehicleID.Substring (59, 3)) / 100f;
		Gear4 = float.Parse (VehicleID.Substring (62, 3)) / 100f;
		Gear5 = float.Parse (VehicleID.Substring (65, 3)) / 100f;
		Gear6 = float.Parse (VehicleID.Substring (68, 3)) / 100f;

		// When any parsed ratio exceeds its ceiling, Memory.PaintID is replaced with a fixed
		// string.
		if (Gear1 > 3.74f || Gear2 > 3.12f || Gear3 > 2.73f || Gear4 > 2.45f || Gear5 > 2.27f || Gear6 > 2.00f)
		{
			Memory.PaintID = "0984009802240010000561067110000011001000001000100010001000001100100000100005610671100000110010000010001000100010000011001000001000056106711000001100100000100010001000100000110010000";
		}

		if (VehicleID.Substring(82, 1) == "0")
		{
			RearGear = 2.78f;
		}
		else if (VehicleID.Substring(82, 1) == "1")
		{
			RearGear = 3.08f;
		}
		else if (VehicleID.Substring(82, 1) == "2")
		{
			RearGear = 3.42f;
		}
		else if (VehicleID.Substring(82, 1) == "3")
		{
			RearGear = 3.55f;
		}
		else if (VehicleID.Substring(82, 1) == "4")
		{
			RearGear = 3.73f;
		}
		else if (VehicleID.Substring(82, 1) == "5")
		{
			RearGear = 3.90f;
		}
		else if (VehicleID.Substring(82, 1) == "6")
		{
			RearGear = 4.11f;
		}
		else if (VehicleID.Substring(82, 1) == "7")
		{
			RearGear = 4.33f;
		}
		else if (VehicleID.Substring(82, 1) == "8")
		{
			RearGear = 4.56f;
		}
		else if (VehicleID.Substring(82, 1) == "9")
		{
			RearGear = 4.88f;
		}
		RearGear = 3.9f; 

		// These tables set the ratios used, keyed by gear count: counts 3–6 have their own rows,
		// and any other count uses the three-speed row. Gears past the count get 1.00.
		if (VehicleID.Substring(52, 1) == "3")
		{
			Gear1 = 2.52f;
			Gear2 = 1.52f;
			Gear3 = 1.00f;
			Gear4 = 1.00f;
			Gear5 = 1.00f;
			Gear6 = 1.00f;
		}
		else if (VehicleID.Substring(52, 1) == "4")
		{
			Gear1 = 2.52f;
			Gear2 = 1.88f;
			Gear3 = 1.48f;
			Gear4 = 1.00f;
			Gear5 = 1.00f;
			Gear6 = 1.00f;
		}
		else if (VehicleID.Substring(52, 1) == "5")
		{
			Gear1 = 2.66f;
			Gear2 = 2.08f;
			Gear3 = 1.50f;
			Gear4 = 1.22f;
			Gear5 = 1.00f;
			Gear6 = 1.00f;
		}
		else if (VehicleID.Substring(52, 1) == "6")
		{
			Gear1 = 2.74f;
			Gear2 = 2.12f;
			Gear3 = 1.73f;
			Gear4 = 1.45f;
			Gear5 = 1.27f;
			Gear6 = 1.00f;
		}
		else
		{
			Gear1 = 2.52f;
			Gear2 = 1.52f;
			Gear3 = 1.00f;
			Gear4 = 1.00f;
			Gear5 = 1.00f;
			Gear6 = 1.00f;
		}

		// int.Parse throws on a non-digit at index 51.
		if (int.Parse(VehicleID.Substring(51, 1)) >= 4)
		{
			StallRPM = 5000;	
			LaunchRPM = 4600;	
			LimitRPM = 9800;	
			ShiftRPM = 8000;
		}
		else 
		{
			StallRPM = 3000;	
			LaunchRPM = 2600;	
			LimitRPM = 7000;	
			ShiftRPM = 6000;
		}
		if (StallRPM > 6000 || LaunchRPM > 5600 || LimitRPM > 9900 || ShiftRPM > 9000)
		{
			Memory.PaintID = "0984009802240010000561067110000011001000001000100010001000001100100000100005610671100000110010000010001000100010000011001000001000056106711000001100100000100010001000100000110010000";
		}

		// Digit 97: 0 and 1 give 1, and 2–6 step by 0.04 up to 1.2. Any other value keeps the
		// previous Tune.
		if (VehicleID.Substring(97, 1) == "0")
		{
			Tune = 1f;
		}
		else if (VehicleID.Substring(97, 1) == "1")
		{
			Tune = 1f;
		}
		else if (VehicleID.Substring(97, 1) == "2")
		{
			Tune = 1.04f;
		}
		else if (VehicleID.Substring(97, 1) == "3")
		{
			Tune = 1.08f;
		}
		else if (VehicleID.Substring(97, 1) == "4")
		{
			Tune = 1.12f;
		}
		else if (VehicleID.Substring(97, 1) == "5")
		{
			Tune = 1.16f;
		}
		else if (VehicleID.Substring(97, 1) == "6")
		{
			Tune = 1.2f;
		}

		// Fuel is fixed at 1.04 for every build.
		Fuel = 1.04f;

		// Digit 37 gives a 1.00–1.08 multiplier on drive force; other values keep the previous
		// one.
		if (VehicleID.Substring(37, 1) == "0")
		{
			Weight = 1f;
		}
		else if (VehicleID.Substring(37, 1) == "1")
		{
			Weight = 1.02f;
		}
		else if (VehicleID.Substring(37, 1) == "2")
		{
			Weight = 1.04f;
		}
		else if (VehicleID.Substring(37, 1) == "3")
		{
			Weight = 1.05f;
		}
		else if (VehicleID.Substring(37, 1) == "4")
		{
			Weight = 1.06f;
		}
		else if (VehicleID.Substring(37, 1) == "5")
		{
			Weight = 1.07f;
		}
		else if (VehicleID.Substring(37, 1) == "6")
		{
			Weight = 1.08f;
		}

		// Every model prefab path starts with the first two characters of VehicleID.
		Dashboard = Instantiate (Resources.Load(VehicleID.Substring(0, 2) + "/Dashboard"), transform.position, transform.rotation) as GameObject;
		Dashboard.name = "Dashboard";
		Dashboard.transform.parent = transform;

		// Digit 46 of 0 or 1 with digit 91 above 2 opens the hood and shows an engine. The engine
		// is chosen by the index-95 group first, then by digit 91.
		if (VehicleID.Substring(46, 1) == "0" || VehicleID.Substring(46, 1) == "1")
		{
			if (int.Parse(VehicleID.Substring(91, 1)) > 2)
			{
				Hood = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/HoodOpen"), transform.position, transform.rotation) as GameObject;
				if (VehicleID.Substring(95, 1) == "3")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07Roots" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else if (VehicleID.Substring(95, 1) == "4")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07Screw" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine08" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else if (VehicleID.Substring(91, 1) == "1")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine01" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else if (VehicleID.Substring(91, 1) == "2")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine03" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else if (VehicleID.Substring(91, 1) == "3")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine04" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else if (VehicleID.Substring(91, 1) == "4")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine05" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else if (VehicleID.Substring(91, 1) == "5")
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine06" + Environment), transform.position, transform.rotation) as GameObject;
				}
				else
				{
					Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine02" + Environment), transform.position, transform.rotation) as GameObject;
				}
				Engine.name = "Engine";
				Engine.transform.parent = transform;
			}
			else
			{
				Hood = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Hood"), transform.position, transform.rotation) as GameObject;
			}
		}
		else if (VehicleID.Substring(46, 1) == "2" || VehicleID.Substring(46, 1) == "5")
		{
			Hood = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/HoodOpen"), transform.position, transform.rotation) as GameObject;
		}
		else
		{
			Hood = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Hood"), transform.position, transform.rotation) as GameObject;
		}
		Hood.name = "Hood";
		Hood.transform.parent = transform;

		// Scoop digits 2–3 load Scoop plus the digit, or for group 3 or 4 with digit 2 a
		// Scoop2Open with a cowl engine. Digits 4–6 load Scoop4 and 7–9 load Scoop5.
		if (int.Parse(VehicleID.Substring(46, 1)) > 1 && int.Parse(VehicleID.Substring(46, 1)) < 4)
		{
			if (VehicleID.Substring(95, 1) == "3" && VehicleID.Substring(46, 1) == "2")
			{
				Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop2Open"), transform.position, transform.rotation) as GameObject;
				Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07RootsCowl" + Environment), transform.position, transform.rotation) as GameObject;
				Engine.name = "Engine";
				Engine.transform.parent = transform;
			}
			else if (VehicleID.Substring(95, 1) == "4" && VehicleID.Substring(46, 1) == "2")
			{
				Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop2Open"), transform.position, transform.rotation) as GameObject;
				Engine = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Engine07ScrewCowl" + Environment), transform.position, transform.rotation) as GameObject;
				Engine.name = "Engine";
				Engine.transform.parent = transform;
			}
			else
			{
				Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop" + VehicleID.Substring(46, 1)), transform.position, transform.rotation) as GameObject;
			}
			Scoop.name = "Scoop";
			Scoop.transform.parent = transform;
		}
		else if (int.Parse(VehicleID.Substring(46, 1)) > 3 && int.Parse(VehicleID.Substring(46, 1)) < 7)
		{
			Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop4"), transform.position, transform.rotation) as GameObject;
			Scoop.name = "Scoop";
			Scoop.transform.parent = transform;
		}
		else if (int.Parse(VehicleID.Substring(46, 1)) > 6 && int.Parse(VehicleID.Substring(46, 1)) < 10)
		{
			Scoop = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Scoop5"), transform.position, transform.rotation) as GameObject;
			Scoop.name = "Scoop";
			Scoop.transform.parent = transform;
		}

		// Digit 38 picks Wing1 for 1–3, Wing2 for 4–6 and Wing3 otherwise. Any wing also adds 500
		// capacity further down.
		if (VehicleID.Substring(38, 1) != "0")
		{
			if (VehicleID.Substring(38, 1) == "1" || VehicleID.Substring(38, 1) == "2" || VehicleID.Substring(38, 1) == "3")
			{
				Wing = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Wing1"), transform.position, transform.rotation) as GameObject;
			}
			else if (VehicleID.Substring(38, 1) == "4" || VehicleID.Substring(38, 1) == "5" || VehicleID.Substring(38, 1) == "6")
			{
				Wing = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Wing2"), transform.position, transform.rotation) as GameObject;
			}
			else
			{
				Wing = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Wing3"), transform.position, transform.rotation) as GameObject;
			}
			Wing.name = "Wing";
			Wing.transform.parent = transform;
		}

		// Raises PaintCar.RepaintCar after the body parts are replaced.
		PaintCar.RepaintCar = true;

		// Only chute digits 4 and 5 spawn a chute and enable ShowChute.
		if (VehicleID.Substring(44, 1) == "4")
		{
			Chute = Instantiate(Resources.Load("ChuteSingle"), ChuteLocation.transform.position, ChuteLocation.transform.rotation) as GameObject;
			Chute.name = "Chute";
			Chute.transform.parent = transform;
			ShowChute = true;
		}
		else if (VehicleID.Substring(44, 1) == "5")
		{
			Chute = Instantiate(Resources.Load("ChuteDual"), ChuteLocation.transform.position, ChuteLocation.transform.rotation) as GameObject;
			Chute.name = "Chute";
			Chute.transform.parent = transform;
			ShowChute = true;
		}

		// The flame anchors are header children by index. Headers2 must have at least ten children
		// for its eight anchors; Headers3 and Headers4 use children 2 and 3.
		if (VehicleID.Substring(92, 1) == "2")
		{
			Headers = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Headers2"), transform.position, transform.rotation) as GameObject;
			Headers.name = "Headers";
			Headers.transform.parent = transform;
			// ExhaustFlames spawns at these anchors without checking them, so the header digit
			// must match what it expects.
			FireR1Location = Headers.transform.GetChild(5).transform;
			FireR2Location = Headers.transform.GetChild(4).transform;
			FireR3Location = Headers.transform.GetChild(3).transform;
			FireR4Location = Headers.transform.GetChild(2).transform;
			FireL1Location = Headers.transform.GetChild(9).transform;
			FireL2Location = Headers.transform.GetChild(8).transform;
			FireL3Location = Headers.transform.GetChild(7).transform;
			FireL4Location = Headers.transform.GetChild(6).transform;
		}
		else if (VehicleID.Substring(92, 1) == "3")
		{
			Headers = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Headers3"), transform.position, transform.rotation) as GameObject;
			Headers.name = "Headers";
			Headers.transform.parent = transform;
			FireR1Location = Headers.transform.GetChild(2).transform;
			FireL1Location = Headers.transform.GetChild(3).transform;
		}
		else if (VehicleID.Substring(92, 1) == "4")
		{
			Headers = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Headers4"), transform.position, transform.rotation) as GameObject;
			Headers.name = "Headers";
			Headers.transform.parent = transform;
			FireR1Location = Headers.transform.GetChild(2).transform;
			FireL1Location = Headers.transform.GetChild(3).transform;
		}

		// Digit 39 of 1–4 loads Wheelie1 and 5–8 loads Wheelie2, sized from WheelieLocation.
		// License class 4 and the two radial modes get none.
		if (Memory.GameSubScreen == "License" && Memory.LicenseClass == 4)
		{

		}
		else if (VehicleID.Substring(39, 1) == "1" || VehicleID.Substring(39, 1) == "2" || VehicleID.Substring(39, 1) == "3" || VehicleID.Substring(39, 1) == "4")
		{
			if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp")
			{
				Wheelie = Instantiate(Resources.Load("Wheelie1"), WheelieLocation.transform.position, WheelieLocation.transform.rotation) as GameObject;
				Wheelie.name = "Wheelie";
				Wheelie.transform.parent = transform;
				Wheelie.transform.localScale = WheelieLocation.transform.lossyScale;
			}
		}
		else if (VehicleID.Substring(39, 1) == "5" || VehicleID.Substring(39, 1) == "6" || VehicleID.Substring(39, 1) == "7" || VehicleID.Substring(39, 1) == "8")
		{
			if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp")
			{
				Wheelie = Instantiate(Resources.Load("Wheelie2"), WheelieLocation.transform.position, WheelieLocation.transform.rotation) as GameObject;
				Wheelie.name = "Wheelie";
				Wheelie.transform.parent = transform;
				Wheelie.transform.localScale = WheelieLocation.transform.lossyScale;
			}
		}

		Vector3 wheelieLocation = WheelieLocation.transform.position;

		// The plate comes from PlayerPrefs key "PlateID" plus the car index, default "000-000",
		// when CarIndex is above 0.
		LicensePlate = Instantiate(Resources.Load(VehicleID.Substring(0, 2) + "/Plate"), transform.position, transform.rotation) as GameObject;
		LicensePlate.name = "LicensePlate";
		LicensePlate.transform.parent = transform;

		if (Memory.CarIndex > 0)
		{
			LicensePlate.GetComponentInChildren<TextMesh>().text = PlayerPrefs.GetString("PlateID" + Memory.CarIndex, "000-000");
			Memory.PlateID = PlayerPrefs.GetString("PlateID" + Memory.CarIndex, "000-000");
		}
		else
		{
			LicensePlate.GetComponentInChildren<TextMesh>().text = Memory.PlateID;
		}

		// Digit 39 nudges the wheelie height: −0.03, 0, +0.03, +0.06 for 1–4 and −0.06, −0.03, 0,
		// +0.03 for 5–8. Digits 0 and 9 spawn nothing and match no branch here.
		if (Memory.GameSubScreen == "License" && Memory.LicenseClass == 4)
		{

		}
		else if (Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp")
		{
			if (VehicleID.Substring(39, 1) == "1")
			{
				wheelieLocation.y -= .03f;
				Wheelie.transform.position = wheelieLocation;
			}
			else if (VehicleID.Substring(39, 1) == "2")
			{
				wheelieLocation.y = wheelieLocation.y;
				Wheelie.transform.position = wheelieLocation;
			}
			else if (VehicleID.Substring(39, 1) == "3")
			{
				wheelieLocation.y += .03f;
				Wheelie.transform.position = wheelieLocation;
			}
			else if (VehicleID.Substring(39, 1) == "4")
			{
				wheelieLocation.y += .06f;
				Wheelie.transform.position = wheelieLocation;
			}
			else if (VehicleID.Substring(39, 1) == "5")
			{
				wheelieLocation.y -= .06f;
				Wheelie.transform.position = wheelieLocation;
			}
			else if (VehicleID.Substring(39, 1) == "6")
			{
				wheelieLocation.y -= .03f;
				Wheelie.transform.position = wheelieLocation;
			}
			else if (VehicleID.Substring(39, 1) == "7")
			{
				wheelieLocation.y = wheelieLocation.y;
				Wheelie.transform.position = wheelieLocation;
			}
			else if (VehicleID.Substring(39, 1) == "8")
			{
				wheelieLocation.y += .03f;
				Wheelie.transform.position = wheelieLocation;
			}
		}

		// Capacity starts at 500, with tire, digit 40, wing, wheel and digit 50 bonuses, then a
		// flat 500. The tire block runs twice. With every listed digit 0 and no wing: 500 + 500 +
		// 400 + 400 = 1800.
		HorsepowerCapacity = 500;
		if (VehicleID.Substring(43, 1) == "1" || VehicleID.Substring(43, 1) == "2")
		{
			HorsepowerCapacity += 500;
		}

		if (VehicleID.Substring(40, 1) == "1" || VehicleID.Substring(40, 1) == "2" || VehicleID.Substring(40, 1) == "3")
		{
			HorsepowerCapacity += 500;
		}
		else if (VehicleID.Substring(40, 1) == "4" || VehicleID.Substring(40, 1) == "5" || VehicleID.Substring(40, 1) == "6")
		{
			HorsepowerCapacity += 1000;
		}
		else if (VehicleID.Substring(40, 1) == "7" || VehicleID.Substring(40, 1) == "8" || VehicleID.Substring(40, 1) == "9")
		{
			HorsepowerCapacity += 1500;
		}

		if (VehicleID.Substring(38, 1) != "0")
		{
			HorsepowerCapacity += 500;
		}

		if (VehicleID.Substring(42, 1) == "6" || VehicleID.Substring(42, 1) == "7")
		{
			HorsepowerCapacity += 250;
		}

		// Some digit-50 bonuses require a particular tire digit 43; a value paired with another
		// tire adds nothing.
		if (VehicleID.Substring(50, 1) == "1")
		{
			HorsepowerCapacity += 500;
		}
		else if (VehicleID.Substring(50, 1) == "2")
		{
			HorsepowerCapacity += 750;
		}
		else if (VehicleID.Substring(50, 1) == "3" && VehicleID.Substring(43, 1) == "0")
		{
			HorsepowerCapacity += 1000;
		}
		else if (VehicleID.Substring(50, 1) == "3" && VehicleID.Substring(43, 1) == "1")
		{
			HorsepowerCapacity += 1000;
		}
		else if (VehicleID.Substring(50, 1) == "4" && VehicleID.Substring(43, 1) == "2")
		{
			HorsepowerCapacity += 1000;
		}
		else if (VehicleID.Substring(50, 1) == "5")
		{
			HorsepowerCapacity += 1500;
		}
		else if (VehicleID.Substring(50, 1) == "6" && VehicleID.Substring(43, 1) == "0")
		{
			HorsepowerCapacity += 1750;
		}
		else if (VehicleID.Substring(50, 1) == "6" && VehicleID.Substring(43, 1) == "1")
		{
			HorsepowerCapacity += 2000;
		}
		else if (VehicleID.Substring(50, 1) == "7" && VehicleID.Substring(43, 1) == "0")
		{
			HorsepowerCapacity += 1750;
		}
		else if (VehicleID.Substring(50, 1) == "7" && VehicleID.Substring(43, 1) == "1")
		{
			HorsepowerCapacity += 2000;
		}
		else if (VehicleID.Substring(50, 1) == "8" && VehicleID.Substring(43, 1) == "2")
		{
			HorsepowerCapacity += 2000;
		}
		else if (VehicleID.Substring(50, 1) == "9" && VehicleID.Substring(43, 1) == "2")
		{
			HorsepowerCapacity += 2000;
		}

		HorsepowerCapacity += 500;

		if (VehicleID.Substring(43, 1) == "0" || VehicleID.Substring(43, 1) == "2")
		{
			HorsepowerCapacity += 400;
		}
		else if (VehicleID.Substring(43, 1) == "1")
		{
			HorsepowerCapacity += 100;
		}

		if (VehicleID.Substring(43, 1) == "0" || VehicleID.Substring(43, 1) == "2")
		{
			HorsepowerCapacity += 400;
		}
		else if (VehicleID.Substring(43, 1) == "1")
		{
			HorsepowerCapacity += 100;
		}
	
		// Dyno must run after VehicleID is final, since it reads digits 84–95 and sets the sound
		// clips.
		Dyno();

		// Wheel digit 42 selects the WheelsF and WheelsR prefabs; 0 uses the same path form.
		if (VehicleID.Substring(42, 1) == "0")
		{
			wheelfrontL = Instantiate(Resources.Load("Wheels/WheelsF0"), transform.position, Quaternion.identity) as GameObject as GameObject;
			// Each pair is mirrored: in race scenes the right meshes turn 180 degrees about y, and
			// elsewhere the left ones do.
			if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")
			{
				wheelfrontL.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelfrontL.name = "wheelfrontL";
			wheelfrontL.transform.localScale = WheelFrontScale.transform.lossyScale;
			wheelfrontR = Instantiate(Resources.Load("Wheels/WheelsF0"), transform.position, Quaternion.identity) as GameObject as GameObject;
			if (Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
			{
				wheelfrontR.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelfrontR.name = "wheelfrontR";
			wheelfrontR.transform.localScale = WheelFrontScale.transform.lossyScale;
			wheelrearL = Instantiate(Resources.Load("Wheels/WheelsR0"), transform.position, Quaternion.identity) as GameObject as GameObject;
			if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")
			{
				wheelrearL.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelrearL.name = "wheelrearL";
			wheelrearL.transform.localScale = WheelRearScale.transform.lossyScale;
			wheelrearR = Instantiate(Resources.Load("Wheels/WheelsR0"), transform.position, Quaternion.identity) as GameObject as GameObject;
			if (Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
			{
				wheelrearR.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelrearR.name = "wheelrearR";
			wheelrearR.transform.localScale = WheelRearScale.transform.lossyScale;
		}
		else
		{
			wheelfrontL = Instantiate(Resources.Load("Wheels/WheelsF" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject as GameObject;
			if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")
			{
				wheelfrontL.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelfrontL.name = "wheelfrontL";
			wheelfrontL.transform.localScale = WheelFrontScale.transform.lossyScale;
			wheelfrontR = Instantiate(Resources.Load("Wheels/WheelsF" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject as GameObject;
			if (Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
			{
				wheelfrontR.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelfrontR.name = "wheelfrontR";
			wheelfrontR.transform.localScale = WheelFrontScale.transform.lossyScale;
			wheelrearL = Instantiate(Resources.Load("Wheels/WheelsR" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject as GameObject;
			if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham")
			{
				wheelrearL.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelrearL.name = "wheelrearL";
			wheelrearL.transform.localScale = WheelRearScale.transform.lossyScale;
			wheelrearR = Instantiate(Resources.Load("Wheels/WheelsR" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity) as GameObject as GameObject;
			if (Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track" || Application.loadedLevelName == "_Rockingham")
			{
				wheelrearR.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
			}
			wheelrearR.name = "wheelrearR";
			wheelrearR.transform.localScale = WheelRearScale.transform.lossyScale;
		}

		// Tire digit 43: 0 gives stock tires, 1 radials, and anything else slicks.
		if (VehicleID.Substring(43, 1) == "0")
		{
			tirerearL = Instantiate(Resources.Load("Wheels/TiresStock"), transform.position, Quaternion.identity) as GameObject as GameObject;
			tirerearR = Instantiate(Resources.Load("Wheels/TiresStock"), transform.position, Quaternion.identity) as GameObject as GameObject;
		}
		else if (VehicleID.Substring(43, 1) == "1")
		{
			tirerearL = Instantiate(Resources.Load("Wheels/TiresRadial"), transform.position, Quaternion.identity) as GameObject as GameObject;
			tirerearR = Instantiate(Resources.Load("Wheels/TiresRadial"), transform.position, Quaternion.identity) as GameObject as GameObject;
		}
		else
		{
			tirerearL = Instantiate(Resources.Load("Wheels/TiresSlicks"), transform.position, Quaternion.identity) as GameObject as GameObject;
			tirerearR = Instantiate(Resources.Load("Wheels/TiresSlicks"), transform.position, Quaternion.identity) as GameObject as GameObject;
		}
		tirerearL.name = "tirerearL";
		tirerearR.name = "tirerearR";
		tirerearL.transform.localScale = WheelRearScale.transform.lossyScale;
		tirerearR.transform.localScale = WheelRearScale.transform.lossyScale;
		// Wheels and tires are parented to the collider transforms. Update still places them by
		// raycast each frame.
		wheelfrontL.transform.parent = colliderFrontL.transform;
		wheelrearL.transform.parent = colliderRearL.transform;
		tirerearL.transform.parent = colliderRearL.transform;
		wheelfrontR.transform.parent = colliderFrontR.transform;
		wheelrearR.transform.parent = colliderRearR.transform;
		tirerearR.transform.parent = colliderRearR.transform;

		// Every child renderer tagged Wheel gets the texture from digit 41. Reading .material
		// gives each renderer its own material copy.
		Renderer[] Children = GetComponentsInChildren<Renderer>();
		foreach(Renderer child in Children)
		{
			if (child.CompareTag ("Wheel"))
			{
				wheeltexture = Resources.Load("Wheels/Wheel" + VehicleID.Substring(41, 1)) as Texture2D;
				child.material.mainTexture = wheeltexture;
				child.material.mainTexture.wrapMode = TextureWrapMode.Repeat;
			}
		}

		// Matches the low-speed suspension that FixedUpdate applies.
		suspensionSpring.spring = 35000f;
		suspensionSpring.damper = 3000f;
		suspensionSpring.targetPosition = 0.5f;
		colliderFrontL.suspensionSpring = suspensionSpring;
		colliderFrontR.suspensionSpring = suspensionSpring;
		colliderRearL.suspensionSpring = suspensionSpring;
		colliderRearR.suspensionSpring = suspensionSpring;
    }


	/// <summary>
	/// Called at the start of each FixedUpdate and skipped while the fireball exists.
	/// ExhaustFlameState limits rebuilding to the moments throttle changes, and the objects are
	/// parented to the car.
	/// </summary>
	void ExhaustFlames()
	{
		if (FireBall)
		{
			return;
		}

		string FlameType;
		if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
		{
			FlameType = "NitrousFlameNew";
		}
		else
		{
			FlameType = "TurboFlameNew";
		}

		// Header digit 2 keeps eight flame objects at eight anchors. Throttle-on spawns
		// ExhaustFlameOn and lifting spawns ExhaustFlameOff, each time after destroying all eight.
		if (VehicleID.Substring(92, 1) == "2")
		{
			if (Throttle && ExhaustFlameState != 1)
			{
				Destroy (FireL1);
				Destroy (FireL2);
				Destroy (FireL3);
				Destroy (FireL4);
				Destroy (FireR1);
				Destroy (FireR2);
				Destroy (FireR3);
				Destroy (FireR4);
				FireL1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
				FireL2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL2Location.transform.position, FireL2Location.transform.rotation) as GameObject;
				FireL3 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL3Location.transform.position, FireL3Location.transform.rotation) as GameObject;
				FireL4 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL4Location.transform.position, FireL4Location.transform.rotation) as GameObject;
				FireR1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				FireR2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR2Location.transform.position, FireR2Location.transform.rotation) as GameObject;
				FireR3 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR3Location.transform.position, FireR3Location.transform.rotation) as GameObject;
				FireR4 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR4Location.transform.position, FireR4Location.transform.rotation) as GameObject;
				FireL1.name = "FireL1";
				FireL1.transform.parent = transform;
				FireL2.name = "FireL2";
				FireL2.transform.parent = transform;
				FireL3.name = "FireL3";
				FireL3.transform.parent = transform;
				FireL4.name = "FireL4";
				FireL4.transform.parent = transform;
				FireR1.name = "FireR1";
				FireR1.transform.parent = transform;
				FireR2.name = "FireR2";
				FireR2.transform.parent = transform;
				FireR3.name = "FireR3";
				FireR3.transform.parent = transform;
				FireR4.name = "FireR4";
				FireR4.transform.parent = transform;
				ExhaustFlameState = 1;
			}
			else if (!Throttle && ExhaustFlameState != 2)
			{
				Destroy (FireL1);
				Destroy (FireL2);
				Destroy (FireL3);
				Destroy (FireL4);
				Destroy (FireR1);
				Destroy (FireR2);
				Destroy (FireR3);
				Destroy (FireR4);
				FireL1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
				FireL2 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL2Location.transform.position, FireL2Location.transform.rotation) as GameObject;
				FireL3 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL3Location.transform.position, FireL3Location.transform.rotation) as GameObject;
				FireL4 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL4Location.transform.position, FireL4Location.transform.rotation) as GameObject;
				FireR1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				FireR2 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR2Location.transform.position, FireR2Location.transform.rotation) as GameObject;
				FireR3 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR3Location.transform.position, FireR3Location.transform.rotation) as GameObject;
				FireR4 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR4Location.transform.position, FireR4Location.transform.rotation) as GameObject;
				FireL1.name = "FireL1";
				FireL1.transform.parent = transform;
				FireL2.name = "FireL2";
				FireL2.transform.parent = transform;
				FireL3.name = "FireL3";
				FireL3.transform.parent = transform;
				FireL4.name = "FireL4";
				FireL4.transform.parent = transform;
				FireR1.name = "FireR1";
				FireR1.transform.parent = transform;
				FireR2.name = "FireR2";
				FireR2.transform.parent = transform;
				FireR3.name = "FireR3";
				FireR3.transform.parent = transform;
				FireR4.name = "FireR4";
				FireR4.transform.parent = transform;
				ExhaustFlameState = 2;
			}
		}
		else if (VehicleID.Substring(92, 1) == "3" || VehicleID.Substring(92, 1) == "4")
		{
			// Header digits 3 and 4 use two anchors. Throttle-on stacks two flames at each, in
			// blue for groups 1–2; lifting replaces FireL1 and FireR1.
			if (Throttle && ExhaustFlameState != 1)
			{
				Destroy (FireL1);
				Destroy (FireL2);
				Destroy (FireR1);
				Destroy (FireR2);
				if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
				{
					FireL1 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
					FireL2 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
					FireR1 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
					FireR2 = Instantiate(Resources.Load("ExhaustFlameBlueOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				}
				else
				{
					FireL1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
					FireL2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
					FireR1 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
					FireR2 = Instantiate(Resources.Load("ExhaustFlameOn"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				}
				FireL1.name = "FireL1";
				FireL1.transform.parent = transform;
				FireL2.name = "FireL2";
				FireL2.transform.parent = transform;
				FireR1.name = "FireR1";
				FireR1.transform.parent = transform;
				FireR2.name = "FireR2";
				FireR2.transform.parent = transform;
				ExhaustFlameState = 1;
			}
			else if (!Throttle && ExhaustFlameState != 2)
			{
				Destroy (FireL1);
				Destroy (FireR1);
				if (VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2")
				{
					FireL1 = Instantiate(Resources.Load("ExhaustFlameBlueOff"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
					FireR1 = Instantiate(Resources.Load("ExhaustFlameBlueOff"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				}
				else
				{
					FireL1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
					FireR1 = Instantiate(Resources.Load("ExhaustFlameOff"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				}
				FireL1.name = "FireL1";
				FireL1.transform.parent = transform;
				FireR1.name = "FireR1";
				FireR1.transform.parent = transform;
				ExhaustFlameState = 2;
			}
		}
	}


	/// <summary>
	/// Recomputes hpnew, tqnew and rpmnew from the base 250/350/5000 using digits 84–92. Each step
	/// of 1–3 adds fixed amounts, and digit 3 at 87 and 88 subtracts power. The index-95 group then
	/// scales the result and picks the three sound clips.
	/// </summary>
	void Dyno()
	{
		// The reset means a rebuild never adds on top of the previous build's figures.
		hpnew = 250;
		tqnew = 350;
		rpmnew = 5000;

		if (VehicleID.Substring(84, 1) == "1")
		{
			hpnew += 20;
			tqnew += 10;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(84, 1) == "2")
		{
			hpnew += 220;
			tqnew += 210;
			rpmnew += 200;
		}
		else if (VehicleID.Substring(84, 1) == "3")
		{
			hpnew += 320;
			tqnew += 285;
			rpmnew += 300;
		}

		if (VehicleID.Substring(85, 1) == "1")
		{
			hpnew += 20;
			tqnew += 10;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(85, 1) == "2")
		{
			hpnew += 50;
			tqnew += 30;
			rpmnew += 300;
		}
		else if (VehicleID.Substring(85, 1) == "3")
		{
			hpnew += 150;
			tqnew += 80;
			rpmnew += 400;
		}

		if (VehicleID.Substring(86, 1) == "1")
		{
			hpnew += 20;
			tqnew += 10;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(86, 1) == "2")
		{
			hpnew += 40;
			tqnew += 15;
			rpmnew += 200;
		}
		else if (VehicleID.Substring(86, 1) == "3")
		{
			hpnew += 60;
			tqnew += 35;
			rpmnew += 500;
		}

		if (VehicleID.Substring(87, 1) == "1")
		{
			hpnew += 30;
			tqnew += 10;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(87, 1) == "2")
		{
			hpnew += 60;
			tqnew += 20;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(87, 1) == "3")
		{
			hpnew -= 20;
			tqnew -= 20;
			rpmnew += 300;
		}

		if (VehicleID.Substring(88, 1) == "1")
		{
			hpnew += 30;
			tqnew += 20;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(88, 1) == "2")
		{
			hpnew += 80;
			tqnew += 30;
			rpmnew += 200;
		}
		else if (VehicleID.Substring(88, 1) == "3")
		{
			hpnew -= 20;
			tqnew -= 20;
			rpmnew += 400;
		}

		if (VehicleID.Substring(89, 1) == "1")
		{
			hpnew += 50;
			tqnew += 20;
			rpmnew += 300;
		}
		else if (VehicleID.Substring(89, 1) == "2")
		{
			hpnew += 100;
			tqnew += 25;
			rpmnew += 400;
		}
		else if (VehicleID.Substring(89, 1) == "3")
		{
			hpnew += 170;
			tqnew += 40;
			rpmnew += 500;
		}

		if (VehicleID.Substring(90, 1) == "1")
		{
			hpnew += 20;
			tqnew += 15;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(90, 1) == "2")
		{
			hpnew += 50;
			tqnew += 35;
			rpmnew += 200;
		}
		else if (VehicleID.Substring(90, 1) == "3")
		{
			hpnew += 100;
			tqnew += 85;
			rpmnew += 400;
		}

		if (VehicleID.Substring(91, 1) == "1")
		{
			hpnew += 50;
			tqnew += 30;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(91, 1) == "2")
		{
			hpnew += 100;
			tqnew += 55;
			rpmnew += 300;
		}
		else if (VehicleID.Substring(91, 1) == "3")
		{
			hpnew += 200;
			tqnew += 205;
			rpmnew += 500;
		}
		else if (VehicleID.Substring(91, 1) == "4")
		{
			hpnew += 250;
			tqnew += 255;
			rpmnew += 700;
		}
		else if (VehicleID.Substring(91, 1) == "5")
		{
			hpnew += 250;
			tqnew += 255;
			rpmnew += 700;
		}
		else if (VehicleID.Substring(91, 1) == "6")
		{
			hpnew += 100;
			tqnew += 55;
			rpmnew += 200;
		}

		if (VehicleID.Substring(92, 1) == "1")
		{
			hpnew += 30;
			tqnew += 15;
			rpmnew += 100;
		}
		else if (VehicleID.Substring(92, 1) == "2")
		{
			hpnew += 80;
			tqnew += 40;
			rpmnew += 200;
		}
		else if (VehicleID.Substring(92, 1) == "3")
		{
			hpnew += 80;
			tqnew += 40;
			rpmnew += 200;
		}
		else if (VehicleID.Substring(92, 1) == "4")
		{
			hpnew += 80;
			tqnew += 40;
			rpmnew += 200;
		}

		// The group factor scales the total, rounds it, and multiplies by 10. All-zero upgrades
		// with group 1 give round(250 × 0.155) = 39, so 390 hp, and 5500 rpmnew.
		if (VehicleID.Substring(95, 1) == "1")
		{
			hpnew = Convert.ToInt32(hpnew * .155f) * 10;
			tqnew = Convert.ToInt32(tqnew * .167f) * 10;
			rpmnew += 500;
		}
		else if (VehicleID.Substring(95, 1) == "2")
		{
			hpnew = Convert.ToInt32(hpnew * .194f) * 10;
			tqnew = Convert.ToInt32(tqnew * .185f) * 10;
			rpmnew += 500;
		}
		else if (VehicleID.Substring(95, 1) == "3")
		{
			hpnew = Convert.ToInt32(hpnew * .194f) * 10;
			tqnew = Convert.ToInt32(tqnew * .185f) * 10;
			rpmnew += 1000;
		}
		else if (VehicleID.Substring(95, 1) == "4")
		{
			hpnew = Convert.ToInt32(hpnew * .271f) * 10;
			tqnew = Convert.ToInt32(tqnew * .2315f) * 10;
			rpmnew += 1000;
		}
		else if (VehicleID.Substring(95, 1) == "5")
		{
			hpnew = Convert.ToInt32(hpnew * .21f) * 10;
			tqnew = Convert.ToInt32(tqnew * .215f) * 10;
			rpmnew += 1300;
		}
		else if (VehicleID.Substring(95, 1) == "6")
		{
			hpnew = Convert.ToInt32(hpnew * .294f) * 10;
			tqnew = Convert.ToInt32(tqnew * .269f) * 10;
			rpmnew += 1300;
		}

		// Idle clip: groups 3–4 get the Garage-Turbo1 clip, engines over 1000 hp get Idle1, and
		// others get StockEngine.
		if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4")
		{
			Idle_Sound.clip = (Resources.Load("Sound/Garage-Turbo1") as AudioClip);
		}
		else if (hpnew > 1000)
		{
			Idle_Sound.clip = (Resources.Load("Sound/Idle1") as AudioClip);
		}
		else
		{
			Idle_Sound.clip = (Resources.Load("Sound/StockEngine") as AudioClip);
		}

		// Groups 3–4 and 5–6 each get their own engine and boost clips. Other groups leave the
		// boost source with no clip.
		if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4")
		{
			Engine_Sound.clip = (Resources.Load("Sound/EngineBlower") as AudioClip);
		}
		else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
		{
			Engine_Sound.clip = (Resources.Load("Sound/EngineTurbo") as AudioClip);
		}
		else
		{
			Engine_Sound.clip = (Resources.Load("Sound/EngineNA") as AudioClip);
		}

		if (VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4")
		{
			EngineBoost_Sound.clip = (Resources.Load("Sound/Blower") as AudioClip);
		}
		else if (VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6")
		{
			EngineBoost_Sound.clip = (Resources.Load("Sound/Turbo") as AudioClip);
		}
		else
		{
			EngineBoost_Sound.clip = null;
		}
    }


	/// <summary>
	/// Removes every part BuildCar spawns when the car goes away. Flame, smoke, purge and fireball
	/// objects are parented to the car and go with it.
	/// </summary>
	void OnDestroy()
	{
		Destroy (wheelfrontL);
		Destroy (wheelfrontR);
		Destroy (wheelrearL);
		Destroy (wheelrearR);
		Destroy (tirerearL);
		Destroy (tirerearR);
		Destroy (Hood);
		Destroy (Scoop);
		Destroy (Wing);
		Destroy (Wheelie);
		Destroy (Engine);
		Destroy (Headers);
		Destroy (Cage);
		Destroy (Chute);
		Destroy (LicensePlate);
		Destroy (Dashboard);
	}
}
