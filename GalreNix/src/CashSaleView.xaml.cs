using GalreNix.MVVMViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CashSaleView : ContentView
    {
        public CashSaleView()
        {
            // Builds the XAML-declared controls first, so their bindings pick up the view model
            // assigned next.
            InitializeComponent();
            // Every view instance creates its own view model, so no cash sale state is shared
            // between instances.
            BindingContext = new CashSaleViewModel();
        }
    }
}
