using Xamarin.Forms;

namespace GalreNix
{
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// Moves from the page sFromGUID to the page whose GetPageGUID() is sToGUID: when nPushPop
        /// is 1 a new page of that kind is pushed, otherwise the top page is popped. The navigation
        /// used is page's, or the app's main page's when page is null, so the main page must then
        /// be a NavigationPage. A GUID that no page has moves nothing.
        /// </summary>
        public static void ChangeToPage(Page page, int nPlatform, string sFromGUID, string sToGUID, int nPushPop)
        {
            Logger.LogInfo("Radius360XGlobal", "ChangeToPage from {0} to {1} push/pop {2}", sFromGUID, sToGUID, nPushPop);

            INavigation navigation = (page != null) ? page.Navigation : Application.Current.MainPage.Navigation;

            if (nPushPop == 1)
            {
                Page pageTo = CreatePage(nPlatform, sToGUID);

                if (pageTo == null)
                {
                    Logger.LogError("Radius360XGlobal", "ChangeToPage no page has GUID {0}", sToGUID);
                    return;
                }

                navigation.PushAsync(pageTo);
            }
            else
            {
                navigation.PopAsync();
            }
        }

        /// <summary>
        /// A new page of the kind whose GetPageGUID() is sPageGUID, or null.
        /// </summary>
        static Page CreatePage(int nPlatform, string sPageGUID)
        {
            if (sPageGUID == SetupPage.GetPageGUID()) return new SetupPage(nPlatform);
            if (sPageGUID == SetupPrinterSettingsPage.GetPageGUID()) return new SetupPrinterSettingsPage(nPlatform);
            if (sPageGUID == SetupNetworkDelayPage.GetPageGUID()) return new SetupNetworkDelayPage(nPlatform);
            if (sPageGUID == SetupNetRetryPage.GetPageGUID()) return new SetupNetRetryPage(nPlatform);
            if (sPageGUID == SetupDrawDelayPage.GetPageGUID()) return new SetupDrawDelayPage(nPlatform);
            if (sPageGUID == SetupUpdateFreqPage.GetPageGUID()) return new SetupUpdateFreqPage(nPlatform);
            if (sPageGUID == SetupCameraPage.GetPageGUID()) return new SetupCameraPage(nPlatform);
            if (sPageGUID == SetupToolbarColorPage.GetPageGUID()) return new SetupToolbarColorPage(nPlatform);
            if (sPageGUID == SetupResetTransmitTimesPage.GetPageGUID()) return new SetupResetTransmitTimesPage(nPlatform);
            if (sPageGUID == SetupDemoResetPage.GetPageGUID()) return new SetupDemoResetPage(nPlatform);
            if (sPageGUID == SetupIEInstructionPage.GetPageGUID()) return new SetupIEInstructionPage(nPlatform);
            if (sPageGUID == AboutPage.GetPageGUID()) return new AboutPage(nPlatform);
            if (sPageGUID == EmailSetupView.GetPageGUID()) return new EmailSetupView(nPlatform);
            if (sPageGUID == MyAccountView.GetPageGUID()) return new MyAccountView(nPlatform);
            if (sPageGUID == ExportDatabasePage.GetPageGUID()) return new ExportDatabasePage("");
            if (sPageGUID == ImportDatabasePage.GetPageGUID()) return new ImportDatabasePage("");
            return null;
        }
    }
}
