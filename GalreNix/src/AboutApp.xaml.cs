/*
 * Code-behind for an about screen that shows the app version, two fixed descriptive paragraphs
 * and, when program data loads, the logged-in user's client id and program user id. The
 * constructor builds a view model, binds it, creates the controls, hides navigation chrome and
 * fills the labels. The page subscribes to a progress-value message in OnAppearing and
 * unsubscribes in OnDisappearing, so the handler lives only while the page is shown. Each message
 * stores its value in a shared field, and WaitingProgressValue animates the top progress bar to
 * that value on the main thread.
 */
using System;
using GalreNix;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using static GalreNix.BaseViewModel;

namespace GalreNix
{
    /// <summary>
    /// <CLS >
    ///     <NAME>
    ///     AboutPage
    ///     </NAME>
    ///     <DES>
    ///     A page behind class for the xaml page AboutPage.
    ///     </DES>
    /// </CLS>
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : IndigoContentPage
    {
        #region Fields

        /// <summary>
        /// Static, so every instance shares it; GetPageGUID and GetThisPageGUID both return it
        /// unchanged.
        /// </summary>
        private static string mg_pageGUID = "352223ce-53ec-4ca7-ba84-65bb9a64a0e7";
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        /// <summary>
        /// The message handler writes this target, and the main-thread callback in
        /// WaitingProgressValue reads it when that callback runs, not when the message arrives.
        /// </summary>
        private double m_dbProgressToValue;
        private RouteModel m_rmData;

        #endregion //  Fields

        #region Constructors

        /// <CONSTR>
        /// <NAME>AboutPage</NAME>
        /// <DES>
        /// Constructor, Initialize the view model and fill in the page controls.
        /// </DES>
        /// </CONSTR>
        /// <param name="nPlatform">Build platform</param>
        public AboutPage(int nPlatform)
        {
            #region VARIABLE INITIALIZATION
            try
            {
                TAG = "AboutPage";
                m_nPlatform = nPlatform;
                m_rmData = new RouteModel();
                m_dbProgressToValue = 0;

                // The view model is created and set as BindingContext before InitializeComponent,
                // so XAML bindings find it as soon as they are created.
                m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
                m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.AboutPage);
                BindingContext = m_vmUserViewModel;



                // Controls such as pageTitleButton and lblVersion exist only after this call, so
                // the Text assignments below must come after it.
                InitializeComponent();
                // Both the back button and the navigation bar are hidden, and the page offers its
                // own back action through BackPlatform_Clicked.
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);

                var dbProgramUse = new DBProgramUse();
                // The user record and the program record are looked up by the login user name, and
                // only the first match of each is used; FirstOrDefault gives null when nothing
                // matches.
                var userData = MainDefinitions.UsersDB.GetItemsFromIdOfField("UserName", Radius360XGlobal.GetLoginUserName());
                var selectUser = userData.FirstOrDefault();
                var programData = MainLib.ProgramDB.GetItemsFromIdOfField("loginusername", Radius360XGlobal.GetLoginUserName());
                var selectProgram = programData.FirstOrDefault();

                pageTitleButton.Text = m_vmUserViewModel.PageTitle;
                lblVersion.Text = MainLib.APPLICATION_VERSION;
                lblAbout.Text = "Sales force, delivery, BI Reporting Automation Solutions- Offers a suite of products which seamlessly integrates with your existing infrastructure, and can be used individually or in tandem.";
                lblabout1.Text = "Our cloud-based digital tracking, ordering and reporting tools can streamline the delivery service for businesses. Similarly, our sales force app makes it easier to generate leads, update prospects and win customers through a comprehensive lead management strategy. The route management app uses satellite data to help businesses plan their fleet routes efficiently and cut down costs.";
                // The id labels are filled only when FillInProgramData returns true; otherwise
                // they keep their XAML values.
                if (dbProgramUse.FillInProgramData(Radius360XGlobal.GetLoginUserName()))
                {
                    string strClient = "Client Id: ";
                    strClient += selectUser.ClientId;
                    entryClientId.Text = strClient;

                    string strProgramId = "Program User Id: ";
                    // If no program record was found, selectProgram?.Id is null and appends
                    // nothing, leaving "Program User Id: ".
                    strProgramId += selectProgram?.Id;
                    lblProgramId.Text = strProgramId;
                }

                Logger.LogInfo(TAG, "construction completed.");
            }
            catch (Exception ex)
            {
                // A failure at any step is logged and construction still finishes; controls after
                // the failing step keep their XAML values.
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mAboutPage);
            }
            #endregion

        }
        #endregion Constructors

        #region  METHODS

        #region Message Handling
        private void SubscribeToMessages()
        {
            try
            {
                #region SELECT DELIVERY STOPS PAGE
                // The message key is the enum member's name as a string, and the handler acts only
                // when both Parameter and ParameterMessage are non-null.
                MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
                {
                    try
                    {
                        if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                        {
                            // Parameter must be a boxed double; any other type makes this cast
                            // throw InvalidCastException, which the catch below logs.
                            m_dbProgressToValue = (double)navigationMessage.Parameter;
                            // The task is not awaited, and WaitingProgressValue itself posts the
                            // animation back to the main thread.
                            var t = Task.Factory.StartNew(() =>
                            {
                                WaitingProgressValue();
                            });

                        }
                    }
                    catch (Exception ex)
                    {
                        AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mSubscribe);
                        Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                    }
                });

                #endregion
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mSubscribeToMessages);
            }
        }
        public void UnSubscribeFromMessages()
        {
            try
            {
                #region SELECT DELIVERY STOPS PAGE
                // The same subscriber and key as in SubscribeToMessages, so this removes exactly
                // that handler.
                MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                #endregion
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mUnSubscribeFromMessages);
            }
        }
        #endregion

        #region Page Events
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
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mOnBackButtonPressed);
            }
            // After logging, the base result decides whether the back press counts as handled.
            return base.OnBackButtonPressed();
        }
        protected override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // The view model is initialized on every appearance before subscribing, and the
                // matching unsubscribe in OnDisappearing keeps one handler per visible period.
                m_vmUserViewModel.Initialize(this);
                SubscribeToMessages();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mAPOnAppearing);
            }
        }
        protected override void OnDisappearing()
        {
            try
            {
                // The unsubscribe comes before the base call, so the handler is already gone by
                // the time base disappearing logic runs.
                UnSubscribeFromMessages();
                base.OnDisappearing();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mOnDisappearing);
            }
        }
        /// <FUNC>
        /// <NAME>BackPlatform_Clicked</NAME>
        /// <DES>
        /// The event handler when the Platform back button is clicked.  Pops the current
        /// page off the stack.
        /// </DES>
        /// </FUNC>
        /// <param name="sender">Not used</param>
        /// <param name="args">Not used</param>
        void BackPlatform_Clicked(object sender, EventArgs args)
        {
            try
            {
                // This pops the application's main page navigation stack, not this page's own
                // Navigation; the pop is not awaited, so the handler returns before navigation
                // finishes.
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mBackPlatform_Clicked);
            }
        }
        #endregion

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
                // ProgressTo has to run on the UI thread, and an exception thrown inside this
                // posted callback is not caught by the surrounding try. For example, a value of
                // 0.5 animates the bar from its current progress to 0.5 over 250 ms with linear
                // easing.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await SetupNetDelayViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vAboutPage, ErrorViews.mWaitingProgressValue);
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", ex.Message);
            }
        }
        #endregion
    }
}
