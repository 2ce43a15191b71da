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
