/*
 * Runs the Android launcher activity that starts the shared Xamarin.Forms app and does the timer,
 * polling, server update and SMS work that shared pages ask for through MessagingCenter. OnCreate
 * registers the platform services and rebuilds any polling timers left by an earlier instance. It
 * then records bonded Bluetooth devices, subscribes the message handlers, reads the current user
 * from the program database and loads the app. The three timers are static, so they outlive one
 * activity: the polling pair call PollUpdateServer and PollInternet, which hand one cycle at a
 * time to the network thread object, and the update timer calls UpdateData at the user's stored
 * frequency. A per-instance flag keeps the server progress dialog from opening twice until
 * StopServerProgress clears it, and UpdateData zeroes the tick counter that PollInternet shows.
 */
using System;
using Android.App;
using Android.Bluetooth;
using Android.Content;
using Android.OS;
using Android.Views;
using GalreNix;
using SQLite;
using Xamarin.Forms;
using static GalreNix.NavigationMessage;
using DependencyService = Xamarin.Forms.DependencyService;

using System.Collections.Generic;
using System.IO;
using System.Linq;
using Plugin.Media;
using System.Threading.Tasks;
using Android.Provider;
using Android.Telephony;
using Android.Runtime;
using Android.Net;
using Android.Content.PM;
using AndroidX.Print;
using AndroidX.Core.Content;

using AndroidX.AppCompat.App;

namespace EltaRia.Droid
{
    /// <summary>
    /// Derives from FormsAppCompatActivity so the shared Xamarin.Forms pages run inside it, and the
    /// MainLauncher setting makes this the activity started from the launcher icon.
    /// </summary>
    [Activity(Label = "GalreNix", MainLauncher = true)]
    public class MainFunctions : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Interval in milliseconds of the repeating update timer, where 600000 ms is 10 minutes.
        /// It is static and not constant because SetupPollingServerTimer rewrites it from the
        /// stored frequency and compares against it to decide whether to rebuild the timer.
        /// </summary>
        static long       STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY           = 600000L;

        /// <summary>
        /// Milliseconds OneTimeUpdateData waits before opening the progress dialog; the server
        /// update itself starts without this wait.
        /// </summary>
        private const int UPDATE_DIALOG_DELAY                                     = 500;

        /// <summary>
        /// Does the single poll cycles that PollInternet and PollUpdateServer request from their
        /// timer ticks; each OnCreate creates a new one.
        /// </summary>
        private GalreNix.NetworkThreads_Android networkThreads;
        /// <summary>
        /// Whether the stored frequency calls for the repeating update timer. OnCreate sets it
        /// false, and SetupPollingServerTimer leaves it unchanged when the frequency string matches
        /// none of its cases.
        /// </summary>
        private bool   m_bUseUpdateTimer;
        /// <summary>
        /// Folder that holds the program database; SetFileLocation sets it and OnCreate passes it
        /// to SetGlobalUserName.
        /// </summary>
        private string m_sFileLocation;
        /// <summary>
        /// Static flag read through IsNetworkDelayEntered and cleared through
        /// ClearNetworkDelayEntered; SetGlobalUserName sets it to whether a current-user row was
        /// found.
        /// </summary>
        static bool    mg_bHaveNetworkDelay;
        /// <summary>
        /// Per-instance guard so SetupPollingServerTimer sends the one-time update message only on
        /// its first call after OnCreate.
        /// </summary>
        private bool   m_bOneTimeUpdateSent;

        /// <summary>
        /// True while the server progress dialog counts as open. OneTimeUpdateData and UpdateData
        /// open the dialog only while this is false, and StopServerProgress clears it.
        /// </summary>
        private bool   m_bUpdateSignalOperated;
        /// <summary>
        /// Ticks counted by PollInternet and shown as mm:ss; UpdateData sets it back to zero.
        /// </summary>
        private int    timerCount;

        /// <summary>
        /// These timers are static so they outlive one activity instance, but their handlers are
        /// bound to the instance that created them. That is why OnCreate rebuilds the polling pair
        /// and OnDestroy releases the update timer.
        /// </summary>
        static System.Timers.Timer     mg_tmUpdateDataTimer                       = null;
        static System.Timers.Timer     mg_tmUpdatePollingTimer                    = null;
        static System.Timers.Timer     mg_tmInternetPollingTimer                  = null;

