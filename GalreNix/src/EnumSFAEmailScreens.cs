/*
 * Lists six email-capable screens numbered 0 to 5 by position, so reordering them changes their
 * values.
 */
namespace GalreNix
{
    public enum EnumSFAEmailScreens
    {
        CallPlan,
        SubmittedOrder,
        Invoice,
        Catalog,
        OrderGuide,
        FromEmailSetting
    }
}
