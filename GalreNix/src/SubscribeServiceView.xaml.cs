/*
 * Shows the subscribe-service view, binding it to a freshly created SubscribeServiceViewModel
 * after the XAML loads.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
namespace GalreNix {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscribeServiceView: ContentView {
        public SubscribeServiceView() {
            InitializeComponent();
            BindingContext = new SubscribeServiceViewModel();
        }
    }
}