        protected override void OnCreate(Bundle bundle)
        {
            // Forces the light theme for the whole app before base.OnCreate builds the activity,
            // whatever the system dark mode setting is.
            AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
            base.OnCreate(bundle);

            // The bonded Bluetooth names and addresses collected below are handed to
            // Radius360XGlobal, where the printer setup lists them.
            List<string>        sDeviceNames        = null;
            List<string>        sDeviceAddresses    = null;
            bool                bDoBpressHere       = false;
            // Cleared on each create so that this instance's first update can open the progress
            // dialog.
            m_bUpdateSignalOperated                 = false;

            m_bOneTimeUpdateSent                    = false;

            // Initialises Xamarin.Forms for this activity; LoadApplication at the end of this
            // method depends on it.
            Xamarin.Forms.Forms.Init(this, bundle);

            // Binds each shared interface to its Android class so shared code can get it with
            // DependencyService.Get; this activity also gets IRadius360XDialogs that way.
            DependencyService.Register<IPrint,      EltaRia.Droid.Services.PrintService>(); 
            DependencyService.Register<ISQLite,     SQLite_Android>();
            DependencyService.Register<ISQLiteFiles, SQLiteFiles_Droid>();
            DependencyService.Register<ISQLite3Importer, GalreNix.Droid.SQLite3Importer_Android>();
            DependencyService.Register<IRadius360XDialogs, GalreNix.Droid.Radius360XDialogs_Android>();
            DependencyService.Register<ICloseApplication, CloseApplication_Android>();
            DependencyService.Register<IImageFiles, Droid_ImageFiles>();
            DependencyService.Register<IDeviceOrientation, GalreNix.Droid.DeviceOrientation_Android>();
            DependencyService.Register<ITextToSpeech, GalreNix.Droid.TextToSpeech_Android>();
            DependencyService.Register<ICameraListings, GalreNix.Droid.Droid_CameraListings>();
            DependencyService.Register<IONeilPrinter, GalreNix.Droid.ONeilPrinter_Android>();
            DependencyService.Register<GalreNix.Interfaces.IFirebaseAnalytics, EltaRia.Droid.Services.FirebaseAnalyticsService>();
            
            m_bUseUpdateTimer                       = false;

            // Created before SetInternetTimer may run just below, because the timer handlers call
            // into this object.
            networkThreads                          = new GalreNix.NetworkThreads_Android();
            // A recreated activity takes over the polling timers that the last one started.
            if (mg_tmUpdatePollingTimer != null)
            {
                // The old interval in milliseconds goes back in as a string so it takes the same
                // parsing path as a message parameter. A 600 ms timer, for example, is rebuilt
                // from "600", and the new handlers point at this instance.
                SetInternetTimer(((int)mg_tmUpdatePollingTimer.Interval).ToString());
            }
            mg_bHaveNetworkDelay                    = true;

            // DefaultAdapter is null on a device without Bluetooth. The checks also skip the work
            // when the app disallows Bluetooth or no device is paired.
            BluetoothAdapter mBluetoothAdapter = BluetoothAdapter.DefaultAdapter;
            if(mBluetoothAdapter != null
            &&                        Radius360XGlobal.IsBluetoothAllowed
            &&              mBluetoothAdapter.BondedDevices != null
            &&              mBluetoothAdapter.BondedDevices.Count > 0)
            {
                bDoBpressHere                       = true;
                sDeviceNames                        = new List<string>();
                sDeviceAddresses                    = new List<string>();

                // Both lists are filled in the same order, so index i of the names matches index i
                // of the addresses. Each name entry is the device name, a space, then its address.
                foreach (var device in mBluetoothAdapter.BondedDevices)
                {
                    sDeviceNames.Add(device.Name + " " + device.Address);
                    sDeviceAddresses.Add(device.Address);
                }
                // The globals are updated only when at least one bonded device was found;
                // otherwise they are left as they were.
                Radius360XGlobal.SetBlueToothAdapters(sDeviceNames, sDeviceAddresses);
            }

            // Handlers are subscribed before LoadApplication starts the shared app, so any message
            // the app sends while starting up reaches them.
            SubscribeToMessages();

            // The user who signed in last is looked up in the program database of the app's
            // files folder.
            SetFileLocation(new SQLiteFiles_Droid().GetFileLocation());
            // Must follow SetFileLocation because m_sFileLocation is its argument; it also sets
            // the network-delay flag.
            SetGlobalUserName(m_sFileLocation);
            // LoadApplication receives this activity so the shared app can call back into it.
            LoadApplication(new GalreNix.App(4, this));
        }

        /// <summary>
        /// Sets the folder SetGlobalUserName searches for the database.
        /// </summary>
        public void SetFileLocation(string sFileLocation)
        {
            m_sFileLocation                          = sFileLocation;
        }

        /// <summary>
        /// Registers one MessagingCenter handler for each navigation message this activity serves,
        /// keyed by the enum name as a string, with this activity as the subscriber. Each handler
        /// wraps its call in try/catch and logs failures, so an exception in timer, update or SMS
        /// work does not travel back into the sender's Send call.
        /// </summary>
        void SubscribeToMessages()
        {
            // 5 Message to start the one-time update of the data in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_InitializeUpdateOneTimeData.ToString(), (navigationMessage) =>
            {
                try
                {
                    RunOneTimeUpdateData();
                }
                catch (Exception ex)
                {
                    Logger.LogError("MainActivity", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_InitializeUpdateOneTimeData.ToString());
                }
            });

