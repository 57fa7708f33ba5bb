/*
 * Code-behind for a build-time-compiled XAML resource dictionary holding markup-defined resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace GalreNix{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TelerikLoginStyles : ResourceDictionary
    {
        public TelerikLoginStyles()
        {
            // Loads the XAML-declared resources; without this call the dictionary stays empty.
            InitializeComponent();
        }
    }
}
