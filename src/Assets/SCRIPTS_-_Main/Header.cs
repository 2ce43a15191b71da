using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using PlayFab;
using PlayFab.ClientModels;

public partial class Header : MonoBehaviour
{


    // For checking if logged in

    // For validating email

    // Used by menuing system
    public static int ClassIndex = 1;

    // Used to store username for profile update before login
    public static string TempUserName = string.Empty;
    
    // View Controller for signing up and signing in


    // Error messages for multiple languages, stored in inspector


    // Error message label




    // Check email using regular expression
    private void validateEmail()
    {
        isEmail = Regex.IsMatch(emailField, pattern);
    }
    // Check that the password matches and an email is provided
    private void validatePassword()
    {
        isPassword = passwordField == confirmPasswordField && emailField.Length > 0;
    }

    // Regiser user and store login
    public void OnRegisterResult(RegisterPlayFabUserResult result)
    {
        // On Registering, set their default username
        PlayFabClientAPI.UpdateUserTitleDisplayName(new UpdateUserTitleDisplayNameRequest
        {
            DisplayName = result.Username
        }, NameUpdated, OnPlayFabError);

        // Store login information for future logins
        PlayerPrefs.SetInt("SignedUp", 1);
        PlayerPrefs.SetString("emailField", emailField);
        LinkLoginID();

        // Collect Store Information For Saving On Sign In
        bool FirstSave = false;
        for (int i = 1; i <= 64; i++)
        {

            // Check main garage and cap slots for saving information
            if (PlayerPrefs.HasKey("VehicleID" + i) && !FirstSave)
            {
                // Update the user's save data
                var updateDataRequest = new UpdateUserDataRequest
                {
                    Data = new Dictionary<string, string>
                    {
                        { "VehicleID" + i, PlayerPrefs.GetString("VehicleID" + i) },
                        { "PaintID" + i, PlayerPrefs.GetString("PaintID" + i) },
                        { "VehicleDescription" + i, PlayerPrefs.GetString("VehicleDescription" + i) },
                        { "PremiumWheels" + i, PlayerPrefs.GetString("PremiumWheels" + i) },
                        { "PowerAdder" + i, PlayerPrefs.GetString("PowerAdder" + i) },
                        { "Crate" + i, PlayerPrefs.GetString("Crate" + i) },
                        { "Horsepower" + i, PlayerPrefs.GetInt("Horsepower" + i).ToString("0000") },
                        { "VehiclePartsInventory" + i, PlayerPrefs.GetString("VehiclePartsInventory" + i) },
                    }
                };
                PlayFabClientAPI.UpdateUserData(updateDataRequest, result2 =>
                {
                    // Update Was Succesful and Data was set
                }, error =>
                {
                    // Update was unsucessful and data was not set
                });
            }
            else
            {
                // To stop data from saving after it has saved already
                FirstSave = true;
                var updateDataRequest = new UpdateUserDataRequest
                {
                    Data = new Dictionary<string, string>
                    {
                        { "VehicleID" + i, null },
                        { "PaintID" + i, null },
                        { "VehicleDescription" + i, null },
                        { "PremiumWheels" + i, null },
                        { "PowerAdder" + i, null },
                        { "Crate" + i, null },
                        { "Horsepower" + i, null },
                        { "VehiclePartsInventory" + i, null },
                        
                    }
                };
                PlayFabClientAPI.UpdateUserData(updateDataRequest, result2 =>
                {
                    // Update Was Succesful and Data was set
                }, error =>
                {
                    // Update was unsucessful and data was not set
                });
            }
        }

        // Collect Store Information For Saving On Sign In
        {
            var updateDataRequest = new UpdateUserDataRequest
            {
                Data = new Dictionary<string, string>()
            };
            updateDataRequest.Data.Add("_ModCash", PlayerPrefs.GetInt("ModCash").ToString());
            updateDataRequest.Data.Add("_GoldCash", PlayerPrefs.GetInt("GoldCash").ToString());
            PlayFabClientAPI.UpdateUserData(updateDataRequest, result2 =>
            {
                // Update Was Succesful and Data was set
            }, error =>
            {
                // Update was unsucessful and data was not set
            });
        }

        // Set Local Values Properly To Prevent Coin Hacks
        Memory.LoggedIn = 1;

    }

