/*
 * Runs the database export and shows its progress. The constructor sets a SetupViewModel as
 * binding context. OnAppearing subscribes to the ViewSetProgressValue message and to the three
 * ISQLite copy-finished events, and OnDisappearing removes them, so the handlers live only while
 * the page is shown. Each finished copy sets m_dbProgressToValue, and WaitingProgressValue
 * animates ExportDatabaseViewTopProgressBar toward it on the main thread.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    /// <summary>
    /// Copies the signed-in user's master, program and layout databases out to the device's
    /// external folder (ISQLite's copy...ToSDFolder), where ImportDatabasePage or the office can
    /// take them. A page opened for the push command "EXPORT_DATA" starts the copy by itself.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExportDatabasePage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        /// <summary>
        /// A fixed value returned by both GetPageGUID and GetThisPageGUID, the same for every
        /// instance.
        /// </summary>
        private static string mg_pageGUID = "d8bb003a-c8fb-4f2a-aad9-20c39f4f571f";
        /// <summary>
        /// The bar's target, from 0 to 1, written by the message handler, the Finished events and
        /// the export. WaitingProgressValue reads it when its main-thread callback runs, so a later
        /// write made before that moment wins.
        /// </summary>
        private double m_dbProgressToValue;
        private RouteModel m_rmData;
        /// <summary>
        /// Taken from DependencyService. If no platform implementation is registered it is null,
        /// and subscribing throws; that exception is caught and logged.
        /// </summary>
        private ISQLite m_sqlite;

        /// <summary>
        /// "EXPORT_DATA" when the page was opened for that push command, otherwise "".
        /// </summary>
        private string m_sRequest;

        public ExportDatabasePage(string sRequest)
        {
            try
            {
                TAG = "ExportDatabasePage";

                m_nPlatform = App.mg_nPlatformAssigned;
                m_sRequest = sRequest;
                m_rmData = new RouteModel();
                m_dbProgressToValue = 0;
                m_sqlite = DependencyService.Get<ISQLite>();

                m_vmUserViewModel = new SetupViewModel(m_nPlatform, m_rmData);
                m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.ExportDatabasePage);
                // Set before InitializeComponent, so the XAML bindings find the view model as they
                // are created.
                BindingContext = m_vmUserViewModel;

                InitializeComponent();

                // Both the back button and the navigation bar are hidden; BackPlatform_Clicked is
                // the page's own way out.
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                pageTitleButton.Text = m_vmUserViewModel.PageTitle;

                Logger.LogInfo(TAG, "construction completed.");
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExportDatabasePage);
            }
        }

        /// <summary>
        /// Besides the progress message, the page listens to the end of each database copy.
        /// </summary>
        private void SubscribeToMessages()
        {
            try
            {
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
                {
                    try
                    {
                        // Both values must be present. Parameter must box a double, because a
                        // boxed int fails the cast and is only logged.
                        if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                        {
                            m_dbProgressToValue = (double)navigationMessage.Parameter;
                            // Runs on a worker only to call WaitingProgressValue, which posts the
                            // animation back to the main thread.
                            Task.Factory.StartNew(() => { WaitingProgressValue(); });
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                    }
                });

                // Added on every appearance and removed on disappearance, so repeated visits do
                // not stack handlers.
                m_sqlite.CopyToSDFinished += CopyToSDFinished;
                m_sqlite.CopyProgramToSDFinished += CopyProgramToSDFinished;
                m_sqlite.CopyLayoutToSDFinished += CopyLayoutToSDFinished;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExSubscribeToMessages);
            }
        }

        public void UnSubscribeFromMessages()
        {
            try
            {
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());

                m_sqlite.CopyToSDFinished -= CopyToSDFinished;
                m_sqlite.CopyProgramToSDFinished -= CopyProgramToSDFinished;
                m_sqlite.CopyLayoutToSDFinished -= CopyLayoutToSDFinished;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExUnSubscribeFromMessages);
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
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExOnBackButtonPressed);
            }

            // The base result is returned, so the back press keeps its default behavior;
            // BackButton only logs.
            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // Runs each time the page appears, not only once.
                m_vmUserViewModel.Initialize(this);
                SubscribeToMessages();

                // The push command runs the export once, as if the button had been pressed.
                if (m_sRequest == "EXPORT_DATA")
                {
                    // Cleared before the call, so coming back to the page does not export again.
                    m_sRequest = "";
                    // ExportButton_Clicked is async void, so OnAppearing does not wait for it; its
                    // errors are handled inside it.
                    ExportButton_Clicked(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExOnAppearing);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                UnSubscribeFromMessages();
                base.OnDisappearing();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExOnDisappearing);
            }
        }

        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            try
            {
                // Pops the top page of MainPage's navigation stack without awaiting the animation.
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExBackPlatform_Clicked);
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
                // ProgressTo touches the UI, so it is posted to the main thread. It animates over
                // 250 ms, linearly, from the bar's current value to the target.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await ExportDatabaseViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExWaitingProgressValue);
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Copies the master database (in the background), then the program and the layout
        /// databases; the Finished events move the progress bar.
        /// </summary>
        private async void ExportButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The login name selects which user's databases are copied.
                string sLoginName = Radius360XGlobal.GetLoginUserName();

                Logger.LogInfo(TAG, "ExportButton_Clicked exporting the databases of {0}.", sLoginName);

                // Resets the bar to empty, so a second export starts from 0 rather than from 1.0.
                m_dbProgressToValue = 0;
                WaitingProgressValue();
                ExportResultLabel.Text = "Exporting...";

                // Only the master copy is awaited; the program and layout calls follow once it
                // completes, in that order.
                await m_sqlite.copyDatabaseToSDFolder(sLoginName);
                m_sqlite.copyProgramDatabaseToSDFolder(sLoginName);
                m_sqlite.copyLayoutDatabaseToSDFolder(sLoginName);

                ExportResultLabel.Text = "Databases exported.";
                await Application.Current.MainPage.DisplayAlert("", "Databases exported.", "Ok");
            }
            catch (Exception ex)
            {
                // The exception text is shown on the page and also logged.
                ExportResultLabel.Text = "Export FAIL: " + ex.Message;
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vExportDatabasePage, ErrorViews.mExExportButton_Clicked);
            }
        }

        private void CopyToSDFinished(object sender, EventArgs e)
        {
            // The three events split the bar into thirds, rounded: 0.34, 0.67, then 1.0. For
            // example, after the master and program copies finish, the bar stands at 0.67.
            ShowCopyFinished("Master database exported.", 0.34);
        }

        private void CopyProgramToSDFinished(object sender, EventArgs e)
        {
            ShowCopyFinished("Program database exported.", 0.67);
        }

        private void CopyLayoutToSDFinished(object sender, EventArgs e)
        {
            ShowCopyFinished("Layout database exported.", 1.0);
        }

        /// <summary>
        /// The events may come on a background thread; WaitingProgressValue moves the bar on the
        /// main thread.
        /// </summary>
        private void ShowCopyFinished(string sMessage, double dbProgress)
        {
            // Logs the finished step before the bar moves.
            Logger.LogInfo(TAG, sMessage);

            m_dbProgressToValue = dbProgress;
            WaitingProgressValue();
        }
    }
}
