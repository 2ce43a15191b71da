using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Xml.Serialization;
using PlayFab;
using PlayFab.ClientModels;

public partial class MainMenu : MonoBehaviour {
	private GUISkin gSkin;

	// shop prices
	private int CashPrice;
	private int GoldPrice;

	private Vector2 scrollPosition = Vector2.zero;
	private Vector2 touchDeltaPosition = Vector2.zero;
	private float TouchScroll;
	private int k;
	private int kmax;
	private int ScrollHeight;

	public static bool GarageFull;
	private float HaveCarsCount = 5f;
	private bool HaveCars;
	private int SalePrice;

	public static TouchScreenKeyboard keyboard;
	private string VehicleID = "00";
	private float VehicleDescriptionCount;

	void Awake()
	{
		Memory.LoadingText = string.Empty;
		ISN_ReplayKit.ActionRecordStarted += HandleActionRecordStarted;
		ISN_ReplayKit.ActionRecordStoped += HandleActionRecordStoped;
		ISN_ReplayKit.ActionRecordInterrupted += HandleActionRecordInterrupted;
		ISN_ReplayKit.ActionShareDialogFinished += HandleActionShareDialogFinished;
		ISN_ReplayKit.ActionRecorderDidChangeAvailability += HandleActionRecorderDidChangeAvailability;

	}
	void OnDestroy() 
	{
		ISN_ReplayKit.ActionRecordStarted -= HandleActionRecordStarted;
		ISN_ReplayKit.ActionRecordStoped -= HandleActionRecordStoped;
		ISN_ReplayKit.ActionRecordInterrupted -= HandleActionRecordInterrupted;
		ISN_ReplayKit.ActionShareDialogFinished -= HandleActionShareDialogFinished;
		ISN_ReplayKit.ActionRecorderDidChangeAvailability -= HandleActionRecorderDidChangeAvailability;
	}

	void Start()
	{
		AudioListener.pause = false;

	}

	void OnGUI()
	{
		if (gSkin == null)
		{
			gSkin = Resources.Load("GUI_Main" + Memory.ScreenWidth) as GUISkin;
			return;
		}
		GUI.skin = gSkin;
		GUI.depth = 2;

		// a new player takes the car Intro gave into garage slot 1
		if (Memory.GameScreen == "GarageAllCars")
		{
			GUI.Label(new Rect(0.1f * Screen.width, 0.1f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height), "Your First Car", "MainTitle");
			GUI.Label(new Rect(0.1f * Screen.width, 0.3f * Screen.height, 0.8f * Screen.width, 0.08f * Screen.height), Memory.VehicleDescription != string.Empty ? Memory.VehicleDescription : "Plate " + Memory.PlateID, "PartsText");
			GUI.Label(new Rect(0.1f * Screen.width, 0.4f * Screen.height, 0.8f * Screen.width, 0.08f * Screen.height), Memory.Horsepower + " HP", "PartsText");
			if (GUI.Button(new Rect(0.35f * Screen.width, 0.6f * Screen.height, 0.3f * Screen.width, 0.1f * Screen.height), "Take It To The Garage", "PartsButton"))
			{
				Memory.CarIndex = 1;
				Memory.CarIndexOld = Memory.CarIndex;
				PlayerPrefs.SetInt("CarIndex", Memory.CarIndex);
				PlayerPrefs.SetString("VehicleDescription" + Memory.CarIndex, Memory.VehicleDescription);
				PlayerPrefs.SetString("VehicleID" + Memory.CarIndex, Memory.VehicleID);
				PlayerPrefs.SetString("PaintID" + Memory.CarIndex, Memory.PaintID);
				PlayerPrefs.SetString("PlateID" + Memory.CarIndex, Memory.PlateID);
				PlayerPrefs.SetInt("Horsepower" + Memory.CarIndex, Memory.Horsepower);
				PlayerPrefs.SetFloat("DelayBox" + Memory.CarIndex, Memory.DelayBox);
				PlayerPrefs.SetFloat("DialIn" + Memory.CarIndex, Memory.DialIn);
				PlayerPrefs.SetString("PremiumWheels" + Memory.CarIndex, Memory.PremiumWheels);
				PlayerPrefs.SetString("PowerAdder" + Memory.CarIndex, Memory.PowerAdder);
				PlayerPrefs.SetString("Crate" + Memory.CarIndex, Memory.Crate);
				PlayerPrefs.SetString("VehiclePartsInventory" + Memory.CarIndex, Memory.VehiclePartsInventory);
				Memory.GameScreen = "Main";
			}
		}
	}

	void Update ()
	{
		if (Input.touchCount > 0) { 
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				TouchScroll = Screen.width/1200f*touchDeltaPosition.y/5f;
			}
		}

		if (Input.GetKeyDown(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
		{
			Memory.GameScreen = "Main";
			Memory.GameSubScreen = string.Empty;
			Memory.Record = false;
			Memory.Replay = false;
			Memory.LoadingText = string.Empty;
			PhotonNetwork.LeaveRoom ();
		}
	}
}