    public void OnLoginSuccess(LoginResult result)
    {
        errorLabel = String.Empty;
        PlayFabId = result.PlayFabId;
    }

    // Set additional information after login is complete
    public void OnLoginResult(LoginResult result)
    {
        // Store login information for future logins
        PlayerPrefs.SetInt("SignedUp", 1);
        Memory.LoggedIn = 1;
        PlayerPrefs.SetString("LoginName", LoginName);
        PlayerPrefs.SetString("UserName", Memory.UserName);
        // Get Additional Info - Username and Email
        Memory.UserName = result.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
        emailField = result.InfoResultPayload.AccountInfo.PrivateInfo.Email;
        errorLabel = String.Empty;
        PlayFabId = result.PlayFabId;

        var request1 = new GetUserDataRequest()
        {
            PlayFabId = PlayFabId,
            Keys = null
        };
        PlayFabClientAPI.GetUserData(request1, (result2) =>
        {

            if (result2.Data == null || result2.Data.Count == 0) { /* No save */ }
            else
            {
                foreach (var eachData in result2.Data)
                {
                    // Convert Common Data As Int's

                    if (eachData.Key.Contains("ModCash"))
                    {
                        Memory.ModCash = Convert.ToInt32(eachData.Value.Value);
                        PlayerPrefs.SetInt("ModCash", Convert.ToInt32(eachData.Value.Value));
                    }
                    else if (eachData.Key.Contains("GoldCash"))
                    {
                        Memory.GoldCash = Convert.ToInt32(eachData.Value.Value);
                        PlayerPrefs.SetInt("GoldCash", Convert.ToInt32(eachData.Value.Value));
                    }
                    // Convert Store Data As Int's
                    else if (eachData.Key.Contains("Horsepower")) { PlayerPrefs.SetInt(eachData.Key, Convert.ToInt32(eachData.Value.Value)); }
                    // String Conversion
                    else { PlayerPrefs.SetString(eachData.Key, eachData.Value.Value);  }
                }
            }
        }, error =>
        {
        });
        

    }

    // Set additional information after login is complete
    public void OnLoginResultMainScreen(LoginResult result)
    {
        // Store login information for future logins
        PlayerPrefs.SetInt("SignedUp", 1);
        Memory.LoggedIn = 1;
        PlayerPrefs.SetString("LoginName", LoginName);
        LinkLoginID();
        PlayerPrefs.SetString("UserName", Memory.UserName);

        // Get Additional Info - Username and Email
        Memory.UserName = result.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
        emailField = result.InfoResultPayload.AccountInfo.PrivateInfo.Email;
        errorLabel = String.Empty;
        PlayFabId = result.PlayFabId;

        var request1 = new GetUserDataRequest()
        {
            PlayFabId = PlayFabId,
            Keys = null
        };
        PlayFabClientAPI.GetUserData(request1, (result2) =>
        {

            if (result2.Data == null || result2.Data.Count == 0) { /* No save */ }
            else
            {
                foreach (var eachData in result2.Data)
                {
                    // Convert Common Data As Int's

                    if (eachData.Key.Contains("ModCash"))
                    {
                        Memory.ModCash = Convert.ToInt32(eachData.Value.Value);
                        PlayerPrefs.SetInt("ModCash", Convert.ToInt32(eachData.Value.Value));
                    }
                    else if (eachData.Key.Contains("GoldCash"))
                    {
                        Memory.GoldCash = Convert.ToInt32(eachData.Value.Value);
                        PlayerPrefs.SetInt("GoldCash", Convert.ToInt32(eachData.Value.Value));
                    }
                    // Convert Store Data As Int's
                    else if (eachData.Key.Contains("Horsepower")) { PlayerPrefs.SetInt(eachData.Key, Convert.ToInt32(eachData.Value.Value)); }
                    // String Conversion
                    else { PlayerPrefs.SetString(eachData.Key, eachData.Value.Value); }
                }
                // Memory reads the downloaded car back from PlayerPrefs
                Memory.CarIndex = 0;
            }
        }, error =>
        {
        });

    }


