/*
 * Installs a downloaded SQLite file as the app's master database and brings the login state into
 * line with it. ProcessFullDatabaseSqliteFile briefly opens the new file, then calls
 * SaveAsMasterDatabase. SaveAsMasterDatabase closes the master tables, replaces the master file
 * with a copy, and writes the session credentials back into the matching user row. It also sets
 * the SFA and RM role flags. The login user GUID is then checked against that user's Id in the new
 * data. GetUserByName is the shared lookup. It yields a blank user rather than null when nothing
 * matches or reading fails.
 */
using System;
using System.IO;
using System.Collections.Generic;
using GalreNix;

using SQLite;

namespace EltaRia.Droid
{
    public class HighSpeedSqlite
    {
        public HighSpeedSqlite()
        {
            // The flag is cleared while holding the locker of mg_httpInitData. That serializes the
            // write with any other code that holds the same lock object.
            lock ( Radius360XGlobal.mg_httpInitData.GetLocker() )
            {
                UpdateDataCommon.mg_trRequest.bWaitingSave = false;         //// This is set to TRUE when UT is saving a database
            }
        }

        /// <summary>
        /// Returns the first user whose UserName compares equal to sUserName. String.CompareTo uses
        /// culture-sensitive comparison, so equality follows the current culture.
        /// </summary>
        public Users GetUserByName(String sUserName)
        {
            Users uiItem = new Users();
            List<Users> uiList = null;
            try
            {
                uiItem.UserName = "";
                uiItem.FirstName = "";
                uiItem.LastName = "";
                uiItem.Id = "";
                uiItem.Password = "";
                uiItem.PhoneNumber = "";
                uiItem.RoleName = "";

                if (uiList == null)
                {
                    // An empty first result triggers one more read. If that second read is also
                    // empty, the loop is skipped and the blank user is returned.
                    uiList = (List<Users>)MainDefinitions.UsersDB.GetItems();
                }

                if (uiList.Count == 0)
                {
                    uiList = (List<Users>)MainDefinitions.UsersDB.GetItems();
                }

                if (uiList != null)
                {
                    int nCount = uiList.Count;
                    int i;

                    for (i = 0; i < nCount; i++)
                    {
                        // A user row with a null UserName would throw here. The catch below then
                        // logs it and returns the blank user.
                        if (0 == uiList[i].UserName.CompareTo(sUserName))
                        {
                            return uiList[i];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError("HighSpeedSqlite", "GetUserByName Exception: {0}", e.Message);
            }
            // Every field of this fallback user was set to an empty string, so callers test
            // UserName or Id for emptiness rather than testing for null.
            return uiItem;
        }

        /// <summary>
        ////// This is called when the database file has full paths, and all table's contents, and the UI should use it -- if possible (will use it if user does not have an account)
        /// </summary>
        public void ProcessFullDatabaseSqliteFile(string sDirPath, string sDatabaseFilename, string sOutPath)
        {
            try
            {
                // The second constructor argument is sqlite-net's storeDateTimeAsTicks flag. This
                // connection is only opened and closed and reads no data. Closing it before
                // SaveAsMasterDatabase means this handle no longer holds the file open while it is
                // copied.
                using ( SQLiteConnection argconnection2 = new SQLiteConnection( sOutPath, true ) )
                {
                    if ( null != argconnection2 )
                    {
                        UpdateDataCommon.mg_hpGlobalProgress.sMessage = "Saving All Tables";

                        argconnection2.Close();

                        SaveAsMasterDatabase( sDirPath, sDatabaseFilename, sOutPath );
                        Logger.LogInfo("HighSpeedSqlite", "ProcessFullDatabaseSqliteFile Master database was saved." );

                        argconnection2.Close();
                        // A null GUID is normalized to empty so both branches below see a string.
                        String sUITempUserGUID = Radius360XGlobal.GetLoginUserGUID();

                        if ( sUITempUserGUID == null )
                        {
                            sUITempUserGUID = "";
                        }

                        if ( sUITempUserGUID != null )
                        {
                            // With no GUID stored yet, the logged-in user's Id from the new master
                            // data is adopted. It is recorded for the user through DBR360Stats.
                            // GetUserByName never returns null, so this branch always runs. A user
                            // that isn't found gives an empty Id.
                            if ( 0 == sUITempUserGUID.Length )       //// if not previous user login GUID
                            {
                                Users uiItem = GetUserByName( Radius360XGlobal.GetLoginUserName() );

                                if ( null != uiItem )
                                {
                                    DBR360Stats stats = new DBR360Stats();

                                    sUITempUserGUID = uiItem.Id;
                                    Radius360XGlobal.SetLoginUserGUID( sUITempUserGUID );
                                    stats.Set1UserNow(Radius360XGlobal.GetLoginUserName(), sUITempUserGUID, "" );
                                    Logger.LogInfo( "HighSpeedSqlite", "ProcessFullDatabaseSqliteFile sUITempUserGUID had length 0 setting to: {0}", sUITempUserGUID );
                                }
                                else
                                {
                                    Logger.LogInfo( "HighSpeedSqlite", "ProcessFullDatabaseSqliteFile uitem was null" );
                                }
                            }
                            else
                            {
                                // With a GUID already stored, it is replaced only when the new
                                // data holds a non-empty, different Id for that user name. For
                                // example, stored "A" and found "B" leads to "B" being set and
                                // recorded. A matching Id changes nothing.
                                Users uiItem = GetUserByName( Radius360XGlobal.GetLoginUserName() );

                                if ( null != uiItem && !String.IsNullOrEmpty( uiItem.Id ) )
                                {
                                    if ( ! sUITempUserGUID.Equals( uiItem.Id ) )
                                    {
                                        DBR360Stats stats = new DBR360Stats();

                                        sUITempUserGUID = uiItem.Id;
                                        Radius360XGlobal.SetLoginUserGUID( sUITempUserGUID );
                                        stats.Set1UserNow(Radius360XGlobal.GetLoginUserName(), sUITempUserGUID, "" );
                                        Logger.LogInfo( "HighSpeedSqlite", "ProcessFullDatabaseSqliteFile sUITempUserGUID did not match setting to: {0}", sUITempUserGUID );
                                    }
                                    else
                                    {
                                        Logger.LogInfo( "HighSpeedSqlite", "ProcessFullDatabaseSqliteFile sUITempUserGUID did match uitem.id", sUITempUserGUID );
                                    }
                                }
                                else
                                {
                                    Logger.LogInfo( "HighSpeedSqlite", "ProcessFullDatabaseSqliteFile uitem was null, sUITempUserGUID was {0}", sUITempUserGUID );
                                }
                            }
                        }
                    }
                }
            }
            catch (SQLiteException e)
            {
                Logger.LogError("HighSpeedSqlite", "ProcessAccountInventorySqliteFile Error: {0}", e.Message);
            }
            catch (Exception e)
            {
                Logger.LogError("HighSpeedSqlite", "ProcessAccountInventorySqliteFile Error: {0}", e.Message);
            }
        }

        /// <summary>
        /// Returns false when the version row in versionDBR doesn't fit the master. With master
        /// rows present, the first master row must carry the fixed app GUID literal. The file's
        /// first row must then match it in GUID, major, minor and revision. A null first master row
        /// skips all checks and returns true.
        /// </summary>
        private bool CheckVersionAgainstMaster(GenericExternalDB<GalreNix.Version> versionDBR)
        {
            if ( MainDefinitions.VersionDB.GetCount() > 0 )
            {
                List<GalreNix.Version> lstVersion1 = (List<GalreNix.Version>)MainDefinitions.VersionDB.GetItems();
                List<GalreNix.Version> lstVersion2 = (List<GalreNix.Version>)versionDBR.GetItemsNoClose();

                GalreNix.Version versionRoot = lstVersion1[0];
                if ( null != versionRoot )
                {                   
                    bool bContinue = true;

                    GalreNix.Version versionFile = lstVersion2[0];
                    string appGUID = versionRoot.app_guid;
                    int major = versionRoot.major;
                    int minor = versionRoot.minor;
                    int revision = versionRoot.revision;
                    bContinue = true;

                    if ( null == appGUID )
                    {
                        bContinue = false;
                    }
                    else if ( 0 != appGUID.CompareTo( "487b2470-cbc2-4c5e-beb3-4fc707da6e7e" ) )
                    {
                        bContinue = false;
                    }

                    if ( null != versionFile )
                    {
                        string appGUIDFile = versionFile.app_guid;
                        int majorFile = versionFile.major;
                        int minorFile = versionFile.minor;
                        int revisionFile = versionFile.revision;

                        // Each version part is compared on its own. One differing part, such as
                        // revision 78 against 77, is enough to reject the file.
                        if ( appGUIDFile.CompareTo( appGUID ) != 0 )
                        {
                            bContinue = false;
                        }
                        else
                        {
                            if ( majorFile != major )
                            {
                                bContinue = false;
                            }
                            if ( minorFile != minor )
                            {
                                bContinue = false;
                            }
                            if ( revisionFile != revision )
                            {
                                bContinue = false;
                            }
                        }
                    }
                    else
                    {
                        bContinue = false;
                    }
                    if ( false == bContinue )
                    {
                        return false;
                    }
                }
            }
            else
            {
                List<GalreNix.Version> lstVersion2 = (List<GalreNix.Version>)versionDBR.GetItemsNoClose();
                GalreNix.Version versionFile = lstVersion2[0];
                // With an empty master version table, the master version is recreated before the
                // file's row is checked. The file must then carry the same fixed GUID literal and
                // version 1.0.78 exactly.
                GalreNix.App.DeleteAndCreateMasterVersion( GalreNix.App._AndroidContext );

                if ( null != versionFile )
                {
                    bool bContinue = true;
                    string appGUIDFile = versionFile.app_guid;
                    int majorFile = versionFile.major;
                    int minorFile = versionFile.minor;
                    int revisionFile = versionFile.revision;

                    if ( null == appGUIDFile )
                    {
                        bContinue = false;
                    }
                    else if ( 0 != appGUIDFile.CompareTo( "487b2470-cbc2-4c5e-beb3-4fc707da6e7e" ) )
                    {
                        bContinue = false;
                    }

                    if ( null != appGUIDFile && appGUIDFile.Length > 0 )
                    {
                        int major = 1;
                        int minor = 0;
                        int revision = 78;

                        if ( major != majorFile )  
                        {
                            bContinue = false;
                        }
                        if ( minor != minorFile )
                        {
                            bContinue = false;
                        }
                        if ( revision != revisionFile )
                        {
                            bContinue = false;
                        }
                    }
                    else
                    {
                        bContinue = false;
                    }
                    if ( false == bContinue )
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
                return true;
            }

            return true;
        }

        /// <summary>
        /// Records the user's name as the login name and derives the SFA and RM flags from
        /// User_Roles. Only rows with the same TMID and client id count. Both flags are reset
        /// first, so a user with no matching rows ends with both false. A user can end with both
        /// true.
        /// </summary>
        private void SetLoginAppAndUserName(Users aUser)
        {
            if ( null != aUser )
            {
                Radius360XGlobal.SetLoginUserName( aUser.UserName );
                List<User_Roles> lstTUR = (List<User_Roles>)MainDefinitions.User_RolesDB.GetItems();
                LoginViewModel.mg_bIsSFA = false;
                LoginViewModel.mg_bIsRM = false;

                foreach ( User_Roles tur in lstTUR )
                {
                    if ( ( aUser.TMID == tur.TMID ) && ( aUser.UMClientId == tur.Client_Id ))
                    {
                        if ( tur.Application.Equals( "SFA" ) )
                        {
                            LoginViewModel.mg_bIsSFA = true;
                        }
                        if ( tur.Application.Equals( "RM" ) )
                        {
                            LoginViewModel.mg_bIsRM = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        ////// Used when the update is complete, it will be finally stored as the master database.
        /// </summary>
        public void SaveAsMasterDatabase(string sDirPath, string sDatabaseFilename, string sOutPath)
        {
            // A missing directory is only logged. The Combine and Copy below still run and fail
            // inside the try if the directory truly doesn't exist.
            if ( !Directory.Exists( sDirPath ) )
            {
                Logger.LogErrorOnly( "HighSpeedSqlite", "SaveAsMasterDatabase: Directory {0} did not exist.", sDirPath );
            }
            string sSqliteFilename = Path.Combine(sDirPath, sDatabaseFilename);

            Logger.LogInfo("HighSpeedSqlite", "SaveAsMasterDatabase: check path: {0}", sSqliteFilename );

            try
            {
                Logger.LogInfo("HighSpeedSqlite", "Closing master databases" );
                // The master tables are closed first so the old file can be deleted and replaced.
                // Tables opened after the copy read the new file.
                MainLib.CloseMasterDatatables();

                if (File.Exists(sSqliteFilename))
                {
                    Logger.LogInfo("HighSpeedSqlite", "SaveAsMasterDatabase File: {0} Exists, D E L E T I N G", sSqliteFilename );
                    File.Delete(sSqliteFilename);
                }

                Logger.LogInfo("HighSpeedSqlite", "SaveAsMasterDatabase File: {0} copying to {1} (overwrite)", sOutPath, sSqliteFilename );
                // Overwrite is already true, so deleting the old file first is an extra step
                // before the copy.
                File.Copy(sOutPath, sSqliteFilename, true);

                Users uiItem = GetUserByName( Radius360XGlobal.GetLoginUserName() );

                // The lookup returns a blank user when nothing matches, so that user is skipped.
                if ( null != uiItem && !String.IsNullOrEmpty( uiItem.UserName ) )
                {
                    // The new file's row for the logged-in user is given the passwords held in
                    // memory for this session. The row is saved back, then the login name and role
                    // flags are refreshed from it.
                    uiItem.AuxPassword = Radius360XGlobal.GetLoginUserAuxPassword();
                    uiItem.Password = Radius360XGlobal.GetLoginUserPassword();
                    MainDefinitions.UsersDB.SaveItem( uiItem );
                    SetLoginAppAndUserName( uiItem );
                }
            }
            catch (Exception e)
            {
                Logger.LogError("HighSpeedSqlite", "SaveAsMasterDatabase Error copying database: {0}", e.Message);
                // With no master database left, the caller does not go on as if it were saved.
                if ( !File.Exists( sSqliteFilename ) ) throw;
            }
        }
    }
}
