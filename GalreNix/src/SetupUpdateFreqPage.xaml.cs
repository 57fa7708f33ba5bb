/*
 * Edits two update settings in the signed-in user's Program row. OnAppearing has the view model
 * reload the row, then points the picker at the stored frequency. A choice from either the
 * drop-down's OnSelected event or the picker's SelectedIndexChanged goes to SaveUpdateFrequency,
 * and the check box goes to CallBackCheckUpdateOnStartupBox. Both savers load the row again and
 * write only when the value differs and the row has an id. They then confirm with an alert, and
 * the frequency saver also asks for the timer to be reset. Every handler catches its own
 * exceptions and logs them through AppErrorLogs.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    /// <summary>
    /// Sets how often the device updates with the server (the Program row's UpdateFrequency, read
    /// by MainFunctions.SetupPollingServerTimer) and whether it updates on startup
    /// (updateonstartup, read by MainFunctions.OneTimeUpdateData). Each change is saved as soon as
    /// it is made.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupUpdateFreqPage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        private double m_dbProgressToValue;
        private RouteModel m_rmData;
        private static string mg_pageGUID = "dbd29a7d-79f0-4379-8af7-441b4d41d013";

        public SetupUpdateFreqPage(int nPlatform)
        {
            // Construction failures are logged and not rethrown. The page can therefore exist with
            // the view model still null, and OnAppearing would then throw and log as well.
            try
            {
                TAG = "SetupUpdateFreqPage";

                m_nPlatform = nPlatform;

                m_rmData = new RouteModel();
                m_dbProgressToValue = 0;
                // The view model shares this page's RouteModel.
                m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
                m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.SetupUpdateFreqPage);

                BindingContext = m_vmUserViewModel;

                InitializeComponent();

                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                // pageTitleButton is only available after InitializeComponent.
                pageTitleButton.Text = m_vmUserViewModel.PageTitle;

                Logger.LogInfo(TAG, "construction completed.");
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mSetupUpdateFreqPage, "");
            }
        }

        private void SubscribeToMessages()
        {
            try
            {
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
                {
                    try
                    {
                        // Both fields must be set, and Parameter must be a boxed double or the
                        // cast throws into the catch below.
                        if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                        {
                            m_dbProgressToValue = (double)navigationMessage.Parameter;
                            Task.Factory.StartNew(() =>
                            {
                                WaitingProgressValue();
                            });
                        }
                    }
                    catch (Exception exc)
                    {
                        // The error is recorded twice, in the app error log and in Logger.
                        BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFSubscribe, "");
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", exc.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                    }
                });
            }
            catch (Exception exc)
            {
                // This outer catch covers only the Subscribe call itself. Errors inside the
                // callback are handled by the inner catch.
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFSubscribeToMessages, "");
            }
        }

        public void UnSubscribeFromMessages()
        {
            try
            {
                // The key must match SubscribeToMessages, since OnAppearing subscribes anew each
                // time.
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFUnSubscribeFromMessages, "");
            }
        }

        public void BackButton()
        {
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
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFOnBackButtonPressed, "");
            }

            // Runs even if BackButton threw, so the default back behaviour is kept.
            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Must come first, because it sets UpdateFrequencySelectedName from the row before
                // the picker looks it up. Example: a stored "5 Minutes" gives index 3; a stored
                // text not in UpdateFrequencyCollection gives -1, an empty picker.
                m_vmUserViewModel.Initialize(this);

                // The picker shows the stored frequency; setting it raises SelectedIndexChanged,
                // which saves nothing because the value is unchanged.
                dropdownUpdateTimePicker.SelectedIndex = m_vmUserViewModel.UpdateFrequencyCollection.IndexOf(m_vmUserViewModel.UpdateFrequencySelectedName);

                SubscribeToMessages();
                // Attached once per appearance and detached in OnDisappearing.
                dropdownUpdateTimePicker.OnSelected += OnDropDownUpdateTimePickerSelected;
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFOnAppearing, "");
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                UnSubscribeFromMessages();
                dropdownUpdateTimePicker.OnSelected -= OnDropDownUpdateTimePickerSelected;
                base.OnDisappearing();
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFOnDisappearing, "");
            }
        }

        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            try
            {
                // Not awaited. If PopAsync fails later, that error does not reach this catch.
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFBackPlatform_Clicked, "");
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
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Animates to m_dbProgressToValue over 250 ms on the main thread.
                    await SetupUpdateFreqViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFWaitingProgressValue, "");
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", exc.Message);
            }
        }

        /// <summary>
        /// A choice made in the platform's drop-down (WhiteBGPicker.OnSelected).
        /// </summary>
        private void OnDropDownUpdateTimePickerSelected(object sender, string e)
        {
            try
            {
                // Null and empty text are both ignored. Any other text is saved as given, without
                // checking it against UpdateFrequencyCollection.
                if (string.IsNullOrEmpty(e))
                {
                    Logger.LogInfo(TAG, "OnDropDownUpdateTimePickerSelected selection unknown");
                    return;
                }

                SaveUpdateFrequency(e);
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFOnDropDownUpdateTimePickerSelected, "");
            }
        }

        private void OnUpdateFrequencyPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // -1 means no selection. The text is taken from the picker's own Items, not from
                // UpdateFrequencyCollection.
                if (dropdownUpdateTimePicker.SelectedIndex >= 0)
                {
                    SaveUpdateFrequency(dropdownUpdateTimePicker.Items[dropdownUpdateTimePicker.SelectedIndex]);
                }
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFOnUpdateFrequencyPickerSelectedIndexChanged, "");
            }
        }

        /// <summary>
        /// Writes a new frequency to the Program row and has MainFunctions set its update timer to
        /// it (NAV_InitializeModelData runs SetupPollingServerTimer). An unchanged value is not
        /// written.
        /// </summary>
        private async void SaveUpdateFrequency(string sUpdateFrequency)
        {
            try
            {
                // A fresh DBProgramUse is used on every call. When FillInProgramData returns
                // false, nothing is saved and no alert is shown.
                DBProgramUse dbProgramUse = new DBProgramUse();

                if (dbProgramUse.FillInProgramData(Radius360XGlobal.GetLoginUserName()))
                {
                    // A value of 0 means the same text, so re-choosing the stored frequency writes
                    // nothing and shows no alert. A null stored frequency would throw here, and
                    // the catch logs it.
                    if (dbProgramUse.GetUpdateFrequency().CompareTo(sUpdateFrequency) != 0)
                    {
                        string sId = dbProgramUse.GetId();

                        // Without an id there is no row to update, and the choice is dropped
                        // without a message.
                        if (sId != null && sId.Length > 0)
                        {
                            // The row is written first, with the time from FormulateDate, and only
                            // then is the view model updated.
                            dbProgramUse.SetUpdateFrequencyUpdatedNow(sId, sUpdateFrequency, Radius360XGlobal.FormulateDate());
                            m_vmUserViewModel.UpdateFrequencySelectedName = sUpdateFrequency;

                            // Sent after the write so that the handler reads the new frequency.
                            // The empty Parameter carries no data.
                            MessagingCenter.Send(new NavigationMessage { Parameter = "" }, NavigationMessage.eNavigationMessage.NAV_InitializeModelData.ToString());

                            // This is an async void method, so callers cannot await it. Anything
                            // thrown after the await is still caught by this method's catch.
                            await Application.Current.MainPage.DisplayAlert("", "Changes Saved.", "Ok");
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFOnUpdateFrequencyPickerSelectedIndexChanged, "");
            }
        }

        private async void CallBackCheckUpdateOnStartupBox(object sender, CheckedChangedEventArgs e)
        {
            try
            {
                DBProgramUse dbProgramUse = new DBProgramUse();

                if (dbProgramUse.FillInProgramData(Radius360XGlobal.GetLoginUserName()))
                {
                    // The check box state becomes the 1 or 0 stored in the row; checked gives 1.
                    int nUpdateOnStartup = e.Value ? 1 : 0;

                    // If the event fires with the value already stored, nothing is written and no
                    // alert appears.
                    if (dbProgramUse.GetUpdateOnStartup() != nUpdateOnStartup)
                    {
                        string sId = dbProgramUse.GetId();

                        if (sId != null && sId.Length > 0)
                        {
                            // Saved with the current time from FormulateDate. Unlike the frequency
                            // change, no navigation message follows.
                            dbProgramUse.SetUpdateOnStartupUpdatedNow(sId, nUpdateOnStartup, Radius360XGlobal.FormulateDate());

                            await Application.Current.MainPage.DisplayAlert("", "Changes Saved.", "Ok");
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                BaseViewModel.AppErrorLogs(exc, ErrorViews.vSetupUpdateFreqPage, ErrorViews.mUFCallBackCheckUpdateOnStartupBox, "");
            }
        }
    }
}
