/*
 * Sets up shared state for the app, shows the login page and passes lifecycle and connectivity
 * events on through MessagingCenter. The constructor creates the static globals and MainLib only
 * once per process, then prepares them. Startup runs as a message chain: OnStart schedules a
 * one-shot timer that sends AppCopyAAssetsComplete, and the handler for it, subscribed in the
 * constructor, forwards HomeViewCopyAssetsComplete and then unsubscribes. OnSleep starts a
 * background timer that pushes updates to the server, and OnResume disposes it. A static stopwatch
 * and a generation counter drive the sync-clock messages sent to pages.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalreNix;
using static GalreNix.UpdateServerStateEnum;
using System.Runtime.CompilerServices;
namespace GalreNix
{
	public partial class App : Application
	{
		/// <summary>
		/// Passed as the source tag to every Logger.LogInfo call in this class.
		/// </summary>
		private const string CLASS_NAME = "App";

		/// <summary>
		/// Shared by StartTimer, StopTimer and ResetTimer, so the sync clock keeps counting across
		/// pages and App instances.
		/// </summary>
		static System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
		/// <summary>
		/// Marks which Device timer is current: StartTimer called twice gives generations 1 and 2,
		/// and on its next tick the first timer sees 1 != 2 and returns false, which ends it.
		/// </summary>
		static int timerGeneration = 0;
		
		/// <summary>
		/// Static so it outlives a re-created App; the constructor assigns it only while it is
		/// null.
		/// </summary>
		static private Radius360XGlobal mg_rxGlobals = null;

		public static Page StaticMainPage = null;
		public static Object _AndroidContext = null;
		/// <summary>
		/// Stays -1 until the constructor stores the platform passed in.
		/// </summary>
		public static int mg_nPlatformAssigned = -1;

		/// <summary>
		/// Static methods such as AppInitializeMainLib use this without a null check, so they rely
		/// on the constructor having run first.
		/// </summary>
		static private MainLib mg_rxMainLib;
		bool isStartSleepTimer;
		/// <summary>
		/// Assigned by UpdateExecuteOnMinize when the app sleeps and disposed in OnResume.
		/// </summary>
		System.Threading.Timer timer;

		public App(int nPlatform, Object AndroidContext)
		{
			InitializeComponent();

			Device.SetFlags(new string[] { "RadioButton_Experimental" });

			_AndroidContext = AndroidContext;

			// Subscriptions are made before OnStart can send AppCopyAAssetsComplete, so the first
			// step of the startup chain has a listener.
			Xamarin.Essentials.Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
			SubscribeToMessages();

			if (mg_rxGlobals == null)
			{
				mg_rxGlobals = new Radius360XGlobal();
				Logger.LogInfo(CLASS_NAME, "App.mg_rxGlobals just defined");
			}
			if (mg_rxMainLib == null)
			{
				mg_rxMainLib = new MainLib();
				Logger.LogInfo(CLASS_NAME, "App.mg_rxMainLib just defined");
			}
			if (mg_rxMainLib != null)
			{
				Logger.LogInfo(CLASS_NAME, "App.mg_rxMainLib != null calling CheckLayout()");
				// CheckLayout runs on every construction, and the layout-not-created flag it
				// leaves decides whether PreInitializeMainLib runs below.
				mg_rxMainLib.CheckLayout(_AndroidContext);
			}
			if (mg_rxMainLib.GetConstructorLayoutNotCreated() == true)
			{
				Logger.LogInfo(CLASS_NAME, "App.mg_rxMainLibGetConstructorLayoutNotCreated() is true calling PreInitializeMainLib()");
				mg_rxMainLib.PreInitializeMainLib();
			}

			mg_nPlatformAssigned = nPlatform;
			// Kept in a static field as well as MainPage so other code can reach the login page
			// without an App instance.
			StaticMainPage = new LoginPage(nPlatform);
			MainPage = StaticMainPage;
		}

		/// <summary>
		/// Sends true on "NetworkCall" only for NetworkAccess.Internet; ConstrainedInternet, Local,
		/// None and Unknown all send false.
		/// </summary>
		private void Connectivity_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
		{
			//Message checks if network is availble
			if (e.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
			{
				MessagingCenter.Send<string, bool>("NETWORK_STATUS", "NetworkCall", true);
			}
			else
			{
				MessagingCenter.Send<string, bool>("NETWORK_STATUS", "NetworkCall", false);
			}
		}

		/// <summary>
		/// Get the mg_rxGlobals global
		/// </summary>
		/// <returns></returns>
		static public Radius360XGlobal GetGlobals()
		{
			// Returns null if no App has been constructed yet.
			if (mg_rxGlobals != null)
			{
				return mg_rxGlobals;
			}
			return null;
		}

		/// <summary>
		/// Closes the master, layout and program tables before the version database is deleted, and
		/// does nothing if MainLib was never created.
		/// </summary>
		public static void DeleteMasterDB()
        {
			if (mg_rxMainLib != null)
			{
				MainLib.CloseMasterDatatables();
				MainLib.CloseLayoutDatatables();
				MainLib.CloseProgramDatatables();


				MainDefinitions.VersionDB.DeleteDatabase();
			}
		}

		static public void DeleteAndCreateMasterVersion(Object AndroidContext)
		{
			if (mg_rxMainLib != null)
			{
				MainLib.CloseMasterDatatables();
				MainLib.CloseLayoutDatatables();
				MainLib.CloseProgramDatatables();

				// Delete Master version
				MainDefinitions.VersionDB.DeleteDatabase();

				// Recreate empty master.db file with the same internal structure
				mg_rxMainLib.createNewMasterDatabaseVersion(AndroidContext);
			}
		}

		/// <summary>
		/// Throws NullReferenceException if called before the constructor has created mg_rxMainLib.
		/// </summary>
		static public void AppInitializeMainLib()
		{
			Logger.LogInfo(CLASS_NAME, "AppInitializeMainLib, Welcome");

			mg_rxMainLib.InitializeMainLib();

			Logger.LogInfo(CLASS_NAME, "AppInitializeMainLib, Completed");
		}

		static public void AppInitializeFinishMainLib(Object AndroidContext)
		{
			mg_rxMainLib.PerformDatabaseACheckAndCopyIfNeeded(AndroidContext);
		}

		/// <summary>
		/// Each handler does its work and then unsubscribes itself, so it acts on one message per
		/// subscription. If the work throws, the unsubscribe is skipped and the error is logged, so
		/// the handler stays for the next message.
		/// </summary>
		private void SubscribeToMessages()
		{
			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppPreInitializeMainLib.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppPreInitializeMainLib calling PreInitializeMainLib");

					mg_rxMainLib.PreInitializeMainLib();

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppPreInitializeMainLib.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppPreInitializeMainLib.ToString());
				}

			});

			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppCopyAAssetsComplete calling CallbackAppDelayFinishB");

					CallbackAppDelayFinishB();

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
				}
			});

			// Uses the context saved by the constructor, because MessagingCenter delivers only the
			// NavigationMessage.
			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppCopyMasterCompleted calling CallbackCopyMasterFinish");

					CallbackCopyMasterFinish(_AndroidContext);

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppCopyMasterCompleted.ToString());
				}
			});

			MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString(), (navigationMessage) =>
			{
				try
				{
					Logger.LogInfo(CLASS_NAME, "Received message AppCopyProgramCompleted calling CallbackCopyProgramFinish");

					CallbackCopyProgramFinish();

					MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString());
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.AppCopyProgramCompleted.ToString());
				}
			});
		}

		/// <summary>
		/// Sends the message that the AppCopyAAssetsComplete handler picks up and turns into
		/// CallbackAppDelayFinishB.
		/// </summary>
		public void CallbackAppDelayFinish(Object AndroidContext)
		{
			MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.AppCopyAAssetsComplete.ToString());
		}
		/// <summary>
		/// Passes asset-copy completion on to listeners of HomeViewCopyAssetsComplete.
		/// </summary>
		public void CallbackAppDelayFinishB()
		{
			MessagingCenter.Send<NavigationMessage>(new NavigationMessage(), NavigationMessage.eNavigationMessage.HomeViewCopyAssetsComplete.ToString());
		}
		public void CallbackCopyMasterFinish(Object AndroidContext)
		{
			mg_rxMainLib.PerformDatabaseBCheckAndCopyIfNeeded(AndroidContext);
		}
		public void CallbackCopyProgramFinish()
		{
		}
		protected override void OnStart()
		{
			// Handle when your app starts
			isStartSleepTimer = false;
			// Returning false makes this fire once, about one second after start, and the work is
			// marshalled to the UI thread.
			Device.StartTimer(TimeSpan.FromMilliseconds(1000), () =>
			{
				try
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						Logger.LogInfo(CLASS_NAME, "Received message AppStartDelayFinish calling CallbackAppDelayFinish");

						CallbackAppDelayFinish(_AndroidContext);
					});
				}
				catch (Exception ex)
				{
					Logger.LogErrorOnly(MainDefinitions.AppName, "SourceView.NavMessage {0} from {1}", ex.Message, "OnStart");
				}
				return false;
			});
		}

		protected override void OnSleep()
		{
			// Handle when your app sleeps
			UpdateExecuteOnMinize();
		}

		protected override void OnResume()
		{
			// Handle when your app resumes
			isStartSleepTimer = false;
			// The field keeps the disposed timer, so every later resume also takes this branch and
			// sends "pending" again.
			if (timer != null)
			{
				timer.Dispose();
				MessagingCenter.Send<string>("PENDINGSTATUS", "pending");
			}
		}

		/// <summary>
		/// The first program row of the logged-in user supplies UpdateFrequency. "15" gives a
		/// 15-minute period, while "Use Update Button", an empty value or an unparseable one gives
		/// 0 minutes, because TryParse leaves minutes at 0.
		/// </summary>
		public void UpdateExecuteOnMinize()
		{
			try
			{
				//Get Program Time
				TimeSpan interval = TimeSpan.FromMinutes(10);
				string UpdateFreq = "";
				if (new DBProgramUse() != null)
				{
					var currentUserProgram = MainLib.ProgramDB.GetItemsFromIdOfField("LoginUserName", Radius360XGlobal.GetLoginUserName());
					if (currentUserProgram.Any())
					{
						UpdateFreq = currentUserProgram.FirstOrDefault().UpdateFrequency;
					}
					if (UpdateFreq == "Use Update Button")
					{
						interval = TimeSpan.FromMinutes(0);
					}
					else
					{
						int minutes;
						Int32.TryParse(UpdateFreq, out minutes);
						interval = TimeSpan.FromMinutes(minutes);
					}
				}
				/// Time of update in minutes 
				TimeSpan startTimeSpan = TimeSpan.FromMinutes(5);

				System.Threading.TimerCallback tcb = (e) =>
				{
					if (Radius360XGlobal.IsConnection())
                    {
						Radius360XGlobal.UpdateServer();
					}
				};

				// The first callback comes after 5 minutes. With a zero period,
				// System.Threading.Timer fires only once, so a 0-minute interval means one update.
				// The callback runs on a thread-pool thread and skips UpdateServer when there is
				// no connection.
				timer = new System.Threading.Timer(tcb, null, startTimeSpan, interval);
			}
			catch (Exception ex)
			{
				AppErrorLogs(ex, "App.xaml.cs", "App.xaml.cs");
			}
		}
		/// <summary>
		/// Add all exception to App error logs
		/// </summary>
		/// <param name="ex">Exception object.</param>
		/// <param name="viewName">Page Name.</param>
		public static void AppErrorLogs(Exception ex, string viewName, string methodName, string loginUserId = "")
		{
			try
			{
				// When the error table does not exist, the exception is not recorded.
				if (MainDefinitions.AppErrorLogsDB.CheckThisTableExists())
				{
					// Skipping one frame makes frame 0 the caller of AppErrorLogs rather than this
					// method.
					var stackTrace = new System.Diagnostics.StackTrace(1, true); // get call stack
					var stackFrame = stackTrace.GetFrame(0);  // get method calls (frames)
															  // get line number
					var line = stackFrame.GetFileLineNumber();
					AppErrorLogs appError = new AppErrorLogs();
					appError.StackTrack = ex.StackTrace; // stack trace normally 
					appError.ExceptionMessage = ex.Message; // ex message
					appError.ViewName = viewName;
					appError.MethordName = methodName;
					appError.Editted = (int)EditFieldState.EditLocalStateEditted;
					appError.UserId = Radius360XGlobal.GetLoginUserGUID(); //string, GUID
					appError.TerritoryId = Radius360XGlobal.GetTerryToryId(); // string. GUID
					appError.Inserted = Radius360XGlobal.FormulateDate();
					appError.Updated = Radius360XGlobal.FormulateDate();
					appError.ConvertDates();
					MainDefinitions.AppErrorLogsDB.SaveItem(appError);
				}
			}
			catch (Exception innerException)
			{
				// if it trys to call the AppErrorLogs kill the loop. 
				if (viewName != "FullDataStateEnum" && methodName != "AppErrorLogs")
				{
					// The retry passes "AppErrorLogs" as methodName, which fails the guard, so a
					// failing save recurses at most one level.
					AppErrorLogs(innerException, viewName, "AppErrorLogs");
				}
			}
		}

		/// <summary>
		/// Each call adds a repeating one-second Device timer and retires any earlier one. StopTimer
		/// stops and resets the stopwatch and retires the running timer.
		/// </summary>
		public static void StartTimer()
		{
			// Start resumes without zeroing, so elapsed time builds up across calls unless
			// StopTimer or ResetTimer resets it.
			stopWatch.Start();
			int generation = ++timerGeneration;
			Device.StartTimer(new TimeSpan(0, 0, 1), () => {
				if (generation != timerGeneration)
				{
					return false;
				}
				// Uses the Hours component, which wraps after 24 hours, and leaves parts unpadded:
				// 1 h 5 min 9 s shows as "1 : 5 : 9".
				var elapseHours = stopWatch.Elapsed.Hours.ToString();
				var elapseMinutes = stopWatch.Elapsed.Minutes.ToString();
				var elapseSeconds = stopWatch.Elapsed.Seconds.ToString();
				var timeElapsed = elapseHours + " : " + elapseMinutes + " : " + elapseSeconds;
				MessagingCenter.Send(new NavigationMessage()
				{
					Parameter = timeElapsed
				}, "StartUpdateSyncTimer");
				return true;
			});
		}

		public static void StopTimer()
		{
			// Bumping the generation makes the running timer return false on its next tick.
			timerGeneration++;
			stopWatch.Stop();
			stopWatch.Reset();
			MessagingCenter.Send(new NavigationMessage()
			{
				Parameter = "0:0:0"
			}, "StopUpdateSyncTimer");
		}

		public static void ResetTimer()
		{
			// Reset zeroes and stops the stopwatch, and StartTimer then restarts it from zero and
			// retires the previous Device timer.
			stopWatch.Reset();
			StartTimer();
			MessagingCenter.Send(new NavigationMessage(), NavigationMessage.eNavigationMessage.NAV_ResetClock.ToString());
			string startUpdatedTime = Radius360XGlobal.GetStartSyncDate();
			// Shows the stored sync date converted to local time, or the current time when none is
			// stored. The label always shows the standard time zone name, even during daylight
			// saving time.
			if (!string.IsNullOrEmpty(startUpdatedTime) || !string.IsNullOrWhiteSpace(startUpdatedTime)) { 
			MessagingCenter.Send("SYNCSTATUS", "UpdateSyncTime", "Last updated at: " +  DateTime.Parse(startUpdatedTime).ToLocalTime().ToString() +" (" + TimeZoneInfo.Local.StandardName + ")");
			} else
            {
				MessagingCenter.Send("SYNCSTATUS", "UpdateSyncTime", "Last updated at: " + DateTime.Now.ToLocalTime().ToString() + " (" + TimeZoneInfo.Local.StandardName + ")");
			}
		}
	}
}
