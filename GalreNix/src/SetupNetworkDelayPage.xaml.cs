/*
 * A setup page that shows a network delay value, checks it as an integer as it is typed, and saves
 * it for the logged-in user. The constructor builds a SetupViewModel over a new RouteModel and
 * binds it. OnAppearing initializes that view model and subscribes to ViewSetProgressValue
 * messages, and OnDisappearing removes the subscription. Each message stores a target in
 * m_dbProgressToValue, and WaitingProgressValue then animates the top progress bar toward it on
 * the main thread. Every handler catches its own exceptions and logs them through AppErrorLogs,
 * each with a page-specific code.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;
using Telerik.XamarinForms.Input;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupNetworkDelayPage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        /// <summary>
        /// Target for the top progress bar, written by the message handler and read later inside
        /// the main-thread animation, so the bar animates to the latest value stored when that
        /// callback runs.
        /// </summary>
        private double m_dbProgressToValue;
        private RouteModel m_rmData;
        /// <summary>
        /// Fixed page identifier, returned unchanged by both GetPageGUID and GetThisPageGUID.
        /// </summary>
        private static string mg_pageGUID = "0f0dfa6e-664e-433b-bbb6-48569a4da2ff";

        public SetupNetworkDelayPage(int nPlatform)
        {
            try
            {
                TAG = "SetupNetworkDelayPage";

                m_nPlatform = nPlatform;

                m_rmData = new RouteModel();
                m_dbProgressToValue = 0;
                m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
                m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.SetupNetworkDelayPage);

                // The view model is bound before InitializeComponent so bindings declared in the
                // XAML resolve against it when the controls are created.
                BindingContext = m_vmUserViewModel;

                InitializeComponent();

                // The page hides the navigation bar and its back button, so BackPlatform_Clicked
                // is the on-screen way back.
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                // pageTitleButton exists only after InitializeComponent has run, which is why this
                // assignment comes after it.
                pageTitleButton.Text = m_vmUserViewModel.PageTitle;

                Logger.LogInfo(TAG, "construction completed.");
            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so a failure here still returns a page,
                // possibly with the view model or controls unset.
                BaseViewModel.AppErrorLogs(
                    exc, ErrorViews.vSetupNetworkDelayPage,
                    ErrorViews.mSetupNetworkDelayPage, "");
            }
        }
        private void SubscribeToMessages()
        {
            try
            {
                // The message name is the enum member's string, and UnSubscribeFromMessages must
                // pass the same string to remove this handler.
                MessagingCenter.Subscribe<NavigationMessage>
                    (this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(),
                    (navigationMessage) =>
                    {
                        try
                        {
                            // Both fields must be present. Parameter must be a boxed double, or
                            // the cast throws and is logged below; for example, 0.5 animates the
                            // bar to half, since ProgressBar progress runs from 0 to 1.
                            if (navigationMessage.Parameter != null &&
                                navigationMessage.ParameterMessage != null)
                            {
                                m_dbProgressToValue = (double)navigationMessage.Parameter;
                                // The task only calls WaitingProgressValue, which hands the
                                // animation back to the main thread.
                                Task.Factory.StartNew(() =>
                                {
                                    WaitingProgressValue();
                                });
                            }
                        }
                        catch (Exception exc)
                        {
                            BaseViewModel.AppErrorLogs(
                                exc, ErrorViews.vSetupNetworkDelayPage,
                                ErrorViews.mNDSubscribe, "");
                            Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}",
                                exc.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                        }
                    }
                );
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                    exc, ErrorViews.vSetupNetworkDelayPage,
                    ErrorViews.mNDSubscribeToMessages, "");
            }
        }
        public void UnSubscribeFromMessages()
        {
            try
            {
                MessagingCenter.Unsubscribe<NavigationMessage>(
                    this,
                    NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString()
                );
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                exc, ErrorViews.vSetupNetworkDelayPage,
                ErrorViews.mNDUnSubscribeFromMessages, "");
            }
        }
        public void BackButton()
        {
            // Only logs. Default back handling comes from the base call in OnBackButtonPressed.
            Logger.LogInfo(TAG, "OnBackButtonPressed");
        }
        protected override bool OnBackButtonPressed()
        {
            try
            {
                BackButton();
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                exc, ErrorViews.vSetupNetworkDelayPage,
                ErrorViews.mNDOnBackButtonPressed, "");
            }

            // The base result is returned, so the hardware back button keeps its default behaviour
            // after logging.
            return base.OnBackButtonPressed();
        }
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // The view model receives this page before the message subscription starts.
                m_vmUserViewModel.Initialize(this);
                SubscribeToMessages();
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                exc, ErrorViews.vSetupNetworkDelayPage,
                ErrorViews.mNDOnAppearing, "");
            }
        }
        protected override void OnDisappearing()
        {
            try
            {
                // The subscription is removed before the base handler runs, so no progress
                // messages reach a page that is off screen.
                UnSubscribeFromMessages();
                base.OnDisappearing();
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                exc, ErrorViews.vSetupNetworkDelayPage,
                ErrorViews.mNDOnDisappearing, "");
            }
        }
        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            try
            {
                // Pops the top page of the application's main navigation stack. The returned task
                // is not awaited, so the handler returns before the pop completes.
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                exc, ErrorViews.vSetupNetworkDelayPage,
                ErrorViews.mNDBackPlatform_Clicked, "");
            }
        }
        /// <summary>
        /// Static access lets callers get the page identifier without an instance.
        /// </summary>
        public static string GetPageGUID()
        {
            return mg_pageGUID;
        }
        public string GetThisPageGUID()
        {
            return mg_pageGUID;
        }
        public void WaitingProgressValue()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Animates from the current progress to the stored target over 250
                    // milliseconds at constant speed.
                    await SetupNetDelayViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupNetworkDelayPage, ErrorViews.mNDWaitingProgressValue, "");
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", exc.Message);
            }
        }
        /// <summary>
        /// async void because it is an event handler. Exceptions thrown after an await are still
        /// caught by this try block.
        /// </summary>
        public async void UpdateNetworkDelayClicked(object sender, EventArgs e)
        {
            try
            {
                DBProgramUse db_programUse = new DBProgramUse();
                // True when a stored record exists for the logged-in user. Without one, nothing is
                // saved and no message is shown.
                bool bNetworkDelayExists = db_programUse.FillInProgramData(Radius360XGlobal.GetLoginUserName());
                if (bNetworkDelayExists == true)
                {
                    int m_ndNetworkDelay = 0;
                    // An empty or null entry counts as 0. Text that int.Parse rejects throws and
                    // is only logged.
                    if (m_vmUserViewModel.NetworkDelayEntryBoxText != null && m_vmUserViewModel.NetworkDelayEntryBoxText.Length > 0)
                    {
                        m_ndNetworkDelay = int.Parse(m_vmUserViewModel.NetworkDelayEntryBoxText);
                    }
                    int ndX = db_programUse.GetNetworkDelay();
                    // Writes only on a change. For example, a stored 30 with an entry of "45"
                    // saves 45 with the formatted current date, while an entry of "30" does
                    // nothing.
                    if (ndX != m_ndNetworkDelay)
                    {
                        string networkDelayid = db_programUse.GetId();
                        // The update needs the record id. Without one, the change is silently
                        // dropped.
                        if (networkDelayid != null && networkDelayid.Length > 0)
                        {
                            string modifyDate = Radius360XGlobal.FormulateDate();
                            db_programUse.SetNetworkDelayUpdatedNow(networkDelayid, m_ndNetworkDelay, modifyDate);
                            await Application.Current.MainPage.DisplayAlert("", "Changes Saved.", "Ok");
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                exc, ErrorViews.vSetupNetworkDelayPage,
                ErrorViews.mNDUpdateNetworkDelayClicked, "");
            }
        }
        private void NetworkDelayEntryBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The view model is read from the entry's binding context. If it is not a
                // SetupViewModel, the input is left unfiltered.
                SetupViewModel m_vmSetupViewModel = ((RadEntry)sender).BindingContext as SetupViewModel;
                if (m_vmSetupViewModel != null)
                {
                    // Empty text is left as is, so clearing the box is allowed.
                    if (!string.IsNullOrEmpty(e.NewTextValue))
                    {
                        //only number allowed, negative numbers allowed
                        if (Radius360XGlobal.IsSign(e.NewTextValue))
                        {
                            // When IsSign reports true for the text, its last character is
                            // dropped.
                            m_vmSetupViewModel.NetworkDelayEntryBoxText = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
                        }
                        else if (Int32.TryParse(e.NewTextValue, out int n))
                        {
                            m_vmSetupViewModel.NetworkDelayEntryBoxText = e.NewTextValue;
                        }
                        else
                        {
                            // Input that is not a valid Int32 loses its last character. For
                            // example, "12a" becomes "12".
                            m_vmSetupViewModel.NetworkDelayEntryBoxText = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(
                exc, ErrorViews.vSetupNetworkDelayPage,
                ErrorViews.mNDNetworkDelayEntryBox_TextChanged, "");
            }
        }
    }
}
