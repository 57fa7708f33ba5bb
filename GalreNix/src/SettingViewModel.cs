/*
 * Builds the fixed list of SetupPageItem rows shown under Setup and turns a tapped row into either
 * a sync request or a page change. The constructor fills Title, LoadMessage and the row list once,
 * and SettingTapped then routes each tap by the row's XName and PageGUID. Failures in either step
 * are logged through AppErrorLogs and not thrown. A constructor that fails part way leaves any
 * property not yet assigned at its default, so the row list can be null.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace GalreNix.ViewModels
{
    /// <summary>
    /// View model of SettingPage, the dashboard's Setup item: "Update Now", which runs a sync with
    /// the server, and the setup pages of EnumSetupPage that the program has, each opened by its
    /// page GUID as SetupPage opens them.
    /// </summary>
    public class SettingViewModel : BaseViewModel
    {
        private const string TAG = "SettingViewModel";

        private List<SetupPageItem> setupPageItemsList;
        private string loadMessage;

        public SettingViewModel()
        {
            try
            {
                Title = SetupViewModel.GetTitle(EnumSetupPage.Setting);
                LoadMessage = "Loading...";

                // Each row holds an icon file, a caption, an XName and the GUID that SettingTapped
                // hands to ChangeToPage. The Update Now row has an empty GUID because
                // SettingTapped never navigates for it. Its XName must stay exactly
                // "UpdateNowButton" to match the check there.
                SetupPageItemsList = new List<SetupPageItem>
                {
                    new SetupPageItem("send.png", "Update Now", "UpdateNowButton", ""),
                    new SetupPageItem("save.png", SetupViewModel.GetPageName(EnumSetupPage.ExportDatabasePage), "ExportDatabaseButton", ExportDatabasePage.GetPageGUID()),
                    new SetupPageItem("save.png", SetupViewModel.GetPageName(EnumSetupPage.ImportDatabasePage), "ImportDatabaseButton", ImportDatabasePage.GetPageGUID()),
                    new SetupPageItem("email.png", SetupViewModel.GetPageName(EnumSetupPage.EmailSetupView), "EmailSetupButton", EmailSetupView.GetPageGUID()),
                    new SetupPageItem("editcustomer.png", SetupViewModel.GetPageName(EnumSetupPage.MyAccountView), "MyAccountButton", MyAccountView.GetPageGUID()),
                    new SetupPageItem("print.png", SetupViewModel.GetPageName(EnumSetupPage.SetupDrawDelayPage), "SetupDrawDelayButton", SetupDrawDelayPage.GetPageGUID()),
                    new SetupPageItem("print.png", SetupViewModel.GetPageName(EnumSetupPage.SetupPrinterSettingsPage), "SetupPrinterSettingsButton", SetupPrinterSettingsPage.GetPageGUID()),
                    new SetupPageItem("send.png", SetupViewModel.GetPageName(EnumSetupPage.SetupNetRetryPage), "SetupNetRetryButton", SetupNetRetryPage.GetPageGUID()),
                    new SetupPageItem("send.png", SetupViewModel.GetPageName(EnumSetupPage.SetupNetworkDelayPage), "SetupNetworkDelayButton", SetupNetworkDelayPage.GetPageGUID()),
                    new SetupPageItem("calendar.png", SetupViewModel.GetPageName(EnumSetupPage.SetupUpdateFreqPage), "SetupUpdateFreqButton", SetupUpdateFreqPage.GetPageGUID()),
                    new SetupPageItem("reset.png", SetupViewModel.GetPageName(EnumSetupPage.SetupDemoResetPage), "SetupDemoResetButton", SetupDemoResetPage.GetPageGUID()),
                    new SetupPageItem("reset.png", SetupViewModel.GetPageName(EnumSetupPage.SetupResetTransmitTimesPage), "SetupResetTransmitTimesButton", SetupResetTransmitTimesPage.GetPageGUID()),
                    new SetupPageItem("editcustomer.png", SetupViewModel.GetPageName(EnumSetupPage.AboutPage), "AboutButton", AboutPage.GetPageGUID())
                };
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so the view model is still created with whatever was
                // assigned before the failure.
                AppErrorLogs(ex, ErrorViews.vSettingPage, ErrorViews.mSettingPage);
            }
        }

        public List<SetupPageItem> SetupPageItemsList
        {
            get => setupPageItemsList;
            // Only a whole new list assigned here goes through SetProperty. Items added to the
            // current list in place do not pass through this setter.
            set => SetProperty(ref setupPageItemsList, value);
        }

        /// <summary>
        /// The text beside the busy indicator while IsLoadingMoreItems shows it.
        /// </summary>
        public string LoadMessage
        {
            get => loadMessage;
            set => SetProperty(ref loadMessage, value);
        }

        /// <summary>
        /// "Update Now" asks the activity for a sync (NAV_UpdateData), whose end hides the loading
        /// overlay; any other item opens its page, and the overlay is hidden once it is pushed.
        /// </summary>
        public void SettingTapped(SetupPageItem setupPageItem)
        {
            try
            {
                // A null item throws on XName here, the catch below logs it, and nothing is sent.
                Logger.LogInfo(TAG, "SettingTapped {0}", setupPageItem.XName);

                // This is an exact, case-sensitive match on the XName given in the constructor, so
                // renaming that row's XName turns Update Now into a page change with an empty
                // GUID.
                if (setupPageItem.XName == "UpdateNowButton")
                {
                    // The whole item travels as Parameter. This method neither waits for the sync
                    // nor hides the overlay itself.
                    MessagingCenter.Send(new NavigationMessage { Parameter = setupPageItem }, NavigationMessage.eNavigationMessage.NAV_UpdateData.ToString());
                }
                else
                {
                    Radius360XGlobal.ChangeToPage(null, App.mg_nPlatformAssigned, "", setupPageItem.PageGUID, 1);
                    // Sent only after ChangeToPage returns. If ChangeToPage throws, this step is
                    // skipped and the catch logs the error instead.
                    MessagingCenter.Send("EndLOAD", "endloading");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSettingPage, ErrorViews.mSettingTapped);
            }
        }
    }
}
