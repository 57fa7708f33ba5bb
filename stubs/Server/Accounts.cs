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
    }

    /// <summary>
    /// The accounts (server/Accounts.json in the data folder, copied from Accounts.json beside the
    /// binaries on first start) and the device each user last signed in from
    /// (server/Devices.json).
    /// </summary>
    public class AccountStore
    {
        readonly List<Account> m_lstAccounts;
        readonly string m_sDevicesFile;
        readonly Dictionary<string, string> m_Devices;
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
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(m_sDevicesFile))
                : new Dictionary<string, string>();
        }

        public IEnumerable<Account> All => m_lstAccounts;

        public Account Find(string sUserName)
        {
            return m_lstAccounts.FirstOrDefault(a => string.Equals(a.UserName, sUserName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The account whose name and password match, else null. The login form arrives without
        /// URL encoding and the token form with it, so each value is tried as sent and decoded.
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
        /// True when the login comes from the device remembered for the user. The client asks
        /// with a new program id at every login, so the device tells a reinstall or another
        /// device apart. The first login, and every confirming post, remember the device.
        /// </summary>
        public bool DeviceMatches(string sUserName, string sDeviceName, bool bConfirmed)
        {
            if (string.IsNullOrEmpty(sDeviceName))
            {
                return true;
            }
            string sKey = sUserName.ToLowerInvariant();
            lock (m_lock)
            {
                if (bConfirmed || !m_Devices.TryGetValue(sKey, out string sKnown))
                {
                    m_Devices[sKey] = sDeviceName;
                    File.WriteAllText(m_sDevicesFile, JsonConvert.SerializeObject(m_Devices, Formatting.Indented));
                    return true;
                }
                return string.Equals(sKnown, sDeviceName, StringComparison.OrdinalIgnoreCase);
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
