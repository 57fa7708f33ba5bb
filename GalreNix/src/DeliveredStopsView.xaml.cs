using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeliveredStopsView : ContentView
    {
        /// <summary>
        /// Sets a fresh view model on each construction; every grid binding resolves against it.
        /// </summary>
        public DeliveredStopsView()
        {
            // Must run before BindingContext is set so the named grid exists to receive bindings.
            InitializeComponent();
            // Create the view-model object needed by this particular view.
            BindingContext = new DeliveredStopsViewModel();
        }
    }
}
