/*
 * Loads the compiled XAML layout, then binds the view to a new DriverPaymentsViewModel created for
 * each instance.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriverPaymentsView : ContentView
    {
        public DriverPaymentsView()
        {
            InitializeComponent();
            BindingContext = new DriverPaymentsViewModel();
        }
    }
}
