/*
 * Network glue for a drag-racing vehicle, built on Photon. Awake decides, from the loaded level
 * and from whether the car's x position matches the chosen lane, whether this object keeps its
 * camera, input and dashboard scripts. The owner's OnPhotonSerializeView sends the vehicle's
 * control flags, timing-light states, race results and physics state. Each peer reads them into
 * the opposite lane's shared Memory fields. FixedUpdate fills the left and right dial-ins from the
 * game mode, and moves remote copies toward a velocity-extrapolated target.
 */
using System;
using Photon;
using UnityEngine;

public class ThirdPersonNetwork : Photon.MonoBehaviour
{
	private CarCamera cameraScript;
	private DriverInput controllerScript;
	private Dashboard dashboardScript;
	public GameObject Vehicle;
	private Vehicle vehicleScript;
	private Vector3 pos = Vector3.zero;
	private Quaternion NewRotation = Quaternion.identity;

	private Vector3 velocity = Vector3.zero;
	private Vector3 angularVelocity = Vector3.zero;
	private Vector3 currentVelocity = Vector3.zero;
	private Vector3 velocityOld = Vector3.zero;
	private Vector3 Acceleration = Vector3.zero;
	/// <summary>
	/// Latest remote state and the time it arrived. FixedUpdate extrapolates from these on
	/// non-owned copies.
	/// </summary>
	private Vector3 correctPlayerPos = Vector3.zero;
	private Quaternion correctPlayerRot = Quaternion.identity;
	private float updateTime;

