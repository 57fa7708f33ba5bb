/*
 * Backs every setup page: each page creates its own instance with its platform number and
 * RouteModel, then calls Initialize in OnAppearing. The constructor sets defaults and builds the
 * fixed list of setup rows. Initialize overwrites the stored settings with values from the
 * signed-in user's Program row and rebuilds the Bluetooth name list. The static GetPageName and
 * GetTitle work without an instance. The three row handlers all resolve a tapped row to its
 * PageGUID through GetItemPageGUID, which returns "" for anything that is not a SetupPageItem.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// View model of the setup pages: SetupPage, which lists the setup items, and the pages those
    /// items open (the Setup*Page pages, AboutPage, ExportDatabasePage, ImportDatabasePage). It
    /// gives the page titles, maps a setup item to the GUID of the page it opens, and holds the
    /// device settings of the signed-in user's Program row (see DBProgramUse) for the pages to show
    /// and edit; Initialize reloads them each time a page appears.
    /// </summary>
    public class SetupViewModel : BaseViewModel
    {
        private const string TAG = "SetupViewModel";

        private int m_nPlatform;
        private RouteModel m_rmData;

        private string pageTitle;
        private double labelHeightRequestBinder;
        private List<SetupPageItem> setupPageItemsList;

        /// <summary>
        /// These entry texts hold numbers from the row as strings, produced by ToString in
        /// Initialize.
        /// </summary>
        private string networkDelayEntryBoxText;
        private string networkRetryCountEntryBoxText;
        private string invoiceDrawDelayEntryBoxText;
        private bool networkDelaySetterVisible;
        private bool networkRetryCountSetterVisible;

        private bool bluetoothAndroidPickerVisible;
        private GridLength printerColumn1Width;
        private GridLength printerColumn2Width;
        private GridLength printerColumn3Width;
        private List<string> bluetoothAdapterCollection;
        private string bluetoothAdapterSelectedName;
        private string printerMAC;

        private List<string> updateFrequencyCollection;
        private string updateFrequencySelectedName;
        private bool updateOnStartupChecked;

        private List<string> cameraListingCollection;
        private string cameraListingSelectedName;

        public SetupViewModel(int nPlatform, RouteModel rmData)
        {
            try
            {
                m_nPlatform = nPlatform;
                m_rmData = rmData;

                // The pages that show another title set PageTitle after construction.
                PageTitle = GetTitle(EnumSetupPage.Setting);
                LabelHeightRequestBinder = 40;

                // Both setters start visible, and nothing in this class hides them.
                NetworkDelaySetterVisible = true;
                NetworkRetryCountSetterVisible = true;

                // The printer is picked from the Bluetooth devices paired with the Android device.
                BluetoothAndroidPickerVisible = (m_nPlatform == 4);
                // Auto width sizes each printer column to its content.
                PrinterColumn1Width = GridLength.Auto;
                PrinterColumn2Width = GridLength.Auto;
                PrinterColumn3Width = GridLength.Auto;
                // Stays empty until Initialize fills it from the paired devices.
                BluetoothAdapterCollection = new List<string>();
                BluetoothAdapterSelectedName = "";
                PrinterMAC = "";

                // MainFunctions.SetupPollingServerTimer turns each choice into the interval of the
                // update timer; "Use Update Button" turns the timer off.
                UpdateFrequencyCollection = new List<string>
                {
                    "2 Minutes", "3 Minutes", "4 Minutes", "5 Minutes", "10 Minutes", "2 Hours", "Use Update Button"
                };
                // Stays "" until Initialize reads the stored frequency, so a page that never calls
                // Initialize shows no selection.
                UpdateFrequencySelectedName = "";

                // SetupCameraPage fills both of these from ICameraListings.
                CameraListingCollection = new List<string>();
                CameraListingSelectedName = "";

                // The items of SetupPage, each with the GUID of the page it opens.
                SetupPageItemsList = new List<SetupPageItem>
                {
                    new SetupPageItem("print.png", GetPageName(EnumSetupPage.SetupPrinterSettingsPage), "SetupPrinterSettingsButton", SetupPrinterSettingsPage.GetPageGUID()),
                    new SetupPageItem("send.png", GetPageName(EnumSetupPage.SetupNetworkDelayPage), "SetupNetworkDelayButton", SetupNetworkDelayPage.GetPageGUID()),
                    new SetupPageItem("send.png", GetPageName(EnumSetupPage.SetupNetRetryPage), "SetupNetRetryButton", SetupNetRetryPage.GetPageGUID()),
                    new SetupPageItem("print.png", GetPageName(EnumSetupPage.SetupDrawDelayPage), "SetupDrawDelayButton", SetupDrawDelayPage.GetPageGUID()),
                    new SetupPageItem("calendar.png", GetPageName(EnumSetupPage.SetupUpdateFreqPage), "SetupUpdateFreqButton", SetupUpdateFreqPage.GetPageGUID()),
                    new SetupPageItem("iconsearch.png", "Scanner Camera", "SetupCameraButton", SetupCameraPage.GetPageGUID()),
                    new SetupPageItem("editcustomer.png", "Toolbar Color", "SetupToolbarColorButton", SetupToolbarColorPage.GetPageGUID()),
                    new SetupPageItem("save.png", GetPageName(EnumSetupPage.ExportDatabasePage), "ExportDatabaseButton", ExportDatabasePage.GetPageGUID()),
                    new SetupPageItem("save.png", GetPageName(EnumSetupPage.ImportDatabasePage), "ImportDatabaseButton", ImportDatabasePage.GetPageGUID()),
                    new SetupPageItem("reset.png", GetPageName(EnumSetupPage.SetupResetTransmitTimesPage), "SetupResetTransmitTimesButton", SetupResetTransmitTimesPage.GetPageGUID()),
                    new SetupPageItem("reset.png", GetPageName(EnumSetupPage.SetupDemoResetPage), "SetupDemoResetButton", SetupDemoResetPage.GetPageGUID()),
                    new SetupPageItem("iconsearch.png", "Report Warning Instructions", "SetupIEInstructionButton", SetupIEInstructionPage.GetPageGUID()),
                    new SetupPageItem("editcustomer.png", GetPageName(EnumSetupPage.AboutPage), "AboutButton", AboutPage.GetPageGUID())
                };
            }
            catch (Exception ex)
            {
                // Logged and not thrown. Properties assigned before the failure keep their values,
                // and the rest stay at their defaults, including null lists.
                AppErrorLogs(ex, ErrorViews.vSetupViewModel, ErrorViews.mSetupViewModel);
            }
        }

        #region Titles

        /// <summary>
        /// The name a setup page goes by, in its title and in the setup lists.
        /// </summary>
        public static string GetPageName(EnumSetupPage ePage)
        {
            // Any other value, including Setting, gives "Setup". The camera, toolbar-colour and
            // report-instruction rows instead pass their names as literal text.
            switch (ePage)
            {
                case EnumSetupPage.ExportDatabasePage: return "Export Databases";
                case EnumSetupPage.ImportDatabasePage: return "Import Databases";
                case EnumSetupPage.MyAccountView: return "My Account";
                case EnumSetupPage.EmailSetupView: return "Email Setup";
                case EnumSetupPage.SetupDrawDelayPage: return "Invoice Draw Delay";
                case EnumSetupPage.SetupPrinterSettingsPage: return "Printer Settings";
                case EnumSetupPage.SetupNetRetryPage: return "Network Retry Count";
                case EnumSetupPage.SetupNetworkDelayPage: return "Network Delay";
                case EnumSetupPage.SetupUpdateFreqPage: return "Update Frequency";
                case EnumSetupPage.SetupDemoResetPage: return "Reset Demo Databases";
                case EnumSetupPage.SetupResetTransmitTimesPage: return "Reset Transmit Times";
                case EnumSetupPage.StepQty: return "Step Quantity";
                case EnumSetupPage.AboutPage: return "About";
                case EnumSetupPage.TableSyncDateView: return "Table Sync Dates";
                default: return "Setup";
            }
        }

        public static string GetTitle(EnumSetupPage ePage)
        {
            // Stays "" if the name lookup or the title build throws.
            string sTitle = "";

            try
            {
                // Example: SetupUpdateFreqPage maps to "Update Frequency", giving "GalreNix " +
                // MainLib.mg_sAppName + " - Update Frequency - " + the signed-in user name.
                sTitle = GetTitle(GetPageName(ePage));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSetupViewModel, ErrorViews.mSGetTitle);
            }

            return sTitle;
        }

        /// <summary>
        /// "GalreNix [app] - [page] - [user]", as the other pages of the program title themselves.
        /// </summary>
        public static string GetTitle(string sPageName)
        {
            // Not wrapped in try, so an exception from the app-name or user-name lookup reaches
            // the caller. The enum overload above catches it; direct callers such as
            // SetupCameraPage do not.
            string sTitle = "GalreNix ";
            sTitle += MainLib.mg_sAppName;
            sTitle += " - " + sPageName + " - ";
            sTitle += Radius360XGlobal.GetLoginUserName();
            return sTitle;
        }

        #endregion

        /// <summary>
        /// Reloads the settings from the Program row of the signed-in user and the list of paired
        /// Bluetooth devices, so a page shows the stored values each time it appears.
        /// </summary>
        public void Initialize(Page page)
        {
            try
            {
                // A null page throws here, and the whole reload is skipped and only logged.
                Logger.LogInfo(TAG, "Initialize for {0}", page.GetType().Name);

                DBProgramUse dbProgramUse = new DBProgramUse();

                // If no row loads, the text, address, frequency and check properties keep their
                // previous values, for example the constructor defaults on a first appearance.
                if (dbProgramUse.FillInProgramData(Radius360XGlobal.GetLoginUserName()))
                {
                    NetworkDelayEntryBoxText = dbProgramUse.GetNetworkDelay().ToString();
                    NetworkRetryCountEntryBoxText = dbProgramUse.GetNetworkRetryCount().ToString();
                    InvoiceDrawDelayEntryBoxText = dbProgramUse.GetInvoiceRedrawDelay().ToString();
                    PrinterMAC = dbProgramUse.GetPrinterAddress();
                    UpdateFrequencySelectedName = dbProgramUse.GetUpdateFrequency();
                    // Any stored value other than 1 reads as unchecked.
                    UpdateOnStartupChecked = (dbProgramUse.GetUpdateOnStartup() == 1);
                }

                List<string> listAdapters = new List<string>();
                // The adapter list is rebuilt even when the row did not load. A count of 0 gives
                // an empty list.
                int nCount = Radius360XGlobal.GetBlueToothAdapterCount();

                for (int i = 0; i < nCount; i++)
                {
                    listAdapters.Add(Radius360XGlobal.GetBlueToothAdapterName(i));
                }

                // A new list replaces the old one rather than changing it in place.
                BluetoothAdapterCollection = listAdapters;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSetupViewModel, ErrorViews.mSInitialize);
            }
        }

        #region Setup items

        /// <summary>
        /// The image button of a SetupPage row: returns the GUID of the page the row opens, or ""
        /// for none.
        /// </summary>
        public string MainSetupButton_Pressed(object sender, Page page)
        {
            string sPageGUID = "";

            try
            {
                // The sender is cast to BindableObject. Any other type throws
                // InvalidCastException, which is logged, and the result is "".
                sPageGUID = GetItemPageGUID(((BindableObject)sender).BindingContext);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSetupViewModel, ErrorViews.mMainSetupButton_Pressed);
            }

            return sPageGUID;
        }

        /// <summary>
        /// The label of a SetupPage row: as MainSetupButton_Pressed.
        /// </summary>
        public string MainSetupLabel_Tapped(object sender, Page page)
        {
            string sPageGUID = "";

            try
            {
                // Same cast and rule as MainSetupButton_Pressed; the row comes from the label's
                // BindingContext.
                sPageGUID = GetItemPageGUID(((BindableObject)sender).BindingContext);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSetupViewModel, ErrorViews.mMainSetupLabel_Tapped);
            }

            return sPageGUID;
        }

        /// <summary>
        /// The selected row of the SetupPage list: as MainSetupButton_Pressed; a cleared selection
        /// (null) gives "".
        /// </summary>
        public string ProcessCurrentCell(object oSelectedItem, Page page)
        {
            string sPageGUID = "";

            try
            {
                // The selected item is passed through without a cast, so a wrong type gives ""
                // here rather than an exception.
                sPageGUID = GetItemPageGUID(oSelectedItem);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSetupViewModel, ErrorViews.mProcessCurrentCell);
            }

            return sPageGUID;
        }

        private string GetItemPageGUID(object oItem)
        {
            // The "as" cast turns null or any other type into null, so every caller gets "" rather
            // than an exception.
            SetupPageItem setupPageItem = oItem as SetupPageItem;

            if (setupPageItem == null)
            {
                return "";
            }

            Logger.LogInfo(TAG, "Setup item {0} opens {1}", setupPageItem.XName, setupPageItem.PageGUID);
            // This can itself be "" for a row built without a GUID, such as Update Now in
            // SettingViewModel.
            return setupPageItem.PageGUID;
        }

        #endregion

        #region Properties

        public string PageTitle
        {
            get => pageTitle;
            set => SetProperty(ref pageTitle, value);
        }

        public double LabelHeightRequestBinder
        {
            get => labelHeightRequestBinder;
            set => SetProperty(ref labelHeightRequestBinder, value);
        }

        public List<SetupPageItem> SetupPageItemsList
        {
            get => setupPageItemsList;
            set => SetProperty(ref setupPageItemsList, value);
        }

        public string NetworkDelayEntryBoxText
        {
            get => networkDelayEntryBoxText;
            set => SetProperty(ref networkDelayEntryBoxText, value);
        }

        public string NetworkRetryCountEntryBoxText
        {
            get => networkRetryCountEntryBoxText;
            set => SetProperty(ref networkRetryCountEntryBoxText, value);
        }

        public string InvoiceDrawDelayEntryBoxText
        {
            get => invoiceDrawDelayEntryBoxText;
            set => SetProperty(ref invoiceDrawDelayEntryBoxText, value);
        }

        public bool NetworkDelaySetterVisible
        {
            get => networkDelaySetterVisible;
            set => SetProperty(ref networkDelaySetterVisible, value);
        }

        public bool NetworkRetryCountSetterVisible
        {
            get => networkRetryCountSetterVisible;
            set => SetProperty(ref networkRetryCountSetterVisible, value);
        }

        /// <summary>
        /// Fixed at construction from the platform number, and nothing in this class changes it
        /// later.
        /// </summary>
        public bool BluetoothAndroidPickerVisible
        {
            get => bluetoothAndroidPickerVisible;
            set => SetProperty(ref bluetoothAndroidPickerVisible, value);
        }

        public GridLength PrinterColumn1Width
        {
            get => printerColumn1Width;
            set => SetProperty(ref printerColumn1Width, value);
        }

        public GridLength PrinterColumn2Width
        {
            get => printerColumn2Width;
            set => SetProperty(ref printerColumn2Width, value);
        }

        public GridLength PrinterColumn3Width
        {
            get => printerColumn3Width;
            set => SetProperty(ref printerColumn3Width, value);
        }

        /// <summary>
        /// Names of the paired Bluetooth devices, in the order of Radius360XGlobal's adapter
        /// addresses, so an index into one is an index into the other.
        /// </summary>
        public List<string> BluetoothAdapterCollection
        {
            get => bluetoothAdapterCollection;
            set => SetProperty(ref bluetoothAdapterCollection, value);
        }

        public string BluetoothAdapterSelectedName
        {
            get => bluetoothAdapterSelectedName;
            set => SetProperty(ref bluetoothAdapterSelectedName, value);
        }

        /// <summary>
        /// Holds the row's printer address as read in Initialize, or "" before any row has loaded.
        /// </summary>
        public string PrinterMAC
        {
            get => printerMAC;
            set => SetProperty(ref printerMAC, value);
        }

        /// <summary>
        /// Fixed in the constructor. SetupUpdateFreqPage looks up UpdateFrequencySelectedName in
        /// this list to place its picker.
        /// </summary>
        public List<string> UpdateFrequencyCollection
        {
            get => updateFrequencyCollection;
            set => SetProperty(ref updateFrequencyCollection, value);
        }

        /// <summary>
        /// Holds the text as stored in the row, not an index. A stored text outside
        /// UpdateFrequencyCollection matches no picker entry.
        /// </summary>
        public string UpdateFrequencySelectedName
        {
            get => updateFrequencySelectedName;
            set => SetProperty(ref updateFrequencySelectedName, value);
        }

        public bool UpdateOnStartupChecked
        {
            get => updateOnStartupChecked;
            set => SetProperty(ref updateOnStartupChecked, value);
        }

        /// <summary>
        /// Names of the device's cameras, as ICameraListings gives them (the first is blank).
        /// </summary>
        public List<string> CameraListingCollection
        {
            get => cameraListingCollection;
            set => SetProperty(ref cameraListingCollection, value);
        }

        /// <summary>
        /// SetupCameraPage sets this to the name at the chosen index, or to "" when the stored lens
        /// value is not among the listed ids.
        /// </summary>
        public string CameraListingSelectedName
        {
            get => cameraListingSelectedName;
            set => SetProperty(ref cameraListingSelectedName, value);
        }

        #endregion
    }
}
