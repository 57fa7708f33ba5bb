using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xamarin.Essentials;

namespace GalreNix
{
    /// <summary>
    /// The network part of the program-wide state: which server the client talks to, the security
    /// token, the program id, the stored passwords' cipher, the state machines that the network
    /// threads tick and their polling flags.
    /// </summary>
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// The login service's host. It is the server until the login reply names the client's own
        /// server (SaveProgram), and again after a logout (ClearCheckManagementVariables).
        /// </summary>
        public const string DEFAULT_SERVER_NAME = "myaccount.portal.example";
        /// <summary>
        /// The setting (Xamarin.Essentials Preferences) that points the client at another login
        /// service, for example "localhost:5000"; it defaults to DEFAULT_SERVER_NAME.
        /// </summary>
        public const string SERVER_NAME_SETTING = "ServerName";

        public static string SERVER_NAME = DEFAULT_SERVER_NAME;
        public static string SFTPUSERNAME = "";
        public static string SFTPPASSWORD = "";
        /// <summary>
        /// The program id sent with the latest login request.
        /// </summary>
        public static string tempProgramId = "";

        // The state machines, ticked by INetworkThreads.
        public static CheckManagementLogin mg_httpCheckManagementLogin = NewCheckManagementLogin();
        public static FullServerData mg_httpInitData = new FullServerData();
        public static UpdateServerData mg_httpUpdateData = new UpdateServerData();
        /// <summary>
        /// True while the login check or the full load runs (PollInternetOneCycle ticks them).
        /// </summary>
        public static bool mg_bPollingInternet = false;
        public static bool mg_bPollingInternetLockedOut = false;
        /// <summary>
        /// True while the update with the server runs (PollUpdateServerOneCycle ticks it).
        /// </summary>
        public static bool mg_bPollingUpdateInternet = false;
        /// <summary>
        /// Set when an upload was refused in part and the update must run again.
        /// </summary>
        public static bool ShouldUpdateAgain = false;

        static string mg_sLoginSecurityToken = "";
        static bool mg_bUpdateSync = true;
        static string mg_sStartSyncDate = "";

        static CheckManagementLogin NewCheckManagementLogin()
        {
            CheckManagementLogin.GenerateSortDictionary();
            CheckManagementLogin cml = new CheckManagementLogin();
            cml.CompleteConstruction();
            return cml;
        }

        static readonly byte[] CRYPTO_SALT = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// The server's name, with a port when it has one. While SERVER_NAME is the login
        /// service's default host, the ServerName setting decides.
        /// </summary>
        public static string GetServerName()
        {
            if (SERVER_NAME == DEFAULT_SERVER_NAME)
            {
                return Preferences.Get(SERVER_NAME_SETTING, DEFAULT_SERVER_NAME);
            }
            return SERVER_NAME;
        }

        /// <summary>
        /// The server's base address: http for a name that contains "localhost", https otherwise.
        /// </summary>
        public static string GetServerAddress()
        {
            string strServerName = GetServerName();
            if (!string.IsNullOrWhiteSpace(strServerName) && strServerName.Contains("localhost"))
            {
                return "http://" + strServerName;
            }
            return "https://" + strServerName;
        }

        public static string GetLoginSecurityToken()
        {
            return mg_sLoginSecurityToken;
        }

        public static void SaveSecurityTokenLogin(string sToken)
        {
            mg_sLoginSecurityToken = sToken ?? "";
        }

        /// <summary>
        /// The id of the signed-in user's program row, or the id of the latest login request when
        /// the user has none yet.
        /// </summary>
        public static string GetProgramId()
        {
            DBProgramUse dbProgram = new DBProgramUse();
            if (dbProgram.FillInProgramData(GetLoginUserName()))
            {
                return dbProgram.GetId();
            }
            return tempProgramId;
        }

        /// <summary>
        /// Keeps what the login reply says about this user: the server that holds the user's data,
        /// the file server's credentials, and the user's program row, made current.
        /// </summary>
        public static void SaveProgram(Authenticates auth)
        {
            if (auth == null)
            {
                return;
            }
            try
            {
                if (!string.IsNullOrEmpty(auth.ServerName))
                {
                    SERVER_NAME = auth.ServerName;
                }
                SFTPUSERNAME = auth.FTPU ?? "";
                SFTPPASSWORD = auth.FTPP ?? "";

                string sUserName = GetLoginUserName();
                List<Program> vPrograms = MainLib.ProgramDB.GetItems();
                Program current = null;
                if (vPrograms != null)
                {
                    foreach (Program program in vPrograms)
                    {
                        if (program.loginusername == sUserName)
                        {
                            current = program;
                        }
                        else if (program.iscurrentuser == 1)
                        {
                            program.iscurrentuser = 0;
                            MainLib.ProgramDB.SaveItem(program);
                        }
                    }
                }
                if (current == null)
                {
                    current = new Program();
                    current.Id = tempProgramId;
                    current.loginusername = sUserName;
                }
                current.iscurrentuser = 1;
                current.Updated = FormulateDate();
                MainLib.ProgramDB.SaveItem(current);
            }
            catch (Exception e)
            {
                Logger.LogError("Radius360XGlobal", "SaveProgram Exception: {0}", e.Message);
            }
        }

