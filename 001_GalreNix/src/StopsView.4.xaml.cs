using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.Primitives;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StopsView : ContentView
    {
        public StopsView()
        {
            // The XAML is compiled, so errors in the markup show up at build time.
            this.InitializeComponent();        
        }
    }
}
