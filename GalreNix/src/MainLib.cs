/*
 * Sets up and guards the app's local databases, and holds the startup state shared across screens.
 * Static properties create each table wrapper on first use, and the constructor gives most
 * wrappers their names. InitilizeMainLibDatabase then creates the matching tables, and
 * InitializeMainLib does the once-only setup. PreInitializeMainLib and ReInitializeMainLib load
 * layouts and config and pull the app GUID and app name from one layout record. The version-check
 * methods compare the first Version row of the master, program and layout stores with the expected
 * numbers, and rebuild a store when they differ. Progress is reported through MessagingCenter
 * navigation messages rather than return values, except for the layout check.
 */
using System;
using System.Collections.Generic;
using GalreNix;
using Xamarin.Essentials;
using Xamarin.Forms;  

namespace GalreNix
    {
    /// <summary>
    /// Inherits from MainDefinitions, and uses its VersionDB, RADIUS360_SFA_RM_DSD_GUID and
    /// mg_appDefGUID alongside its own statics.
    /// </summary>
    public class MainLib : MainDefinitions
        {
        public const int APPLICATION_VERSION_MAJOR = 7;
        public const int APPLICATION_VERSION_MINOR = 3;
        public const int APPLICATION_VERSION_REVISION = 7;


        /// <summary>
        /// The Id of the layout record whose PageToGUIDBtn1 and PageToGUIDBtn2 fields supply
        /// mg_appGUID and mg_sAppName.
        /// </summary>
        static string mg_pageGUID = "79cc69e2-a75a-4bed-9d55-2961083afc6a";
        static AppLayout mg_applicationMainLayout = null;
        public static string mg_appGUID = "";
        static public string mg_sAppName = "";


        /// <summary>
        /// Formats each part with "D2", so 7, 3 and 7 become "Version 07.03.07". It is built once,
        /// when the class is first used.
        /// </summary>
        public static string APPLICATION_VERSION = "Version " + APPLICATION_VERSION_MAJOR.ToString("D2") + "." + APPLICATION_VERSION_MINOR.ToString("D2") + "." + APPLICATION_VERSION_REVISION.ToString("D2");
        /// <summary>
        /// Static, so the guarded block in InitializeMainLib runs once per process, not once per
        /// MainLib instance.
        /// </summary>
        public static bool mg_bInitOnlyOnce = false;
        /// <summary>
        /// Holds the result of checkLayoutDatabaseVersion. Despite its name, it is true when the
        /// stored layout version matched and nothing was copied.
        /// </summary>
        private bool m_bConstructorLayoutNotCreated;

        public static bool mg_bSignatureTypedInAlso = false;
        public static string mg_sLoggedInClientId = "";
        public static RouteModelMaster mg_rmMasterRoute = null;

        /// <summary>
        /// The shared route model is created only on the first construction and reused by later
        /// instances. The SetNames calls run on every construction, each giving a wrapper a new
        /// default item of its type. They cover the same sixteen wrappers that
        /// InitilizeMainLibDatabase later creates tables for.
        /// </summary>
        public MainLib()
            {

            if (mg_rmMasterRoute == null)
                mg_rmMasterRoute = new RouteModelMaster();

            SalesOrderLocalDB.SetNames(new SalesOrderLocal());
            SalesOrderItemLocalDB.SetNames(new SalesOrderItemLocal());
            SalesOrderItemLocalMergedDB.SetNames(new SalesOrderItemLocalMerged());
            UnsentSalesOrderLocalDB.SetNames(new UnsentSalesOrderLocal());
            UnsentSalesOrderItemLocalDB.SetNames(new UnsentSalesOrderItemLocal());
            OrderProcessingLogDB.SetNames(new OrderProcessingLog());
            OrderGuideItemsDB.SetNames(new OrderGuideItems());

            PriceOverrideDB.SetNames(new PriceOverride());
            RouteOrderAILogDB.SetNames(new RouteOrderAILog());

            Radius360SyncStatusDB.SetNames(new Radius360SyncStatus());
            Radius360SyncStatusLocalDB.SetNames(new Radius360SyncStatusLocal());
            StopDocumentDB.SetNames(new StopDocument());
            ApplicationFileDB.SetNames(new ApplicationFile());
            ApplicationFileLocalDB.SetNames(new ApplicationFileLocal());

            VersionLayoutDB.SetNames(new Version());
            AppLayoutDB.SetNames(new AppLayout());
            }
        /// <summary>
        /// Calls InitializeMainLibDatabases first, then makes sure a table exists for each wrapper
        /// named in the constructor. AppConfigDB is not in this list.
        /// </summary>
        static public void InitilizeMainLibDatabase()
            {
            InitializeMainLibDatabases();

            SalesOrderLocalDB.CreateIfNotExist();
            SalesOrderItemLocalDB.CreateIfNotExist();
            SalesOrderItemLocalMergedDB.CreateIfNotExist();
            UnsentSalesOrderLocalDB.CreateIfNotExist();
            UnsentSalesOrderItemLocalDB.CreateIfNotExist();
            OrderProcessingLogDB.CreateIfNotExist();
            OrderGuideItemsDB.CreateIfNotExist();
            PriceOverrideDB.CreateIfNotExist();
            RouteOrderAILogDB.CreateIfNotExist();

            Radius360SyncStatusDB.CreateIfNotExist();
            Radius360SyncStatusLocalDB.CreateIfNotExist();
            StopDocumentDB.CreateIfNotExist();
            ApplicationFileDB.CreateIfNotExist();
            ApplicationFileLocalDB.CreateIfNotExist();

            VersionLayoutDB.CreateIfNotExist();
            AppLayoutDB.CreateIfNotExist();
            }
        /// <summary>
        /// Only the SetNames block is guarded. InitializeMainLibDefinitions runs on every call.
        /// VersionDB and VersionProgramDB both get a Version item, because the same record type
        /// describes each store's version.
        /// </summary>
        public void InitializeMainLib()
            {
            Logger.LogInfo("MainLib", "InitializeMainLib Welcome!");
            if (mg_bInitOnlyOnce == false)
                {
                mg_bInitOnlyOnce = true;

                Logger.LogInfo("MainLib", "InitializeMainLib Setting Names");
                VersionDB.SetNames(new Version());
                VersionProgramDB.SetNames(new Version());
                VersionDB.SetNames(new Version());
                VersionProgramDB.SetNames(new Version());
                ProgramDB.SetNames(new Program());
                RMRenewStatsDB.SetNames(new RMRenewStats());
                }

            InitializeMainLibDefinitions();
            }
        /// <summary>
        /// Saves whether the layout store already matched. A mismatch or an empty store starts a
        /// copy from resources before this returns.
        /// </summary>
        public void CheckLayout(object AndroidContext = null)
            {
            m_bConstructorLayoutNotCreated = checkLayoutDatabaseVersion(AndroidContext);
            }
        public bool GetConstructorLayoutNotCreated()
            {
            return m_bConstructorLayoutNotCreated;
            }
        /// <summary>
        /// Must run before checkMasterDatabaseVersion or createNewMasterDatabaseVersion, because
        /// both read mg_appGUID. If no layout record matches mg_pageGUID, the GUID and app name
        /// keep their earlier values, which start as "".
        /// </summary>
        public void PreInitializeMainLib()
            {
            GetConfigForApp();

            if (mg_applicationMainLayout != null)
                {
                // PageToGUIDBtn1 goes into both app GUID fields, so this class and its base see
                // the same GUID.
                mg_appGUID = mg_applicationMainLayout.PageToGUIDBtn1;
                mg_appDefGUID = mg_applicationMainLayout.PageToGUIDBtn1;
                mg_sAppName = mg_applicationMainLayout.PageToGUIDBtn2;
                }

            // Sent after config loading, so code that handles the timer message can already read
            // mg_ConfigList.
            MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.NAV_InitializeUpdateTimer.ToString());
            }
        /// <summary>
        /// Does the same loading as PreInitializeMainLib without sending the timer message. The
        /// layout list is read twice, because GetLayoutForPage reloads it itself.
        /// </summary>
        static public void ReInitializeMainLib()
            {
            mg_LayoutList = AppLayoutDB.GetItems() as List<AppLayout>;
            mg_ConfigList = AppConfigDB.GetItems() as List<AppConfig>;
            mg_applicationMainLayout = GetLayoutForPage(mg_pageGUID);
            if (mg_applicationMainLayout != null)
                {
                mg_appGUID = mg_applicationMainLayout.PageToGUIDBtn1;
                mg_appDefGUID = mg_applicationMainLayout.PageToGUIDBtn1;
                mg_sAppName = mg_applicationMainLayout.PageToGUIDBtn2;
                }
            }

        public static bool mg_bLayoutLockedOut = false;
        public static GenericLayoutDB<AppLayout> applayoutDBR = null;
        /// <summary>
        /// Created on first access and reused afterwards. The other wrapper properties below follow
        /// the same lazy pattern.
        /// </summary>
        public static GenericLayoutDB<AppLayout> AppLayoutDB
            {
            get
                {
                if (applayoutDBR == null)
                    applayoutDBR = new GenericLayoutDB<AppLayout>();
                return applayoutDBR;
                }
            }
        public static GenericLayoutDB<AppConfig> appconfigDBR = null;
        public static GenericLayoutDB<AppConfig> AppConfigDB
            {
            get
                {
                if (appconfigDBR == null)
                    appconfigDBR = new GenericLayoutDB<AppConfig>();
                return appconfigDBR;
                }
            }
        public static GenericProgramDB<r360stats> r360statsdbr = null;
        public static GenericProgramDB<r360stats> r360statsDB
            {
            get
                {
                if (r360statsdbr == null)
                    r360statsdbr = new GenericProgramDB<r360stats>();
                return r360statsdbr;
                }
            }
        public static GenericProgramDB<RMRenewStats> rmrenewStatsDBR = null;
        public static GenericProgramDB<RMRenewStats> RMRenewStatsDB
            {
            get
                {
                if (rmrenewStatsDBR == null)
                    rmrenewStatsDBR = new GenericProgramDB<RMRenewStats>();
                return rmrenewStatsDBR;
                }
            }
        public static GenericDB<SalesOrderItemLocal> salesOrderItemsLocalDBR = null;
        public static GenericDB<SalesOrderItemLocalMerged> salesOrderItemLocalMergedDBR = null;
        public static GenericDB<SalesOrderItemLocalMerged> SalesOrderItemLocalMergedDB
            {
            get
                {
                if (salesOrderItemLocalMergedDBR == null)
                    salesOrderItemLocalMergedDBR = new GenericDB<SalesOrderItemLocalMerged>();
                return salesOrderItemLocalMergedDBR;
                }
            }
        public static GenericDB<UnsentSalesOrderLocal> unsentSalesOrderLocalDBR = null;
        public static GenericDB<UnsentSalesOrderLocal> UnsentSalesOrderLocalDB
            {
            get
                {
                if (unsentSalesOrderLocalDBR == null)
                    unsentSalesOrderLocalDBR = new GenericDB<UnsentSalesOrderLocal>();
                return unsentSalesOrderLocalDBR;
                }
            }
        public static GenericDB<UnsentSalesOrderItemLocal> unsentSalesOrderItemsLocalDBR = null;
        public static GenericDB<UnsentSalesOrderItemLocal> UnsentSalesOrderItemLocalDB
            {
            get
                {
                if (unsentSalesOrderItemsLocalDBR == null)
                    unsentSalesOrderItemsLocalDBR = new GenericDB<UnsentSalesOrderItemLocal>();
                return unsentSalesOrderItemsLocalDBR;
                }
            }
        public static GenericDB<OrderGuideItems> orderGuideItemsDBR = null;
        public static GenericDB<OrderGuideItems> OrderGuideItemsDB
            {
            get
                {
                if (orderGuideItemsDBR == null)
                    orderGuideItemsDBR = new GenericDB<OrderGuideItems>();
                return orderGuideItemsDBR;
                }
            }
        public static GenericDB<OrderProcessingLog> orderProcessingLogDBR = null;
        public static GenericDB<OrderProcessingLog> OrderProcessingLogDB
            {
            get
                {
                if (orderProcessingLogDBR == null)
                    orderProcessingLogDBR = new GenericDB<OrderProcessingLog>();
                return orderProcessingLogDBR;
                }
            }

        public static GenericDB<PriceOverride> priceOverrideDBR = null;
        public static GenericDB<PriceOverride> PriceOverrideDB
            {
            get
                {
                if (priceOverrideDBR == null)
                    priceOverrideDBR = new GenericDB<PriceOverride>();
                return priceOverrideDBR;
                }
            }

        public static GenericDB<RouteOrderAILog> routeOrderAILogDBR = null;
        public static GenericDB<RouteOrderAILog> RouteOrderAILogDB
            {
            get
                {
                if (routeOrderAILogDBR == null)
                    routeOrderAILogDBR = new GenericDB<RouteOrderAILog>();
                return routeOrderAILogDBR;
                }
            }

        public static GenericDB<Radius360SyncStatus> radius360SyncStatusDBR = null;
        public static GenericDB<Radius360SyncStatus> Radius360SyncStatusDB
            {
            get
                {
                if (radius360SyncStatusDBR == null)
                    radius360SyncStatusDBR = new GenericDB<Radius360SyncStatus>();
                return radius360SyncStatusDBR;
                }
            }

        public static GenericDB<Radius360SyncStatusLocal> radius360SyncStatusLocalDBR = null;
        public static GenericDB<Radius360SyncStatusLocal> Radius360SyncStatusLocalDB
            {
            get
                {
                if (radius360SyncStatusLocalDBR == null)
                    radius360SyncStatusLocalDBR = new GenericDB<Radius360SyncStatusLocal>();
                return radius360SyncStatusLocalDBR;
                }
            }
        public static GenericProgramDB<Program> programDBR = null;
        public static GenericProgramDB<Program> ProgramDB
            {
            get
                {
                if (programDBR == null)
                    programDBR = new GenericProgramDB<Program>();
                return programDBR;
                }
            }
        public static GenericDB<StopDocument> stopDocumentDBR = null;
        public static GenericDB<StopDocument> StopDocumentDB
            {
            get
                {
                if (stopDocumentDBR == null)
                    stopDocumentDBR = new GenericDB<StopDocument>();
                return stopDocumentDBR;
                }
            }

        public static GenericDB<ApplicationFile> applicationFilesDBR = null;
        public static GenericDB<ApplicationFile> ApplicationFileDB
            {
            get
                {
                if (applicationFilesDBR == null)
                    applicationFilesDBR = new GenericDB<ApplicationFile>();
                return applicationFilesDBR;
                }
            }

        public static GenericDB<ApplicationFileLocal> applicationFilesLocalDBR = null;
        public static GenericDB<ApplicationFileLocal> ApplicationFileLocalDB
            {
            get
                {
                if (applicationFilesLocalDBR == null)
                    applicationFilesLocalDBR = new GenericDB<ApplicationFileLocal>();
                return applicationFilesLocalDBR;
                }
            }
        public static GenericProgramDB<Version> versionProgramDBR = null;
        public static GenericProgramDB<Version> VersionProgramDB
            {
            get
                {
                if (versionProgramDBR == null)
                    versionProgramDBR = new GenericProgramDB<Version>();
                return versionProgramDBR;
                }
            }
        public static GenericLayoutDB<Version> versionLayoutDBR = null;
        public static GenericLayoutDB<Version> VersionLayoutDB
            {
            get
                {
                if (versionLayoutDBR == null)
                    versionLayoutDBR = new GenericLayoutDB<Version>();
                return versionLayoutDBR;
                }
            }
        /// <summary>
        /// Tests each backing field instead of the property, because reading the property would
        /// build a new wrapper just to close it. It finishes with CloseMasterDatatablesMain for the
        /// tables handled there.
        /// </summary>
        static public void CloseMasterDatatables()
            {
            if (salesOrderLocalDBR != null)
                SalesOrderLocalDB.Close();
            if (salesOrderItemsLocalDBR != null)
                SalesOrderItemLocalDB.Close();
            if (salesOrderItemLocalMergedDBR != null)
                SalesOrderItemLocalMergedDB.Close();
            if (unsentSalesOrderLocalDBR != null)
                UnsentSalesOrderLocalDB.Close();
            if (unsentSalesOrderItemsLocalDBR != null)
                UnsentSalesOrderItemLocalDB.Close();
            if (orderProcessingLogDBR != null)
                OrderProcessingLogDB.Close();
            if (orderGuideItemsDBR != null)
                OrderGuideItemsDB.Close();
            if (priceOverrideDBR != null)
                PriceOverrideDB.Close();
            if (routeOrderAILogDBR != null)
                RouteOrderAILogDB.Close();
            if (radius360SyncStatusDBR != null)
                Radius360SyncStatusDB.Close();
            if (radius360SyncStatusLocalDBR != null)
                Radius360SyncStatusLocalDB.Close();
            if (stopDocumentDBR != null)
                StopDocumentDB.Close();
            if (applicationFilesDBR != null)
                ApplicationFileDB.Close();
            if (applicationFilesLocalDBR != null)
                ApplicationFileLocalDB.Close();

            CloseMasterDatatablesMain();
            }
        /// <summary>
        /// Closes only the program-side wrappers that were ever created. VersionDB is not closed
        /// here.
        /// </summary>
        static public void CloseProgramDatatables()
            {
            if (rmrenewStatsDBR != null)
                RMRenewStatsDB.Close();

            if (versionProgramDBR != null)
                VersionProgramDB.Close();

            if (programDBR != null)
                ProgramDB.Close();
            }
        /// <summary>
        /// Closes the layout-side wrappers, AppConfigDB included, under the same created-only rule.
        /// </summary>
        static public void CloseLayoutDatatables()
            {
            if (applayoutDBR != null)
                AppLayoutDB.Close();

            if (appconfigDBR != null)
                AppConfigDB.Close();

            if (versionLayoutDBR != null)
                VersionLayoutDB.Close();
            }

        public static List<AppLayout> mg_LayoutList = null;
        public static List<AppConfig> mg_ConfigList = null;
        /// <summary>
        /// Reloads mg_LayoutList from the store on every call, so the shared list is replaced as a
        /// side effect. It does a linear scan and returns the first layout whose Id equals
        /// sPageGUID, or null when there is no match or no list.
        /// </summary>
        static public AppLayout GetLayoutForPage(string sPageGUID)
            {
            int nCtr = 0;
            int nCount = 0;

            mg_LayoutList = AppLayoutDB.GetItems() as List<AppLayout>;
            if (mg_LayoutList != null)
                {
                nCount = mg_LayoutList.Count;
                for (nCtr = 0; nCtr < nCount; nCtr++)
                    {
                    if (mg_LayoutList[nCtr].Id.CompareTo(sPageGUID) == 0)
                        return mg_LayoutList[nCtr];
                    }
                }
            return null;
            }
        /// <summary>
        /// Must run, directly or through ReInitializeMainLib, before GetAppConfigValue can find
        /// anything, because it fills mg_ConfigList.
        /// </summary>
        static public void GetConfigForApp()
            {
            mg_applicationMainLayout = GetLayoutForPage(mg_pageGUID);
            mg_ConfigList = AppConfigDB.GetItems() as List<AppConfig>;
            }
        /// <summary>
        /// Returns "" when config is not loaded, when no client is logged in, or when nothing
        /// matches. Only entries whose ClientId equals the logged-in client count. For example,
        /// with client "A", an entry ("B", sName) is skipped, and the first ("A", sName) entry's
        /// Value is returned.
        /// </summary>
        static public string GetAppConfigValue(string sName)
            {
            string sConfigReturnValue = "";
            if (mg_ConfigList != null)
                {
                if (mg_sLoggedInClientId.Length > 0)
                    {
                    int nCtr = 0;
                    int nCount = 0;
                    nCount = mg_ConfigList.Count;
                    for (nCtr = 0; nCtr < nCount; nCtr++)
                        {
                        if (mg_sLoggedInClientId.Equals(mg_ConfigList[nCtr].ClientId))
                            {
                            if (mg_ConfigList[nCtr].Name.Equals(sName))
                                return mg_ConfigList[nCtr].Value;
                            }
                        }
                    }
                }
            return sConfigReturnValue;
            }
        /// <summary>
        /// Config lookups depend on this value, so set it before calling GetAppConfigValue. While
        /// it is "", every lookup returns "".
        /// </summary>
        static public void SetLoggedInClientId(string sClientId)
            {
            mg_sLoggedInClientId = sClientId;
            }
        static public string GetLoggedInClientId()
            {
            return mg_sLoggedInClientId;
            }
        /// <summary>
        /// Rebuilds the master store when the program data for the current login cannot be filled
        /// or shows no valid program. Otherwise it only reports completion. Both paths end in
        /// AppCopyAAssetsComplete, because createNewMasterDatabaseVersion also sends it.
        /// </summary>
        public void PerformDatabaseInitACopyIfNeeded(object AndroidContext)
            {
            DBProgramUse lc = new DBProgramUse();
            bool bValue = lc.FillInProgramData(Radius360XGlobal.GetLoginUserName());
            if (bValue == true)
                {
                if (lc.GetProgramValidCount() == 0)
                    {
                    initACopyDatabasesFromResources(AndroidContext);
                    }
                else
                    {   // we are done copying 
                    MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
                    }
                }
            else
                {
                initACopyDatabasesFromResources(AndroidContext);
                }
            }
        /// <summary>
        /// Works the same way for the program store. Both paths end in HomeViewCopyAssetsComplete,
        /// which createNewProgramDatabaseVersion sends on the rebuild path.
        /// </summary>
        public void PerformDatabaseInitBCopyIfNeeded(object AndroidContext)
            {
            DBProgramUse lc = new DBProgramUse();
            bool bValue = lc.FillInProgramData(Radius360XGlobal.GetLoginUserName());
            if (bValue == true)
                {
                if (lc.GetProgramValidCount() == 0)
                    {
                    initBCopyDatabasesFromResources(AndroidContext);
                    }
                else
                    {   // we are done copying 
                    MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.HomeViewCopyAssetsComplete.ToString());
                    }
                }
            else
                {
                initBCopyDatabasesFromResources(AndroidContext);
                }
            }
        /// <summary>
        /// Passes straight through to checkMasterDatabaseVersion, which sends
        /// AppCopyMasterCompleted on every path.
        /// </summary>
        public void PerformDatabaseACheckAndCopyIfNeeded(object AndroidContext)
            {
            checkMasterDatabaseVersion(AndroidContext);
            }
        public void PerformDatabaseBCheckAndCopyIfNeeded(object AndroidContext)
            {
            checkProgramDatabaseVersion(AndroidContext);
            }
        /// <summary>
        /// Throws away the boolean result and passes no context, so callers cannot tell whether a
        /// layout copy took place.
        /// </summary>
        public void PerformDatabaseCCheckAndCopyIfNeeded()
            {
            checkLayoutDatabaseVersion(null);
            }
        #region aaa
        /// <summary>
        /// Closes the master, layout and program wrappers before deleting the master version store,
        /// then writes a fresh version record.
        /// </summary>
        public void initACopyDatabasesFromResources(object AndroidContext)
            {
            CloseMasterDatatables();
            CloseLayoutDatatables();
            CloseProgramDatatables();

            VersionDB.DeleteDatabase();
            createNewMasterDatabaseVersion(AndroidContext);
            }
        /// <summary>
        /// Does the same as initACopyDatabasesFromResources for the program version store.
        /// </summary>
        public void initBCopyDatabasesFromResources(object AndroidContext)
            {
            CloseMasterDatatables();
            CloseLayoutDatatables();
            CloseProgramDatatables();

            VersionProgramDB.DeleteDatabase();
            createNewProgramDatabaseVersion(AndroidContext);
            }

        /// <summary>
        /// Reads only the first Version row. It is accepted only when app_guid equals mg_appGUID
        /// and the version is exactly 1, 0, 78. For example, a stored 1.0.77 fails on revision and
        /// triggers the rebuild. These numbers must stay equal to the ones
        /// createNewMasterDatabaseVersion writes, or every start will rebuild.
        /// </summary>
        public void checkMasterDatabaseVersion(object AndroidContext)
            {
            if (MainDefinitions.VersionDB.GetCount() > 0)
                {
                List<Version> versionList = MainDefinitions.VersionDB.GetItems() as List<Version>;
                if (versionList != null)
                    {
                    Version version1 = versionList[0];
                    if (version1 != null)
                        {
                        int nMajor;
                        int nMinor;
                        int nRevision;
                        string sGUID;
                        bool bOpenStatus = false;

                        sGUID = version1.app_guid;
                        nMajor = version1.major;
                        nMinor = version1.minor;
                        nRevision = version1.revision;
                        bOpenStatus = true;

                        // A null GUID fails the check directly, which also keeps CompareTo from
                        // being called on null.
                        if (sGUID == null)
                            bOpenStatus = false;
                        else
                            {
                            if (sGUID.CompareTo(MainLib.mg_appGUID) != 0)
                                bOpenStatus = false;
                            }
                        if (1 != nMajor)
                            bOpenStatus = false;
                        if (0 != nMinor)
                            bOpenStatus = false;
                        if (78 != nRevision)
                            bOpenStatus = false;

                        if (bOpenStatus == false)
                            {
                            CloseMasterDatatables();
                            CloseLayoutDatatables();
                            CloseProgramDatatables();


                            MainDefinitions.VersionDB.DeleteDatabase();
                            createNewMasterDatabaseVersion(AndroidContext);
                            }
                        }
                    }
                // Sent even when the count was positive but no first row could be read, in which
                // case no rebuild was done.
                MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString());
                }
            else
                {   // need a new version
                CloseMasterDatatables();
                CloseLayoutDatatables();
                CloseProgramDatatables();

                MainDefinitions.VersionDB.DeleteDatabase();
                createNewMasterDatabaseVersion(AndroidContext);
                MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString());
                }
            }
        /// <summary>
        /// Mirrors checkMasterDatabaseVersion, but checks against RADIUS360_SFA_RM_DSD_GUID instead
        /// of mg_appGUID, so its result does not depend on layout loading. It reports
        /// AppCopyProgramCompleted on every path.
        /// </summary>
        public void checkProgramDatabaseVersion(object AndroidContext)
            {
            if (VersionProgramDB.GetCount() > 0)
                {
                List<Version> versionList = VersionProgramDB.GetItems() as List<Version>;
                if (versionList != null)
                    {
                    Version version1 = versionList[0];
                    if (version1 != null)
                        {
                        int nMajor;
                        int nMinor;
                        int nRevision;
                        string sGUID;
                        bool bOpenStatus = false;

                        sGUID = version1.app_guid;
                        nMajor = version1.major;
                        nMinor = version1.minor;
                        nRevision = version1.revision;
                        bOpenStatus = true;

                        if (sGUID == null)
                            bOpenStatus = false;
                        else
                            {
                            if (sGUID.CompareTo(RADIUS360_SFA_RM_DSD_GUID) != 0)
                                bOpenStatus = false;
                            }
                        if (1 != nMajor)
                            bOpenStatus = false;
                        if (0 != nMinor)
                            bOpenStatus = false;
                        if (78 != nRevision)
                            bOpenStatus = false;

                        if (bOpenStatus == false)
                            {
                            CloseMasterDatatables();
                            CloseLayoutDatatables();
                            CloseProgramDatatables();

                            VersionProgramDB.DeleteDatabase();
                            createNewProgramDatabaseVersion(AndroidContext);
                            }
                        }
                    }
                MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString());
                }
            else
                {   // need a new version
                CloseMasterDatatables();
                CloseLayoutDatatables();
                CloseProgramDatatables();

                VersionProgramDB.DeleteDatabase();
                createNewProgramDatabaseVersion(AndroidContext);
                MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString());
                }
            }
        /// <summary>
        /// Checks only the version numbers, with no GUID, and expects 1, 1, 50. It returns false
        /// only when it closed everything, deleted the layout store and started a copy from
        /// resources. It returns true when the version matched or when no first row could be read.
        /// </summary>
        public bool checkLayoutDatabaseVersion(object AndroidContext = null)
            {
            if (VersionLayoutDB.GetCount() > 0)
                {
                List<Version> versionList = VersionLayoutDB.GetItems() as List<Version>;
                if (versionList != null)
                    {
                    Version version1 = versionList[0];
                    if (version1 != null)
                        {
                        int nMajor;
                        int nMinor;
                        int nRevision;
                        bool bOpenStatus = false;

                        nMajor = version1.major;
                        nMinor = version1.minor;
                        nRevision = version1.revision;
                        bOpenStatus = true;

                        if (1 != nMajor)
                            bOpenStatus = false;
                        if (1 != nMinor)
                            bOpenStatus = false;
                        if (50 != nRevision)
                            bOpenStatus = false;

                        if (bOpenStatus == false)
                            {
                            CloseMasterDatatables();
                            CloseLayoutDatatables();
                            CloseProgramDatatables();

                            VersionLayoutDB.DeleteDatabase();
                            CopyLayoutDatabaseFromResources(AndroidContext);
                            return false;
                            }
                        }
                    }
                }
            else
                {   // need a new version
                CloseMasterDatatables();
                CloseLayoutDatatables();
                CloseProgramDatatables();

                VersionLayoutDB.DeleteDatabase();
                CopyLayoutDatabaseFromResources(AndroidContext);
                return false;
                }
            return true;
            }
        /// <summary>
        /// Writes the version that checkMasterDatabaseVersion accepts: mg_appGUID with 1, 0, 78.
        /// The message is sent before the save.
        /// </summary>
        public void createNewMasterDatabaseVersion(object AndroidContext)
            {
            Version sVersion = new Version();
            sVersion.app_guid = MainLib.mg_appGUID;
            sVersion.major = 1;
            sVersion.minor = 0;
            sVersion.revision = 78;

            // An empty Id is passed to SaveItem for the new record.
            sVersion.Id = "";
            MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
            MainDefinitions.VersionDB.SaveItem(sVersion);
            }
        /// <summary>
        /// Records RADIUS360_SFA_RM_DSD_GUID with 1, 0, 78, the values checkProgramDatabaseVersion
        /// expects, and sends HomeViewCopyAssetsComplete before saving.
        /// </summary>
        public void createNewProgramDatabaseVersion(object AndroidContext)
            {
            Version sVersion = new Version();
            sVersion.app_guid = RADIUS360_SFA_RM_DSD_GUID;
            sVersion.major = 1;
            sVersion.minor = 0;
            sVersion.revision = 78;

            sVersion.Id = "";
            MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.HomeViewCopyAssetsComplete.ToString());
            VersionProgramDB.SaveItem(sVersion);
            }
        /// <summary>
        /// Resolves the platform ISQLite service through DependencyService and passes the current
        /// login user name and the optional context. This is the only copy call used by the layout
        /// check.
        /// </summary>
        public static void CopyLayoutDatabaseFromResources(object AndroidContext = null)
            {
            DependencyService.Get<ISQLite>().copyLayoutDatabaseFromResources(1, Radius360XGlobal.GetLoginUserName(), AndroidContext);
            }
        /// <summary>
        /// Uses the same platform-service path to copy the master store for the current login user.
        /// </summary>
        public static void CopyMasterDatabaseFromResources(object AndroidContext = null)
            {
            DependencyService.Get<ISQLite>().copyMasterDSDDatabaseFromResources(Radius360XGlobal.GetLoginUserName(), AndroidContext);
            }
        /// <summary>
        /// Uses the same platform-service path to copy the program store for the current login
        /// user.
        /// </summary>
        public static void CopyProgramDatabaseFromResources(object AndroidContext = null)
            {
            DependencyService.Get<ISQLite>().copyProgramDSDDatabaseFromResources(Radius360XGlobal.GetLoginUserName(), AndroidContext);
            }
        #endregion
        }
    }
