namespace GalreNix
{
    /// <summary>
    /// The program-wide state of the signed-in session. The login name picks the user's own
    /// database files.
    /// </summary>
    public partial class Radius360XGlobal
    {
        static string mg_sLoginUserName = "";

        public static string GetLoginUserName()
        {
            return mg_sLoginUserName;
        }

        public static void SetLoginUserName(string sUserName)
        {
            mg_sLoginUserName = sUserName ?? "";
        }
    }
}
