/*
 * A Xamarin.Forms setup page that binds a SetupViewModel built over a new RouteModel and hides the
 * navigation bar and back button. While the page is visible, it listens on MessagingCenter for
 * ViewSetProgressValue messages and animates its top progress bar to the value each message
 * carries. OnAppearing subscribes and OnDisappearing unsubscribes, so progress updates reach it
 * only between those calls. Its reset button calls Radius360XGlobal.CopyRadius360SyncStatusToLocal
 * and then tells the user to run a cloud sync.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Threading.Tasks;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupResetTransmitTimesPage : IndigoContentPage
    {
        SetupViewModel m_vmUserViewModel;

        int m_nPlatform;
        string TAG;
        /// <summary>
        /// Static, so GetPageGUID returns the same value for every instance of the page.
        /// </summary>
        private static string mg_pageGUID = "2e7345a9-4776-400b-93dc-a929f7b1afdb";

        /// <summary>
        /// Target of the progress animation. The message handler writes it and WaitingProgressValue
        /// reads it later, so it holds whichever value arrived last.
        /// </summary>
        double m_dbProgressToValue;

        RouteModel m_rmData;
        
        public SetupResetTransmitTimesPage(int nPlatform)
        {
            try
            {
                TAG = "SetupResetTransmitTimesPage";

                m_nPlatform = nPlatform;
                m_rmData = new RouteModel();
                m_dbProgressToValue = 0;

                // The view model is bound before InitializeComponent, so XAML bindings find it
                // when they are created. The title is copied to pageTitleButton only after
                // InitializeComponent, because the button exists only from then on.
                m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
                m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.SetupResetTransmitTimesPage);
                BindingContext = m_vmUserViewModel;

                InitializeComponent();

                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);
                pageTitleButton.Text = m_vmUserViewModel.PageTitle;

                Logger.LogInfo(TAG, "construction completed.");
            }
            catch (Exception ex)
            {
                // Construction errors are logged and not rethrown, so the caller can still receive
                // a partly built page.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mSetupResetTransmitTimesPage);
            }
        }

        private void SubscribeToMessages()
        {
            try
            {
                // Passing null as the source accepts this message from any sender.
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
                {
                    try
                    {
                        // The message is ignored unless both Parameter and ParameterMessage are
                        // set. Parameter must be a boxed double: a boxed int such as 1 makes the
                        // cast throw, and the catch below logs it.
                        if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                        {
                            m_dbProgressToValue = (double)navigationMessage.Parameter;
                            // The background task only posts the animation back to the main
                            // thread. The field is read when that callback runs, so a newer
                            // message may have replaced the value by then.
                            Task.Factory.StartNew(() =>
                            {
                                WaitingProgressValue();
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        BaseViewModel.AppErrorLogs(ex, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTSubscribe);
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                    }
                }, null);
            }
            catch (Exception e)
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTSubscribeToMessages);
            }
        }

        public void UnSubscribeFromMessages()
        {
            try
            {
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
            }
            catch (Exception e)
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTUnSubscribeFromMessages);
            }
        }

        public void WaitingProgressValue()
        {
            try
            {

                // ProgressTo changes the view, so it runs on the main thread and animates linearly
                // over 250 ms from the current value to the target.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await SetupResetTransmitViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception e) 
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTWaitingProgressValue);
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", e.Message);
            }
        }

        public static string GetPageGUID()
        {
            return mg_pageGUID;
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
            catch (Exception e)
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTOnBackButtonPressed);
            }

            // BackButton only logs, so the base implementation alone decides whether the press is
            // handled.
            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();

                // Runs on every appearance, so the view model is initialized again each time the
                // user returns to the page.
                m_vmUserViewModel.Initialize(this);
                SubscribeToMessages();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTOnAppearing);
            }
        }

        protected override void OnDisappearing()
        {
            try
            {
                // Unsubscribing first means no progress message can start an animation on a page
                // that is going away.
                UnSubscribeFromMessages();
                base.OnDisappearing();
            }
            catch (Exception e)
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTOnDisappearing);
            }
        }

        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            try
            {
                // The pop is not awaited, so only errors thrown before it returns a task reach
                // this catch.
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception e)
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTBackPlatform_Clicked);
            }
        }

        private async void CallBackResetTransmitPageButton(object sender, EventArgs args)
        {
            try
            {
                Radius360XGlobal.CopyRadius360SyncStatusToLocal();

                // The alert appears only after the copy returns; if the copy throws, the error is
                // logged and no alert is shown.
                await Application.Current.MainPage.DisplayAlert("", "Time Reset. Now you can run 'Sync data to and from cloud' to bring if any missed data.", "Ok");
            }
            catch (Exception e)
            {
                BaseViewModel.AppErrorLogs(e, ErrorViews.vSetupResetTransmitTimesPage, ErrorViews.mRTCallBackResetTransmitPageButton);
            }
        }
    }
}
