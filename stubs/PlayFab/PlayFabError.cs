// Stand-in for the PlayFab Unity SDK's PlayFabError, PlayFabErrorCode and PlayFabSettings (namespace PlayFab):
// the error the callbacks receive, with the codes the game's Header checks and those the account store answers.
using System;
using System.Collections.Generic;

namespace PlayFab
{
    public enum PlayFabErrorCode
    {
        InvalidParams,
        AccountNotFound,
        EmailAddressNotAvailable,
        InvalidUsername,
        InvalidPassword,
        UsernameNotAvailable,
        NotAuthenticated
    }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        // For InvalidParams: the name of each refused field with why it was refused.
        public Dictionary<string, List<string>> ErrorDetails = new Dictionary<string, List<string>>();

        public PlayFabError(PlayFabErrorCode error, string errorMessage)
        {
            Error = error;
            ErrorMessage = errorMessage;
        }
    }

    public static class PlayFabSettings
    {
        public static string TitleId = string.Empty;
    }
}
