#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Xamarin.Essentials;
using Xamarin.Forms;
using static GalreNix.NavigationMessage;

#endregion

namespace GalreNix
{
    /// <summary>
    /// Base for all screen view models. The constructor subscribes to the app-wide network, sync
    /// and loading messages, so every screen reacts to them without its own code.
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        private bool isLoadingMoreItems;
        private string title = string.Empty;
        private System.Threading.Timer timer;
        private string appVersion;
        private string syncPendingCount;
        private string updateRemanningTime;
        private string apiType;
        private bool isBusy;
        private bool isEnabled;
        private bool viewIsEnabled;
        private DateTime maximumDate;
        private DateTime minimumDate;
        private bool networkBarVisibility;
        ButtonDynamicProperty dynamicButtonProperty = new ButtonDynamicProperty();
        GridDynamicProperty dynamicGridProperty = new GridDynamicProperty();
        GridDynamicProperty dynamicGridDetailProperty = new GridDynamicProperty();
        Grid menuGrid = new Grid();
        public readonly Radius360XQuery objRadius360XQuery;
        private bool statusBarVisibility;
        private string updatedTime;


        public BaseViewModel()
        {
            objRadius360XQuery = new Radius360XQuery();

            this.StatusBarVisibility = true;
            // The login screen is matched by type name, so renaming that class would show the
            // status bar on it again.
            if (GetType().Name == "LoginViewModel")
            {
                this.StatusBarVisibility = false;
            }
            else
            {
                this.StatusBarVisibility = true;
            }
            // Demo users count as online, so they never see the offline bar when the screen is
            // created.
            if (Radius360XGlobal.IsConnection() || Radius360XGlobal.IsDemoUser())
            {
                this.NetworkBarVisibility = false;
            }
            else
            {
                this.NetworkBarVisibility = true;
            }
            // These handlers are keyed to this instance, so they go away with it.
            MessagingCenter.Subscribe<string, bool>(this, "NetworkCall",
                (args, sender) =>
                {
                    // Here "sender" is the bool payload: true means connected and hides the bar.
                    // Going offline also clears the loading indicator, so it does not spin with no
                    // data coming.
                    this.NetworkBarVisibility = sender == true ? false : true;
                    if (sender != true)
                    {
                        IsLoadingMoreItems=false;
                    }
                });
            // The payload is shown as it is, so the sender decides how the sync time is formatted.
            MessagingCenter.Subscribe<string, string>(this, "UpdateSyncTime",
            (args, sender) =>
            {
                UpdatedTime = sender;
            });
            MessagingCenter.Subscribe<string>(this, "startloading",
                (args) =>
                {
                    this.IsLoadingMoreItems = true;
                });
            MessagingCenter.Subscribe<string>(this, "endloading",
                (args) =>
                {
                    this.IsLoadingMoreItems = false;
                });
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is load more items.
        /// </summary>
        /// <value><c>true</c> if this instance is loading more items; otherwise, <c>false</c>.</value>
        public bool IsLoadingMoreItems
        {
            get { return isLoadingMoreItems; }
            set { SetProperty(ref isLoadingMoreItems, value); }
        }

        /// <summary>
        /// Gets or sets the app version.
        /// </summary>
        /// <value>The app version.</value>
        public string AppVersion
        {
            get { return appVersion; }
            set { SetProperty(ref appVersion, value); }
        }

        /// <summary>
        /// Gets or sets the sync pending count.
        /// </summary>
        /// <value>The sync pending count.</value>
        public string SyncPendingCount
        {
            get { return syncPendingCount; }
            set { SetProperty(ref syncPendingCount, value); }
        }

        public string UpdateRemanningTime
        {
            get { return updateRemanningTime; }
            set { SetProperty(ref updateRemanningTime, value); }
        }

        public string ApiType { get => apiType; set => SetProperty(ref apiType, value); }

        public double Progress { get; private set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                SetProperty(ref isEnabled, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view is enabled.
        /// </summary>
        /// <value><c>true</c> if the view is enabled; otherwise, <c>false</c>.</value>
        public bool ViewIsEnabled { get => viewIsEnabled; set => SetProperty(ref viewIsEnabled, value); }
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title { get => title; set => SetProperty(ref title, value); }
        /// <summary>
        /// Gets or sets the maximum date.
        /// </summary>
        /// <value>The maximum date.</value>
        public DateTime MaximumDate { get => maximumDate; set => SetProperty(ref maximumDate, value); }
        /// <summary>
        /// Gets or sets the minimum date.
        /// </summary>
        /// <value>The minimum date.</value>
        public DateTime MinimumDate { get => minimumDate; set => SetProperty(ref minimumDate, value); }
        /// <summary>
        /// Gets or sets the dynamic button property.
        /// </summary>
        /// <value>The dynamic button property.</value>
        public ButtonDynamicProperty DynamicButtonProperty { get => dynamicButtonProperty; set => SetProperty(ref dynamicButtonProperty, value); }
        /// <summary>
        /// Gets or sets the dynamic grid property.
        /// </summary>
        /// <value>The dynamic grid property.</value>
        public GridDynamicProperty DynamicGridProperty { get => dynamicGridProperty; set => SetProperty(ref dynamicGridProperty, value); }

        public GridDynamicProperty DynamicGridDetailProperty { get => dynamicGridDetailProperty; set => SetProperty(ref dynamicGridDetailProperty, value); }
        /// <summary>
        /// Gets or sets the menu grid.
        /// </summary>
        /// <value>The menu grid.</value>
        public Grid MenuGrid { get => menuGrid; set => SetProperty(ref menuGrid, value); }
        /// <summary>
		/// Gets the network bar visibility.
		/// </summary>
		/// <value>The network bar visibility.</value>
		public bool NetworkBarVisibility { get => networkBarVisibility; set => SetProperty(ref networkBarVisibility, value); }
        /// <summary>
        /// Gets the status bar visibility.
        /// </summary>
        /// <value>The status bar visibility.</value>
        public bool StatusBarVisibility { get => statusBarVisibility; set => SetProperty(ref statusBarVisibility, value); }
        /// <summary>
        /// Gets the updated time.
        /// </summary>
        /// <value>The updated time.</value>
        public string UpdatedTime { get => updatedTime; set => SetProperty(ref updatedTime, value); }



        /// <summary>
        /// Loads the button and grid settings for a screen. When gridDetails is left empty, the
        /// detail grid settings are looked up with an empty name.
        /// </summary>
        public void SetDynamicProperty(string viewName, string gridName, string gridDetails = "")
        {
            try
            {
                this.DynamicButtonProperty = Radius360XGlobal.GetButtonDynamicProperty(viewName);
                // SetProperty does not notify when the same reference comes back, so change is
                // raised here explicitly to make bindings read the settings again.
                this.OnPropertyChanged("DynamicButtonProperty");
                this.DynamicGridProperty = Radius360XGlobal.GetGridDynamicProperty(viewName, gridName);
                this.OnPropertyChanged("DynamicGridProperty");
                this.DynamicGridDetailProperty = Radius360XGlobal.GetGridDynamicProperty(viewName, gridDetails);
                this.OnPropertyChanged("DynamicGridDetailProperty");
            }
            catch (Exception ex)
            {
                // On failure the earlier settings, or the defaults from the fields, stay in place.
                AppErrorLogs(ex, ErrorViews.vBaseViewModel, ErrorViews.mSetDynamicProperty);
            }
        }

        /// <summary>
        /// Saves the error to the app error logs.
        /// </summary>
        /// <param name="ex">Ex.</param>
        /// <param name="viewName">View name.</param>
        /// <param name="methodName">Method name.</param>
        /// <param name="loginUserId">Login user identifier.</param>
        public static void AppErrorLogs(Exception ex, string viewName, string methodName, string loginUserId = "")
        {
            try
            {
                if (MainDefinitions.AppErrorLogsDB.CheckThisTableExists())
                {
                    // Skipping one frame starts the trace at the caller rather than at this
                    // method.
                    StackTrace st = new StackTrace(1, true);
                    var line = st.GetFrame(0).GetFileLineNumber();
                    AppErrorLogs appErrorlog = new AppErrorLogs();
                    appErrorlog.StackTrack = ex.StackTrace;
                    appErrorlog.ExceptionMessage = ex.Message;
                    appErrorlog.ViewName = viewName;
                    appErrorlog.MethordName = methodName;
                    appErrorlog.Editted = 1;
                    appErrorlog.UserId = Radius360XGlobal.GetLoginUserGUID();
                    appErrorlog.TerritoryId = Radius360XGlobal.GetTerryToryId();
                    // Inserted and Updated are given the same formulated date.
                    appErrorlog.Inserted = Radius360XGlobal.FormulateDate();
                    appErrorlog.Updated = Radius360XGlobal.FormulateDate();
                    // The dates are converted before the save, so the stored row holds the
                    // converted values.
                    appErrorlog.ConvertDates();
                    MainDefinitions.AppErrorLogsDB.SaveItem(appErrorlog);
                }
            }
            catch (Exception ex1)
            {
                // A failure while logging is logged once more under the same view name, unless
                // that name is "FullDataStateEnum".
                if (viewName != "FullDataStateEnum" && methodName != "AppErrorLogs")
                {
                    AppErrorLogs(ex1, viewName, "AppErrorLogs");
                }
            }
        }

        #region INotifyPropertyChanged implementation
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value is equal under the default comparer. The
        /// onChanged action runs before PropertyChanged, so handlers already see its effects.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            // The field is assigned before any callback, so the callback and the listeners read
            // the new value.
            backingStore = value;
            onChanged?.Invoke();
            this.OnPropertyChanged(propertyName);
            return true;
        }
        #endregion

        /// <summary>
        /// Unsubscribes the center.
        /// </summary>
        public void UnSubscribeCenter()
        {
            // This removes the handlers of every subscriber that used these string keys, not only
            // handlers added by this instance.
            MessagingCenter.Unsubscribe<string, string>("SubmittedOrderViewModel", "SubmittedOrderViewModelMsg");
            MessagingCenter.Unsubscribe<string, string>("TruckInventoryViewModel", "TruckInventoryViewModelMsg");
        }


        /// <summary>
        /// Subscribes the messages.
        /// </summary>
        public void SubscribeMessages()
        {

            MessagingCenter.Unsubscribe<string, string>("ReportTitle", "ReportTitleMsg");
            MessagingCenter.Subscribe<string, string>("ReportTitle", "ReportTitleMsg", (sender, arg) =>
            {
                Title = arg;
            });
            MessagingCenter.Unsubscribe<string, string>("RemanningTimer", "RemanningTimerMsg");
            // The handler is empty, so this message is received and ignored.
            MessagingCenter.Subscribe<string, string>("RemanningTimer", "RemanningTimerMsg", (sender, arg) =>
            {
            });
            MessagingCenter.Unsubscribe<NavigationMessage>(this, eNavigationMessage.ViewSetProgressValue.ToString());
            MessagingCenter.Subscribe<NavigationMessage>(this, eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
            {
                try
                {
                    // Progress is updated only when both Parameter and ParameterMessage are set.
                    if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                    {
                        // The cast succeeds only for a boxed double. A boxed int or float throws
                        // here, and the error is logged below.
                        this.Progress = (double)(navigationMessage.Parameter);
                        // Progress has a private auto setter that does not notify, so the change
                        // is raised by hand.
                        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Progress)));
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("BaseViewModel", "SourceView.NavMessage {0} from {1}",ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                }
            });

            // These handlers are keyed to this instance. The remaining-time text is whatever the
            // sender's Parameter turns into through ToString.
            MessagingCenter.Subscribe<NavigationMessage>(this, "StartUpdateSyncTimer", (navigationMessage) =>
            {
                try
                {
                    if (navigationMessage.Parameter != null)
                    {
                        this.UpdateRemanningTime = navigationMessage.Parameter.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogErrorOnly("BaseViewModel", "SourceView.NavMessage {0} from {1}", ex.Message,"StartUpdateSyncTimer");
                }
            });
            // Start and stop set the same property, so the last message received decides the shown
            // text.
            MessagingCenter.Subscribe<NavigationMessage>(this, "StopUpdateSyncTimer", (navigationMessage) =>
            {
                try
                {
                    if (navigationMessage.Parameter != null)
                    {
                        this.UpdateRemanningTime = navigationMessage.Parameter.ToString();
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogErrorOnly("BaseViewModel", "SourceView.NavMessage {0} from {1}",ex.Message, "StopUpdateSyncTimer");
                }
            });

            MessagingCenter.Subscribe<string, string>("BaseViewModel", "SetTitle", (sender, arg) =>
            {
                // The handler removes itself before it sets the title, so each subscription takes
                // only one title. SubscribeMessages must run again to receive another.
                MessagingCenter.Unsubscribe<string, string>("BaseViewModel", "SetTitle");
                 
                Title = arg.ToString();
            });
        }
    }
}
