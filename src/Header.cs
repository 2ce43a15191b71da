/*
 * Runs an account panel on the Main screen and some looping timers for help screens. Start
 * restores saved form text from PlayerPrefs. When a stored sign-up is found but this session has
 * no login, Start signs in silently with a saved custom ID. Update resets the help scroll when the
 * sub-screen changes, turns finger drags into a scroll step, and advances timers while certain
 * help screens show. OnGUI draws either the signed-in name or one of three forms, whose buttons
 * send PlayFab requests; replies arrive in later frames through the named callbacks.
 */
using UnityEngine;
using System;
using PlayFab;
using PlayFab.ClientModels;

public partial class Header : MonoBehaviour {
	/// <summary>
	/// Loaded in OnGUI from a Resources asset whose name ends in Memory.ScreenWidth, so each
	/// screen-width value needs its own skin asset.
	/// </summary>
	GUISkin gSkin;
	Vector2 scrollPosition = Vector2.zero;
	/// <summary>
	/// The last sub-screen Update saw; comparing against it catches each page change once.
	/// </summary>
	string HelpOld = string.Empty;
	/// <summary>
	/// Scroll step from the last finger drag; it keeps that value between drags instead of
	/// returning to zero.
	/// </summary>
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

	/// <summary>
	/// OnGUI reads these right after calling validateEmail and validatePassword.
	/// </summary>
	bool isEmail = true;
	bool isPassword = true;
	/// <summary>
	/// Each tab button sets exactly one of these three to true; Register starts true, so the
	/// sign-up form shows first.
	/// </summary>
	bool Register = true;
	bool Login = false;
	bool ForgotPassword = false;
	public string emailNotAvailable = "That email address is already taken.";
	public string usernameNotAvailable = "That username is already taken.";
	public string invalidPassword = "Password is incorrect or invalid (6-24 characters).";
	public string invalidUsername = "Username is invalid (3-24 characters).";
	public string invalidEmail = "That email address is invalid.";
	public string passwordsDoNotMatch = "The passwords do not match.";

	string errorLabel   = string.Empty;

	void Start () {
		Code = Memory.InstallationID;
		// Restoring the typed text means the fields come back filled in on the next run.
		LoginName = PlayerPrefs.GetString("LoginName", string.Empty);
		emailField = PlayerPrefs.GetString("emailField", string.Empty);
		passwordField = PlayerPrefs.GetString("passwordField", string.Empty);
		confirmPasswordField = PlayerPrefs.GetString("confirmPasswordField", string.Empty);
		
		PlayFabSettings.TitleId = "YOUR_TITLE_ID";
		
		// A stored SignedUp of 1 while LoggedIn is still 0 starts a sign-in with the custom ID
		// saved under LoginID and no password; the reply goes to OnLoginResult.
		Memory.SignedUp = PlayerPrefs.GetInt("SignedUp", 0);
		emailField = PlayerPrefs.GetString("emailField", string.Empty);
		passwordField = PlayerPrefs.GetString("passwordField", string.Empty);
		confirmPasswordField = PlayerPrefs.GetString("confirmPasswordField", string.Empty);

		if(Memory.SignedUp == 1 && Memory.LoggedIn == 0){
			returnedError = false;
			var getPlayerRequest = new GetPlayerCombinedInfoRequestParams { GetUserAccountInfo = true } ;
			var request = new LoginWithCustomIDRequest { CustomId = PlayerPrefs.GetString("LoginID", string.Empty), InfoRequestParameters=getPlayerRequest, TitleId = PlayFabSettings.TitleId };
			PlayFabClientAPI.LoginWithCustomID(request, OnLoginResult, OnPlayFabError);
		}
	}

	void Update () {
		// Reset the scroll position if the help page changes
		// Make sure this is before any of the Touch codes
		if(Memory.GameSubScreen != HelpOld){
			scrollPosition = Vector2.zero;
			HelpOld = Memory.GameSubScreen;
		}

		// Only the first touch counts, and only while it moves; the step scales with screen width,
		// so a 7-pixel drag gives 1200/1200*7/3.5 = 2 on a 1200-wide screen and 1 on a 600-wide
		// one.
		if(Input.touchCount > 0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				TouchScroll = (float)(((float)Screen.width /1200f)*touchDeltaPosition.y/3.5f);
			}
		}