            // 6 Message to show the initialize the polling update from the main page.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_InitializeModelData.ToString(), (navigationMessage) =>
            {
                try
                {
                    // This is how the shared app starts the update timer, and on first use also
                    // the one-time start-up update.
                    SetupPollingServerTimer();
                }
                catch (Exception ex)
                {
                    Logger.LogError("MainActivity", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_InitializeModelData.ToString());
                }
            });

            // 4 Send a message to show the polling is being reset in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_ResetClock.ToString(), (navigationMessage) =>
            {
                try
                {
                    ResetUpdateDataTimer();
                }
                catch (Exception ex)
                {
                    Logger.LogError("MainActivity", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_ResetClock.ToString());
                }
            });

            // 162 Send a message to show the Initialize timer for update in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_InitializeUpdateTimer.ToString(), (navigationMessage) =>
            {
                try
                {
                    InitializeUpdateDataTimer();
                }
                catch (Exception ex)
                {
                    Logger.LogErrorOnly("MainActivity", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_InitializeUpdateTimer.ToString());
                }
            });

            // 165 Send a message to show the update has occured in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_UpdateData.ToString(), (navigationMessage) =>
            {
                try
                {
                    // A message sent without a parameter is ignored.
                    if (navigationMessage.Parameter != null)
                    {
                        UpdateData(navigationMessage.Parameter);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("MainActivity", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_UpdateData.ToString());
                }
            });

            // 181 Send a message to show the set internet timer status in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_SetInternetTimer.ToString(), (navigationMessage) =>
            {
                try
                {
                    // Expects the delay as a string of milliseconds. A parameter of another type
                    // makes SetInternetTimer's cast throw, and the exception is logged here.
                    if (navigationMessage.Parameter != null)
                    {
                        SetInternetTimer(navigationMessage.Parameter);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogErrorOnly("MainActivity", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_SetInternetTimer.ToString());
                }
            });
                    
            // 187 Send a message to show the go button pressed by the user on the sms page in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_SmsGoPressed.ToString(), (navigationMessage) =>
            {
                try
                {
                    // Answers the Go press by broadcasting the smsSendCheck state on
                    // NAV_SmsSendState; this handler sends no SMS.
                    MessagingCenter.Send(new NavigationMessage { Parameter = (object)Radius360XGlobal.SMSState.SmsStates.smsSendCheck }, eNavigationMessage.NAV_SmsSendState.ToString());
                }
                catch (Exception ex)
                {
                    Logger.LogErrorOnly("MainPage", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_SmsGoPressed.ToString());
                }
            });
            
            // 189 Send a message to show the done with retry sms pressed by the user on the sms retry page in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_SmsRetryDone.ToString(), (navigationMessage) =>
            {
                try
                {
                    // Clears the dialog guard and closes the server progress dialog.
                    StopServerProgress();
                }
                catch (Exception ex)
                {
                    Logger.LogErrorOnly("MainPage", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_SmsRetryDone.ToString());
                }

            });

            // 184 Send a message to send the sms message in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_SmsSendMessage.ToString(), (navigationMessage) =>
            {
                try
                {
                    // SmsSendMessage also ignores a parameter that is not SmsSendParameters.
                    if (navigationMessage.Parameter != null)
                    {
                        SmsSendMessage(navigationMessage.Parameter);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("MainPage", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_SmsSendMessage.ToString());
                }
            });

            // 183 Send a message to check the permission for the sms in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_SmsCheckPermission.ToString(), (navigationMessage) =>
            {
                try
                {
                    SmsCheckPermission();
                }
                catch (Exception ex)
                {
                    Logger.LogError("MainPage", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_SmsCheckPermission.ToString());
                }
            });


            // 185 Send a message to check the permission for the sms retry in main entry.
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.NAV_SmsRetryCheckPermission.ToString(), (navigationMessage) =>
            {
                try
                {
                    SmsRetryCheckPermission();
                }
                catch (Exception ex)
                {
                    Logger.LogError("MainPage", "SourceView.NavMessage {0} from {1}", ex.Message, eNavigationMessage.NAV_SmsRetryCheckPermission.ToString());
                }
            });
        }


        /// <summary>
        /// Returns the static flag that SetGlobalUserName sets; being static, it needs no activity
        /// instance.
        /// </summary>
        public static bool IsNetworkDelayEntered()
        {
            return (mg_bHaveNetworkDelay);
        }
        /// <summary>
        /// Clears the flag until the next SetGlobalUserName call writes it again.
        /// </summary>
        public static void ClearNetworkDelayEntered()
        {
            mg_bHaveNetworkDelay                    = false;
        }

        /// <summary>
        /// Opens the program database in sDirPath, named after DatabaseFileNames.program with a
        /// .sqlite extension, and stores the login name of the row marked as current user. The static
        /// network-delay flag always ends up recording whether such a row was found, including when
        /// the folder is missing or the query fails.
        /// </summary>
        public void SetGlobalUserName(string sDirPath)
        {
            string sDefaultUserName                 = "";
            string sFileExt                         = ".sqlite";
            bool bFound                             = false;

            // A missing folder skips the lookup and leaves bFound false, so the flag ends false.
            if (Directory.Exists(sDirPath))
            {                
                Logger.LogInfo("MainPage", "MainPage: Directory {0} exists.", sDirPath);
                Radius360XGlobal                            globals     = new Radius360XGlobal();
                string                                      sDB         = "";

                // The file name comes from the shared globals with .sqlite appended, so a program
                // name X becomes X.sqlite inside sDirPath.
                sDB                                     = globals.DatabaseFileNames.program;
                sDB                                     = sDB + sFileExt;

                string strDBName                        = System.IO.Path.Combine(sDirPath, sDB);
                try
                {
                    if(strDBName != null)
                    {
                        // The second argument makes sqlite-net store DateTime values as ticks. The
                        // using block disposes the connection even when a query throws.
                        using (var connection           = new SQLiteConnection(strDBName, true))
                        {
                            if (connection != null)
                            {
                                Program prgTable          = new Program();

                                // Checking sqlite_master first avoids querying a table that is
                                // absent. If more than one table matches, TableExists throws, and
                                // the general catch below logs it.
                                if (TableExists(prgTable.m_sTableName, connection))
                                {
                                    // All rows are read into memory and the connection is closed
                                    // before the scan, so the loop runs without it.
                                    List<Program> table         = connection.Table<Program>().Select(basef => basef).ToList();
                                connection.Close();

                                    if (table != null && table.Count > 0)
                                    {
                                        foreach (Program item in table)
                                        {
                                            // Every row marked as current is applied in turn, so
                                            // when several rows are marked, the last one read
                                            // wins; the loop does not stop at the first match.
                                            if (item.iscurrentuser == 1)
                                            {
                                    sDefaultUserName                        = item.loginusername;
                                    Radius360XGlobal.SetLoginUserNameOnly(sDefaultUserName);
                                    bFound = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Logger.LogInfo("MainPage", "Program table does not exist.");
                                }
                            }
                        }
                    }
                }
                catch (SQLiteException ex)
                {
                    // Failures are only logged; bFound stays false, so the flag ends false.
                    Logger.LogErrorOnly("MainPage", "Error: {0}", ex.Message);
                }
                catch (Exception ex)
                {
                    Logger.LogErrorOnly("MainPage", "Error: {0}", ex.Message);
                }
            }

            // The flag is written on every path, so each call overwrites whatever OnCreate or an
            // earlier call left in it.
            if (bFound)
            {
                mg_bHaveNetworkDelay        = true;
            }
            else
            {
                mg_bHaveNetworkDelay        = false;
            }
        }

        /// <summary>
        /// Starts two repeating timers with the delay given as a string of milliseconds. A string
        /// that cannot be parsed falls back to 600 ms, and an empty or null string starts nothing.
        /// Earlier timers are stopped and disposed before new ones are created, so only one pair
        /// of timers runs at a time.
        /// </summary>
        public void SetInternetTimer(object navParameter)
        {
            // The cast throws when the parameter is not a string; a null passes through and starts
            // nothing.
            string sDelay = (string)navParameter;

            if (sDelay != null && sDelay.Length > 0)
            {
                // 600 is the fallback kept when TryParse fails, and TryParse writes 0 into iTemp
                // on failure, so iTemp's starting value never matters. A parsed value of zero or
                // less reaches the Timer constructor, which throws an ArgumentException; by then
                // the old timers have already been stopped.
                int     iDelayNumeric       = 600;
                int     iTemp               = 600;
                if (Int32.TryParse(sDelay, out iTemp))
                {
                    iDelayNumeric           = iTemp;
                }

                // The old timers are stopped and disposed before the fields are replaced, so their
                // handlers stop firing, even those bound to a previous activity instance.
                if (mg_tmUpdatePollingTimer != null)
                {
                    mg_tmUpdatePollingTimer.Stop();
                    mg_tmUpdatePollingTimer.Dispose();
                }
                if (mg_tmInternetPollingTimer != null)
                {
                    mg_tmInternetPollingTimer.Stop();
                    mg_tmInternetPollingTimer.Dispose();
                }

                // Both timers use the same interval and repeat. Their Elapsed handlers run on
                // thread-pool threads rather than the UI thread.
                mg_tmUpdatePollingTimer 	        = new System.Timers.Timer(iDelayNumeric);
                mg_tmUpdatePollingTimer.Elapsed     += (sender, e) => PollUpdateServer();
                mg_tmUpdatePollingTimer.AutoReset   = true;
                mg_tmUpdatePollingTimer.Start();

                mg_tmInternetPollingTimer = new System.Timers.Timer(iDelayNumeric);
                mg_tmInternetPollingTimer.Elapsed   += (sender, e) => PollInternet();
                mg_tmInternetPollingTimer.AutoReset = true;
                mg_tmInternetPollingTimer.Start();
            }
        }

        /// <summary>
        /// Counts the rows in sqlite_master of type table with the given name, passed as a bound
        /// parameter. Only the row count is used: zero gives false, one gives true, and a larger
        /// count throws.
        /// </summary>
        public static bool TableExists(string tableName, SQLiteConnection connection)
        {
            var cmd                 = connection.Query(new TableMapping(typeof(System.Data.SqlDbType)), "SELECT * FROM sqlite_master WHERE type = 'table' AND name = ?", tableName);

            int res                 = cmd.Count;
            if (res == 0)
            {
                return false;
            }
            if (res == 1)
            {
                return true;
            }

            throw new Exception("More than one table by the name of " + tableName + " exists in the database.");
        }

        /// <summary>
        /// Handles action-bar items. For the Home (up) item it looks at the top page of the Forms
        /// navigation stack, and if that page is one of the listed setup, SMS or database pages,
        /// lets the page run its own BackButton first. The base handler runs afterwards in every
        /// case, and it alone handles other items.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int                         iItem       = 0;
            Xamarin.Forms.Page          page        = null;

            switch (item.ItemId)
            {
                case Android.Resource.Id.Home:
                    // Guards the index below: with Count 3 the top page is at index 2, and an
                    // empty stack goes straight to the base handler.
                    if(Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count > 0)
                    {
                        iItem                       = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count;
                        iItem--;
                        page                        = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack[iItem];
                        // A page type not listed here gets no custom handling. An exception from a
                        // page's BackButton is logged, and the base handler still runs.
                        if (page is SetupPage)
                        {
                            try
                            {
                                ((SetupPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }
                        }
                        else if (page is SetupCameraPage)
                        {
                            try
                            {
                                ((SetupCameraPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is SetupDrawDelayPage)
                        {
                            try
                            {
                                ((SetupDrawDelayPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is SetupNetRetryPage)
                        {
                            try
                            {
                                ((SetupNetRetryPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is SetupPrinterSettingsPage)
                        {
                            try
                            {
                                ((SetupPrinterSettingsPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is SetupToolbarColorPage)
                        {
                            try
                            {
                                ((SetupToolbarColorPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is SetupUpdateFreqPage)
                        {
                            try
                            {
                                ((SetupUpdateFreqPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is SetupNetworkDelayPage)
                        {
                            try
                            {
                                ((SetupNetworkDelayPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is SmsPage)
                        {
                            try
                            {
                                ((SmsPage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is ExportDatabasePage)
                        {
                            try
                            {
                                ((ExportDatabasePage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        else if (page is ImportDatabasePage)
                        {
                            try
                            {
                                ((ImportDatabasePage)page).BackButton();
                            }
                            catch (Exception ex)
                            {
                                Logger.LogError("MainActivity", "Wrong back button: {0}", ex.Message);
                            }

                        }
                        return base.OnOptionsItemSelected(item);
                    }
                    else
                    {
                        return base.OnOptionsItemSelected(item);
                    }
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        /// <summary>
        /// Runs the update at once; the only timer is the short dialog delay inside
        /// OneTimeUpdateData.
        /// </summary>
        public void RunOneTimeUpdateData()
        {
            Logger.LogInfo("MainActivity", "Running OneTimeUpdateData. At RunOneTimeUpdateData().");
            OneTimeUpdateData();
        }

        public void OneTimeUpdateData()
        {
            // The update runs only when the config value RMDemoMode is anything other than "1"; a
            // null value makes the Equals call throw.
            string          sDemoValue      = GalreNix.MainLib.GetAppConfigValue("RMDemoMode");
            if(!sDemoValue.Equals("1"))
            {
                DBProgramUse dbProgram          = new DBProgramUse();
                // Loads the program row of the signed-in user. If no row is found, or
                // update-on-startup is not 1, nothing happens.
                if (dbProgram.FillInProgramData(GalreNix.Radius360XGlobal.GetLoginUserName()))
                {
                    if (dbProgram.GetUpdateOnStartup() == 1)
                    {
                        // Device.StartTimer runs the callback on the UI thread after 500 ms, and
                        // returning false makes it fire only once. The dialog guard stops a second
                        // dialog if UpdateData already opened one.
                        Device.StartTimer(TimeSpan.FromMilliseconds(UPDATE_DIALOG_DELAY), () =>
                        {
                            if (!m_bUpdateSignalOperated)
                            {
                                m_bUpdateSignalOperated         = true;
                                DependencyService.Get<IRadius360XDialogs>().StartProgressServerDialogContext("Updating Server", "Please Wait...", this);
                            }

                            return (false);
                        });
                        Logger.LogInfo("MainActivity", "OneTimeUpdateData timer has signalled.");
                        // Runs right after the scheduling, so the server update starts about 500
                        // ms before the dialog appears.
                        Radius360XGlobal.StartUpdateServerInternet(false);
                    }
                }
            }
        }


        /// <summary>
        /// Maps the user's stored update frequency to the interval of the repeating update timer,
        /// and rebuilds that timer when the interval changed or no timer exists. On its first call
        /// per instance it also starts the one-time update, and on every call it broadcasts the
        /// pending-status and submitted-order messages. Both the NAV_InitializeModelData handler
        /// and ResetUpdateDataTimer call it.
        /// </summary>
        public void SetupPollingServerTimer()
        {
            try
            {
                bool            bSkipStulution          = false;
                Logger.LogInfo("MainActivity", "Resetting UpdateData timer.");

                DBProgramUse dbProgram                  = new DBProgramUse();
                // Used when the user has no program row; it matches the 600000 ms starting
                // interval.
                string          sUpdateFreq             = "10 Minutes";

                if (dbProgram.FillInProgramData(GalreNix.Radius360XGlobal.GetLoginUserName()))
                {
                    sUpdateFreq = dbProgram.GetUpdateFrequency();
                }

                // Each case sets the interval to minutes × 60000, so "3 Minutes" gives 180000 and
                // "2 Hours" gives 7200000. Only a changed interval drops the existing timer, so an
                // unchanged setting leaves the running timer counting from its last start. A
                // string that matches no case changes neither the timer nor m_bUseUpdateTimer.
                if (sUpdateFreq.CompareTo("2 Minutes") == 0)
                {
                    m_bUseUpdateTimer = true;

                    if (STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY != 120000L)
                    {
                        STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY = 120000L;
                        if(mg_tmUpdateDataTimer != null)
                        {
                            mg_tmUpdateDataTimer.Stop();
                            // Setting the field to null is what makes the block below build a
                            // timer with the new interval.
                            mg_tmUpdateDataTimer        = null;
                        }
                    }
                }
                else if (sUpdateFreq.CompareTo("3 Minutes") == 0)
                {
                    m_bUseUpdateTimer = true;

                    if (STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY != 180000L)
                    {
                        STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY = 180000L;
                        if(mg_tmUpdateDataTimer != null)
                        {
                            mg_tmUpdateDataTimer.Stop();
                            mg_tmUpdateDataTimer        = null;
                        }
                    }
                }
                else if (sUpdateFreq.CompareTo("4 Minutes") == 0)
                {
                    m_bUseUpdateTimer = true;

                    if (STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY != 240000L)
                    {
                        STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY = 240000L;
                        if(mg_tmUpdateDataTimer != null)
                        {
                            mg_tmUpdateDataTimer.Stop();
                            mg_tmUpdateDataTimer        = null;
                        }
                    }
                }
                else if (sUpdateFreq.CompareTo("5 Minutes") == 0)
                {
                    m_bUseUpdateTimer = true;

                    if (STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY != 300000L)
                    {
                        STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY = 300000L;
                        if(mg_tmUpdateDataTimer != null)
                        {
                            mg_tmUpdateDataTimer.Stop();
                            mg_tmUpdateDataTimer        = null;
                        }
                    }
                }
                else if (sUpdateFreq.CompareTo("10 Minutes") == 0)
                {
                    m_bUseUpdateTimer = true;

                    if (STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY != 600000L)
                    {
                        STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY = 600000L;
                        if(mg_tmUpdateDataTimer != null)
                        {
                            mg_tmUpdateDataTimer.Stop();
                            mg_tmUpdateDataTimer        = null;
                        }
                    }
                }
                else if (sUpdateFreq.CompareTo("2 Hours") == 0)
                {
                    m_bUseUpdateTimer = true;

                    if (STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY != 7200000L)
                    {
                        STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY = 7200000L;
                        if (mg_tmUpdateDataTimer != null)
                        {
                            mg_tmUpdateDataTimer.Stop();
                            mg_tmUpdateDataTimer        = null;
                        }
                    }
                }
                else if (sUpdateFreq.CompareTo("Use Update Button") == 0)
                {
                    // Manual updates only: the timer is stopped, unhooked from
                    // UpdateDataStaticMainPage and released. No new timer is built below because
                    // m_bUseUpdateTimer is false.
                    m_bUseUpdateTimer = false;
                    if (mg_tmUpdateDataTimer != null)
                    {
                        mg_tmUpdateDataTimer.Stop();
                        mg_tmUpdateDataTimer.AutoReset = false;
                        mg_tmUpdateDataTimer.Elapsed        -= UpdateDataStaticMainPage;
                    }
                    mg_tmUpdateDataTimer            = null;
                }

                // Builds a timer only when one is needed and none exists. bSkipStulution marks
                // that it was built in this call, so only a new timer is started and an existing
                // one is not restarted.
                if(m_bUseUpdateTimer && mg_tmUpdateDataTimer == null)
                {
                    mg_tmUpdateDataTimer = new System.Timers.Timer(STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY);
                    mg_tmUpdateDataTimer.Interval       = STATEMANAGER_STATE_MACHINE_UPDATE_TIMER_DELAY;
                    mg_tmUpdateDataTimer.Elapsed        += UpdateDataStaticMainPage;
                    mg_tmUpdateDataTimer.AutoReset      = true;
                    mg_tmUpdateDataTimer.Stop();

                    bSkipStulution = true;
                }

                if (m_bUseUpdateTimer && bSkipStulution)
                {
                    mg_tmUpdateDataTimer.Start();
                }


                // Initialize only on start up.
                if (!m_bOneTimeUpdateSent)
                {
                    // The flag is set before sending because MessagingCenter calls its subscribers
                    // synchronously, and the one-time update runs inside this Send call.
                    m_bOneTimeUpdateSent                = true;

                    Xamarin.Forms.MessagingCenter.Send(new NavigationMessage { Parameter = "" }, eNavigationMessage.NAV_InitializeUpdateOneTimeData.ToString());
                }

                Logger.LogInfo("MainActivity", "SetUpdateDataTimer timer has signalled.");
                // These two broadcasts go out on every call, not only the first.
                Xamarin.Forms.MessagingCenter.Send<string>("PENDINGSTATUS", "pending");
                Xamarin.Forms.MessagingCenter.Send<string, string>("SubmittedOrderViewModel", "SubmittedOrderViewModelMsg", "From Update");
            }
            catch(Exception ex)
            {
                Logger.LogError("MainFunctions", "SetUpdateDataTimer Exception: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Clears the internet-polling lock-out flag and re-applies the stored frequency through
        /// SetupPollingServerTimer. Then, 100 ms later on the UI thread, it asks the truck
        /// inventory view model to refresh.
        /// </summary>
        public void ResetUpdateDataTimer()
        {
            Logger.LogInfo("MainPage", "Resetting UpdateData timer. At ResetUpdateDataTimer().");
            Radius360XGlobal.mg_bPollingInternetLockedOut = false;
            SetupPollingServerTimer();
            // BeginInvokeOnMainThread returns at once, so the delay and the message run on the UI
            // thread after this method has returned.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Task.Delay(100);
                Xamarin.Forms.MessagingCenter.Send<string, string>("TruckInventoryViewModel", "TruckInventoryViewModelMsg", "From TruckInventoryViewModel");
            });
        }

        /// <summary>
        /// Poll for update from server.
        /// </summary>
        public void PollInternet()
        {
            // Runs on a thread-pool thread at each internet timer tick and adds one to the count,
            // shown as minutes and seconds. For example, 125 ticks gives minute 2 and second 125 −
            // 120 = 5, sent as "02:05". The display matches real time only when the interval is
            // 1000 ms.
            timerCount++;

            int minute  = timerCount / 60;
            int second  = timerCount - (minute * 60);

            Xamarin.Forms.MessagingCenter.Send<string, string>("RemanningTimer", "RemanningTimerMsg", minute.ToString("00") + ":" + second.ToString("00"));

            // The count message goes out on every tick, but a poll cycle runs only while the
            // shared mg_bPollingInternet flag is set.
            if (mg_tmInternetPollingTimer != null
            &&  Radius360XGlobal.mg_bPollingInternet
            &&  networkThreads != null)
            {
                networkThreads.PollInternetOneCycle();
            }

        }

        /// <summary>
        /// Start update timer from view to trigger a server request.
        /// </summary>
        /// <param name="viewObj">The view object.</param>
        public void UpdateData(object viewObj)
        {
            // With no connection nothing starts, but the tick counter that PollInternet shows is
            // still zeroed at the end.
            if (Radius360XGlobal.IsConnection())
            {
                App.StartTimer();
                // The top page of the navigation stack, or null when the stack is empty, is passed
                // to the progress dialog.
                Xamarin.Forms.Page page             = Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.LastOrDefault();

                if (!m_bUpdateSignalOperated)
                {
                    m_bUpdateSignalOperated         = true;
                    // The dialog opens at most once until StopServerProgress clears the flag, even
                    // when several updates start in a row.
                    DependencyService.Get<IRadius360XDialogs>().StartProgressServerDialogContext("", " ", page);
                }

                Logger.LogInfo("MainActivity", "UpdateData timer has signalled.");

                Radius360XGlobal.StartUpdateServerInternet(false);
            }
            timerCount = 0;
        }

        /// <summary>
        /// Elapsed handler of the repeating update timer. Method-group contravariance lets its
        /// Object args parameter fit ElapsedEventHandler, and the same method group is used to
        /// subscribe and unsubscribe. It runs on a thread-pool thread and announces the update
        /// before starting it through UpdateData.
        /// </summary>
        public void UpdateDataStaticMainPage(object sender, Object e)
        {
            Xamarin.Forms.MessagingCenter.Send<string>("FROM_WHOLE_UPDATE", "update");
            UpdateData(App.StaticMainPage);
        }
         /// <summary>
         /// Stops the progress update from server.
         /// </summary>
        public void StopServerProgress()
        {
            // Cleared before the dialog closes so that the next OneTimeUpdateData or UpdateData
            // can open it again.
            m_bUpdateSignalOperated = false;
            DependencyService.Get<IRadius360XDialogs>().StopServerProgressDialog();
        }

        /// <summary>
        /// Poll for update with server. Equivalent to a Get call.
        /// </summary>
        public void PollUpdateServer()
        {
            // This method and PollInternet test mg_bPollingInternet in opposite ways. So for a
            // given flag state at most one of the two timers, which share one interval, runs a
            // cycle.
            if (!Radius360XGlobal.mg_bPollingInternet  && Radius360XGlobal.mg_bPollingUpdateInternet && networkThreads != null)
            {
                networkThreads.PollUpdateServerOneCycle();
            }
        }
        /// <summary>
        /// Initialize the update data timer.
        /// </summary>
        public void InitializeUpdateDataTimer()
        {
            // Passes true to the same call where OneTimeUpdateData and UpdateData pass false.
            Radius360XGlobal.StartUpdateServerInternet(true);
        }

        /// <summary>
        /// Releases the repeating update timer bound to this instance, so the next
        /// SetupPollingServerTimer call builds it again for the current instance.
        /// </summary>
        protected override void OnDestroy()
        {
            if (mg_tmUpdateDataTimer != null)
            {
                mg_tmUpdateDataTimer.Stop();
                // Removing the handler before disposing drops the static timer's reference to this
                // activity.
                mg_tmUpdateDataTimer.Elapsed        -= UpdateDataStaticMainPage;
                mg_tmUpdateDataTimer.Dispose();
                mg_tmUpdateDataTimer                = null;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Send an SMS message.
        /// </summary>
        public void SmsSendMessage(object sender)
        {
            // The as-cast turns a value of any other type into null, and then nothing is sent.
            SmsSendParameters smsSP = (SmsSendParameters)(sender as SmsSendParameters);

            if (smsSP != null)
            {
                bool bPermission = false;
                // From Android 6.0 (API 23), SEND_SMS is a runtime permission, which is checked
                // here but not requested. On older versions it is granted at install, so the send
                // goes ahead.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
                {
                    if (CheckSelfPermission(Android.Manifest.Permission.SendSms) == Permission.Granted)
                    {
                        bPermission = true;
                    }
                }
                else
                {
                    bPermission = true;
                }
                if (bPermission)
                {
                    var messageManager = SmsManager.Default;
                    // With null sent and delivery intents, no callback reports whether the message
                    // was sent or delivered. With a null service-centre address, Android uses the
                    // default centre.
                    Android.App.PendingIntent sentIntent = null, deliveryIntent = null;
                    messageManager.SendTextMessage(smsSP.smsPhoneNumber, smsSP.smsSCAddress, smsSP.smsMessage, sentIntent, deliveryIntent);
                }
            }

        }
        /// <summary>
        /// Check the permissions for Sms.
        /// </summary>
        public void SmsCheckPermission()
        {
            // Only reports the current state, as "GRANTED" or "DENIED", on NAV_SmsPermissionState;
            // it never asks the user for the permission.
            bool bPermission = false;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.SendSms) == Permission.Granted)
                {
                    bPermission = true;
                }
            }
            else
            {
                bPermission = true;
            }
            if (bPermission)
            {
                MessagingCenter.Send(new NavigationMessage { Parameter = "GRANTED" }, eNavigationMessage.NAV_SmsPermissionState.ToString());
            }
            else
            {
                MessagingCenter.Send(new NavigationMessage { Parameter = "DENIED" }, eNavigationMessage.NAV_SmsPermissionState.ToString());
            }
        }

        /// <summary>
        /// Check the permissions for Sms.
        /// </summary>
        public void SmsRetryCheckPermission()
        {
            // Same check as SmsCheckPermission, but the answer goes out on
            // NAV_SmsRetryPermissionState, so the retry flow gets its own reply.
            bool bPermission = false;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                if (CheckSelfPermission(Android.Manifest.Permission.SendSms) == Permission.Granted)
                {
                    bPermission = true;
                }
            }
            else
            {
                bPermission = true;
            }
            if (bPermission)
            {
                MessagingCenter.Send(new NavigationMessage { Parameter = "GRANTED" }, eNavigationMessage.NAV_SmsRetryPermissionState.ToString());
            }
            else
            {
                MessagingCenter.Send(new NavigationMessage { Parameter = "DENIED" }, eNavigationMessage.NAV_SmsRetryPermissionState.ToString());
            }
        }


    }

    

}
