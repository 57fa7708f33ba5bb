namespace GalreNix
{
    /// <summary>
    /// One row of a setup list (SetupPage, SettingPage): its image and label, the name that
    /// identifies it (the x:Name its button had, e.g. "UpdateNowButton") and the GUID of the page
    /// it opens, as that page's GetPageGUID() gives it ("" when the row opens no page).
    /// </summary>
    public class SetupPageItem
    {
        public string SetupImage { get; set; }
        public string SetupLabel { get; set; }
        public string XName { get; set; }
        public string PageGUID { get; set; }

        public SetupPageItem(string sSetupImage, string sSetupLabel, string sXName, string sPageGUID)
        {
            SetupImage = sSetupImage;
            SetupLabel = sSetupLabel;
            XName = sXName;
            PageGUID = sPageGUID;
        }
    }
}
