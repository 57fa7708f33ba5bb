/*
 * Loads its compiled XAML layout, then binds it to a new DriverRouteViewModel created for each
 * view instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverRouteView : ContentView
    {
        public DriverRouteView()
        {
            InitializeComponent();
            BindingContext = new DriverRouteViewModel();
        }
    }
}
