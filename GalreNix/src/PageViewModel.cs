using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The page that a page pushed over the dashboard shows (the cart's ProductCartListView sets
    /// itself here when it is made).
    /// </summary>
    public static class PageViewModel
    {
        public static Page IPageChild { get; set; }
    }
}
