/*
 * Lets the user pick the app's toolbar colour and applies it immediately. On appearing, the picker
 * and its label are seeded from the current NavigationPage bar colour. Each colour chosen
 * afterwards is parsed, set as BarBackgroundColor, written back into the picker and label, and
 * followed by UpdateNavBarColor. The progress-bar message subscription exists only while the page
 * is on screen.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    /// <summary>
    /// Chooses the colour of the toolbar: the colour picked in the ColorPickerView becomes the bar
    /// colour of the app's NavigationPage, and the page signals UpdateNavBarColor so a platform
    /// renderer can redraw its own bar.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupToolbarColorPage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        private static string mg_pageGUID = "4ad9f781-f4e4-4013-b3db-80d40e94b643";
        private double m_dbProgressToValue;
        private RouteModel m_rmData;

        public SetupToolbarColorPage(int nPlatform)
        {
            TAG = "SetupToolbarColorPage";

            m_nPlatform = nPlatform;
            // Each page instance gets a fresh RouteModel, which is shared with its view model.
            m_rmData = new RouteModel();
            m_dbProgressToValue = 0;

            m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
            m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle("Toolbar Color");

            BindingContext = m_vmUserViewModel;

            InitializeComponent();

            // The bar is hidden, so BackPlatform_Clicked is the page's way back.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            // Set after InitializeComponent, which creates pageTitleButton.
            pageTitleButton.Text = m_vmUserViewModel.PageTitle;

            Logger.LogInfo(TAG, "construction completed.");
        }

        private void SubscribeToMessages()
        {
            MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
            {
                try
                {
                    // Same rule as the other setup pages: both fields must be present and
                    // Parameter must be a boxed double, or the cast throws and the error is
                    // logged.
                    if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                    {
                        m_dbProgressToValue = (double)navigationMessage.Parameter;
                        // The worker only schedules the animation, and WaitingProgressValue runs
                        // it on the main thread.
                        Task.Factory.StartNew(() => { WaitingProgressValue(); });
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", ex.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                }
            });
        }

        public void UnSubscribeFromMessages()
        {
            // The key must match SubscribeToMessages, because a new subscription is made on every
            // appearance.
            MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
        }

        public void BackButton()
        {
            Logger.LogInfo(TAG, "OnBackButtonPressed");
        }

        protected override bool OnBackButtonPressed()
        {
            BackButton();
            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // The settings are reloaded before the picker is seeded.
            m_vmUserViewModel.Initialize(this);

            // The picker starts at the colour the bar has now.
            NavigationPage navigationPage = Application.Current.MainPage as NavigationPage;
            // If MainPage is not a NavigationPage, the picker keeps its own starting colour and
            // the label is left unchanged.
            if (navigationPage != null)
            {
                toolbarColorPicker.SelectedColor = navigationPage.BarBackgroundColor;
                // The label uses the same hex formatting as the picker's selection event, so both
                // paths show text in one form.
                toolbarColorLabel.Text = toolbarColorPicker.ToXamarinColorHexString(navigationPage.BarBackgroundColor);
            }

            SubscribeToMessages();
        }

        protected override void OnDisappearing()
        {
            UnSubscribeFromMessages();
            base.OnDisappearing();
        }

        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            // Not awaited; the page is popped from the app's main navigation stack.
            Application.Current.MainPage.Navigation.PopAsync();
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
                    // Animates to m_dbProgressToValue over 250 ms and reads the field when the
                    // animation starts.
                    await SetupToolbarColorViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception ex)
            {
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", ex.Message);
            }
        }

        /// <summary>
        /// sSelectedColor is the "#AARRGGBB" text that ColorPickerView.ToXamarinColorHexString gives.
        /// </summary>
        private void ToolbarColorPicker_NewSelectedColorEvent(object sender, string sSelectedColor)
        {
            try
            {
                // Parsing comes first. Anything thrown from here on stops the remaining steps and
                // is only logged.
                Color colorSelected = Color.FromHex(sSelectedColor);

                NavigationPage navigationPage = Application.Current.MainPage as NavigationPage;
                // Without a NavigationPage as MainPage the bar is left alone, but the picker, the
                // label and UpdateNavBarColor still run.
                if (navigationPage != null)
                {
                    navigationPage.BarBackgroundColor = colorSelected;
                }

                // Writing the parsed colour back keeps the picker showing what was actually
                // applied.
                toolbarColorPicker.SelectedColor = colorSelected;
                toolbarColorLabel.Text = sSelectedColor;

                // Runs after BarBackgroundColor is set, so anything UpdateNavBarColor triggers
                // sees the new colour.
                UpdateNavBarColor();

                Logger.LogInfo(TAG, "Toolbar color set to {0}", sSelectedColor);
            }
            catch (Exception ex)
            {
                Logger.LogError(TAG, "ToolbarColorPicker_NewSelectedColorEvent An exception has occured: {0}", ex.Message);
            }
        }
    }
}
