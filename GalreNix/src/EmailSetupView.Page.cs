namespace GalreNix
{
    /// <summary>
    /// The GUID by which the setup lists open EmailSetupView (Radius360XGlobal.ChangeToPage).
    /// </summary>
    public partial class EmailSetupView
    {
        static string mg_pageGUID = "59c7022d-672e-499e-a687-376b884bb773";

        public static string GetPageGUID()
        {
            return mg_pageGUID;
        }
    }
}