		if(Memory.GameScreen == "Help6"){
			// The timer climbs by frame time and drops to 0 once past 4, a loop of about 4
			// seconds; on screens not named here it freezes rather than resets.
			if(TreeTimer > 4f){
				TreeTimer = 0f      ;}
			else{
				TreeTimer = TreeTimer + Time.deltaTime;
			}

			// The counter loops about every 8.5 seconds: below 1 the pressure stays 0, from 1 to
			// 7.5 it rises with frame time to about 6.5, and above 7.5 it holds 6.5. A counter
			// exactly at 1 or 7.5 matches no branch, so the pressure keeps its value for that
			// frame.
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
			// These screens share a slower loop of about 8 seconds.
			if(TreeTimer > 8f){
				TreeTimer = 0f      ;}
			else{
				TreeTimer = TreeTimer + Time.deltaTime;
			}
		}


	}//End Update

	void OnGUI () {
		// the account form, on the Main screen
		if (Memory.GameScreen != "Main") { return; }

		// The first call after entering Main only loads the skin and draws nothing; if the load
		// gives null, every call retries and the form never appears.
		if (gSkin == null) {
			gSkin = Resources.Load("GUI_Main" + Memory.ScreenWidth) as GUISkin;
			return;
		}
		GUI.skin = gSkin;
		// Sets this panel's layer against other OnGUI scripts; a lower depth draws on top.
		GUI.depth = 2;

		// signed in: the user name
		if (Memory.LoggedIn == 1) {
			GUI.Label(new Rect(0.3f * Screen.width, 0.1f * Screen.height, 0.4f * Screen.width, 0.06f * Screen.height), "Signed In As " + LoginName, "Text");
			return;
		}

		// switch between the three forms
		if (GUI.Button(new Rect(0.25f * Screen.width, 0.1f * Screen.height, 0.16f * Screen.width, 0.08f * Screen.height), "Register", "PartsButtonSmall")) {
			// Switching tabs clears any message left over from the other form.
			Register = true; Login = false; ForgotPassword = false; errorLabel = string.Empty;
		}
		if (GUI.Button(new Rect(0.42f * Screen.width, 0.1f * Screen.height, 0.16f * Screen.width, 0.08f * Screen.height), "Login", "PartsButtonSmall")) {
			Register = false; Login = true; ForgotPassword = false; errorLabel = string.Empty;
		}
		if (GUI.Button(new Rect(0.59f * Screen.width, 0.1f * Screen.height, 0.16f * Screen.width, 0.08f * Screen.height), "Forgot Password", "PartsButtonSmall")) {
			Register = false; Login = false; ForgotPassword = true; errorLabel = string.Empty;
		}

		if (Register) {
			GUI.Label(new Rect(0.25f * Screen.width, 0.22f * Screen.height, 0.2f * Screen.width, 0.07f * Screen.height), "User Name", "Text");
			LoginName = GUI.TextField(new Rect(0.45f * Screen.width, 0.22f * Screen.height, 0.3f * Screen.width, 0.07f * Screen.height), LoginName, "UserNameField");
			GUI.Label(new Rect(0.25f * Screen.width, 0.31f * Screen.height, 0.2f * Screen.width, 0.07f * Screen.height), "E-mail", "Text");
			emailField = GUI.TextField(new Rect(0.45f * Screen.width, 0.31f * Screen.height, 0.3f * Screen.width, 0.07f * Screen.height), emailField, "EmailField");
			GUI.Label(new Rect(0.25f * Screen.width, 0.4f * Screen.height, 0.2f * Screen.width, 0.07f * Screen.height), "Password", "Text");
			passwordField = GUI.TextField(new Rect(0.45f * Screen.width, 0.4f * Screen.height, 0.3f * Screen.width, 0.07f * Screen.height), passwordField, "PasswordField");
			GUI.Label(new Rect(0.25f * Screen.width, 0.49f * Screen.height, 0.2f * Screen.width, 0.07f * Screen.height), "Confirm Password", "Text");
			confirmPasswordField = GUI.TextField(new Rect(0.45f * Screen.width, 0.49f * Screen.height, 0.3f * Screen.width, 0.07f * Screen.height), confirmPasswordField, "ConfirmPasswordField");

			if (GUI.Button(new Rect(0.4f * Screen.width, 0.6f * Screen.height, 0.2f * Screen.width, 0.08f * Screen.height), "Sign Up", "PartsButton")) {
				// When both checks fail, the email message wins; a failed password check is shown
				// as the mismatch message.
				validateEmail();
				validatePassword();
				if (!isEmail) { errorLabel = invalidEmail; }
				else if (!isPassword) { errorLabel = passwordsDoNotMatch; }
				else {
					errorLabel = string.Empty;
					// Cleared before each request, so the new call starts without an earlier
					// failure marked.
					returnedError = false;
					// OnRegisterResult keeps the e-mail and links a login ID; the user name too, for Start's sign-in next time
					PlayerPrefs.SetString("LoginName", LoginName);
					// and uploads the cash and gold it reads from PlayerPrefs: have the balance there
					PlayerPrefs.SetInt("ModCash", Memory.ModCash);
					PlayerPrefs.SetInt("GoldCash", Memory.GoldCash);
					// The name is sent as typed; only the email and password checks run locally.
					var request = new RegisterPlayFabUserRequest { TitleId = PlayFabSettings.TitleId, Username = LoginName, Email = emailField, Password = passwordField };
					PlayFabClientAPI.RegisterPlayFabUser(request, OnRegisterResult, OnPlayFabError);
				}
			}
		}
		else if (Login) {
			GUI.Label(new Rect(0.25f * Screen.width, 0.22f * Screen.height, 0.2f * Screen.width, 0.07f * Screen.height), "User Name", "Text");
			LoginName = GUI.TextField(new Rect(0.45f * Screen.width, 0.22f * Screen.height, 0.3f * Screen.width, 0.07f * Screen.height), LoginName, "UserNameField");
			GUI.Label(new Rect(0.25f * Screen.width, 0.31f * Screen.height, 0.2f * Screen.width, 0.07f * Screen.height), "Password", "Text");
			passwordField = GUI.TextField(new Rect(0.45f * Screen.width, 0.31f * Screen.height, 0.3f * Screen.width, 0.07f * Screen.height), passwordField, "PasswordField");

			if (GUI.Button(new Rect(0.4f * Screen.width, 0.6f * Screen.height, 0.2f * Screen.width, 0.08f * Screen.height), "Sign In", "PartsButton")) {
				// Sign-in runs no local checks; PlayFab judges the name and password, and its
				// answer goes to OnLoginResultMainScreen, not the OnLoginResult used by Start.
				errorLabel = string.Empty;
				returnedError = false;
				var getPlayerRequest = new GetPlayerCombinedInfoRequestParams { GetUserAccountInfo = true } ;
				var request = new LoginWithPlayFabRequest { Username = LoginName, Password = passwordField, InfoRequestParameters=getPlayerRequest, TitleId = PlayFabSettings.TitleId };
				PlayFabClientAPI.LoginWithPlayFab(request, OnLoginResultMainScreen, OnPlayFabError);
			}
		}
		else if (ForgotPassword) {
			GUI.Label(new Rect(0.25f * Screen.width, 0.22f * Screen.height, 0.2f * Screen.width, 0.07f * Screen.height), "E-mail", "Text");
			emailField = GUI.TextField(new Rect(0.45f * Screen.width, 0.22f * Screen.height, 0.3f * Screen.width, 0.07f * Screen.height), emailField, "EmailField");

			if (GUI.Button(new Rect(0.4f * Screen.width, 0.6f * Screen.height, 0.2f * Screen.width, 0.08f * Screen.height), "Send", "PartsButton")) {
				validateEmail();
				if (!isEmail) { errorLabel = invalidEmail; }
				else {
					errorLabel = string.Empty;
					returnedError = false;
					// Only an address that passes validateEmail reaches PlayFab; the reply goes to
					// OnRecoveryResult or OnPlayFabError.
					var request = new SendAccountRecoveryEmailRequest { TitleId = PlayFabSettings.TitleId, Email = emailField };
					PlayFabClientAPI.SendAccountRecoveryEmail(request, OnRecoveryResult, OnPlayFabError);
				}
			}
		}

		// Drawn under whichever form is showing, so messages set by the buttons, or by any
		// callback that writes errorLabel, appear here.
		GUI.Label(new Rect(0.25f * Screen.width, 0.7f * Screen.height, 0.5f * Screen.width, 0.07f * Screen.height), errorLabel, "ErrorLabel");
	}//End OnGUI
}//End Header
