// Stand-in for the PlayFab Unity SDK's request and result types (namespace PlayFab.ClientModels): the members
// the game's Header and Memory set and read for sign-up, sign-in, a linked login ID, display name, user data and account recovery.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    // Register

    public class RegisterPlayFabUserRequest
    {
        public string TitleId;
        public string Username;
        public string Email;
        public string Password;
        public string DisplayName;
    }

    public class RegisterPlayFabUserResult
    {
        public string PlayFabId;
        public string Username;
    }

    // Log in

    public class GetPlayerCombinedInfoRequestParams
    {
        public bool GetUserAccountInfo;
    }

    public class LoginWithPlayFabRequest
    {
        public string TitleId;
        public string Username;
        public string Password;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
    }

    public class LoginWithCustomIDRequest
    {
        public string TitleId;
        public string CustomId;
        public GetPlayerCombinedInfoRequestParams InfoRequestParameters;
    }

    public class LinkCustomIDRequest
    {
        public string CustomId;
    }

    public class LinkCustomIDResult
    {
    }

    public class UserTitleInfo
    {
        public string DisplayName;
    }

    public class UserPrivateAccountInfo
    {
        public string Email;
    }

    public class UserAccountInfo
    {
        public string PlayFabId;
        public string Username;
        public UserTitleInfo TitleInfo;
        public UserPrivateAccountInfo PrivateInfo;
    }

    public class GetPlayerCombinedInfoResultPayload
    {
        public UserAccountInfo AccountInfo;
    }

    /// <summary>
    /// Holds only PlayFabId and the payload here; the SDK's LoginResult also carries fields such as
    /// SessionTicket and NewlyCreated, which this stub lacks.
    /// </summary>
    public class LoginResult
    {
        public string PlayFabId;
        public GetPlayerCombinedInfoResultPayload InfoResultPayload;
    }

    // Display name

    public class UpdateUserTitleDisplayNameRequest
    {
        public string DisplayName;
    }

    public class UpdateUserTitleDisplayNameResult
    {
        public string DisplayName;
    }

    // User data

    public class UserDataRecord
    {
        /// <summary>
        /// Only the value is kept here; the SDK's record also has LastUpdated and Permission.
        /// </summary>
        public string Value;
    }

    public class GetUserDataRequest
    {
        public string PlayFabId;
        public List<string> Keys;
    }

    public class GetUserDataResult
    {
        public Dictionary<string, UserDataRecord> Data;
    }

    public class UpdateUserDataRequest
    {
        public Dictionary<string, string> Data;
    }

    public class UpdateUserDataResult
    {
    }

    // Account recovery

    public class SendAccountRecoveryEmailRequest
    {
        public string TitleId;
        public string Email;
    }

    public class SendAccountRecoveryEmailResult
    {
    }
}
