// Part of the PlayFab stand-in (stands in for PlayFab's servers): the accounts PlayFabClientAPI answers from.
// Kept in "playfab-accounts.txt" in the folder of the PlayerPrefs file, so that a second start with another
// PlayerPrefs file in the same folder finds the accounts; in memory while UnityEngine.PlayerPrefs.FilePath is null.
// Passwords are kept as SHA-256 hashes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace PlayFab
{
    /// <summary>
    /// Stands in for the account records that PlayFab keeps on its own servers. Load reads the
    /// whole store into a list, callers search and change that list through the Find methods, and
    /// Save writes the whole list back. In the file, each account is one tab-separated line,
    /// followed by its customid and data lines.
    /// </summary>
    internal class PlayFabAccount
    {
        public string PlayFabId;
        public string Username;
        public string Email;
        public string PasswordHash;
        public string DisplayName;
        // The custom IDs linked to the account (LinkCustomID), each of them signs it in.
        public List<string> CustomIds = new List<string>();
        public Dictionary<string, string> Data = new Dictionary<string, string>();
    }

    internal static class PlayFabAccountStore
    {
        public const string FileName = "playfab-accounts.txt";

        static List<PlayFabAccount> memory = new List<PlayFabAccount>();

        // The store's file, or null while PlayerPrefs are kept in memory.
        public static string FilePath
        {
            get
            {
                string prefs = PlayerPrefs.FilePath;
                if (prefs == null) { return null; }
                return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(prefs)), FileName);
            }
        }

        public static void ClearMemory()
        {
            memory = new List<PlayFabAccount>();
        }

        public static List<PlayFabAccount> Load()
        {
            string path = FilePath;
            if (path == null) { return memory; }
            List<PlayFabAccount> accounts = new List<PlayFabAccount>();
            if (!File.Exists(path)) { return accounts; }
            PlayFabAccount account = null;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split('\t');
                if (f[0] == "account" && f.Length >= 6)
                {
                    account = new PlayFabAccount();
                    account.PlayFabId = Unescape(f[1]);
                    account.Username = Unescape(f[2]);
                    account.Email = Unescape(f[3]);
                    account.PasswordHash = Unescape(f[4]);
                    account.DisplayName = f[5] == "-" ? null : Unescape(f[5].Substring(1));
                    accounts.Add(account);
                }
                else if (f[0] == "customid" && f.Length >= 2 && account != null)
                {
                    account.CustomIds.Add(Unescape(f[1]));
                }
                else if (f[0] == "data" && f.Length >= 3 && account != null)
                {
                    account.Data[Unescape(f[1])] = Unescape(f[2]);
                }
            }
            return accounts;
        }

        public static void Save(List<PlayFabAccount> accounts)
        {
            string path = FilePath;
            if (path == null) { memory = accounts; return; }
            List<string> lines = new List<string>();
            foreach (PlayFabAccount a in accounts)
            {
                // The display name is written "-" when unset, else "=" and the name (it may be empty).
                lines.Add("account\t" + Escape(a.PlayFabId) + "\t" + Escape(a.Username) + "\t" + Escape(a.Email) + "\t"
                    + Escape(a.PasswordHash) + "\t" + (a.DisplayName == null ? "-" : "=" + Escape(a.DisplayName)));
                foreach (string id in a.CustomIds)
                {
                    lines.Add("customid\t" + Escape(id));
                }
                foreach (KeyValuePair<string, string> d in a.Data)
                {
                    lines.Add("data\t" + Escape(d.Key) + "\t" + Escape(d.Value));
                }
            }
            File.WriteAllLines(path, lines);
        }

        public static PlayFabAccount FindById(List<PlayFabAccount> accounts, string id)
        {
            foreach (PlayFabAccount a in accounts)
            {
                if (a.PlayFabId == id) { return a; }
            }
            return null;
        }

        public static PlayFabAccount FindByCustomId(List<PlayFabAccount> accounts, string customId)
        {
            foreach (PlayFabAccount a in accounts)
            {
                if (a.CustomIds.Contains(customId)) { return a; }
            }
            return null;
        }

        // User names and e-mail addresses are compared without regard to case.
        public static PlayFabAccount FindByUsername(List<PlayFabAccount> accounts, string username)
        {
            if (username == null) { return null; }
            foreach (PlayFabAccount a in accounts)
            {
                if (string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase)) { return a; }
            }
            return null;
        }

        public static PlayFabAccount FindByEmail(List<PlayFabAccount> accounts, string email)
        {
            if (email == null) { return null; }
            foreach (PlayFabAccount a in accounts)
            {
                if (string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)) { return a; }
            }
            return null;
        }

        public static string Hash(string password)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(password ?? string.Empty)));
        }

        static string Escape(string s)
        {
            if (s == null) { return string.Empty; }
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    i++;
                    char c = s[i];
                    b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else
                {
                    b.Append(s[i]);
                }
            }
            return b.ToString();
        }
    }
}