        /// <summary>
        /// Passwords are kept encrypted with AES; the key and IV are derived (PBKDF2) from the aux
        /// password kept beside them. This returns the clear text, or "" when it can't be read.
        /// </summary>
        public static string DeryptGivenString(string sEncrypted, string sAuxPassword)
        {
            try
            {
                return Encoding.Unicode.GetString(RunAes(Convert.FromBase64String(sEncrypted), sAuxPassword, false));
            }
            catch (Exception e)
            {
                Logger.LogError("Radius360XGlobal", "DeryptGivenString Exception: {0}", e.Message);
            }
            return "";
        }

        /// <summary>
        /// Encrypts sData for DeryptGivenString. An empty sAuxPassword gets a new one, which is
        /// handed back to be stored with the result.
        /// </summary>
        public static string EncryptGivenString(string sData, ref string sAuxPassword)
        {
            if (string.IsNullOrEmpty(sAuxPassword))
            {
                sAuxPassword = Guid.NewGuid().ToString("N");
            }
            return Convert.ToBase64String(RunAes(Encoding.Unicode.GetBytes(sData), sAuxPassword, true));
        }

        /// <summary>
        /// AES with the key and IV derived from sAuxPassword, one way or the other.
        /// </summary>
        static byte[] RunAes(byte[] abData, string sAuxPassword, bool bEncrypt)
        {
            using (Aes aes = Aes.Create())
            {
                using (Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(sAuxPassword, CRYPTO_SALT))
                {
                    aes.Key = pdb.GetBytes(32);
                    aes.IV = pdb.GetBytes(16);
                }
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, bEncrypt ? aes.CreateEncryptor() : aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(abData, 0, abData.Length);
                        cs.Close();
                    }
                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Set by HttpClientController.CheckForMultipleDeviceLogin: whether the login service
        /// still finds this device's program id. Once it says that the user has signed in on
        /// another device, the updates of this device stop (UpdateServerData) until the user
        /// signs in again; a logout turns them back on.
        /// </summary>
        public static void UPDATE_SYNC(bool bUpdateSync)
        {
            mg_bUpdateSync = bUpdateSync;
        }

        public static bool GetUpdateSync()
        {
            return mg_bUpdateSync;
        }

        public static void SetStartSyncDate(string sDate)
        {
            mg_sStartSyncDate = sDate ?? "";
        }

        public static string GetStartSyncDate()
        {
            return mg_sStartSyncDate;
        }

        /// <summary>
        /// Starts the update with the server in the background: App's timer while the app sleeps,
        /// a push message (MyFirebaseMessagingService).
        /// </summary>
        public static void UpdateServer()
        {
            StartUpdateServerInternet(true);
        }

        /// <summary>
        /// Starts the update with the server (UpdateServerData); PollUpdateServerOneCycle ticks it
        /// while mg_bPollingUpdateInternet is set. bFromTimer is false when the caller opened the
        /// activity's progress dialog for this update (MainFunctions.UpdateData,
        /// OneTimeUpdateData), which the end of the update closes, and true when the update runs
        /// without one (the update timers, UpdateServer).
        /// </summary>
        public static void StartUpdateServerInternet(bool bFromTimer)
        {
            mg_httpUpdateData.UpdateServerDataInitiate(bFromTimer);
        }

        /// <summary>
        /// After a downloaded database was installed: the cached tables are closed so that they
        /// open the new file, and the local sync rows are made from the new file's.
        /// </summary>
        public static void ProcessInstallOperations()
        {
            try
            {
                MainLib.CloseMasterDatatables();
                // The installed database brings the server's sync rows; the updates start from
                // them.
                CopyRadius360SyncStatusToLocal();
            }
            catch (Exception e)
            {
                Logger.LogError("Radius360XGlobal", "ProcessInstallOperations Exception: {0}", e.Message);
            }
        }

        /// <summary>
        /// The login service says this user's data belongs to another install: the local data is
        /// dropped, and the next full load fills it again.
        /// </summary>
        public static void ResetDatabase()
        {
            try
            {
                MainLib.CloseMasterDatatables();
                MainDefinitions.VersionDB.DeleteDatabase();
            }
            catch (Exception e)
            {
                Logger.LogError("Radius360XGlobal", "ResetDatabase Exception: {0}", e.Message);
            }
        }
    }
}
