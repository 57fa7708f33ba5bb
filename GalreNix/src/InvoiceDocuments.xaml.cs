/*
 * Shows an invoice document page with no navigation bar or back button, binding to a view model
 * built from the invoice values passed in, and loads the document from file on appearance until
 * the view model's flag is set.
 */
using System.Net.Http;
using Telerik.XamarinForms.ImageEditor;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace GalreNix {
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class InvoiceDocuments : ContentPage {
      InvoiceDocumentViewModel vm;
      public InvoiceDocuments(
         string ackNumber,
         string InvoiceId,
         string InvoiceNumber,
         string TotalAmount,
         string FromScreen = "") {
         InitializeComponent();
         NavigationPage.SetHasBackButton(this, false);
         NavigationPage.SetHasNavigationBar(this, false);
         // The same instance is kept in vm so OnAppearing can reach the binding context.
         BindingContext = vm = new InvoiceDocumentViewModel(
            ackNumber,
            InvoiceId,
            InvoiceNumber,
            TotalAmount,
            FromScreen);
      }

      protected override void OnAppearing() {
         base.OnAppearing();
         // OnAppearing fires each time the page is shown again, so setting the flag after loading
         // stops a repeat load.
         if (!vm.IsOnAppear) {
            vm.GetDocFromFile();
            vm.IsOnAppear = true;
         }
      }
   }
}
