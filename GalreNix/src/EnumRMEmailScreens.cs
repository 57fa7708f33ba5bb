/*
 * Lists four email-capable screens numbered 0 to 3 by position, so FromEmailSetting is 3 here but
 * 4 in the loader list.
 */
namespace GalreNix
{
    public enum EnumRMEmailScreens
    {
        TruckLoading,
        Delivery,
        InvoicePreDelivery,
        FromEmailSetting
    }
}
