/*
 * Code-behind for a setup page where the user edits the stored network retry count and sees a
 * progress bar move when other pages send progress messages. The constructor builds the view model
 * and binds it, and OnAppearing re-initialises it and subscribes to progress messages, which
 * OnDisappearing removes. Each message stores a target value, and WaitingProgressValue animates
 * the bar to it on the main thread. Entry text is filtered as it is typed, and the save handler
 * writes the parsed count only when it differs from the stored one. Every handler catches its own
 * exceptions and logs them under this page's error codes.
 */
using Xamarin.Forms;
using System;
using System.Threading.Tasks;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupNetRetryPage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        /// <summary>
        /// A single static identifier shared by all instances and returned by both GetPageGUID and
        /// GetThisPageGUID.
        /// </summary>
        static private string mg_pageGUID = "0dd195c6-ce5e-480f-b73a-b50aec0fdd43";
        /// <summary>
        /// Target of the next progress animation; the message handler writes it and
        /// WaitingProgressValue reads it.
        /// </summary>
        private double m_dbProgressToValue;
        private RouteModel m_rmData;

        public SetupNetRetryPage(int nPlatform)
        {
            try
            {
                TAG = "SetupNetRetryPage";
                m_nPlatform = nPlatform;

                m_rmData = new RouteModel();
                m_dbProgressToValue = 0;
                m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
                m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.SetupNetRetryPage);
                // The binding context is set before InitializeComponent so XAML bindings resolve
                // against this view model when the markup loads.
                BindingContext = m_vmUserViewModel;

                InitializeComponent();

                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);

                // Named XAML elements such as pageTitleButton exist only after
                // InitializeComponent, so this must follow it.
                pageTitleButton.Text = m_vmUserViewModel.PageTitle;
                Logger.LogInfo(TAG, "construction completed.");
            }
            catch (Exception ex)
            {
                // An exception anywhere above is logged and the page stays partly constructed
                // rather than failing to open.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mSetupNetRetryPage, "");
            }
        }

        /*
         * Subscribe to Messages sent by other pages
         */
        private void SubscribeToMessages()
        {
            try
            {
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) => {
                    try
                    {
                        // ParameterMessage must be non-null even though only Parameter is used;
                        // messages missing either are ignored.
                        if ((navigationMessage.Parameter != null) && (navigationMessage.ParameterMessage != null))
                        {
                            // Parameter must be a boxed double; any other type throws
                            // InvalidCastException, which the catch below logs.
                            m_dbProgressToValue = (double)navigationMessage.Parameter;
                            // The animation is started from a background task, and
                            // WaitingProgressValue moves the work back to the UI thread.
                            Task.Factory.StartNew(() => { WaitingProgressValue(); });
                            
                        }
                    }
                    catch (Exception ex) {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                    }
                });
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNRSubscribeToMessages, "");
            }
        }

        /*
         * UnSubscribe from Messages sent by other pages
         */
        public void UnSubscribeFromMessages()
        {
            try
            {
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNRUnSubscribeFromMessages, "");
            }
        }

        /*
        * Log when the physical back button
        * on the phone has been clicked
        */
        public void BackButton()
        {
            Logger.LogInfo(TAG, "OnBackButtonPressed");
        }

        // Back Button Clicked - log it
        protected override bool OnBackButtonPressed()
        {
            try
            {
                // Only logs; returning the base result leaves the platform's default back handling
                // unchanged.
                BackButton();
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNROnBackButtonPressed, "");
            }

            return base.OnBackButtonPressed();
        }

        // This page is about to be seen - added to the app construction stack
        protected override void OnAppearing()
        {
            // Every time we are revisited, we must reset the page to a default display
            try
            {
                base.OnAppearing();
                m_vmUserViewModel.Initialize(this);

                // Subscribing here and unsubscribing in OnDisappearing limits progress messages to
                // the time the page is shown.
                SubscribeToMessages();
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNROnAppearing, "");
            }
        }

        // This page is no longer visible
        protected override void OnDisappearing()
        {
            try
            {
                UnSubscribeFromMessages();
                base.OnDisappearing();
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNROnDisappearing, "");
            }
        }


        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            try
            {
                // Pops the app's main navigation stack rather than this page's own navigation.
                App.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNRBackPlatform_Clicked, "");
            }
        }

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
                // ProgressTo animates from the bar's current value to the stored target over 250
                // ms at a constant rate; it must run on the main thread because it touches a view.
                Device.BeginInvokeOnMainThread(async () => { await SetupNetRetryViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear); });
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNRWaitingProgressValue, "");
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", Ex.Message);
            }
        }

        public async void UpdateNetworkRetryCountClicked(object sender, EventArgs e)
        {
            try
            {
                DBProgramUse dbUser = new DBProgramUse();

                // Nothing is read or saved unless program data loads for the logged-in user.
                if (dbUser.FillInProgramData(Radius360XGlobal.GetLoginUserName()))
                {
                    int nNewCount = 0;

                    // A null or empty entry leaves the count at 0, so clearing the box and saving
                    // stores 0.
                    if ((m_vmUserViewModel.NetworkRetryCountEntryBoxText != null) && (m_vmUserViewModel.NetworkRetryCountEntryBoxText.Length > 0))
                    {
                        // Text that passes the TextChanged filter normally parses; a value outside
                        // int range throws here and is logged by the catch.
                        nNewCount = int.Parse(m_vmUserViewModel.NetworkRetryCountEntryBoxText);
                    }

                    // Example: stored count 3 and entry "5" differ, so 5 is written with a fresh
                    // timestamp and the alert is shown; entry "3" writes nothing and shows no
                    // alert.
                    if (dbUser.GetNetworkRetryCount() != nNewCount)
                    {
                        string k_Id = dbUser.GetId();

                        // Without a record id the update is skipped silently.
                        if ((k_Id != null) && (k_Id.Length > 0))
                        {
                            string k_stUpdated = Radius360XGlobal.FormulateDate();

                            dbUser.SetNetworkRetryCountUpdatedNow(k_Id, nNewCount, k_stUpdated);

                            await App.Current.MainPage.DisplayAlert("", "Changes Saved.", "Ok");
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNRUpdateNetworkRetryCountClicked, "");
            }
        }

        private void NetworkRetryCountEntryBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // The cast assumes the sender is a RadEntry; any other sender makes this line
                // throw, and the catch logs it.
                SetupViewModel vm = (sender as Telerik.XamarinForms.Input.RadEntry).BindingContext as SetupViewModel;

                if (vm != null)
                {
                    // Empty text is left untouched, so the user can clear the box.
                    if (!String.IsNullOrEmpty(e.NewTextValue))
                    {
                        if (Radius360XGlobal.IsSign(e.NewTextValue))
                        {
                            // When IsSign reports true for the new text, its last typed character
                            // is dropped.
                            vm.NetworkRetryCountEntryBoxText = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
                        }
                        else
                        {
                            int nTest;

                            // Text that parses as an int is kept as typed, for example "12".
                            if (int.TryParse(e.NewTextValue, out nTest) == true)
                            {
                                vm.NetworkRetryCountEntryBoxText = e.NewTextValue;
                            }
                            else
                            {
                                // Otherwise the last character is removed, so typing "12a" gives
                                // "12"; only one character is removed, so text pasted in bulk may
                                // still not parse.
                                vm.NetworkRetryCountEntryBoxText = e.NewTextValue.Remove(e.NewTextValue.Length - 1);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                BaseViewModel.AppErrorLogs(Ex, ErrorViews.vSetupNetRetryPage, ErrorViews.mNRNetworkRetryCountEntryBox_TextChanged, "");
            }
        }

    }

}
