/*
 * Shows an SMS screen whose view model, title and bound controls come from the platform number and
 * SMS type passed to the constructor, and whose layout is looked up by the page's fixed GUID.
 * While the page is on screen it listens on MessagingCenter. A progress-value message animates the
 * top progress bar, and on platform 4 only, a permission-state message switches between the send
 * and retry buttons. OnAppearing subscribes and OnDisappearing unsubscribes, so handlers are live
 * only while the page is shown. The back control pops the page off the navigation stack.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Linq;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmsPage : IndigoContentPage
    {
        static string mg_pageGUID = "8f7cd4bf-c00f-4df0-9c59-f97922aaaffe";
        static AppLayout mg_apLayout = null;

        private SmsViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        private double m_dbProgressToValue;
        private RouteModel m_rmData;
        private string m_sSmsType;

        public SmsPage(int nPlatform, string sSmsType)
        {
            TAG = "SmsPage";
            m_nPlatform = nPlatform;
            m_rmData = new RouteModel();
            m_dbProgressToValue = 0d;
            m_sSmsType = sSmsType;

            mg_apLayout = MainLib.GetLayoutForPage(mg_pageGUID);

            // BindingContext is set before InitializeComponent, so the XAML bindings already have
            // the view model when the elements are built.
            m_vmUserViewModel = new SmsViewModel(m_rmData, m_sSmsType, m_nPlatform);
            BindingContext = m_vmUserViewModel;

            InitializeComponent();
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            // The title is copied once, after InitializeComponent, because pageTitleButton exists
            // only after that call and will not follow later PageTitle changes.
            pageTitleButton.Text = m_vmUserViewModel.PageTitle;

            Logger.LogInfo(TAG, "construction completed.");
        }

        private void SubscribeToMessages()
        {
            MessagingCenter.Subscribe<NavigationMessage>(this, 
                                                         NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), 
                                                         (navigationMessage) =>
            {
                try
                {
                    if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                    {
                        // The unboxing cast needs a boxed double: a boxed int such as 1 throws
                        // InvalidCastException, which the catch below logs. The bar is then not
                        // moved. ParameterMessage must also be non-null even though only Parameter
                        // is read.
                        m_dbProgressToValue = (double)navigationMessage.Parameter;
                        // The value goes into a field that WaitingProgressValue reads, and that
                        // method marshals the animation back onto the UI thread.
                        Task.Factory.StartNew(() =>
                        {
                            WaitingProgressValue();
                        });
                    }
                }
                catch (Exception exception)
                {
                    Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", exception.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                }
            });

            if (m_nPlatform == 4)
            {
                MessagingCenter.Subscribe<NavigationMessage>(this, 
                                                             NavigationMessage.eNavigationMessage.NAV_SmsRetryPermissionState.ToString(),
                                                             (navigationMessage) =>
                {
                    try
                    {
                        // Any parameter other than the exact string "GRANTED", including null,
                        // shows Retry and hides Send. A non-string parameter throws in the cast
                        // and leaves both buttons unchanged.
                        if (navigationMessage.Parameter != null && ((string)navigationMessage.Parameter).Equals("GRANTED"))
                        {
                            m_vmUserViewModel.SendButtonVisible = true;
                            m_vmUserViewModel.RetryButtonVisible = false;
                        }
                        else
                        {
                            m_vmUserViewModel.SendButtonVisible = false;
                            m_vmUserViewModel.RetryButtonVisible = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", exception.Message, NavigationMessage.eNavigationMessage.NAV_SmsRetryPermissionState.ToString());
                    }
                });
            }
        }

        public void UnSubscribeFromMessages()
        {
            MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
            // This is removed on every platform, and also when the matching subscription was never
            // made because the platform was not 4.
            MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.NAV_SmsRetryPermissionState.ToString());
        }

        public void BackButton()
        {
            Logger.LogInfo(TAG, "OnBackButtonPressed");
        }

        protected override bool OnBackButtonPressed()
        {
            BackButton();
            // Defers to the base result, so the default back handling still happens after logging.
            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the unsubscribe in OnDisappearing; without that pairing, each
            // reappearance would add another handler for the same messages.
            SubscribeToMessages();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            UnSubscribeFromMessages();
        }

        public static string GetPageGUID()
        {
            return mg_pageGUID;
        }

        public string GetThisPageGUID()
        {
            return mg_pageGUID;
        }

        #region - Methods - 

        public void WaitingProgressValue()
        {
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Reads the field when the UI-thread lambda runs. For example, a value of 0.5
                    // animates the bar linearly to half over 250 ms.
                    await SmsTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception exception)
            {
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", exception.Message);
            }
        }

        #endregion

        #region - Events - 

        void BackPlatform_Clicked(System.Object sender, System.EventArgs args)
        {
            // The returned task is not awaited, so the handler returns before the pop animation
            // finishes.
            Navigation.PopAsync();
            return;
        }

        #endregion
    }
}
