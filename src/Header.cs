using UnityEngine;
using System;
using PlayFab;
using PlayFab.ClientModels;

public partial class Header : MonoBehaviour {
	GUISkin gSkin;
	Vector2 scrollPosition = Vector2.zero;
	string HelpOld = string.Empty;
	float TouchScroll;
	float TreeTimer;
	Vector2 pivotPoint;
	Vector2 touchDeltaPosition = Vector2.zero;
	float TirePressure;
	float TirePressureCounter;

	const string pattern = @"^([0-9a-zA-Z]([\+\-_\.][0-9a-zA-Z]+)*)+@(([0-9a-zA-Z][-\w]*[0-9a-zA-Z]*\.)+[a-zA-Z0-9]{2,17})$";

	string Code = "----";
	string LoginName = string.Empty;
	string emailField = string.Empty;
	string passwordField = string.Empty;
	string confirmPasswordField = string.Empty;
	string PlayFabId = string.Empty;
	bool returnedError = false;

	bool isEmail = true;
	bool isPassword = true;
	bool Register = true;
	bool Login = false;
	bool ForgotPassword = false;
	public string emailNotAvailable = "That email address is already taken.";
	public string usernameNotAvailable = "That username is already taken.";
	public string invalidPassword = "Password is incorrect or invalid (6-24 characters).";
	public string invalidUsername = "Username is invalid (3-24 characters).";

	string errorLabel   = string.Empty;

	void Start () {
		Code = Memory.InstallationID;
		LoginName = PlayerPrefs.GetString("LoginName", string.Empty);
		emailField = PlayerPrefs.GetString("emailField", string.Empty);
		passwordField = PlayerPrefs.GetString("passwordField", string.Empty);
		confirmPasswordField = PlayerPrefs.GetString("confirmPasswordField", string.Empty);
		
		PlayFabSettings.TitleId = "YOUR_TITLE_ID";
		
		Memory.SignedUp = PlayerPrefs.GetInt("SignedUp", 0);
		emailField = PlayerPrefs.GetString("emailField", string.Empty);
		passwordField = PlayerPrefs.GetString("passwordField", string.Empty);
		confirmPasswordField = PlayerPrefs.GetString("confirmPasswordField", string.Empty);

		if(Memory.SignedUp == 1 && Memory.LoggedIn == 0){
			returnedError = false;
			var getPlayerRequest = new GetPlayerCombinedInfoRequestParams { GetUserAccountInfo = true } ;
			var request = new LoginWithPlayFabRequest { Username = LoginName, Password = passwordField, InfoRequestParameters=getPlayerRequest, TitleId = PlayFabSettings.TitleId };
			PlayFabClientAPI.LoginWithPlayFab(request, OnLoginResult, OnPlayFabError);
		}
	}

	void Update () {
		// Reset the scroll position if the help page changes
		// Make sure this is before any of the Touch codes
		if(Memory.GameSubScreen != HelpOld){
			scrollPosition = Vector2.zero;
			HelpOld = Memory.GameSubScreen;
		}

		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				TouchScroll = (float)(((float)Screen.width /1200f)*touchDeltaPosition.y/3.5f);
			}
		}

		if(Memory.GameScreen == "Help6"){
			if(TreeTimer > 4f){
				TreeTimer = 0f      ;}
			else{
				TreeTimer = TreeTimer + Time.deltaTime;
			}

			if(TirePressureCounter > 1f && TirePressureCounter < 7.5) {
				if(TirePressure > 6.5f){
					TirePressure = 0f;	}
				else{
					TirePressure = TirePressure + Time.deltaTime;
				}
			}else if(TirePressureCounter < 1f) {
				TirePressure = 0f;
			}else if(TirePressureCounter > 7.5) {
				TirePressure = 6.5f;
			}

			if(TirePressureCounter > 8.5){
				TirePressureCounter = 0f;	}
			else{
				TirePressureCounter = TirePressureCounter + Time.deltaTime;
			}
		}else if(Memory.GameScreen == "Help0" || Memory.GameSubScreen == "TandT" || Memory.GameSubScreen == "Computer" || Memory.GameScreen == "Help5" ){
			if(TreeTimer > 8f){
				TreeTimer = 0f      ;}
			else{
				TreeTimer = TreeTimer + Time.deltaTime;
			}
		}


	}//End Update
}//End Header
