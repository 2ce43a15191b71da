// Stand-in for the PlayFab Unity SDK's PlayFabClientAPI (namespace PlayFab): the sign-in and cloud-save calls
// the game makes, answered by a small in-process account store (PlayFabAccountStore.cs) instead of the service.
// Each call is decided when it is made; its callback runs at the start of the next frame (UnityEngine.Engine.Post),
// as the SDK hands answers to the game on the main loop.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab
{
    public static class PlayFabClientAPI
    {
        // The e-mail addresses a recovery mail would have been sent to, in order.
        public static readonly List<string> RecoveryEmailsSent = new List<string>();

        // The account signed in by the last successful register or log-in (its PlayFabId), null when none.
        static string loggedInId;

        static PlayFabClientAPI()
        {
            // Engine.Reset clears the signed-in account, the recorded mails and the in-memory
            // store between runs; the SDK has no such hook.
            Engine.Reset += () =>
            {
                loggedInId = null;
                RecoveryEmailsSent.Clear();
                PlayFabAccountStore.ClearMemory();
            };
        }

        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            List<PlayFabAccount> accounts = PlayFabAccountStore.Load();

            PlayFabError invalid = new PlayFabError(PlayFabErrorCode.InvalidParams, "Invalid input parameters");
            int nameLength = request.Username == null ? 0 : request.Username.Length;
            int passwordLength = request.Password == null ? 0 : request.Password.Length;
            if (nameLength < 3 || nameLength > 24)
            {
                invalid.ErrorDetails["Username"] = new List<string> { "Username must be between 3 and 24 characters." };
            }
            if (passwordLength < 6 || passwordLength > 24)
            {
                invalid.ErrorDetails["Password"] = new List<string> { "Password must be between 6 and 24 characters." };
            }
            if (!PlausibleEmail(request.Email))
            {
                invalid.ErrorDetails["Email"] = new List<string> { "Email address is not valid." };
            }
            if (invalid.ErrorDetails.Count > 0)
            {
                Fail(errorCallback, invalid);
                return;
            }
            if (PlayFabAccountStore.FindByUsername(accounts, request.Username) != null)
            {
                Fail(errorCallback, new PlayFabError(PlayFabErrorCode.UsernameNotAvailable, "Username not available"));
                return;
            }
            if (PlayFabAccountStore.FindByEmail(accounts, request.Email) != null)
            {
                Fail(errorCallback, new PlayFabError(PlayFabErrorCode.EmailAddressNotAvailable, "Email address not available"));
                return;
            }

            PlayFabAccount account = new PlayFabAccount();
            // The ID here is the account count plus one as 16 hex digits, so the first account
            // gets 0000000000000001; the service assigns its own IDs, and request.TitleId is never
            // checked here.
            account.PlayFabId = (accounts.Count + 1).ToString("X16");
            account.Username = request.Username;
            account.Email = request.Email;
            account.PasswordHash = PlayFabAccountStore.Hash(request.Password);
            account.DisplayName = request.DisplayName;
            accounts.Add(account);
            PlayFabAccountStore.Save(accounts);
            loggedInId = account.PlayFabId;

            RegisterPlayFabUserResult result = new RegisterPlayFabUserResult();
            result.PlayFabId = account.PlayFabId;
            result.Username = account.Username;
            Succeed(resultCallback, result);
        }

        public static void LoginWithPlayFab(LoginWithPlayFabRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabAccount account = PlayFabAccountStore.FindByUsername(PlayFabAccountStore.Load(), request.Username);
            if (account == null)
            {
                Fail(errorCallback, new PlayFabError(PlayFabErrorCode.InvalidUsername, "User not found"));
                return;
            }
            if (account.PasswordHash != PlayFabAccountStore.Hash(request.Password))
            {
                Fail(errorCallback, new PlayFabError(PlayFabErrorCode.InvalidPassword, "Invalid password"));
                return;
            }
            Succeed(resultCallback, SignIn(account, request.InfoRequestParameters));
        }

        // Signs in the account a LinkCustomID call linked the ID to.
        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            PlayFabAccount account = PlayFabAccountStore.FindByCustomId(PlayFabAccountStore.Load(), request.CustomId);
            // An unknown ID always fails here; the SDK's request also has a CreateAccount flag
            // that makes the service create an account for a new ID, which this stub lacks.
            if (account == null)
            {
                Fail(errorCallback, new PlayFabError(PlayFabErrorCode.AccountNotFound, "No account is linked to that custom ID"));
                return;
            }
            Succeed(resultCallback, SignIn(account, request.InfoRequestParameters));
        }

        // Links the ID to the signed-in account (taken from any account that had it), for LoginWithCustomID.
        public static void LinkCustomID(LinkCustomIDRequest request, Action<LinkCustomIDResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            List<PlayFabAccount> accounts = PlayFabAccountStore.Load();
            PlayFabAccount account = LoggedInAccount(accounts, errorCallback);
            if (account == null) { return; }
            // The ID is moved off any other account without a check; the service refuses an ID
            // already linked to another account unless the request sets ForceLink, a field this
            // stub lacks.
            foreach (PlayFabAccount a in accounts) { a.CustomIds.Remove(request.CustomId); }
            account.CustomIds.Add(request.CustomId);
            PlayFabAccountStore.Save(accounts);
            Succeed(resultCallback, new LinkCustomIDResult());
        }

        static LoginResult SignIn(PlayFabAccount account, GetPlayerCombinedInfoRequestParams infoRequestParameters)
        {
            loggedInId = account.PlayFabId;

            LoginResult result = new LoginResult();
            result.PlayFabId = account.PlayFabId;
            if (infoRequestParameters != null)
            {
                result.InfoResultPayload = new GetPlayerCombinedInfoResultPayload();
                if (infoRequestParameters.GetUserAccountInfo)
                {
                    UserAccountInfo info = new UserAccountInfo();
                    info.PlayFabId = account.PlayFabId;
                    info.Username = account.Username;
                    info.TitleInfo = new UserTitleInfo();
                    info.TitleInfo.DisplayName = account.DisplayName;
                    info.PrivateInfo = new UserPrivateAccountInfo();
                    info.PrivateInfo.Email = account.Email;
                    result.InfoResultPayload.AccountInfo = info;
                }
            }
            return result;
        }

        public static void UpdateUserTitleDisplayName(UpdateUserTitleDisplayNameRequest request, Action<UpdateUserTitleDisplayNameResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            List<PlayFabAccount> accounts = PlayFabAccountStore.Load();
            PlayFabAccount account = LoggedInAccount(accounts, errorCallback);
            if (account == null) { return; }
            int length = request.DisplayName == null ? 0 : request.DisplayName.Length;
            if (length < 3 || length > 25)
            {
                PlayFabError invalid = new PlayFabError(PlayFabErrorCode.InvalidParams, "Invalid input parameters");
                invalid.ErrorDetails["DisplayName"] = new List<string> { "Display name must be between 3 and 25 characters." };
                Fail(errorCallback, invalid);
                return;
            }
            // There is no check here that another account already uses the name, a check the
            // service makes before it accepts a display name.
            account.DisplayName = request.DisplayName;
            PlayFabAccountStore.Save(accounts);

            UpdateUserTitleDisplayNameResult result = new UpdateUserTitleDisplayNameResult();
            result.DisplayName = account.DisplayName;
            Succeed(resultCallback, result);
        }

        public static void UpdateUserData(UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            List<PlayFabAccount> accounts = PlayFabAccountStore.Load();
            PlayFabAccount account = LoggedInAccount(accounts, errorCallback);
            if (account == null) { return; }
            if (request.Data != null)
            {
                foreach (KeyValuePair<string, string> entry in request.Data)
                {
                    if (entry.Value == null) { account.Data.Remove(entry.Key); }
                    else { account.Data[entry.Key] = entry.Value; }
                }
            }
            PlayFabAccountStore.Save(accounts);
            Succeed(resultCallback, new UpdateUserDataResult());
        }

        public static void GetUserData(GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            List<PlayFabAccount> accounts = PlayFabAccountStore.Load();
            PlayFabAccount account = LoggedInAccount(accounts, errorCallback);
            if (account == null) { return; }
            if (!string.IsNullOrEmpty(request.PlayFabId))
            {
                // Every key of the other player's data is returned here; the service gives another
                // player only data marked Public.
                account = PlayFabAccountStore.FindById(accounts, request.PlayFabId);
                if (account == null)
                {
                    Fail(errorCallback, new PlayFabError(PlayFabErrorCode.AccountNotFound, "Account not found"));
                    return;
                }
            }

            GetUserDataResult result = new GetUserDataResult();
            result.Data = new Dictionary<string, UserDataRecord>();
            foreach (KeyValuePair<string, string> entry in account.Data)
            {
                if (request.Keys != null && !request.Keys.Contains(entry.Key)) { continue; }
                UserDataRecord record = new UserDataRecord();
                record.Value = entry.Value;
                result.Data[entry.Key] = record;
            }
            Succeed(resultCallback, result);
        }

        public static void SendAccountRecoveryEmail(SendAccountRecoveryEmailRequest request, Action<SendAccountRecoveryEmailResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (!PlausibleEmail(request.Email))
            {
                PlayFabError invalid = new PlayFabError(PlayFabErrorCode.InvalidParams, "Invalid input parameters");
                invalid.ErrorDetails["Email"] = new List<string> { "Email address is not valid." };
                Fail(errorCallback, invalid);
                return;
            }
            PlayFabAccount account = PlayFabAccountStore.FindByEmail(PlayFabAccountStore.Load(), request.Email);
            if (account == null)
            {
                Fail(errorCallback, new PlayFabError(PlayFabErrorCode.AccountNotFound, "No account with that email address"));
                return;
            }
            // Records the address in RecoveryEmailsSent instead of sending mail; that list exists
            // only in this stub.
            RecoveryEmailsSent.Add(account.Email);
            Succeed(resultCallback, new SendAccountRecoveryEmailResult());
        }

        // One '@', something before it, a domain with a dot after it, no blanks.
        static bool PlausibleEmail(string email)
        {
            if (string.IsNullOrEmpty(email)) { return false; }
            foreach (char c in email)
            {
                if (char.IsWhiteSpace(c)) { return false; }
            }
            int at = email.IndexOf('@');
            if (at < 1 || at != email.LastIndexOf('@')) { return false; }
            string domain = email.Substring(at + 1);
            int dot = domain.LastIndexOf('.');
            return dot > 0 && !domain.StartsWith(".") && !domain.Contains("..") && domain.Length - dot - 1 >= 2;
        }

        static PlayFabAccount LoggedInAccount(List<PlayFabAccount> accounts, Action<PlayFabError> errorCallback)
        {
            PlayFabAccount account = loggedInId == null ? null : PlayFabAccountStore.FindById(accounts, loggedInId);
            if (account == null)
            {
                // Without a signed-in account the error reaches the callback on the next frame
                // here; the SDK's call throws a PlayFabException with this message instead.
                Fail(errorCallback, new PlayFabError(PlayFabErrorCode.NotAuthenticated, "Must be logged in to call this method"));
            }
            return account;
        }

        static void Succeed<T>(Action<T> callback, T result)
        {
            if (callback != null) { Engine.Post(() => callback(result)); }
        }

        static void Fail(Action<PlayFabError> callback, PlayFabError error)
        {
            if (callback != null) { Engine.Post(() => callback(error)); }
        }
    }
}
