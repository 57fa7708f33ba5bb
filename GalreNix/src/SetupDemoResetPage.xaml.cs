/*
 * Xamarin.Forms page that resets the demo databases and animates a progress bar at the top of the
 * page. The constructor builds a RouteModel and SetupViewModel, binds the view model, loads the
 * XAML and hides the navigation bar. OnAppearing initializes the view model and subscribes to
 * ViewSetProgressValue messages, and OnDisappearing unsubscribes, so progress updates arrive only
 * while the page is shown. Each message stores a target value in a shared field and starts a task
 * that runs the bar animation on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SetupDemoResetPage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        private static readonly string mg_pageGUID = "53d5745d-b278-45cd-b998-9cd67d382bb0";
        private double m_dbProgressToValue;
        private RouteModel m_rmData;

        public SetupDemoResetPage(int nPlatform)
        {
            TAG = "SetupDemoResetPage";

            m_nPlatform = nPlatform;
            m_rmData = new RouteModel();
            m_dbProgressToValue = 0;

            m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);

            m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle(EnumSetupPage.SetupDemoResetPage);

            BindingContext = m_vmUserViewModel;

            InitializeComponent();

            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            // pageTitleButton exists only after InitializeComponent, so this assignment must come
            // after it.
            pageTitleButton.Text = m_vmUserViewModel.PageTitle;

            Logger.LogInfo(TAG, "construction completed.");
       }

        private void SubscribeToMessages()
        {
            // The subscription is made on every appearing and removed on every disappearing, which
            // keeps this page to one live handler.
            MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (NavigationMessage navigationMessage) =>
            {
                try
                {
                    // The message is ignored unless both Parameter and ParameterMessage are set.
                    if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                    {
                        // Unboxing requires a boxed double, so an int parameter throws
                        // InvalidCastException, which the catch below logs. The field is shared
                        // with WaitingProgressValue, so a later message overwrites the target
                        // before an earlier animation may read it.
                        m_dbProgressToValue = (double)navigationMessage.Parameter;
                        Task.Factory.StartNew(() => { WaitingProgressValue(); return; });
                    }
                }
                catch (Exception xe)
                {
                    Logger.LogError(TAG, "SourceView.NavMessage {0} from {1}", xe.Message, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
                }

                return;
            });

        }

        public void UnSubscribeFromMessages()
        {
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

            m_vmUserViewModel.Initialize(this);
            SubscribeToMessages();
        }

        protected override void OnDisappearing()
        {
            UnSubscribeFromMessages();
            base.OnDisappearing();
        }
        void BackPlatform_Clicked(Object sender, EventArgs args)
        {
            // This pops the application's main navigation stack, whichever page is on top of it.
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
                // The try only covers scheduling, so exceptions thrown inside the lambda are not
                // caught here.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // This animates linearly from the current progress to the stored target over
                    // 250 ms, for example from 0.2 to 0.6.
                    await SetupDemoResetViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);

                    return;
                });
            }
            catch (Exception e)
            {
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", e.Message);
            }
        }

        /// <summary>
        /// Both tables are closed before the image files are reset, with 200 ms pauses between the
        /// steps.
        /// </summary>
        public async void ResetDemoDatabasesClicked(object sender, EventArgs e)
        {
            Logger.LogInfo(TAG, "ResetDemoDatabasesClicked starting demo databases reset.");

            //Closing layout database.
            MainLib.CloseLayoutDatatables();
            await Task.Delay(200);

            //Closing main lib database.
            MainLib.CloseMasterDatatables();
            await Task.Delay(200);

            try
            {
                //Getting product image records to be used in deleting product image jpeg files.
                List<ProductImages> productImages = (List<ProductImages>)MainDefinitions.ProductImagesDB.GetItems();

                //Deleting product image jpeg files and reseting product image database.
                await DependencyService.Get<ISQLite>().ResetDemoProductImageFiles(productImages, AndroidContext);
                await Task.Delay(200);
            }
            catch (Exception xe)
            {
                Logger.LogError(TAG, "ResetDemoDatabasesClicked An exception has occured: {0}", xe.Message);
            }
            finally
            {
                //Initilizing main lib database.
                MainLib.InitilizeMainLibDatabase();
            }
        }
    }
}
