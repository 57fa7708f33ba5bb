namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XGlobal: the flags the invoice screens set.
    /// </summary>
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// True once an invoice of the sales rep's invoice list is opened (OpenInvoiceViewModel),
        /// false when the list is shown again.
        /// </summary>
        public static bool IsRmInvoice = false;

        static bool mg_bIsImageDownload = false;

        /// <summary>
        /// Whether an update downloads images; the per-screen invoice update turns it off.
        /// </summary>
        public static void SetIsImageDownload(bool bIsImageDownload)
        {
            mg_bIsImageDownload = bIsImageDownload;
        }
    }
}
