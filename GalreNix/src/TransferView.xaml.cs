/*
 * Builds the transfer view from compiled XAML and binds it to a new TransferViewModel of its own.
 */
using GalreNix;
using GalreNix.CustomControls;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransferView : ContentView
    {
        public TransferView()
        {
            InitializeComponent();
            // Each view instance gets its own view model.
            BindingContext = new TransferViewModel();
        }
    }
}