	private void Awake()
	{
		vehicleScript = GetComponent<Vehicle>();
		cameraScript = GetComponent<CarCamera>();
		controllerScript = GetComponent<DriverInput>();
		dashboardScript = GetComponent<Dashboard>();

		// Outside these three levels, the car keeps no camera, input or dashboard.
		if (Application.loadedLevelName != "_City" && Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham") 
		{
			Destroy(cameraScript); 
			Destroy(controllerScript); 
			Destroy(dashboardScript); 
		}
		else
		{
			// Positive x is treated as the right lane and negative x as the left. The local player
			// keeps the scripts only when the car's side matches Memory.Lane. A car at x exactly 0
			// loses nothing here.
			if (transform.position.x > 0 && Memory.Lane == "Right") {}
			else if (transform.position.x < 0 && Memory.Lane == "Left") {}
			else if (transform.position.x < 0 && Memory.Lane == "Right") 
			{
				Destroy(cameraScript); 
				Destroy(controllerScript); 
				Destroy(dashboardScript); 
			}
			else if (transform.position.x > 0 && Memory.Lane == "Left") 
			{
				Destroy(cameraScript); 
				Destroy(controllerScript); 
				Destroy(dashboardScript); 
			}
		}

		// The owner turns the scripts on. Other copies turn them off and also clear
		// isControllable, so input cannot drive a remote car.
		if (photonView.isMine)
		{
			if (cameraScript)
			{
				cameraScript.enabled = true;
				controllerScript.enabled = true;
				dashboardScript.enabled = true;
			}
		}
		else
		{
			if (cameraScript)
			{
				cameraScript.enabled = false;
				controllerScript.enabled = false;
				controllerScript.isControllable = false;
				dashboardScript.enabled = false;
			}
		}

		if (Application.loadedLevelName != "_Track" && Application.loadedLevelName != "_Rockingham" && Application.loadedLevelName != "_City") 
		{
			// Destroy does not end Awake, so the renaming and master-client RPCs below still run.
			Destroy(this);
		}

		// Appends the view ID to keep names distinct per player, e.g. "Car" with view 1001 becomes
		// "Car1001".
		gameObject.name = gameObject.name + photonView.viewID;

		if (PhotonNetwork.isMasterClient) 
		{
			// Picks a delay between 0.5 and 1.5 and pushes it, with the race distance, as buffered
			// RPCs, so players joining later still receive both values. Each instance's Awake on
			// the master client sends again.
			TimingSystem.TreeDelay = UnityEngine.Random.Range(0.5f, 1.5f);
			photonView.RPC ("TreeDelay", PhotonTargets.OthersBuffered, TimingSystem.TreeDelay);
			photonView.RPC ("RaceDistance", PhotonTargets.OthersBuffered, TimingSystem.RaceDistance);
		}
	}

	private void Start()
	{
		// updateTime starts at spawn, so extrapolation has a base time before the first packet
		// arrives.
		vehicleScript.Throttle = false;
		vehicleScript.Brake = false;
		updateTime = Time.time;
	}

	[PunRPC]
	public void TreeDelay(float treeDelay)
	{
		TimingSystem.TreeDelay = treeDelay;
	}

	[PunRPC]
	public void RaceDistance(int raceDistance)
	{
		TimingSystem.RaceDistance = raceDistance;
	}

	/// <summary>
	/// Writes and reads must stay in exactly the same order and types, since ReceiveNext is
	/// positional. Adding, removing or reordering a field on one side only breaks every later cast.
	/// </summary>
	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
		if (stream.isWriting && !Memory.Replay)
		{
			stream.SendNext(vehicleScript.Throttle);
			stream.SendNext(vehicleScript.Brake);
			stream.SendNext(vehicleScript.Purge);
			stream.SendNext(vehicleScript.Reverse);
			stream.SendNext(vehicleScript.DeployChute);
			stream.SendNext(vehicleScript.Gear);
			stream.SendNext(vehicleScript.LostTraction);
			stream.SendNext(vehicleScript.BlownEngine);

			stream.SendNext(Memory.UserName);
			stream.SendNext(Memory.DialIn);
			// The sender writes only its own lane's lights and results. If Lane is neither "Left"
			// nor "Right", the lane block is skipped.
			if (Memory.Lane == "Left") 
			{
				stream.SendNext(PreStageLeft.PreStageL);
				stream.SendNext(StageLeft.StageL);
				stream.SendNext(Memory.ReactionLeft);
				stream.SendNext(Memory.SixtyFootLeftTime);
				stream.SendNext(Memory.ETLeftEight);
				stream.SendNext(Memory.MPHLeftEight);
				stream.SendNext(Memory.ETLeft);
				stream.SendNext(Memory.MPHLeft);
				stream.SendNext(Memory.DQL);
			} 
			else if (Memory.Lane == "Right") 
			{
				stream.SendNext(PreStageRight.PreStageR);
				stream.SendNext(StageRight.StageR);
				stream.SendNext(Memory.ReactionRight);
				stream.SendNext(Memory.SixtyFootRightTime);
				stream.SendNext(Memory.ETRightEight);
				stream.SendNext(Memory.MPHRightEight);
				stream.SendNext(Memory.ETRight);
				stream.SendNext(Memory.MPHRight);
				stream.SendNext(Memory.DQR);
			}

			Vector3 pos = transform.position;
			Quaternion newRot = transform.rotation;
			Vector3 velocity = GetComponent<Rigidbody>().velocity;
			Vector3 angularvelocity = GetComponent<Rigidbody>().angularVelocity;

			stream.Serialize(ref pos);
			stream.Serialize(ref velocity);
			stream.Serialize(ref newRot);
			stream.Serialize(ref angularvelocity);
		}
		else
		{
			if (!Memory.Replay) 
			{
				// On a non-host client that already has a competitor ID, incoming data clears the
				// loading state: timer, loading text and car lock.
				if (!Memory.IsHost && Memory.CompetitorVehicleID != string.Empty) 
				{
					Memory.TimeCheck = 0.0f;
					Memory.LoadingText = string.Empty;
					Memory.LockedCar = false;
				}

				vehicleScript.Throttle = (bool)stream.ReceiveNext();
				vehicleScript.Brake = (bool)stream.ReceiveNext();
				vehicleScript.Purge = (bool)stream.ReceiveNext();
				vehicleScript.Reverse = (bool)stream.ReceiveNext();
				vehicleScript.DeployChute = (bool)stream.ReceiveNext();
				vehicleScript.Gear = (int)stream.ReceiveNext();
				vehicleScript.LostTraction = (bool)stream.ReceiveNext();
				vehicleScript.BlownEngine = (bool)stream.ReceiveNext();

				Memory.CompetitorName = (string)stream.ReceiveNext();
				Memory.DialSettingCompetitor = (float)stream.ReceiveNext();
				// The remote car is in the other lane, so a receiver in "Left" stores the nine
				// values as right-lane data, and vice versa. For example, a Left-lane sender's
				// PreStageL lands in PreStageLeft.PreStageL on a Right-lane receiver.
				if (Memory.Lane == "Left")
				{
					PreStageRight.PreStageR = (bool)stream.ReceiveNext();
					StageRight.StageR = (bool)stream.ReceiveNext();
					Memory.ReactionRight = (float)stream.ReceiveNext();
					Memory.SixtyFootRightTime = (float)stream.ReceiveNext();
					Memory.ETRightEight = (float)stream.ReceiveNext();
					Memory.MPHRightEight = (float)stream.ReceiveNext();
					Memory.ETRight = (float)stream.ReceiveNext();
					Memory.MPHRight = (float)stream.ReceiveNext();
					Memory.DQR = (bool)stream.ReceiveNext();
				}
				else if (Memory.Lane == "Right")
				{
					PreStageLeft.PreStageL = (bool)stream.ReceiveNext();
					StageLeft.StageL = (bool)stream.ReceiveNext();
					Memory.ReactionLeft = (float)stream.ReceiveNext();
					Memory.SixtyFootLeftTime = (float)stream.ReceiveNext();
					Memory.ETLeftEight = (float)stream.ReceiveNext();
					Memory.MPHLeftEight = (float)stream.ReceiveNext();
					Memory.ETLeft = (float)stream.ReceiveNext();
					Memory.MPHLeft = (float)stream.ReceiveNext();
					Memory.DQL = (bool)stream.ReceiveNext();
				}

				this.velocityOld = this.velocity;
				this.correctPlayerPos = (Vector3)stream.ReceiveNext();
				this.currentVelocity = (Vector3)stream.ReceiveNext();
				this.correctPlayerRot = (Quaternion)stream.ReceiveNext();
				this.angularVelocity = (Vector3)stream.ReceiveNext();
				// Receipt time anchors the extrapolation in FixedUpdate.
				this.updateTime = Time.time;
			}
		}
	}

