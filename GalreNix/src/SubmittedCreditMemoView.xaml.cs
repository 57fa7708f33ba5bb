/*
 * Builds a compiled XAML content view that creates its own view model and binds its markup to it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittedCreditMemoView : ContentView
    {
        SubmittedCreditMemoViewModel vm;

        public SubmittedCreditMemoView()
        {
            InitializeComponent();
            vm = new SubmittedCreditMemoViewModel();
            // Set after InitializeComponent, so the loaded XAML elements inherit this view model
            // as their binding source.
            BindingContext = vm;
        }
    }
}
