/*
 * Builds and animates a drag car from VehicleID, a fixed-position configuration string read one
 * character or digit group at a time, plus public static control flags that other scripts set.
 * Start captures the stock wheel positions and calls BuildCar, which spawns body parts, wheels and
 * headers, parses gearing and RPM limits, and then calls Dyno for power figures and audio clips.
 * Each frame Update picks the gear ratio, applies shifts, boost, lights and chute braking, places
 * the wheels by raycast, and drives burnout smoke and engine audio. FixedUpdate handles rebuild
 * requests, backfires and exhaust flames through ExhaustFlames. Every instance shares the static
 * fields.
 */
using UnityEngine;

public class VehicleDummy : Photon.MonoBehaviour {
	
	private string[] ReadLine;
	
	/// <summary>
	/// Gates chute deployment and the auto-brake branches in Update; BuildCar sets it true when the
	/// configuration includes a single or dual chute.
	/// </summary>
	private bool ShowChute;
	private float CompetitorDial;
	private float TirePressure;
	
	/// <summary>
	/// Control inputs shared by every instance and set from outside this class; Update clears
	/// ShiftUp and ShiftDown each frame whether or not a shift took place.
	/// </summary>
	public static bool Throttle = false;
	public static bool Brake = false;
	public static bool Reverse = false;
	public static bool Purge = false;
	public static bool ShiftUp = false;
	public static bool ShiftDown = false;
	public static int AutoPilotStage = 0;
	public static float AutoPilotTime = 0.0f;
	
	/// <summary>
	/// Shared telemetry; this class reads EngineRPM and writes Boost, which ramps between 0 and
	/// about 30 depending on the boost type chosen in Start.
	/// </summary>
	public static int VehicleSpeed = 0;
	public static float EngineRPM = 1000.0f;
	public static float Boost = 0.0f;
	public static float EffectiveBoost = 1.0f;
	public static float TireTemp = 0.0f;
	public static bool LineLock = false;
	public static bool TransBrake = false;
	public static bool DeployChute = false;
	public static float TransBrakeDelay = 0;
	public static bool BlownEngine = false;
	public static bool HasBlownEngine = false;
	public static bool LostTraction = false;
	
	public static float VehicleSpeedLeft = 0.0f;
	public static float VehicleSpeedRight = 0.0f;
	
	/// <summary>
	/// Raised by other code to ask for a rebuild; FixedUpdate calls BuildCar once and then clears
	/// it.
	/// </summary>
	public static bool RebuildCar = false;
	
	Vector3 forcePoint;
	Vector3 forcePointWheelie;

	/// <summary>
	/// Raycast result reused for both the front and rear wheel probes in Update.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// Countdown shared by every ExhaustFlames branch; each branch subtracts 100 per second, so a
	/// value of 5 lasts about 50 ms.
	/// </summary>
	float timeLeft;
	
	/// <summary>
	/// Gear ratios parsed in BuildCar from three-digit groups divided by 100, so a group of "265"
	/// gives 2.65.
	/// </summary>
	float Gear1;
	float Gear2;
	float Gear3;
	float Gear4;
	float Gear5;
	float Gear6;
	float RearGear;
	/// <summary>
	/// Current gear, from -1 up to GearCount; -1 reuses Gear1's ratio and lights the reverse lamps,
	/// while 0 matches no branch and keeps the last ratio.
	/// </summary>
	public static int Gear;
	int GearCount;
	float GearRatio;
	/// <summary>
	/// RPM thresholds parsed from two-digit groups times 100, so "45" gives 4500.
	/// </summary>
	int StallRPM;
	int LaunchRPM;
	int LimitRPM;
	int ShiftRPM;
	float ThrottleTimer = 0;
	
	/// <summary>
	/// Shared velocity read for wheel spin, smoke direction, chute checks and audio volume; it is
	/// not written in this class.
	/// </summary>
	public static Vector3 VehicleDummyVel = Vector3.zero;
	
	GameObject wheelfront;
	GameObject wheelrear;
	GameObject tirerear;
	public WheelCollider colliderFront;
	public WheelCollider colliderRear;
	
	/// <summary>
	/// World-space centres of the two wheel colliders, recomputed each frame as the origin of the
	/// ground raycasts.
	/// </summary>
	Vector3 ColliderCenterPointFront, ColliderCenterPointRear;
	
	Texture2D wheeltexture;
	Texture2D tiretexture;
	
	bool Spooling;
	bool OnLimiter;
	float BlownEngineCount;
	float PurgeCount;
	bool WheelsUp;
	
	/// <summary>
	/// True while the rear wheel raycast finds no ground within suspension travel plus radius.
	/// </summary>
	bool CutPower;
	
	float LostTractionTimer;
	
	public AudioSource Idle_Sound;
	public AudioSource Burnout_Sound;
	public AudioSource Engine_Sound;
	public AudioSource Decelerate_Sound;
	public AudioSource EngineBoost_Sound;
	public AudioSource Explode_Sound;
	public AudioSource Backfire_Sound;
	
	/// <summary>
	/// Drives Idle_Sound volume while throttle is held: it loses 1 per second, so the idle fades
	/// over about one second, and it resets to 1 on release.
	/// </summary>
	float AudioFade;
	/// <summary>
	/// Volume of the boost sound, eased toward a target with Lerp rather than set directly, so
	/// changes are smoothed over several frames.
	/// </summary>
	float BoostVolume;
	float EngineVolume;
	
	//Car Parts
	public Transform Body;
	GameObject Hood;
	GameObject Scoop;
	GameObject Wing;
	GameObject Wheelie;
	GameObject Engine;
	GameObject Headers;
	GameObject Chute;
	GameObject LicensePlate;
	
	//Handling
	GameObject BurnoutSmokeL;
	GameObject BurnoutSmokeR;
	GameObject SparksL;
	GameObject SparksR;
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
	GameObject FireBall;
	GameObject SmokeBallL;
	GameObject SmokeBallR;
	
	/// <summary>
	/// Seconds accumulated in FixedUpdate toward the 1.5 s backfire threshold while the car is held
	/// at the line.
	/// </summary>
	float BackfireCounter = 0;
	
	//Functions
	public Transform WheelFrontScale;
	public Transform WheelRearScale;
	/// <summary>
	/// Collider positions captured in Start before BuildCar moves them, so shock offsets always
	/// apply to the stock position instead of stacking on each rebuild.
	/// </summary>
	private Vector3 WheelFrontPositionStock;
	private Vector3 WheelRearPositionStock;

	//Locations
	public Transform ChuteLocation;
	public Transform RearBumperLocation;
	public Transform WheelieLocation;
	
	/// <summary>
	/// Flame anchors taken from the spawned Headers prefab's children; ExhaustFlames places flames
	/// at these transforms.
	/// </summary>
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
	
	public Renderer hLights;
	public Renderer brakeLights;
	public Renderer revLights;
	
	public GameObject HeadLights;
	public GameObject BrakeLights;
	
	/// <summary>
	/// Empty until BuildCar fills it; most methods read characters up to index 99, so it must hold
	/// at least 100 characters.
	/// </summary>
	string VehicleID = string.Empty;
	
	/// <summary>
	/// Dyno results, reset to these bases on each call; Update uses hpnew below 1000 to choose the
	/// stock audio path.
	/// </summary>
	int hpnew = 250;
	int tqnew = 350;
	int rpmnew = 5000;
	
	int DynoHorsepower = 4000;
	/// <summary>
	/// Rebuilt from 500 on every BuildCar call by adding part bonuses read from VehicleID.
	/// </summary>
	int HorsepowerCapacity = 500;
	float HorsepowerCapacityMod = 1;
	float Tune = 1;
	float Fuel = 1;
	float Weight = 1;

	int EngineRPMTire = 1000;
	/// <summary>
	/// Boost ramp factor set in Start from the index-95 character; Update multiplies it by 6 per
	/// second.
	/// </summary>
	float BoostRamp = 1;
	
	
	/// <summary>
	/// Resets per-run state before Start builds the car, so a reloaded scene does not carry a
	/// deployed chute or blown engine over from the shared statics.
	/// </summary>
	void Awake () {
		//Reset Chute
		VehicleDummy.DeployChute = false;
		
		//Reset Blown Engine
		BlownEngineCount = 0.0f;
		BlownEngine = false;
		HasBlownEngine = false;
		
		ThrottleTimer = 0;
		
		// Hides the chute for a car whose x position is on the given side for the lane held in
		// Memory.Lane; the sign of x is the lane test used throughout this class.
		if(Memory.Lane == "Left") {
			if(transform.position.x < 0.0f) {
				ShowChute = false;
			}
		}
		
		if(Memory.Lane == "Right") {
			if(transform.position.x > 0.0f) {
				ShowChute = false;
			}
		}
	}
	
	void Start () {
		// Stock positions must be taken before BuildCar, because BuildCar moves both colliders by
		// the shock offset.
		WheelFrontPositionStock = colliderFront.transform.localPosition;
		WheelRearPositionStock = colliderRear.transform.localPosition;
		BuildCar();
		
		TireTemp = 0.0f;
		LineLock = false;
		TransBrake = false;
		
		// Reads VehicleID filled by BuildCar. Types "1"/"2" start at full boost of 30; "3"/"4"
		// ramp at 30*6 = 180 per second, reaching 30 in about 0.17 s; "5"/"6" ramp at 18 per
		// second, about 1.7 s from zero; all others get no ramp.
		if(VehicleID.Substring(95,1) == "1" || VehicleID.Substring(95,1) == "2") {
			BoostRamp = 0.7f;
			Boost = 30.0f;
		} else if(VehicleID.Substring(95,1) == "3" || VehicleID.Substring(95,1) == "4") {
			BoostRamp = 30.0f;
		} else if(VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
			BoostRamp = 3.0f;
		} else {
			BoostRamp = 0.0f;
		}
		
		float dopplerLevel = .25f;
		// FindObjectsOfTypeAll returns every loaded AudioSource, inactive ones included, so this
		// sets the Doppler level scene-wide and not only on this car.
		foreach (AudioSource aS in Resources.FindObjectsOfTypeAll(typeof(AudioSource))) {
			aS.dopplerLevel = dopplerLevel;
		}
	}
	
