/*
 * Lists five email-capable screens, numbered 0 to 4 by position.
 */
namespace GalreNix
{
    public enum EnumLoaderEmailScreens
    {
        TruckLoading,
        Delivery,
        InvoicePreDelivery,
        Invoices,
        FromEmailSetting
    }

}
