/*
 * Keeps the cart list page open when the device back button is pressed by overriding the page's
 * back button handling.
 */
using SQLite;

using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

using ios = Xamarin.Forms.PlatformConfiguration.iOS;
using android = Xamarin.Forms.PlatformConfiguration.Android;

namespace GalreNix
{
    public partial class ProductCartListView : IndigoContentPage
    {
        /// <summary>
        /// Returning true reports the press as handled without calling the base handling, so the
        /// page stays where it is.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            //do nothing
            return true;
        }
    }
}
