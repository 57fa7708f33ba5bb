/*
 * Shows a submitted credit memo on a page without navigation chrome, bound to a view model built
 * from the given product.
 */
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittedCreditMemoPdfView : ContentPage
    {
        public SubmittedCreditMemoPdfView(CreditMemoProduct creditMemoProduct)
        {
            InitializeComponent();
            // Hiding both the back button and the bar leaves the page full-screen.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new SubmittedCreditMemoPdfViewModel(creditMemoProduct);
        }
    }
}
