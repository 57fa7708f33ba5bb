// Part of GalreNix.Server, the stand-in for the company back end (Program.cs): the login service's
// users (Accounts.json), each user's install (Devices.json) and the bearer tokens.
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using Newtonsoft.Json;

namespace GalreNix.Server
{
    /// <summary>
    /// One user of the login service: the clear password it checks and the profile it answers.
    /// These are the server's own list, apart from the Users rows it serves (which carry no
    /// password: the client keeps its own Password/AuxPassword).
    /// </summary>
    public class Account
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Display_Name { get; set; }
        public string Email { get; set; }
        public string Company_Name { get; set; }
        public string Role { get; set; }
        public int RoleForApp { get; set; }
        public string ClientID { get; set; }
        public string TeamMemberID { get; set; }
        public string SFATemplate { get; set; }
        public string MobilePhone { get; set; }
        public string BusinessPhone { get; set; }
        public int AccType { get; set; }
        public int Subscription_Plan { get; set; }
        public string IsClient { get; set; }
        public string IsTeamMember { get; set; }
        public byte IsEmailConfirm { get; set; }
        public byte IsAuthenticated { get; set; }
        public byte AddPermission { get; set; }
        public byte EditPermission { get; set; }
    }

    /// <summary>
    /// The install a user signed in from last: its device, its program id, and the program ids of
    /// the installs that it replaced.
    /// </summary>
    public class Install
    {
        public string DeviceName { get; set; }
        public string ProgramId { get; set; }
        public List<string> Replaced { get; set; } = new List<string>();
    }

    /// <summary>
    /// The accounts (server/Accounts.json in the data folder, copied from Accounts.json beside the
    /// binaries on first start) and the install each user last signed in from
    /// (server/Devices.json).
    /// </summary>
    public class AccountStore
    {
        readonly List<Account> m_lstAccounts;
        readonly string m_sDevicesFile;
        readonly Dictionary<string, Install> m_Devices;
        readonly object m_lock = new object();

        public AccountStore(string sDataDir, string sDefaultAccountsFile)
        {
            string sDir = Path.Combine(sDataDir, "server");
            Directory.CreateDirectory(sDir);
            string sAccountsFile = Path.Combine(sDir, "Accounts.json");
            if (!File.Exists(sAccountsFile))
            {
                File.Copy(sDefaultAccountsFile, sAccountsFile);
            }
            m_lstAccounts = JsonConvert.DeserializeObject<List<Account>>(File.ReadAllText(sAccountsFile)) ?? new List<Account>();
            m_sDevicesFile = Path.Combine(sDir, "Devices.json");
            m_Devices = File.Exists(m_sDevicesFile)
                ? JsonConvert.DeserializeObject<Dictionary<string, Install>>(File.ReadAllText(m_sDevicesFile))
                : new Dictionary<string, Install>();
        }

        public IEnumerable<Account> All => m_lstAccounts;

        public Account Find(string sUserName)
        {
            return m_lstAccounts.FirstOrDefault(a => string.Equals(a.UserName, sUserName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The account whose name and password match, else null. Each value is tried as sent and
        /// URL-decoded.
        /// </summary>
        public Account Check(string sUserName, string sPassword)
        {
            if (sUserName == null || sPassword == null)
            {
                return null;
            }
            Account a = Find(sUserName) ?? Find(WebUtility.UrlDecode(sUserName));
            if (a == null)
            {
                return null;
            }
            return (a.Password == sPassword || a.Password == WebUtility.UrlDecode(sPassword)) ? a : null;
        }

        /// <summary>
        /// True when the post comes from another install than the one remembered for the user: its
        /// device differs, or it names the program id of an install that another one replaced. The
        /// login asks with a new program id every time, so there the device decides; the device
        /// checks name the install's own program id. The first post, and every confirming post,
        /// make the install the user's.
        /// </summary>
        public bool IsOtherInstall(string sUserName, string sDeviceName, List<string> lstProgramIds, bool bConfirmed)
        {
            if (string.IsNullOrEmpty(sDeviceName))
            {
                return false;
            }
            string sKey = sUserName.ToLowerInvariant();
            lock (m_lock)
            {
                m_Devices.TryGetValue(sKey, out Install known);
                if (bConfirmed || known == null)
                {
                    Install install = known ?? new Install();
                    string sProgramId = lstProgramIds.FirstOrDefault() ?? "";
                    if (!string.IsNullOrEmpty(install.ProgramId) && install.ProgramId != sProgramId)
                    {
                        install.Replaced.Add(install.ProgramId);
                    }
                    install.Replaced.Remove(sProgramId);
                    install.DeviceName = sDeviceName;
                    install.ProgramId = sProgramId;
                    m_Devices[sKey] = install;
                    File.WriteAllText(m_sDevicesFile, JsonConvert.SerializeObject(m_Devices, Formatting.Indented));
                    return false;
                }
                return !string.Equals(known.DeviceName, sDeviceName, StringComparison.OrdinalIgnoreCase)
                    || lstProgramIds.Any(known.Replaced.Contains);
            }
        }
    }

    /// <summary>Bearer tokens handed out by /token, kept in memory until they expire.</summary>
    public class TokenStore
    {
        public const int EXPIRES_IN_SECONDS = 86400;

        readonly ConcurrentDictionary<string, (Account Account, DateTime Expires)> m_Tokens =
            new ConcurrentDictionary<string, (Account, DateTime)>();

        public string Issue(Account a)
        {
            string sToken = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32))
                .TrimEnd('=').Replace('+', '-').Replace('/', '_');
            m_Tokens[sToken] = (a, DateTime.UtcNow.AddSeconds(EXPIRES_IN_SECONDS));
            return sToken;
        }

        /// <summary>The account of an "Authorization: Bearer &lt;token&gt;" header; null if none or expired.</summary>
        public Account FromHeader(string sAuthorization)
        {
            const string BEARER = "Bearer ";
            if (string.IsNullOrEmpty(sAuthorization) || !sAuthorization.StartsWith(BEARER, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            string sToken = sAuthorization.Substring(BEARER.Length).Trim();
            if (!m_Tokens.TryGetValue(sToken, out var entry))
            {
                return null;
            }
            if (entry.Expires < DateTime.UtcNow)
            {
                m_Tokens.TryRemove(sToken, out _);
                return null;
            }
            return entry.Account;
        }
    }
}
