using System;

namespace GalreNix
{
    /// <summary>
    /// The Sample Order screen: the web portal's sales order page, the one that the order SMS
    /// links to (SmsViewModel), for the signed-in client, without an order of the device.
    /// </summary>
    public class SampleOrderViewModel : BaseViewModel
    {
        string smsUrl = "";

        public SampleOrderViewModel()
        {
            try
            {
                // The link names the portal's server as the SMS links do: apione or apitwo.
                string sIndicator = Radius360XGlobal.SERVER_NAME.Contains("apione") ? "apione" : "apitwo";
                SMSUrl = "https://radius360xweb.example/SMSSalesOrder.aspx?CID=" + MainLib.GetLoggedInClientId()
                    + "&UKey=" + Guid.NewGuid().ToString("D") + "&SName=" + sIndicator;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSampleOrderViewModel, ErrorViews.mSampleOrderViewModel);
            }
        }

        public string SMSUrl { get => smsUrl; set => SetProperty(ref smsUrl, value); }
    }
}
