namespace GalreNix
{
    /// <summary>
    /// The captions and visibility of a screen's buttons, which the screens bind to.
    /// A name that no row sets keeps an empty caption and stays visible.
    /// </summary>
    public class ButtonDynamicProperty
    {
        public string Button1 { get; set; } = "";
        public bool Button1IsVisible { get; set; } = true;
        public string Button2 { get; set; } = "";
        public bool Button2IsVisible { get; set; } = true;
        public string Button3 { get; set; } = "";
        public bool Button3IsVisible { get; set; } = true;
        public string Button4 { get; set; } = "";
        public bool Button4IsVisible { get; set; } = true;
        public string Button5 { get; set; } = "";
        public bool Button5IsVisible { get; set; } = true;
        public string Button6 { get; set; } = "";
        public bool Button6IsVisible { get; set; } = true;
        public string Button7 { get; set; } = "";
        public bool Button7IsVisible { get; set; } = true;
        public string Button8 { get; set; } = "";
        public bool Button8IsVisible { get; set; } = true;
        public string Button9 { get; set; } = "";
        public bool Button9IsVisible { get; set; } = true;
        public string Button10 { get; set; } = "";
        public bool Button10IsVisible { get; set; } = true;
        public string Button11 { get; set; } = "";
        public bool Button11IsVisible { get; set; } = true;
        public string Button12 { get; set; } = "";
        public bool Button12IsVisible { get; set; } = true;
        public string Button13 { get; set; } = "";
        public bool Button13IsVisible { get; set; } = true;
        public string Button14 { get; set; } = "";
        public bool Button14IsVisible { get; set; } = true;
        public string Button15 { get; set; } = "";
        public bool Button15IsVisible { get; set; } = true;

        /// <summary>
        /// Sets the caption and visibility of the button a layout row names ("Button1"...);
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