    // Keep no password on the device: clear one kept before, and link a new login ID to the account for Start's sign-in
    void LinkLoginID()
    {
        PlayerPrefs.SetString("passwordField", string.Empty);
        PlayerPrefs.SetString("confirmPasswordField", string.Empty);
        string loginID = Guid.NewGuid().ToString();
        PlayerPrefs.SetString("LoginID", loginID);
        PlayFabClientAPI.LinkCustomID(new LinkCustomIDRequest { CustomId = loginID }, null, OnPlayFabError);
    }

    public void OnLoginFailure(PlayFabError error) { Debug.Log("Device Login Failure"); }

    public void OnRecoveryResult(SendAccountRecoveryEmailResult result) { Debug.Log("Email Sent"); }

    // Update user display name
   public void NameUpdated(UpdateUserTitleDisplayNameResult result)
   {
        Memory.UserName = result.DisplayName;
        errorLabel = "Display Name Updated To " + result.DisplayName;
   }

    // Get errors on login/registry
    private void OnPlayFabError(PlayFabError error)
   {
        returnedError = true;
       Debug.Log("Got an error: " + error.Error);

        if (error.Error == PlayFabErrorCode.InvalidParams && error.ErrorDetails.ContainsKey("Password") || error.Error == PlayFabErrorCode.InvalidPassword)
            errorLabel = invalidPassword;
        else if (error.Error == PlayFabErrorCode.InvalidParams && error.ErrorDetails.ContainsKey("Username") || error.Error == PlayFabErrorCode.InvalidUsername)
            errorLabel = invalidUsername;
        else if (error.Error == PlayFabErrorCode.EmailAddressNotAvailable)
            errorLabel = emailNotAvailable;
        else if (error.Error == PlayFabErrorCode.UsernameNotAvailable)
            errorLabel = usernameNotAvailable;

    }



    IEnumerator PostScreenshot()
    {
        // wait for graphics to render
        yield return new WaitForEndOfFrame();

        Int32 width = Screen.width;
        Int32 height = Screen.height;

        // create a texture to pass to encoder
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);

        // put buffer into texture
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        texture.Apply();

        if (Application.platform == RuntimePlatform.IPhonePlayer)
            ISN_Singleton<IOSSocialManager>.instance.ShareMedia("Door Slammers Drag Racing", texture);
        else
            AndroidSocialGate.StartShareIntent("Door Slammers Drag Racing", "Door Slammers Drag Racing", texture, "");

