namespace GalreNix
{
    /// <summary>
    /// The captions and visibility of a grid's columns, which the screens bind to.
    /// A name that no row sets keeps an empty caption and stays visible.
    /// </summary>
    public class GridDynamicProperty
    {
        public string Column1 { get; set; } = "";
        public bool Column1IsVisible { get; set; } = true;
        public string Column2 { get; set; } = "";
        public bool Column2IsVisible { get; set; } = true;
        public string Column3 { get; set; } = "";
        public bool Column3IsVisible { get; set; } = true;
        public string Column4 { get; set; } = "";
        public bool Column4IsVisible { get; set; } = true;
        public string Column5 { get; set; } = "";
        public bool Column5IsVisible { get; set; } = true;
        public string Column6 { get; set; } = "";
        public bool Column6IsVisible { get; set; } = true;
        public string Column7 { get; set; } = "";
        public bool Column7IsVisible { get; set; } = true;
        public string Column8 { get; set; } = "";
        public bool Column8IsVisible { get; set; } = true;
        public string Column9 { get; set; } = "";
        public bool Column9IsVisible { get; set; } = true;
        public string Column10 { get; set; } = "";
        public bool Column10IsVisible { get; set; } = true;
        public string Column11 { get; set; } = "";
        public bool Column11IsVisible { get; set; } = true;
        public string Column12 { get; set; } = "";
        public bool Column12IsVisible { get; set; } = true;
        public string Column13 { get; set; } = "";
        public bool Column13IsVisible { get; set; } = true;
        public string Column14 { get; set; } = "";
        public bool Column14IsVisible { get; set; } = true;
        public string Column15 { get; set; } = "";
        public bool Column15IsVisible { get; set; } = true;
        public string Column16 { get; set; } = "";
        public bool Column16IsVisible { get; set; } = true;
        public string Column17 { get; set; } = "";
        public bool Column17IsVisible { get; set; } = true;

        /// <summary>
        /// Sets the caption and visibility of the column a layout row names ("Column1"...);
        /// names this class does not hold are passed over.
        /// </summary>
        public void Set(string sName, string sText, bool bIsVisible)
        {
            if (string.IsNullOrEmpty(sName))
                return;
            GetType().GetProperty(sName)?.SetValue(this, sText ?? "");
            GetType().GetProperty(sName + "IsVisible")?.SetValue(this, bIsVisible);
        }
    }
}
