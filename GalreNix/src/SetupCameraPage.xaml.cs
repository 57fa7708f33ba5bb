/*
 * Lets the user choose which camera the scanner uses and stores the choice in the page's
 * RouteModel. On each appearance the view model reloads its settings, FillCameraPicker reads the
 * device's cameras through ICameraListings, and the picker is set to the stored lens value. A
 * choice can come from the drop-down's OnSelected event or from the picker's SelectedIndexChanged.
 * Both paths end in SetCamera, which writes the value into m_rmData, the same RouteModel the view
 * model was built with. The progress subscription and the drop-down handler are added in
 * OnAppearing and removed in OnDisappearing, so each is held once per appearance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    /// <summary>
    /// Chooses the camera the barcode scanner opens: the device's cameras as ICameraListings lists
    /// them, and the chosen one's lens-facing value ("0" front, "1" back, "2" external) kept in
    /// the route state (RouteModel.m_sCameraListingSelected), where the scanner reads it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SetupCameraPage : IndigoContentPage
    {
        private SetupViewModel m_vmUserViewModel;
        private int m_nPlatform;
        private string TAG;
        private static string mg_pageGUID = "5d89351c-ff84-4750-bdbe-56610cdbe352";
        /// <summary>
        /// This is the target fraction for the top progress bar. The ViewSetProgressValue message
        /// writes it, and WaitingProgressValue reads it later on the main thread.
        /// </summary>
        private double m_dbProgressToValue;
        private RouteModel m_rmData;

        /// <summary>
        /// The lens-facing values, index for index with the camera names of the picker.
        /// </summary>
        private List<string> m_listCameraIds;

        public SetupCameraPage(int nPlatform)
        {
            TAG = "SetupCameraPage";

            m_nPlatform = nPlatform;
            m_rmData = new RouteModel();
            m_dbProgressToValue = 0;
            m_listCameraIds = new List<string>();

            // The view model is given the same RouteModel instance that SetCamera writes to and
            // FillCameraPicker reads from.
            m_vmUserViewModel = new SetupViewModel(nPlatform, m_rmData);
            m_vmUserViewModel.PageTitle = SetupViewModel.GetTitle("Scanner Camera");

            BindingContext = m_vmUserViewModel;

            InitializeComponent();

            // With the navigation bar hidden, the page's own back control, BackPlatform_Clicked,
            // is what pops it.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            // pageTitleButton exists only after InitializeComponent, so the title is copied here
            // and not earlier.
            pageTitleButton.Text = m_vmUserViewModel.PageTitle;

            Logger.LogInfo(TAG, "construction completed.");
        }

        private void SubscribeToMessages()
        {
            MessagingCenter.Subscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(), (navigationMessage) =>
            {
                try
                {
                    // Only messages carrying both fields move the bar. Parameter must be a boxed
                    // double; anything else makes the cast throw, and the catch below logs it.
                    if (navigationMessage.Parameter != null && navigationMessage.ParameterMessage != null)
                    {
                        m_dbProgressToValue = (double)navigationMessage.Parameter;
                        // WaitingProgressValue hands the animation back to the main thread, so
                        // running it on a worker only defers the start.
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
            // The key must match the one used in SubscribeToMessages. OnAppearing subscribes again
            // on every appearance, so each appearance must be paired with this call.
            MessagingCenter.Unsubscribe<NavigationMessage>(this, NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString());
        }

        public void BackButton()
        {
            Logger.LogInfo(TAG, "OnBackButtonPressed");
        }

        protected override bool OnBackButtonPressed()
        {
            BackButton();
            // The back press is logged, then the default back behaviour runs unchanged.
            return base.OnBackButtonPressed();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Initialize runs before the picker is filled. Both run on every appearance, so the
            // camera list is re-read each time the page is shown.
            m_vmUserViewModel.Initialize(this);
            FillCameraPicker();

            SubscribeToMessages();
            // Attached after the picker is filled and detached in OnDisappearing, so the handler
            // is attached once per appearance.
            dropdownCameraPicker.OnSelected += OnDropDownCameraPickerSelected;
        }

        protected override void OnDisappearing()
        {
            UnSubscribeFromMessages();
            dropdownCameraPicker.OnSelected -= OnDropDownCameraPickerSelected;
            base.OnDisappearing();
        }

        private void BackPlatform_Clicked(object sender, EventArgs args)
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Static so the setup list can name this page before any instance exists. GetThisPageGUID
        /// returns the same value from an instance.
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
                    // Animates from the bar's current value to m_dbProgressToValue over 250 ms.
                    // The field is read when the animation starts, so if several messages arrive
                    // close together, each animation takes whatever value is current then.
                    await SetupCameraViewTopProgressBar.ProgressTo(m_dbProgressToValue, 250, Easing.Linear);
                });
            }
            catch (Exception ex)
            {
                Logger.LogError(TAG, "WaitingProgressValue An exception has occured: {0}", ex.Message);
            }
        }

        /// <summary>
        /// Lists the cameras (the first entry of both lists is blank) and selects the one in use.
        /// </summary>
        private void FillCameraPicker()
        {
            try
            {
                ICameraListings cameraListings = DependencyService.Get<ICameraListings>();

                // Both lists come from the same ICameraListings. They must keep the same length
                // and order, because an index into one is used on the other.
                m_listCameraIds = cameraListings.GetCameraUsbIdList(AndroidContext);
                m_vmUserViewModel.CameraListingCollection = cameraListings.GetCameraNameList(AndroidContext);

                // Example: a stored "1" with ids {"", "0", "1"} gives index 2, which selects the
                // third name. A value that is not listed gives -1.
                int nIndex = m_listCameraIds.IndexOf(m_rmData.m_sCameraListingSelected);

                // When nothing matches, the shown name is "" rather than an out-of-range lookup.
                m_vmUserViewModel.CameraListingSelectedName = (nIndex >= 0) ? m_vmUserViewModel.CameraListingCollection[nIndex] : "";
                // -1 clears the picker's selection.
                dropdownCameraPicker.SelectedIndex = nIndex;
            }
            catch (Exception ex)
            {
                Logger.LogError(TAG, "FillCameraPicker An exception has occured: {0}", ex.Message);
            }
        }

        /// <summary>
        /// A choice made in the platform's drop-down (WhiteBGPicker.OnSelected).
        /// </summary>
        private void OnDropDownCameraPickerSelected(object sender, string e)
        {
            // A null pick is ignored. An unknown non-null name gives index -1, which SetCamera
            // rejects.
            if (e == null)
            {
                Logger.LogInfo(TAG, "OnDropDownCameraPickerSelected selection unknown");
                return;
            }

            // The chosen name is mapped back to its index in CameraListingCollection, which lines
            // up index for index with m_listCameraIds.
            SetCamera(m_vmUserViewModel.CameraListingCollection.IndexOf(e));
        }

        private void OnCameraPickerSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, and SetCamera ignores that.
            SetCamera(dropdownCameraPicker.SelectedIndex);
        }

        private void SetCamera(int nIndex)
        {
            // The bounds check uses the id list, so -1 or an index beyond the ids changes nothing,
            // and no log line is written.
            if (nIndex >= 0 && nIndex < m_listCameraIds.Count)
            {
                // The blank first entry gives "", which leaves the scanner on the back camera.
                m_rmData.m_sCameraListingSelected = m_listCameraIds[nIndex].Trim();
                m_vmUserViewModel.CameraListingSelectedName = m_vmUserViewModel.CameraListingCollection[nIndex];

                Logger.LogInfo(TAG, "SetCamera {0} lens facing {1}", m_vmUserViewModel.CameraListingSelectedName, m_rmData.m_sCameraListingSelected);
            }
        }
    }
}