	private void FixedUpdate()
	{
		if (photonView.isMine) 
		{
			if (transform.position.x > 0) 
			{
				// && binds tighter than ||, so this matches Bracket, or Battle whose BattleSetup
				// starts with "0". Battle with any other setup falls through to the zero-dial
				// branch.
				if (Memory.GameSubScreen == "Bracket" || Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring (0, 1) == "0") 
				{
					// On the right side, the owner's dial goes to DialRight and the competitor's
					// to DialLeft. The x<0 block below mirrors this.
					Memory.DialLeft = Memory.DialSettingCompetitor;
					Memory.DialRight = Memory.DialIn;
				} 
				else if (Memory.GameSubScreen == "ProBracket") 
				{
					// ProBracket caps each dial at 8.5, so a dial of 9.2 becomes 8.5 and 8.1 stays
					// 8.1.
					if (Memory.DialSettingCompetitor <= 8.5f) 
					{
						Memory.DialLeft = Memory.DialSettingCompetitor;
					} 
					else 
					{
						Memory.DialLeft = 8.5f;
					}

					if (Memory.DialIn <= 8.5f) 
					{
						Memory.DialRight = Memory.DialIn;
					} 
					else 
					{
						Memory.DialRight = 8.5f;
					}
				} 
				else if (Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "ProHeadsUp" || Memory.GameSubScreen == "Battle") 
				{
					// Heads-up and non-zero Battle races run with no dial-in. Index races use a
					// fixed 8.5 for both lanes. Any other GameSubScreen leaves the dials
					// unchanged.
					Memory.DialLeft = 0;
					Memory.DialRight = 0;
				} 
				else if (Memory.GameSubScreen == "Index") 
				{
					Memory.DialLeft = 8.5f;
					Memory.DialRight = 8.5f;

				}
			}
		}

		if (photonView.isMine) 
		{
			if (transform.position.x < 0) 
			{
				if (Memory.GameSubScreen == "Bracket" || Memory.GameSubScreen == "Battle" && Memory.BattleSetup.Substring (0, 1) == "0") 
				{
					Memory.DialLeft = Memory.DialIn;
					Memory.DialRight = Memory.DialSettingCompetitor;
				} 
				else if (Memory.GameSubScreen == "ProBracket") 
				{
					if (Memory.DialSettingCompetitor <= 8.5f) 
					{
						Memory.DialRight = Memory.DialSettingCompetitor;
					} 
					else 
					{
						Memory.DialRight = 8.5f;
					}

					if (Memory.DialIn <= 8.5f) 
					{
						Memory.DialLeft = Memory.DialIn;
					} 
					else 
					{
						Memory.DialLeft = 8.5f;
					}
				} 
				else if (Memory.GameSubScreen == "HeadsUp" || Memory.GameSubScreen == "ProHeadsUp" || Memory.GameSubScreen == "Battle") 
				{
					Memory.DialLeft = 0;
					Memory.DialRight = 0;
				} 
				else if (Memory.GameSubScreen == "Index") 
				{
					Memory.DialLeft = 8.5f;
					Memory.DialRight = 8.5f;
				}
			}
		}

		// Remote copies aim at the last received position advanced by its velocity. For example,
		// position z=100 with velocity z=50 received 0.1 s ago gives z=105. Each step then closes
		// Time.deltaTime*4 of the gap, which is 0.08 at a 0.02 s fixed step, so corrections are
		// smoothed rather than snapped.
		if (!photonView.isMine) 
		{
			Vector3 syncEndPosition = this.correctPlayerPos + this.currentVelocity * (Time.time - this.updateTime);
			this.transform.position = Vector3.Lerp(this.transform.position, syncEndPosition, Time.deltaTime * 4f);
			this.transform.rotation = Quaternion.Lerp(this.transform.rotation, this.correctPlayerRot, Time.deltaTime * 4f);
		}
	}
}
