/*
 * Builds a XAML-compiled content view and binds it to its own new SampleOrderViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SampleOrderView : ContentView
    {
        public SampleOrderView()
        {
            InitializeComponent();

            // Each view instance creates a separate view model, so no state is shared between
            // views.
            BindingContext = new SampleOrderViewModel();
        }
    }
}
