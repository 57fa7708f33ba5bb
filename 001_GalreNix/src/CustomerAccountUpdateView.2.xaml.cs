using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerAccountUpdateView : ContentPage
    {
        public CustomerAccountUpdateView()
        {
            // InitializeComponent must run first so the XAML-defined controls exist before use.
            InitializeComponent();
        }

    }
}