        // destroy the texture
        Destroy(texture);
    }



    // Give race horsepower with mods into memory so the trees know how much HP to assign to the car.  Also may be used for display purposes
    void Dyno() {

        Memory.Horsepower = 250;


        // Identifies HP gain by power adders

        // Identifies HP gain for installed nitrous
        if (Memory.VehicleID.Substring(84, 1) == "1") { Memory.Horsepower += 20; }
        else if (Memory.VehicleID.Substring(84, 1) == "2") { Memory.Horsepower += 220; }
        else if (Memory.VehicleID.Substring(84, 1) == "3") { Memory.Horsepower += 320; }

        // Identified HP Gain For Installed Turbo
        if (Memory.VehicleID.Substring(85, 1) == "1") { Memory.Horsepower += 20; }
        else if (Memory.VehicleID.Substring(85, 1) == "2") { Memory.Horsepower += 50; }
        else if (Memory.VehicleID.Substring(85, 1) == "3") { Memory.Horsepower += 150; }

        // Identified HP Gain For Installed MSD
        if (Memory.VehicleID.Substring(86, 1) == "1") { Memory.Horsepower += 20; }
        else if (Memory.VehicleID.Substring(86, 1) == "2") { Memory.Horsepower += 40; }
        else if (Memory.VehicleID.Substring(86, 1) == "3") { Memory.Horsepower += 60; }


        // Idenfities Rod/Piston Gains 

        // Idenitifes HP Gain For 327 Short Block
        if (Memory.VehicleID.Substring(87, 1) == "1") { Memory.Horsepower += 30; }
        else if (Memory.VehicleID.Substring(87, 1) == "2") { Memory.Horsepower += 60; }
        else if (Memory.VehicleID.Substring(87, 1) == "3") { Memory.Horsepower -= 20; }

        // Idenitfies HP Gain For 350 Short Block
        if (Memory.VehicleID.Substring(88, 1) == "1") { Memory.Horsepower += 30; }
        else if (Memory.VehicleID.Substring(88, 1) == "2") { Memory.Horsepower += 80; }
        else if (Memory.VehicleID.Substring(88, 1) == "3") { Memory.Horsepower -= 20; }

        // Identifies HP Gain For Big Block Engine
        if (Memory.VehicleID.Substring(89, 1) == "1") { Memory.Horsepower += 50; }
        else if (Memory.VehicleID.Substring(89, 1) == "2") { Memory.Horsepower += 100; }
        else if (Memory.VehicleID.Substring(89, 1) == "3") { Memory.Horsepower += 170; }



        // Handles HP gain from heads

        // Identifies gain for stock heads
        // no hp or loss

        // Identifies gain from aftermarket heads
        if (Memory.VehicleID.Substring(90, 1) == "1") { Memory.Horsepower += 20; } // first tier
        else if (Memory.VehicleID.Substring(90, 1) == "2") { Memory.Horsepower += 50; } // StreetFighters
        else if (Memory.VehicleID.Substring(90, 1) == "3") { Memory.Horsepower += 100; } // second tier



        // ID Crate engine bonuses

        // Looks for runner heads for crate motor
        if (Memory.VehicleID.Substring(91, 1) == "1") { Memory.Horsepower += 50; }
        else if (Memory.VehicleID.Substring(91, 1) == "2") { Memory.Horsepower += 100; }
        else if (Memory.VehicleID.Substring(91, 1) == "3") { Memory.Horsepower += 200; }
        else if (Memory.VehicleID.Substring(91, 1) == "4") { Memory.Horsepower += 250; }


        // ID Wedge Heads


        // Some new wedge heads
        else if (Memory.VehicleID.Substring(91, 1) == "5") { Memory.Horsepower += 250; }
        // Honda K Series For Turkey Run
        else if (Memory.VehicleID.Substring(91, 1) == "6") { Memory.Horsepower += 100; }

        // Scan for fuel adders, which are mutually exclusive
        if (Memory.VehicleID.Substring(92, 1) == "1") { Memory.Horsepower += 30; }
        else if (Memory.VehicleID.Substring(92, 1) == "2") { Memory.Horsepower += 80; }
        else if (Memory.VehicleID.Substring(92, 1) == "3") { Memory.Horsepower += 80; }
        else if (Memory.VehicleID.Substring(92, 1) == "4") { Memory.Horsepower += 80; }

        if (Memory.VehicleID.Substring(95, 1) == "1") { Memory.Horsepower = Convert.ToInt32((Memory.Horsepower * .155f)) * 10; }
        else if (Memory.VehicleID.Substring(95, 1) == "2") { Memory.Horsepower = Convert.ToInt32((Memory.Horsepower * .194f)) * 10; }
        else if (Memory.VehicleID.Substring(95, 1) == "3") { Memory.Horsepower = Convert.ToInt32((Memory.Horsepower * .194f)) * 10; }
        else if (Memory.VehicleID.Substring(95, 1) == "4") { Memory.Horsepower = Convert.ToInt32((Memory.Horsepower * .271f)) * 10; }
        else if (Memory.VehicleID.Substring(95, 1) == "5") { Memory.Horsepower = Convert.ToInt32((Memory.Horsepower * .21f)) * 10; }
        else if (Memory.VehicleID.Substring(95, 1) == "6") { Memory.Horsepower = Convert.ToInt32((Memory.Horsepower * .294f)) * 10; }

    }
}
