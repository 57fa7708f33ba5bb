using System;
using Xamarin.Essentials;

namespace GalreNix
{
    /// <summary>
    /// The Dashboard screen: a web view of the company's BI reports. No synced table or setting
    /// of the program names their address, so it is read as the server's name is, from the
    /// app's settings (Xamarin.Essentials Preferences, "BiUrl"); without it the view is empty.
    /// </summary>
    public class DashboardViewModel : BaseViewModel
    {
        public const string BI_URL_SETTING = "BiUrl";

        string biUrl;

        public DashboardViewModel()
        {
            try
            {
                BiUrl = Preferences.Get(BI_URL_SETTING, "");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vDashboardViewModel, ErrorViews.mDashboardViewModel);
            }
        }

        public string BiUrl { get => biUrl; set => SetProperty(ref biUrl, value); }
    }
}