	void Update () {
		//RPM
		TireTemp = 110.0f;
		// Reverse (-1) uses first-gear ratio; a gear of 0 matches nothing and leaves GearRatio at
		// its previous value.
		if (VehicleDummy.Gear == 1 || VehicleDummy.Gear == -1) {
			GearRatio = Gear1;
		}
		else if (VehicleDummy.Gear == 2){
			GearRatio = Gear2;
		}
		else if (VehicleDummy.Gear == 3){
			GearRatio = Gear3;
		}
		else if (VehicleDummy.Gear == 4){
			GearRatio = Gear4;
		}
		else if (VehicleDummy.Gear == 5){
			GearRatio = Gear5;
		}
		else if (VehicleDummy.Gear == 6){
			GearRatio = Gear6;
		}
		// Drops back to first gear when both tire-derived RPM and engine RPM are low, for example
		// after a stop in a higher gear.
		if (EngineRPMTire < 1500 && VehicleDummy.EngineRPM < 2000.0f && VehicleDummy.Gear > 1) {
			VehicleDummy.Gear = 1;
		}
		
		// Pressing the brake releases the line lock, so the brake must not be held if the line
		// lock is to stay on.
		if(VehicleDummy.Brake) {
			VehicleDummy.LineLock = false;
			brakeLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 1.0f);
			BrakeLights.SetActive(true);
		} else {
			brakeLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0.0f);
			BrakeLights.SetActive(false);
		}
		
		// Reverse lights are optional on some cars, so both branches check for null.
		if (VehicleDummy.Gear == -1 && revLights != null) {
			revLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 1.0f);
		}else if (revLights != null) {
			revLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0.0f);
		}

		// Headlights are forced off every frame.
		hLights.GetComponent<Renderer>().material.SetFloat("_Intensity", 0.0f);
		HeadLights.SetActive(false);
		
		if(VehicleID.Substring(95,1) == "1" || VehicleID.Substring(95,1) == "2") {
			// While Purge is held below speed 5, a new pair of purge effects spawns every frame;
			// each lives 3 seconds, so a held button stacks many at once.
			if(VehicleDummy.Purge && VehicleDummyVel.magnitude < 5.0f) {
				NitrousPurgeL = Instantiate(Resources.Load("NitrousPurge"), NitrousLeftLocation.transform.position, NitrousLeftLocation.transform.rotation) as GameObject;
				NitrousPurgeL.name = "NitrousPurgeL";
				NitrousPurgeL.transform.parent = transform;
				Destroy(NitrousPurgeL,3);
				NitrousPurgeR = Instantiate(Resources.Load("NitrousPurge"), NitrousRightLocation.transform.position, NitrousRightLocation.transform.rotation) as GameObject;
				NitrousPurgeR.name = "NitrousPurgeR";
				NitrousPurgeR.transform.parent = transform;
				Destroy(NitrousPurgeR,3);
			}
		}
		
		//Boost
		if(VehicleDummy.Throttle) {
			// Only boost types "3" to "6" ramp here; types "1"/"2" keep the fixed Boost set in
			// Start. Example: BoostRamp 3 at 60 fps adds 0.3 per frame, clamped at 30.
			if(VehicleID.Substring(95,1) == "3" || VehicleID.Substring(95,1) == "4" || VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
				if(VehicleDummy.Boost < 30.0f) {
					VehicleDummy.Boost += BoostRamp * 6 * Time.deltaTime;
				}
				if(VehicleDummy.Boost > 30.0f) {
					VehicleDummy.Boost = 30.0f;
				}
			}
		} else {
			if(VehicleID.Substring(95,1) == "3" || VehicleID.Substring(95,1) == "4" || VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
				if(VehicleDummy.Boost > 0.0f) {
					// Decays 30 per second when off throttle; because the check comes before the
					// subtraction, Boost can end up to one frame's step below zero.
					VehicleDummy.Boost -= 30.0f * Time.deltaTime;
				}
			}
		}
		
		//Blow Engine
		if(VehicleDummy.BlownEngine && !FireBall && !HasBlownEngine) {
			FireBall = Instantiate(Resources.Load("FireBall"), WheelieLocation.transform.position, WheelieLocation.transform.rotation) as GameObject;
			FireBall.name = "FireBall";
			FireBall.transform.parent = Body;
			Explode_Sound.volume = 1.0f;
			Explode_Sound.Play();
			HasBlownEngine = true;
		}
		// The fireball is removed once the car slows under 10, and its sound is silenced; other
		// audio code stops Idle_Sound while it exists.
		if(VehicleDummyVel.magnitude < 10.0f && FireBall) {
			Destroy(FireBall);
			Explode_Sound.volume = 0.0f;
		}
		
		// Shifts are refused at the top gear or during line lock; restarting Engine_Sound only if
		// it was already playing gives an audible shift without starting the engine sound from
		// silence.
		if(VehicleDummy.ShiftUp && VehicleDummy.Gear < GearCount && !VehicleDummy.LineLock) {
			VehicleDummy.Gear++;
			if (Engine_Sound.isPlaying) {
				Engine_Sound.Play();
			}
			VehicleDummy.ShiftUp = false;
		}
		
		// Downshifting goes through 0 to -1, so two presses from first gear reach reverse.
		if(VehicleDummy.ShiftDown && VehicleDummy.Gear > -1 && !VehicleDummy.LineLock) {
			VehicleDummy.Gear--;
			if (Engine_Sound.isPlaying) {
				Engine_Sound.Play();
			}
			VehicleDummy.ShiftDown = false;
		}
		
		// Line lock overrides any shift made this frame: second gear on a two-speed, otherwise
		// third.
		if(VehicleDummy.LineLock && GearCount == 2) {
			VehicleDummy.Gear = 2;
		} else if(VehicleDummy.LineLock) {
			VehicleDummy.Gear = 3;
		}
		
		// Clearing both flags here drops any press that could not be applied, so shift requests
		// never queue.
		VehicleDummy.ShiftUp = false;
		VehicleDummy.ShiftDown = false;
		
		// The first branch wins when speed is over 50 and the car is past half the race distance.
		// The others force brake on and throttle off past a fixed z in the named scenes.
		if(ShowChute && VehicleDummy.DeployChute && VehicleDummyVel.magnitude > 50.0f && transform.position.z > TimingSystem.RaceDistance * 0.5f) {
			ChuteAnimationComp.Deploy = true;
		} else if(ShowChute && VehicleDummy.DeployChute && transform.position.z > 825.0f && Application.loadedLevelName == "_Track") {
			VehicleDummy.Brake = true;
			VehicleDummy.Throttle = false;
		} else if(ShowChute && VehicleDummy.DeployChute && transform.position.z > 770.0f && Application.loadedLevelName == "_City") {
			VehicleDummy.Brake = true;
			VehicleDummy.Throttle = false;
		}
		
		ColliderCenterPointFront = colliderFront.transform.TransformPoint( colliderFront.center );
		ColliderCenterPointRear = colliderRear.transform.TransformPoint( colliderRear.center );
		
		//For Wheel 1 Collision Detection
		if( Physics.Raycast( ColliderCenterPointFront, -colliderFront.transform.up, out hit, colliderFront.suspensionDistance + colliderFront.radius ) ){
			wheelfront.transform.position = hit.point + colliderFront.transform.up * colliderFront.radius;
		} else {
			wheelfront.transform.position = ColliderCenterPointFront - colliderFront.transform.up * colliderFront.suspensionDistance;
		}
		// Spins the front wheel by 1.3 times forward velocity in degrees per frame, scaled by
		// timeScale so slow motion slows it.
		wheelfront.transform.Rotate(1.3f * VehicleDummyVel.z * Time.timeScale, 0,0);
		
		if( Physics.Raycast( ColliderCenterPointRear, -colliderRear.transform.up, out hit, colliderRear.suspensionDistance + colliderRear.radius ) ){
			wheelrear.transform.position = hit.point + colliderRear.transform.up * colliderRear.radius;
			// Losing ground contact at the rear sets CutPower; contact clears it.
			CutPower = false;
		} else {
			wheelrear.transform.position = ColliderCenterPointRear - colliderRear.transform.up * colliderRear.suspensionDistance;
			CutPower = true;
		}
		
		// Burnout spin in the car's own lane, picked by the sign of x, only while neither
		// prestaged nor staged: a fixed 40 degrees per frame.
		if(VehicleDummy.Throttle && VehicleDummy.Brake && transform.position.x < 0.0f && !StageLeft.StageL && !PreStageLeft.PreStageL) {
			wheelrear.transform.Rotate(40.0f * Time.timeScale, 0,0);
		} else if(VehicleDummy.Throttle && VehicleDummy.Brake && transform.position.x > 0.0f && !StageRight.StageR && !PreStageRight.PreStageR) {
			wheelrear.transform.Rotate(40.0f * Time.timeScale, 0,0);
		} else if(VehicleDummy.Throttle && VehicleDummy.LineLock) {
			// Line lock and lost traction spin the rear at RPM/100 per frame, so 6000 RPM gives 60
			// degrees.
			wheelrear.transform.Rotate((VehicleDummy.EngineRPM/100.0f) * Time.timeScale, 0,0);
		} else if(VehicleDummy.LostTraction && VehicleDummy.EngineRPM > 2000.0f) {
			wheelrear.transform.Rotate((VehicleDummy.EngineRPM/100.0f) * Time.timeScale, 0,0);
		} else {
			// Rolling normally clears LostTraction unless brake or line lock is active, so
			// traction loss lasts until the car simply rolls again.
			if(!VehicleDummy.Brake && !VehicleDummy.LineLock) {
				LostTraction = false;
			}
			wheelrear.transform.Rotate(1.2f * VehicleDummyVel.z * Time.timeScale, 0,0);
		}

		// The tire mesh is a separate object and must follow the rear wheel's pose after it is
		// placed and rotated.
		tirerear.transform.position = wheelrear.transform.position;
		tirerear.transform.rotation = wheelrear.transform.rotation;
		
		//Smoke
		if(VehicleDummy.LostTraction && Memory.CameraView != 3) {
			BurnoutSmokeL = Instantiate(Resources.Load("BurnoutSmoke"), new Vector3(colliderRear.transform.position.x + 1.35f, colliderRear.transform.position.y, colliderRear.transform.position.z), Quaternion.identity) as GameObject;
			BurnoutSmokeR = Instantiate(Resources.Load("BurnoutSmoke"), new Vector3(colliderRear.transform.position.x - 1.35f, colliderRear.transform.position.y, colliderRear.transform.position.z), Quaternion.identity) as GameObject;
			if(VehicleDummyVel.magnitude < 1.0f) {
				BurnoutSmokeL.GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0,0,-3);
				BurnoutSmokeR.GetComponent<ParticleEmitter>().worldVelocity = new Vector3(0,0,-3);
			} else if(VehicleDummy.Brake) {
				BurnoutSmokeL.GetComponent<ParticleEmitter>().worldVelocity = VehicleDummyVel / 5.0f;
				BurnoutSmokeR.GetComponent<ParticleEmitter>().worldVelocity = VehicleDummyVel / 5.0f;
			} else {
				BurnoutSmokeL.GetComponent<ParticleEmitter>().worldVelocity = VehicleDummyVel / 1.5f;
				BurnoutSmokeR.GetComponent<ParticleEmitter>().worldVelocity = VehicleDummyVel / 1.5f;
			}
		}
		
		//Audio Stock RPM
		if(hpnew < 1000) {
			if(!Idle_Sound.isPlaying) {
				Idle_Sound.Play();
			}
			
			float pitch = Mathf.Clamp((1.0f + ((EngineRPM - 2000.0f)/3000) * 0.5f), 1.0f, 10f);
			Idle_Sound.pitch = pitch;
			Idle_Sound.volume = Mathf.MoveTowards(Idle_Sound.volume, 1.0f, Time.deltaTime * 10.0f);
			if(FireBall) {
				Idle_Sound.Stop();
			}
			
			return;
		}
		
		//Audio Performance
		if(VehicleDummy.Throttle) {
			// AudioFade drops each throttle frame, fading the idle under the engine sounds.
			AudioFade -=  Time.deltaTime;
			Idle_Sound.volume = AudioFade;
			
			// Throttle with brake (burnout or staging). Non-blower types fade the boost sound in
			// from 0; blower types "3"/"4" set engine pitch instead, where 8000 RPM gives 0.5 + 1
			// = 1.5 and the clamp keeps it at least 1.
			if(VehicleDummy.Throttle && VehicleDummy.Brake) {
				if(VehicleID.Substring(95,1) != "3" && VehicleID.Substring(95,1) != "4") {
					if(!EngineBoost_Sound.isPlaying) {
						BoostVolume =  0.0f;
						EngineBoost_Sound.Play();
					}
					
					BoostVolume =  Mathf.Lerp(BoostVolume, 1, Time.deltaTime);
					EngineBoost_Sound.volume = BoostVolume;
				} else {
					float pitch = Mathf.Clamp((0.5f + ((EngineRPM - 2000.0f)/3000) * 0.5f), 1.0f, 10f);
					Engine_Sound.pitch = pitch;
				}
				
				// Types outside "3" to "6" swap the engine sound for the burnout loop; boosted
				// types keep the engine loop running instead.
				if(!Burnout_Sound.isPlaying && VehicleID.Substring(95,1) != "3" && VehicleID.Substring(95,1) != "4" && VehicleID.Substring(95,1) != "5" && VehicleID.Substring(95,1) != "6") {
					Engine_Sound.Stop();
					Burnout_Sound.Play();
				} else{
					if(!Engine_Sound.isPlaying) {
						if(VehicleID.Substring(95,1) == "3" || VehicleID.Substring(95,1) == "4"  || VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
							Engine_Sound.Play();
						}
					}
				}
				Engine_Sound.volume = Mathf.MoveTowards(Engine_Sound.volume, 1.0f, Time.deltaTime * 10.0f);
			} else if(VehicleDummy.Throttle && VehicleDummy.LostTraction) {
				
				// Lost traction reuses the burnout audio but pins blower pitch at 1.5 and engine
				// volume at full.
				if(VehicleID.Substring(95,1) != "3" && VehicleID.Substring(95,1) != "4") {
					if(!EngineBoost_Sound.isPlaying) {
						BoostVolume =  0.0f;
						EngineBoost_Sound.Play();
					}
					
					BoostVolume =  Mathf.Lerp(BoostVolume, 1, Time.deltaTime);
					EngineBoost_Sound.volume = BoostVolume;
				} else {
					Engine_Sound.pitch = 1.5f;
				}
				
				if(!Burnout_Sound.isPlaying && VehicleID.Substring(95,1) != "3" && VehicleID.Substring(95,1) != "4" && VehicleID.Substring(95,1) != "5" && VehicleID.Substring(95,1) != "6") {
					Burnout_Sound.Play();
				} else{
					if(!Engine_Sound.isPlaying) {
						if(VehicleID.Substring(95,1) == "3" || VehicleID.Substring(95,1) == "4"  || VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
							Engine_Sound.Play();
						}
					}
				}
				Engine_Sound.volume = 1.0f;
			} else if(!VehicleDummy.Brake && !VehicleDummy.LostTraction) {
				Burnout_Sound.Stop();
				if(!Engine_Sound.isPlaying) {
					Engine_Sound.Play();
				}
				
				if(!EngineBoost_Sound.isPlaying) {
					EngineBoost_Sound.Play();
				}
				
				if(VehicleID.Substring(95,1) != "3" && VehicleID.Substring(95,1) != "4") {
					Engine_Sound.pitch = 0.6f + (VehicleDummy.EngineRPM/8000.0f);
					BoostVolume = Mathf.Lerp(BoostVolume, VehicleDummy.Boost/30.0f, Time.deltaTime/3.0f);
				} else {
					Engine_Sound.pitch = Mathf.Clamp((VehicleDummy.EngineRPM/6000.0f) , 0.7f, 3.0f);
					BoostVolume = VehicleDummyVel.magnitude/1000.0f;
				}
				EngineBoost_Sound.volume = BoostVolume;
				
				// Engine volume is full for non-boosted types, RPM/8000 for types "5"/"6", and
				// RPM/5000 for blower types, which also stop the idle.
				if(VehicleID.Substring(95,1) != "3" && VehicleID.Substring(95,1) != "4" && VehicleID.Substring(95,1) != "5" && VehicleID.Substring(95,1) != "6") {
					Engine_Sound.volume = 1.0f;
				} else {
					if(VehicleID.Substring(95,1) != "3" && VehicleID.Substring(95,1) != "4") {
						Engine_Sound.volume = VehicleDummy.EngineRPM/8000.0f;
					} else {
						Idle_Sound.Stop();
						Engine_Sound.volume = VehicleDummy.EngineRPM/5000.0f;
					}
				}
			}
			
			Decelerate_Sound.Stop();
		} else {
			Engine_Sound.pitch = 1.0f;
			
			// Off throttle the boost sound eases out at twice deltaTime per frame and stops once
			// below 0.1.
			BoostVolume = Mathf.Lerp(BoostVolume, 0.0f, 2.0f * Time.deltaTime);
			EngineBoost_Sound.volume = BoostVolume;
			if(BoostVolume < 0.1f) {
				EngineBoost_Sound.Stop();
			}
			
			if(!Decelerate_Sound.isPlaying) {
				Decelerate_Sound.Play();
			}
			
			// Deceleration whine stops when moving backward on z.
			if(VehicleDummyVel.z < 0) {
				Decelerate_Sound.Stop();
			}
			
			// Deceleration volume scales with speed: 50 gives (50-25)/50 = 0.5, 62.5 and above cap
			// at 0.75, and 25 or below is silent.
			Decelerate_Sound.volume = Mathf.Clamp((VehicleDummyVel.magnitude - 25.0f) / 50.0f, 0.0f, 0.75f);
			Engine_Sound.Stop();
			Engine_Sound.volume = 0.0f;
			Burnout_Sound.Stop();
			
			if(!Idle_Sound.isPlaying) {
				Idle_Sound.Play();
			}
			
			// Resets the fade so the next throttle press starts fading the idle from full volume.
			AudioFade = 1.0f;
			Idle_Sound.volume = 1.0f;
		}
		
		// While the fireball exists the idle stays silent, after every path above has set it up.
		if(FireBall) {
			Idle_Sound.Stop();
		}
	}
	
	void FixedUpdate () {
		// Rebuild requests are served here so another script can reconfigure the car by raising
		// one static flag.
		if(VehicleDummy.RebuildCar) {
			BuildCar();
			VehicleDummy.RebuildCar = false;
		}
		
		// Throttle without brake while prestaged but not staged, for index-44 types "3" to "5". In
		// FixedUpdate, Time.deltaTime is the fixed step, so the counter counts real seconds.
		if(VehicleDummy.Throttle && !VehicleDummy.Brake) {
			if(transform.position.x < 0.0f && PreStageLeft.PreStageL && !StageLeft.StageL) {
				if(VehicleID.Substring(44,1) == "3" || VehicleID.Substring(44,1) == "4" || VehicleID.Substring(44,1) == "5") {
					BackfireCounter += Time.deltaTime;
					// After 1.5 s, matching boost and header types backfire; resetting the counter
					// to 1.0–1.4 makes the next one come 0.1–0.5 s later.
					if(BackfireCounter > 1.5f) {
						if(VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
							if(VehicleID.Substring(92,1) == "3" || VehicleID.Substring(92,1) == "4") {
								Backfire_Sound.volume = 1.0f;
								Backfire_Sound.Stop();
								Backfire_Sound.Play();
								BackfireCounter =  Random.Range(1.0f, 1.4f);
								ExhaustFlames(4);
							}
						}
					}
					// Returning skips the flame selection below, so these held-at-line states show
					// only the backfire flames.
					return;
				}
			}
		}
		
		if(VehicleDummy.Throttle && !VehicleDummy.Brake) {
			if(transform.position.x > 0.0f && PreStageRight.PreStageR && !StageRight.StageR) {
				if(VehicleID.Substring(44,1) == "3" || VehicleID.Substring(44,1) == "4" || VehicleID.Substring(44,1) == "5") {
					BackfireCounter += Time.deltaTime;
					if(BackfireCounter > 1.5f) {
						if(VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
							if(VehicleID.Substring(92,1) == "3" || VehicleID.Substring(92,1) == "4") {
								Backfire_Sound.volume = 1.0f;
								Backfire_Sound.Stop();
								Backfire_Sound.Play();
								BackfireCounter =  Random.Range(1.0f, 1.4f);
								ExhaustFlames(4);
							}
						}
					}
					return;
				}
			}
		}
		
		// Staged with throttle and brake (a hold on the line), with the same backfire timing as
		// above but no check on index 44.
		if(VehicleDummy.Throttle && VehicleDummy.Brake) {
			if(transform.position.x < 0.0f && StageLeft.StageL) {
				BackfireCounter += Time.deltaTime;
				if(BackfireCounter > 1.5f) {
					if(VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
						if(VehicleID.Substring(92,1) == "3" || VehicleID.Substring(92,1) == "4") {
							Backfire_Sound.volume = 1.0f;
							Backfire_Sound.Stop();
							Backfire_Sound.Play();
							BackfireCounter =  Random.Range(1.0f, 1.4f);
							ExhaustFlames(4);
						}
					}
				}
				return;
			}
		}
		
		if(VehicleDummy.Throttle && VehicleDummy.Brake) {
			if(transform.position.x > 0.0f && StageRight.StageR) {
				BackfireCounter += Time.deltaTime;
				if(BackfireCounter > 1.5f) {
					if(VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
						if(VehicleID.Substring(92,1) == "3" || VehicleID.Substring(92,1) == "4") {
							Backfire_Sound.volume = 1.0f;
							Backfire_Sound.Stop();
							Backfire_Sound.Play();
							BackfireCounter =  Random.Range(1.0f, 1.4f);
							ExhaustFlames(4);
						}
					}
				}
				return;
			}
		}
		
		// The first matching case wins. Throttle and brake under speed 50 gives state 3; the empty
		// branches suppress flames during acceleration, idle, reverse and braking; the limiter
		// gives state 2; anything else, such as coasting off throttle, gives state 1.
		if(VehicleDummy.Throttle && VehicleDummy.Brake && VehicleDummyVel.magnitude < 50.0f) {
			ExhaustFlames(3);
		} else if(VehicleDummy.Throttle && VehicleDummyVel.magnitude < 1360.0f && transform.position.z < TimingSystem.RaceDistance && VehicleDummy.Gear > 0 && !OnLimiter  && !FireBall && VehicleDummy.Gear > 0) {
			//Do Nothing - Performance
		} else if(VehicleDummyVel.magnitude < 2.0f && VehicleDummy.Gear > 0 && transform.position.z < 450.0f && !VehicleDummy.Brake && !VehicleDummy.Reverse) {
			//Idle
		} else if((VehicleDummy.Throttle || VehicleDummy.Reverse) && VehicleDummyVel.magnitude < 20.0f && transform.position.z < TimingSystem.RaceDistance && (VehicleDummy.Gear < 0 || VehicleDummy.Reverse)) {
			//Do Nothing - Performance
		} else if(VehicleDummy.Brake || VehicleDummy.Reverse) {
			//Pov or Follow
		} else if(OnLimiter) {
			ExhaustFlames(2);
		} else {
			ExhaustFlames(1);
		}
	}
	
	void BuildCar () {
		// The paint screens build nothing, leaving existing parts and VehicleID untouched.
		if(Memory.GameScreen == "PaintWeight" || Memory.GameScreen == "PaintSprayBodyBasic" || Memory.GameScreen == "PaintGraphicsBasic" || Memory.GameScreen == "PaintPurchasePaint" || Memory.GameScreen == "PaintPurchaseGraphics" || 
		   Memory.GameScreen == "PaintSprayBody" || Memory.GameScreen == "PaintGraphics") {
			return;
		}
		
		// The owning client takes the ID from Memory; a remote copy reads ID and paint from Photon
		// instantiation data slots 0 and 1 and also stores them in Memory.
		if (photonView.isMine) {
			VehicleID = Memory.CompetitorVehicleID;
		} else {
			object[] myCustomInitData = photonView.instantiationData;
			VehicleID = (string)myCustomInitData[0];
			Memory.CompetitorVehicleID = VehicleID;
			Memory.CompetitorPaintID = (string)myCustomInitData[1];
		}
		
		//Register 4 Radial
		if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(4,1) == "1") {
			VehicleID = VehicleID.Substring(0, 84) + "1" + VehicleID.Substring(85);
		}
		
		//Register 5 Retard
		if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(5,1) == "0") {
			// BattleSetup position 5 set to "0" forces index 95 to "0", which turns off every
			// boost-type branch that reads index 95.
			VehicleID = VehicleID.Substring(0, 95) + "0" + VehicleID.Substring(96);
		}
		
		//Register 6 Open Poncho
		if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(6,1) == "1") {
			// Opening the poncho sets both index 40 and index 50 to "1".
			VehicleID = VehicleID.Substring(0, 40) + "1" + VehicleID.Substring(41);
			VehicleID = VehicleID.Substring(0, 50) + "1" + VehicleID.Substring(51);
		}
		
		//Register 7 Open Scoop
		if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(7,1) == "1") {
			VehicleID = VehicleID.Substring(0, 43) + "1" + VehicleID.Substring(44);
		}
		
		//Register 8 Detune
		if(Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring(8,1) == "1") {
			VehicleID = VehicleID.Substring(0, 39) + "0" + VehicleID.Substring(40);
		}
		
		// Suffix for engine prefab names, picking a Track or Garage variant by the loaded scene.
		string Setting = string.Empty;
		
		if(Application.loadedLevelName == "_City" || Application.loadedLevelName == "_Track") {
			Setting = "Track";
		} else {
			Setting = "Garage";
		}
		
		//Shocks
		Vector3 vehiclePositionFront = WheelFrontPositionStock;
		Vector3 vehiclePositionRear = WheelRearPositionStock;
		
		// Shock option "1" lowers the front 0.2 and the rear 0.1; "2" raises both by 0.1; any
		// other value leaves the stock height.
		if(VehicleID.Substring(36,1) == "1") {
			vehiclePositionFront.y -= 0.2f;
			vehiclePositionRear.y -= 0.1f;
		}
		
		if(VehicleID.Substring(36,1) == "2") {
			vehiclePositionFront.y += 0.1f;
			vehiclePositionRear.y += 0.1f;
		}
		
		colliderFront.transform.localPosition = vehiclePositionFront;
		colliderRear.transform.localPosition = vehiclePositionRear;
		
		// Old parts are destroyed first so a rebuild through RebuildCar replaces them instead of
		// piling up duplicates.
		Destroy (wheelfront);
		Destroy (wheelrear);
		Destroy (tirerear);
		Destroy (Hood);
		Destroy (Scoop);
		Destroy (Wing);
		Destroy (Wheelie);
		Destroy (Engine);
		Destroy (Headers);
		Destroy (Chute);
		Destroy (LicensePlate);

		//Transmission
		GearCount = int.Parse(VehicleID.Substring(52,1));
		// Every build starts in first gear.
		VehicleDummy.Gear = 1;
		
		Gear1 = float.Parse(VehicleID.Substring(53,3))/100.0f;
		Gear2 = float.Parse(VehicleID.Substring(56,3))/100.0f;
		Gear3 = float.Parse(VehicleID.Substring(59,3))/100.0f;
		Gear4 = float.Parse(VehicleID.Substring(62,3))/100.0f;
		Gear5 = float.Parse(VehicleID.Substring(65,3))/100.0f;
		Gear6 = float.Parse(VehicleID.Substring(68,3))/100.0f;
		
		// Rear gear from one digit; a non-digit matches nothing and keeps the previous RearGear.
		if(VehicleID.Substring(82,1) == "0") {
			RearGear = 2.78f;
		} else if(VehicleID.Substring(82,1) == "1") {
			RearGear = 3.08f;
		} else if(VehicleID.Substring(82,1) == "2") {
			RearGear = 3.42f;
		} else if(VehicleID.Substring(82,1) == "3") {
			RearGear = 3.55f;
		} else if(VehicleID.Substring(82,1) == "4") {
			RearGear = 3.73f;
		} else if(VehicleID.Substring(82,1) == "5") {
			RearGear = 3.9f;
		} else if(VehicleID.Substring(82,1) == "6") {
			RearGear = 4.11f;
		} else if(VehicleID.Substring(82,1) == "7") {
			RearGear = 4.33f;
		} else if(VehicleID.Substring(82,1) == "8") {
			RearGear = 4.56f;
		} else if(VehicleID.Substring(82,1) == "9") {
			RearGear = 4.88f;
		}
		
		// Each threshold is two digits times 100, so "08" gives a StallRPM of 800.
		StallRPM = int.Parse(VehicleID.Substring(74,2)) * 100;
		LaunchRPM = int.Parse(VehicleID.Substring(76,2)) * 100;
		LimitRPM = int.Parse(VehicleID.Substring(78,2)) * 100;
		ShiftRPM = int.Parse(VehicleID.Substring(80,2)) * 100;
		
		//Engine
		if(VehicleID.Substring(97,1) == "0") {
			Tune = 1.0f;
		} else if(VehicleID.Substring(97,1) == "1") {
			Tune = 1.0f;
		} else if(VehicleID.Substring(97,1) == "2") {
			Tune = 1.04f;
		} else if(VehicleID.Substring(97,1) == "3") {
			Tune = 1.08f;
		} else if(VehicleID.Substring(97,1) == "4") {
			Tune = 1.12f;
		} else if(VehicleID.Substring(97,1) == "5") {
			Tune = 1.16f;
		} else if(VehicleID.Substring(97,1) == "6") {
			Tune = 1.20f;
		}
		
		//Fuel
		if(VehicleID.Substring(99,1) == "1" || VehicleID.Substring(99,1) == "2") {
			Fuel = 1.04f;
		} else if(VehicleID.Substring(99,1) == "3" || VehicleID.Substring(99,1) == "4") {
			Fuel = 1.08f;
		} else if(VehicleID.Substring(99,1) == "5" || VehicleID.Substring(99,1) == "6") {
			Fuel = 1.12f;
		} else if(VehicleID.Substring(99,1) == "7" || VehicleID.Substring(99,1) == "8") {
			Fuel = 1.16f;
		} else {
			Fuel = 1.0f;
		}
		
		//Suspension
		if(VehicleID.Substring(37,1) == "0") {
			Weight = 1.0f;
		} else if(VehicleID.Substring(37,1) == "1") {
			Weight = 1.02f;
		} else if(VehicleID.Substring(37,1) == "2") {
			Weight = 1.04f;
		} else if(VehicleID.Substring(37,1) == "3") {
			Weight = 1.05f;
		} else if(VehicleID.Substring(37,1) == "4") {
			Weight = 1.06f;
		} else if(VehicleID.Substring(37,1) == "5") {
			Weight = 1.07f;
		} else if(VehicleID.Substring(37,1) == "6") {
			Weight = 1.08f;
		}
		
		//Add Body Parts
		//Engine or Hood
		if(VehicleID.Substring(46,1) == "0" || VehicleID.Substring(46,1) == "1") {
			//Engine
			if(int.Parse(VehicleID.Substring(91,1)) > 2) {
				Hood = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/HoodOpen"), transform.position, transform.rotation); //Opening Hood
				
				//Engine Variations Fix
				if(VehicleID.Substring(95,1) == "3") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine07Roots" + Setting), transform.position, transform.rotation); //RootsShowing
				} else if(VehicleID.Substring(95,1) == "4") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine07Screw" + Setting), transform.position, transform.rotation); //ScrewShowing
				} else if(VehicleID.Substring(95,1) == "5" || VehicleID.Substring(95,1) == "6") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine08" + Setting), transform.position, transform.rotation); //Twin Turbo Showing
				} else if(VehicleID.Substring(91,1) == "1") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine01" + Setting), transform.position, transform.rotation); //Hot Rod Showing
				} else if(VehicleID.Substring(91,1) == "2") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine03" + Setting), transform.position, transform.rotation); //Carbs Showing
				} else if(VehicleID.Substring(91,1) == "3") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine04" + Setting), transform.position, transform.rotation); //Turbodynamic Showing
				} else if(VehicleID.Substring(91,1) == "4") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine05" + Setting), transform.position, transform.rotation); //Blown Gas Showing
				} else if(VehicleID.Substring(91,1) == "5") {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine06" + Setting), transform.position, transform.rotation); //Hemi Showing
				} else {
					Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine02" + Setting), transform.position, transform.rotation); //Fuel Injected Showing
				}
				Engine.name = "Engine";
				Engine.transform.parent = Body; //Body
			} else {
				Hood = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Hood"), transform.position, transform.rotation); //No Parts Showing
			}
		} else if(VehicleID.Substring(46,1) == "2" || VehicleID.Substring(46,1) == "5") {
			//Scoop
			Hood = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/HoodOpen"), transform.position, transform.rotation); //Opening Hood
		} else {
			Hood = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Hood"), transform.position, transform.rotation); //No Scoop Showing
		}
		
		Hood.name = "Hood";
		Hood.transform.parent = Body; //Body
		
		//Scoop
		if(int.Parse(VehicleID.Substring(46, 1)) > 1 && int.Parse(VehicleID.Substring(46, 1)) < 4) {
			if(VehicleID.Substring(95,1) == "3" && VehicleID.Substring(46, 1) == "2") {
				Scoop = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Scoop2Open"), transform.position, transform.rotation); //Hood Off
				
				//Cowl Fix Roots Open
				Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine07RootsCowl" + Setting), transform.position, transform.rotation); //RootsShowing
				Engine.name = "Engine";
				Engine.transform.parent = Body; //Body
			} else if(VehicleID.Substring(95,1) == "4" && VehicleID.Substring(46, 1) == "2") {
				Scoop = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Scoop2Open"), transform.position, transform.rotation); //Hood Off
				
				//Cowl Fix Screw Open
				Engine = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Engine07ScrewCowl" + Setting), transform.position, transform.rotation); //ScrewShowing
				Engine.name = "Engine";
				Engine.transform.parent = Body; //Body
			} else {
				Scoop = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Scoop" + VehicleID.Substring(46, 1)), transform.position, transform.rotation); //Hood Off
			}
		} else if(int.Parse(VehicleID.Substring(46, 1)) > 3 && int.Parse(VehicleID.Substring(46, 1)) < 7) {
			Scoop = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Scoop4"), transform.position, transform.rotation); //Hood Off
		} else if(int.Parse(VehicleID.Substring(46, 1)) > 6 && int.Parse(VehicleID.Substring(46, 1)) < 10) {
			Scoop = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Scoop5"), transform.position, transform.rotation); //Hood Off
		}
		// Naming and parenting must cover the same range, 2 to 9, that spawned a scoop above.
		if(int.Parse(VehicleID.Substring(46, 1)) > 1 && int.Parse(VehicleID.Substring(46, 1)) < 10) {
			Scoop.name = "Scoop";
			Scoop.transform.parent = Body; //Body
		}
		
		//Wings
		if(VehicleID.Substring(38,1) != "0") {
			if(VehicleID.Substring(38,1) == "1" || VehicleID.Substring(38,1) == "2" || VehicleID.Substring(38,1) == "3") {
				Wing = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Wing1"), transform.position, transform.rotation);
			} else if(VehicleID.Substring(38,1) == "4" || VehicleID.Substring(38,1) == "5" || VehicleID.Substring(38,1) == "6") {
				Wing = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Wing2"), transform.position, transform.rotation);
			} else {
				Wing = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Wing3"), transform.position, transform.rotation);
			}
			Wing.name = "Wing";
			Wing.transform.parent = Body; //Body
		}
		
		//Paint Fix
		PaintCar.RepaintCar = true;

		//Parachute
		if(VehicleID.Substring(44,1) == "4") {
			Chute = (GameObject)Instantiate(Resources.Load("ChuteSingleComp"), ChuteLocation.transform.position, ChuteLocation.transform.rotation);
			Chute.name = "Chute";
			Chute.transform.parent = Body;
			ShowChute = true;
		} else if(VehicleID.Substring(44,1) == "5") {
			Chute = (GameObject)Instantiate(Resources.Load("ChuteDualComp"), ChuteLocation.transform.position, ChuteLocation.transform.rotation);
			Chute.name = "Chute";
			Chute.transform.parent = Body;
			ShowChute = true;
		}
		
		//Headers
		if(VehicleID.Substring(92,1) == "2") {
			Headers = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Headers2"), transform.position, transform.rotation);
			Headers.name = "Headers";
			Headers.transform.parent = Body; //Body
			
			FireR1Location = Headers.transform.GetChild(5).transform;
			FireR2Location = Headers.transform.GetChild(4).transform;
			FireR3Location = Headers.transform.GetChild(3).transform;
			FireR4Location = Headers.transform.GetChild(2).transform;
			
			FireL1Location = Headers.transform.GetChild(9).transform;
			FireL2Location = Headers.transform.GetChild(8).transform;
			FireL3Location = Headers.transform.GetChild(7).transform;
			FireL4Location = Headers.transform.GetChild(6).transform;
		} else if(VehicleID.Substring(92,1) == "3") {
			Headers = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Headers3"), transform.position, transform.rotation);
			Headers.name = "Headers";
			Headers.transform.parent = Body; //Body
			
			FireR1Location = Headers.transform.GetChild(2).transform;
			FireL1Location = Headers.transform.GetChild(3).transform;
		} else if(VehicleID.Substring(92,1) == "4") {
			Headers = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Headers4"), transform.position, transform.rotation);
			Headers.name = "Headers";
			Headers.transform.parent = Body; //Body
			
			FireR1Location = Headers.transform.GetChild(2).transform;
			FireL1Location = Headers.transform.GetChild(3).transform;
		}

		//Wheelie Bars
		if(VehicleID.Substring(39, 1) == "1" || VehicleID.Substring(39, 1) == "2" || VehicleID.Substring(39, 1) == "3" || VehicleID.Substring(39, 1) == "4") {
			// Wheelie bars are not fitted in RadialTournament or ProHeadsUp. Copying lossyScale
			// keeps the bar the same world size as the location marker after parenting.
			if(Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp") {
				Wheelie = (GameObject)Instantiate(Resources.Load("Wheelie1"), WheelieLocation.transform.position, WheelieLocation.transform.rotation);
				Wheelie.name = "Wheelie";
				Wheelie.transform.parent = Body; //Body
				Wheelie.transform.localScale = WheelieLocation.transform.lossyScale;
			}
		} else  if(VehicleID.Substring(39, 1) == "5" || VehicleID.Substring(39, 1) == "6" || VehicleID.Substring(39, 1) == "7" || VehicleID.Substring(39, 1) == "8") {
			if(Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp") {
				Wheelie = (GameObject)Instantiate(Resources.Load("Wheelie2"), WheelieLocation.transform.position, WheelieLocation.transform.rotation);
				Wheelie.name = "Wheelie";
				Wheelie.transform.parent = Body; //Body
				Wheelie.transform.localScale = WheelieLocation.transform.lossyScale;
			}
		}
		
		//License Plate
		Vector3 WheeliePosition = WheelieLocation.transform.position;
		
		LicensePlate = (GameObject)Instantiate(Resources.Load(VehicleID.Substring(0,2) + "/Plate"), transform.position, transform.rotation);
		LicensePlate.name = "LicensePlate";
		LicensePlate.transform.parent = Body;
		
		// Saved cars (CarIndex above 0) read their plate from PlayerPrefs key "PlateID" plus the
		// index, defaulting to "000-000", and copy it into Memory.PlateID.
		if(Memory.CarIndex > 0) {
			LicensePlate.GetComponentInChildren<TextMesh>().text = PlayerPrefs.GetString("PlateID" + Memory.CarIndex, "000-000");
			Memory.PlateID = PlayerPrefs.GetString("PlateID" + Memory.CarIndex, "000-000");
		} else {
			LicensePlate.GetComponentInChildren<TextMesh>().text = Memory.PlateID;
		}
		
		//Fix Wheelie Position
		if(Memory.GameSubScreen != "RadialTournament" && Memory.GameSubScreen != "ProHeadsUp") {
			if(VehicleID.Substring(39, 1) == "1") {
				WheeliePosition.y -= 0.03f;
				
				Wheelie.transform.position = WheeliePosition;
			} else if(VehicleID.Substring(39, 1) == "1") {
				WheeliePosition.y = WheeliePosition.y;
				
				Wheelie.transform.position = WheeliePosition;
			} else if(VehicleID.Substring(39, 1) == "3") {
				WheeliePosition.y += 0.03f;
				
				Wheelie.transform.position = WheeliePosition;
			} else if(VehicleID.Substring(39, 1) == "4") {
				WheeliePosition.y += 0.06f;
				
				Wheelie.transform.position = WheeliePosition;
			} else if(VehicleID.Substring(39, 1) == "5") {
				WheeliePosition.y -= 0.06f;
				
				Wheelie.transform.position = WheeliePosition;
			} else if(VehicleID.Substring(39, 1) == "6") {
				WheeliePosition.y -= 0.03f;
				
				Wheelie.transform.position = WheeliePosition;
			} else if(VehicleID.Substring(39, 1) == "7") {
				WheeliePosition.y = WheeliePosition.y;
				
				Wheelie.transform.position = WheeliePosition;
			} else if(VehicleID.Substring(39, 1) == "8") {
				WheeliePosition.y += 0.03f;
				
				Wheelie.transform.position = WheeliePosition;
			}
		}
		
		//Engine Dyno
		HorsepowerCapacity = 500;
		
		//Heads & Intake
		if(VehicleID.Substring(43, 1) == "1" || VehicleID.Substring(43, 1) == "2") {
			HorsepowerCapacity += 500;
		}
		
		//Cam
		if(VehicleID.Substring(40, 1) == "1" || VehicleID.Substring(40, 1) == "2" || VehicleID.Substring(40, 1) == "3") {
			HorsepowerCapacity += 500;
		} else if(VehicleID.Substring(40, 1) == "4" || VehicleID.Substring(40, 1) == "5" || VehicleID.Substring(40, 1) == "6") {
			HorsepowerCapacity += 1000;
		} else if(VehicleID.Substring(40, 1) == "7" || VehicleID.Substring(40, 1) == "8" || VehicleID.Substring(40, 1) == "9") {
			HorsepowerCapacity += 1500;
		}
		
		//Scoop
		if(VehicleID.Substring(38, 1) != "0") {
			HorsepowerCapacity += 500;
		}
		
		//Open Poncho Capacity Drop
		if(VehicleID.Substring(42, 1) == "6" || VehicleID.Substring(42, 1) == "7") {
			HorsepowerCapacity += 250;
		}
		
		//Compression Ratio 
		if(VehicleID.Substring(50,1) == "1") {
			HorsepowerCapacity += 500;
		} else if(VehicleID.Substring(50,1) == "2") {
			HorsepowerCapacity += 750;
		} else if(VehicleID.Substring(50,1) == "3" && VehicleID.Substring(43,1) == "0") {
			HorsepowerCapacity += 1000;
		} else if(VehicleID.Substring(50,1) == "3" && VehicleID.Substring(43,1) == "1") {
			HorsepowerCapacity += 1000;
		} else if(VehicleID.Substring(50,1) == "4" && VehicleID.Substring(43,1) == "2") {
			HorsepowerCapacity += 1000;
		} else if(VehicleID.Substring(50,1) == "5") {
			HorsepowerCapacity += 1500;
		} else if(VehicleID.Substring(50,1) == "6" && VehicleID.Substring(43,1) == "0") {
			HorsepowerCapacity += 1750;
		} else if(VehicleID.Substring(50,1) == "6" && VehicleID.Substring(43,1) == "1") {
			HorsepowerCapacity += 2000;
		} else if(VehicleID.Substring(50,1) == "7" && VehicleID.Substring(43,1) == "0") {
			HorsepowerCapacity += 1750;
		} else if(VehicleID.Substring(50,1) == "7" && VehicleID.Substring(43,1) == "1") {
			HorsepowerCapacity += 2000;
		} else if(VehicleID.Substring(50,1) == "8" && VehicleID.Substring(43,1) == "2") {
			HorsepowerCapacity += 2000;
		} else if(VehicleID.Substring(50,1) == "9" && VehicleID.Substring(43,1) == "2") {
			HorsepowerCapacity += 2000;
		}
		
		//Valves
		if(VehicleID.Substring(71, 1) == "1" || VehicleID.Substring(71, 1) == "2" || VehicleID.Substring(71, 1) == "3") {
			HorsepowerCapacity += 250;
		} else if(VehicleID.Substring(71, 1) == "4" || VehicleID.Substring(71, 1) == "5" || VehicleID.Substring(71, 1) == "6") {
			HorsepowerCapacity += 500;
		}
		
		//Heads & Intake
		if(VehicleID.Substring(43, 1) == "0" || VehicleID.Substring(43, 1) == "2") {
			if(VehicleID.Substring(72, 1) == "1" || VehicleID.Substring(72, 1) == "2" || VehicleID.Substring(72, 1) == "3") {
				HorsepowerCapacity += 400;
			} else if(VehicleID.Substring(72, 1) == "4" || VehicleID.Substring(72, 1) == "5" || VehicleID.Substring(72, 1) == "6") {
				HorsepowerCapacity += 300;
			} else if(VehicleID.Substring(72, 1) == "7" || VehicleID.Substring(72, 1) == "8" || VehicleID.Substring(72, 1) == "9") {
				HorsepowerCapacity += 100;
			}
		} else if(VehicleID.Substring(43, 1) == "1") {
			if(VehicleID.Substring(72, 1) == "1" || VehicleID.Substring(72, 1) == "2" || VehicleID.Substring(72, 1) == "3") {
				HorsepowerCapacity += 100;
			} else if(VehicleID.Substring(72, 1) == "4" || VehicleID.Substring(72, 1) == "5" || VehicleID.Substring(72, 1) == "6") {
				HorsepowerCapacity += 300;
			} else if(VehicleID.Substring(72, 1) == "7" || VehicleID.Substring(72, 1) == "8" || VehicleID.Substring(72, 1) == "9") {
				HorsepowerCapacity += 400;
			}
		}
		
		//Heads & Intake
		if(VehicleID.Substring(43, 1) == "0" || VehicleID.Substring(43, 1) == "2") {
			if(VehicleID.Substring(73, 1) == "1" || VehicleID.Substring(73, 1) == "2" || VehicleID.Substring(73, 1) == "3") {
				HorsepowerCapacity += 400;
			} else if(VehicleID.Substring(73, 1) == "4" || VehicleID.Substring(73, 1) == "5" || VehicleID.Substring(73, 1) == "6") {
				HorsepowerCapacity += 300;
			} else if(VehicleID.Substring(73, 1) == "7" || VehicleID.Substring(73, 1) == "8" || VehicleID.Substring(73, 1) == "9") {
				HorsepowerCapacity += 100;
			}
		} else if(VehicleID.Substring(43, 1) == "1") {
			if(VehicleID.Substring(73, 1) == "1" || VehicleID.Substring(73, 1) == "2" || VehicleID.Substring(73, 1) == "3") {
				HorsepowerCapacity += 100;
			} else if(VehicleID.Substring(73, 1) == "4" || VehicleID.Substring(73, 1) == "5" || VehicleID.Substring(73, 1) == "6") {
				HorsepowerCapacity += 300;
			} else if(VehicleID.Substring(73, 1) == "7" || VehicleID.Substring(73, 1) == "8" || VehicleID.Substring(73, 1) == "9") {
				HorsepowerCapacity += 400;
			}
		}
        
		// Dyno reads only VehicleID and Memory, so its position after the capacity sums does not
		// depend on them.
		Dyno ();
		
		//wheels
		if(VehicleID.Substring(42, 1) == "0") {
			wheelfront = (GameObject)Instantiate(Resources.Load("Wheels/WheelsF0"), transform.position, Quaternion.identity);
			wheelfront.name = "wheelfront";
			wheelfront.transform.localScale = WheelFrontScale.transform.lossyScale;
			wheelrear = (GameObject)Instantiate(Resources.Load("Wheels/WheelsR0"), transform.position, Quaternion.identity);
			wheelrear.name = "wheelrear";
			wheelrear.transform.localScale = WheelRearScale.transform.lossyScale;
		} else {
			wheelfront = (GameObject)Instantiate(Resources.Load("Wheels/WheelsF" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity);
			wheelfront.name = "wheelfront";
			wheelfront.transform.localScale = WheelFrontScale.transform.lossyScale;
			wheelrear = (GameObject)Instantiate(Resources.Load("Wheels/WheelsR" + VehicleID.Substring(42, 1)), transform.position, Quaternion.identity);
			wheelrear.name = "wheelrear";
			wheelrear.transform.localScale = WheelRearScale.transform.lossyScale;
		}
		
		//Intake pt2
		if(VehicleID.Substring(43, 1) == "0") {
			tirerear = (GameObject)Instantiate(Resources.Load("Wheels/TiresStock"), transform.position, Quaternion.identity);
		} else if(VehicleID.Substring(43, 1) == "1") {
			tirerear = (GameObject)Instantiate(Resources.Load("Wheels/TiresRadial"), transform.position, Quaternion.identity);
		} else {
			tirerear = (GameObject)Instantiate(Resources.Load("Wheels/TiresSlicks"), transform.position, Quaternion.identity);
		}

		tirerear.name = "tirerear";
		tirerear.transform.localScale = WheelRearScale.transform.lossyScale;
		// Wheels are parented to this object, not Body; Update places them in world space each
		// frame anyway.
		wheelfront.transform.parent = transform;
		wheelrear.transform.parent = transform;
		tirerear.transform.parent = transform;
				
		//Texture
		Renderer[] children;
		children = GetComponentsInChildren<Renderer>();
		// Every child renderer tagged Wheel gets the texture named by index 41; accessing
		// rend.material gives each renderer its own material instance.
		foreach (Renderer rend in children){
			//Wheels
			if (rend.CompareTag("Wheel")){
				wheeltexture = Resources.Load("Wheels/Wheel" + VehicleID.Substring(41, 1)) as Texture2D;
				rend.material.mainTexture = wheeltexture;
				rend.material.mainTexture.wrapMode = TextureWrapMode.Clamp;
			}
			
		}
	}
	
	/// <summary>
	/// Spawns exhaust flame particles at the header anchors. State 1 is the default, 2 the limiter,
	/// 3 throttle and brake at low speed, 4 the backfire; the header type at index 92 picks the
	/// pattern.
	/// </summary>
	void ExhaustFlames(int State) {
		// No flames while the engine fireball exists.
		if(FireBall) {
			return;
		}
		
		string BlowerFlame;
		
		// Nitrous types "1"/"2" use the nitrous prefab; every other type uses the turbo prefab,
		// for header types "3" and "4" only.
		if(VehicleID.Substring(95, 1) == "1" || VehicleID.Substring(95, 1) == "2") {
			BlowerFlame = "NitrousFlame";
		} else {
			BlowerFlame = "TurboFlame";
		}

		// Headers2 pattern: the timer resets to 1–8 and drains at 100 per second, so flames fire
		// for 10–80 ms and pause for the last 20 ms, when timeLeft is under 2.
		if(VehicleID.Substring(92, 1) == "2") {
			timeLeft -= 100.0f * Time.deltaTime;
			if (timeLeft < 0){
				timeLeft = Random.Range(1.0f, 8.0f);
			}
			if(timeLeft > 2.0f) {
				// Random.Range with ints excludes the maximum, so RNG is 1–4 and picks one
				// cylinder pair. State 3 forces 9 to fire all eight; Speed is the particle count,
				// and state 4 leaves it at 0.
				int RNG = Random.Range(1, 5);
				int Speed = 0;
				if(State == 1) {
					Speed = 1;
				} else if(State == 2) {
					Speed = 5;
				} else if(State == 3) {
					Speed = 5;
					RNG = 9;
				}
				if(RNG == 1 || RNG == 9) {
					FireL1 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
					FireL1.name = "FireL1";
					FireL1.transform.parent = transform;
					FireL1.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireL1.GetComponent<ParticleEmitter>().Emit(Speed);
					FireL1.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
				if(RNG == 2 || RNG == 9) {
					FireL2 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireL2Location.transform.position, FireL2Location.transform.rotation) as GameObject;
					FireL2.name = "FireL2";
					FireL2.transform.parent = transform;
					FireL2.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireL2.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireL2.GetComponent<ParticleEmitter>().Emit(Speed);
					FireL2.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
				if(RNG == 3 || RNG == 9) {
					FireL3 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireL3Location.transform.position, FireL3Location.transform.rotation) as GameObject;
					FireL3.name = "FireL3";
					FireL3.transform.parent = transform;
					FireL3.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireL3.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireL3.GetComponent<ParticleEmitter>().Emit(Speed);
					FireL3.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
				if(RNG == 4 || RNG == 9) {
					FireL4 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireL4Location.transform.position, FireL4Location.transform.rotation) as GameObject;
					FireL4.name = "FireL4";
					FireL4.transform.parent = transform;
					FireL4.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireL4.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireL4.GetComponent<ParticleEmitter>().Emit(Speed);
					FireL4.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
				if(RNG == 1 || RNG == 9) {
					FireR1 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
					FireR1.name = "FireR1";
					FireR1.transform.parent = transform;
					FireR1.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireR1.GetComponent<ParticleEmitter>().Emit(Speed);
					FireR1.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
				if(RNG == 2 || RNG == 9) {
					FireR2 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireR2Location.transform.position, FireR2Location.transform.rotation) as GameObject;
					FireR2.name = "FireR2";
					FireR2.transform.parent = transform;
					FireR2.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireR2.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireR2.GetComponent<ParticleEmitter>().Emit(Speed);
					FireR2.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
				if(RNG == 3 || RNG == 9) {
					FireR3 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireR3Location.transform.position, FireR3Location.transform.rotation) as GameObject;
					FireR3.name = "FireR3";
					FireR3.transform.parent = transform;
					FireR3.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireR3.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireR3.GetComponent<ParticleEmitter>().Emit(Speed);
					FireR3.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
				if(RNG == 4 || RNG == 9) {
					FireR4 = (GameObject)Instantiate(Resources.Load("BlowerFlame"), FireR4Location.transform.position, FireR4Location.transform.rotation) as GameObject;
					FireR4.name = "FireR4";
					FireR4.transform.parent = transform;
					FireR4.GetComponent<ParticleEmitter>().maxEnergy = 0.25f;
					FireR4.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,4);
					FireR4.GetComponent<ParticleEmitter>().Emit(Speed);
					FireR4.GetComponent<ParticleEmitter>().maxSize = 0.3f;
				}
			}
		}
		// Header types "3" and "4" fire one pair with random energy and size in state 1, large
		// flames sized 5.4–10.65 with up to 24 particles in state 4, and a steady three particles
		// in other throttle states.
		if(State == 1 && VehicleID.Substring(92, 1) == "3" && VehicleDummy.Throttle) {
			FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
			FireL1.name = "FireL1";
			FireL1.transform.parent = transform;
			FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
			FireR1.name = "FireR1";
			FireR1.transform.parent = transform;
			
			timeLeft -= 100.0f * Time.deltaTime;
			if (timeLeft < 0){
				timeLeft = Random.Range(1.0f, 3.0f);
			}
			if(timeLeft > 2.0f) {
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,5);
				FireL1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 5));
				FireL1.GetComponent<ParticleEmitter>().maxSize = Random.Range(0.4f, 0.65f);
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,5);
				FireR1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 5));
				FireR1.GetComponent<ParticleEmitter>().maxSize = Random.Range(0.4f, 0.65f);
			}
		} else if(State == 4 && VehicleID.Substring(92, 1) == "3" && VehicleDummy.Throttle) {
			FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
			FireL1.name = "FireL1";
			FireL1.transform.parent = transform;
			FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
			FireR1.name = "FireR1";
			FireR1.transform.parent = transform;
			
			timeLeft -= 100.0f * Time.deltaTime;
			if (timeLeft < 0){
				timeLeft = Random.Range(1.0f, 3.0f);
			}
			if(timeLeft > 2.0f) {
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,8);
				FireL1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 25));
				FireL1.GetComponent<ParticleEmitter>().maxSize = Random.Range(5.4f, 10.65f);
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,8);
				FireR1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 25));
				FireR1.GetComponent<ParticleEmitter>().maxSize = Random.Range(5.4f, 10.65f);
			}
		} else if(VehicleID.Substring(92, 1) == "3" && VehicleDummy.Throttle) {
			FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
			FireL1.name = "FireL1";
			FireL1.transform.parent = transform;
			FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
			FireR1.name = "FireR1";
			FireR1.transform.parent = transform;
			
			timeLeft -= 100.0f * Time.deltaTime;
			if (timeLeft < 0){
				timeLeft = Random.Range(1.0f, 3.0f);
			}
			if(timeLeft > 2.0f) {
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = 1.0f;
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireL1.GetComponent<ParticleEmitter>().Emit(3);
				FireL1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = 1.0f;
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireR1.GetComponent<ParticleEmitter>().Emit(3);
				FireR1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
			}
		} else if(VehicleID.Substring(92, 1) == "3") {
			timeLeft = Random.Range(0.0f, 3.0f);
			if(timeLeft > 2.0f) {
				FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
				FireL1.name = "FireL1";
				FireL1.transform.parent = transform;
				FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				FireR1.name = "FireR1";
				FireR1.transform.parent = transform;
				
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = 0.5f;
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireL1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 4));
				FireL1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = 0.5f;
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireR1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 4));
				FireR1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
			}
		}
		
		if(State == 1 && VehicleID.Substring(92, 1) == "4" && VehicleDummy.Throttle) {
			FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
			FireL1.name = "FireL1";
			FireL1.transform.parent = transform;
			FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
			FireR1.name = "FireR1";
			FireR1.transform.parent = transform;
			
			timeLeft -= 100.0f * Time.deltaTime;
			if (timeLeft < 0){
				timeLeft = Random.Range(1.0f, 3.0f);
			}
			if(timeLeft > 2.0f) {
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,5);
				FireL1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 5));
				FireL1.GetComponent<ParticleEmitter>().maxSize = Random.Range(0.4f, 0.65f);
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,5);
				FireR1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 5));
				FireR1.GetComponent<ParticleEmitter>().maxSize = Random.Range(0.4f, 0.65f);
			}
		} else if(State == 4 && VehicleID.Substring(92, 1) == "4" && VehicleDummy.Throttle) {
			FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
			FireL1.name = "FireL1";
			FireL1.transform.parent = transform;
			FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
			FireR1.name = "FireR1";
			FireR1.transform.parent = transform;
			
			timeLeft -= 100.0f * Time.deltaTime;
			if (timeLeft < 0){
				timeLeft = Random.Range(1.0f, 3.0f);
			}
			if(timeLeft > 2.0f) {
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,8);
				FireL1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 25));
				FireL1.GetComponent<ParticleEmitter>().maxSize = Random.Range(5.4f, 10.65f);
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = Random.Range(0.0f, 1f);
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,8);
				FireR1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 25));
				FireR1.GetComponent<ParticleEmitter>().maxSize = Random.Range(5.4f, 10.65f);
			}
		} else if(VehicleID.Substring(92, 1) == "4" && VehicleDummy.Throttle) {
			FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
			FireL1.name = "FireL1";
			FireL1.transform.parent = transform;
			FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
			FireR1.name = "FireR1";
			FireR1.transform.parent = transform;
			
			timeLeft -= 100.0f * Time.deltaTime;
			if (timeLeft < 0){
				timeLeft = Random.Range(1.0f, 3.0f);
			}
			if(timeLeft > 2.0f) {
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = 1.0f;
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireL1.GetComponent<ParticleEmitter>().Emit(3);
				FireL1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = 1.0f;
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireR1.GetComponent<ParticleEmitter>().Emit(3);
				FireR1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
			}
		} else if(VehicleID.Substring(92, 1) == "4") {
			timeLeft = Random.Range(0.0f, 3.0f);
			if(timeLeft > 2.0f) {
				FireL1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireL1Location.transform.position, FireL1Location.transform.rotation) as GameObject;
				FireL1.name = "FireL1";
				FireL1.transform.parent = transform;
				FireR1 = (GameObject)Instantiate(Resources.Load(BlowerFlame), FireR1Location.transform.position, FireR1Location.transform.rotation) as GameObject;
				FireR1.name = "FireR1";
				FireR1.transform.parent = transform;
				
				FireL1.GetComponent<ParticleEmitter>().maxEnergy = 0.5f;
				FireL1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireL1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 4));
				FireL1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
				
				FireR1.GetComponent<ParticleEmitter>().maxEnergy = 0.5f;
				FireR1.GetComponent<ParticleEmitter>().localVelocity = new Vector3(0,0,2);
				FireR1.GetComponent<ParticleEmitter>().Emit(Random.Range(0, 4));
				FireR1.GetComponent<ParticleEmitter>().maxSize = 0.4f;
			}
		}
	}
	
	/// <summary>
	/// Sums part bonuses onto 250 hp, 350 torque and 5000 RPM from indexes 84–92, then scales by
	/// boost type; a VehicleID of all zeros in that range leaves the base values unchanged.
	/// </summary>
	void Dyno () {
		//Base Horsepower
		hpnew = 250;
		tqnew = 350;
		rpmnew = 5000;
		
		//Heads
		if(VehicleID.Substring(84,1) == "1") {
			hpnew += 20;
			tqnew += 10;
			rpmnew += 100;
		} else if(VehicleID.Substring(84,1) == "2") {
			hpnew += 220;
			tqnew += 210;
			rpmnew += 200;
		} else if(VehicleID.Substring(84,1) == "3") {
			hpnew += 320;
			tqnew += 285;
			rpmnew += 300;
		}
		
		//Intake
		if(VehicleID.Substring(85,1) == "1") {
			hpnew += 20;
			tqnew += 10;
			rpmnew += 100;
		} else if(VehicleID.Substring(85,1) == "2") {
			hpnew += 50;
			tqnew += 30;
			rpmnew += 300;
		} else if(VehicleID.Substring(85,1) == "3") {
			hpnew += 150;
			tqnew += 80;
			rpmnew += 400;
		}
		
		//Cam
		if(VehicleID.Substring(86,1) == "1") {
			hpnew += 20;
			tqnew += 10;
			rpmnew += 100;
		} else if(VehicleID.Substring(86,1) == "2") {
			hpnew += 40;
			tqnew += 15;
			rpmnew += 200;
		} else if(VehicleID.Substring(86,1) == "3") {
			hpnew += 60;
			tqnew += 35;
			rpmnew += 500;
		}
		
		//Oil
		if(VehicleID.Substring(87,1) == "1") {
			hpnew += 30;
			tqnew += 10;
			rpmnew += 100;
		} else if(VehicleID.Substring(87,1) == "2") {
			hpnew += 60;
			tqnew += 20;
			rpmnew += 100;
		} else if(VehicleID.Substring(87,1) == "3") {
			hpnew -= 20;
			tqnew -= 20;
			rpmnew += 300;
		}
		
		//Pistons
		if(VehicleID.Substring(88,1) == "1") {
			hpnew += 30;
			tqnew += 20;
			rpmnew += 100;
		} else if(VehicleID.Substring(88,1) == "2") {
			hpnew += 80;
			tqnew += 30;
			rpmnew += 200;
		} else if(VehicleID.Substring(88,1) == "3") {
			hpnew -= 20;
			tqnew -= 20;
			rpmnew += 400;
		}
		
		//Intake Pt2
		if(VehicleID.Substring(89,1) == "1") {
			hpnew += 50;
			tqnew += 20;
			rpmnew += 300;
		} else if(VehicleID.Substring(89,1) == "2") {
			hpnew += 100;
			tqnew += 25;
			rpmnew += 400;
		} else if(VehicleID.Substring(89,1) == "3") {
			hpnew += 170;
			tqnew += 40;
			rpmnew += 500;
		}
		
		//Conrod
		if(VehicleID.Substring(90,1) == "1") {
			hpnew += 20;
			tqnew += 15;
			rpmnew += 100;
		} else if(VehicleID.Substring(90,1) == "2") {
			hpnew += 50;
			tqnew += 35;
			rpmnew += 200;
		} else if(VehicleID.Substring(90,1) == "3") {
			hpnew += 100;
			tqnew += 85;
			rpmnew += 400;
		}
		
		//Block
		if(VehicleID.Substring(91,1) == "1") {
			hpnew += 50;
			tqnew += 30;
			rpmnew += 100;
		} else if(VehicleID.Substring(91,1) == "2") {
			hpnew += 100;
			tqnew += 55;
			rpmnew += 300;
		} else if(VehicleID.Substring(91,1) == "3") {
			hpnew += 200;
			tqnew += 205;
			rpmnew += 500;
		} else if(VehicleID.Substring(91,1) == "4") {
			hpnew += 250;
			tqnew += 255;
			rpmnew += 700;
		} else if(VehicleID.Substring(91,1) == "5") {
			hpnew += 250;
			tqnew += 255;
			rpmnew += 700;
		} else if(VehicleID.Substring(91,1) == "6") {
			hpnew += 100;
			tqnew += 55;
			rpmnew += 200;
		}
		
		//Blower
		if(VehicleID.Substring(92,1) == "1") {
			hpnew += 30;
			tqnew += 15;
			rpmnew += 100;
		} else if(VehicleID.Substring(92,1) == "2") {
			hpnew += 80;
			tqnew += 40;
			rpmnew += 200;
		} else if(VehicleID.Substring(92,1) == "3") {
			hpnew += 80;
			tqnew += 40;
			rpmnew += 200;
		} else if(VehicleID.Substring(92,1) == "4") {
			hpnew += 80;
			tqnew += 40;
			rpmnew += 200;
		}
		
		
		//Huffer
		if(VehicleID.Substring(95,1) == "1") {
			// Boost scaling rounds the product to an int and multiplies by 10: 1000 hp with type
			// "1" gives 155 * 10 = 1550. Convert.ToInt32 rounds halves to even.
			hpnew = System.Convert.ToInt32(hpnew * 0.155f) * 10;
			tqnew = System.Convert.ToInt32(tqnew * 0.167f) * 10;
			rpmnew += 500;
		} else if(VehicleID.Substring(95,1) == "2") {
			hpnew = System.Convert.ToInt32(hpnew * 0.194f) * 10;
			tqnew = System.Convert.ToInt32(tqnew * 0.185f) * 10;
			rpmnew += 500;
		} else if(VehicleID.Substring(95,1) == "3") {
			hpnew = System.Convert.ToInt32(hpnew * 0.194f) * 10;
			tqnew = System.Convert.ToInt32(tqnew * 0.185f) * 10;
			rpmnew += 1000;
		} else if(VehicleID.Substring(95,1) == "4") {
			hpnew = System.Convert.ToInt32(hpnew * 0.271f) * 10;
			tqnew = System.Convert.ToInt32(tqnew * 0.2315f) * 10;
			rpmnew += 1000;
		} else if(VehicleID.Substring(95,1) == "5") {
			hpnew = System.Convert.ToInt32(hpnew * 0.210f) * 10;
			tqnew = System.Convert.ToInt32(tqnew * 0.215f) * 10;
			rpmnew += 1300;
		} else if(VehicleID.Substring(95,1) == "6") {
			hpnew = System.Convert.ToInt32(hpnew * 0.294f) * 10;
			tqnew = System.Convert.ToInt32(tqnew * 0.269f) * 10;
			rpmnew += 1300;
		}
		
		//Tournament Detune
		if(Memory.GameSubScreen == "OutlawTournament") {
			hpnew += 1000;
		} else if(Memory.GameSubScreen == "QuickTournament") {
			hpnew += 2000;
		}
		
		//Engine Sound
		if(VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {
			Idle_Sound.clip = Resources.Load("Sound/Garage-Turbo1") as AudioClip;
		} else if(hpnew > 1000) {
			Idle_Sound.clip = Resources.Load("Sound/Idle1") as AudioClip;
		} else {
			Idle_Sound.clip = Resources.Load("Sound/StockEngine") as AudioClip;
		}
		
		//Engine Sound
		if(VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {
			Engine_Sound.clip = Resources.Load("Sound/EngineBlower") as AudioClip;
		} else if(VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
			Engine_Sound.clip = Resources.Load("Sound/EngineTurbo") as AudioClip;
		} else {
			Engine_Sound.clip = Resources.Load("Sound/EngineNA") as AudioClip;
		}
		
		//Nitrous/Turbo Sound
		if(VehicleID.Substring(95, 1) == "3" || VehicleID.Substring(95, 1) == "4") {
			EngineBoost_Sound.clip = Resources.Load("Sound/Blower") as AudioClip;
		} else if(VehicleID.Substring(95, 1) == "5" || VehicleID.Substring(95, 1) == "6") {
			EngineBoost_Sound.clip = Resources.Load("Sound/Turbo") as AudioClip;
		} else {
			// Non-boosted types get no boost clip.
			EngineBoost_Sound.clip = null;
		}
	}
	
	/// <summary>
	/// Destroys the same part set BuildCar clears, so the spawned parts go with this object.
	/// </summary>
	void OnDestroy() {
		Destroy(wheelfront);
		Destroy(wheelrear);
		Destroy(tirerear);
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
