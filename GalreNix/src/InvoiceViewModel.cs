using System;
using System.Linq;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The driver's Invoice screen: the invoices of the signed-in driver's stops, listed, searched,
    /// sorted and opened as the sales rep's invoice list does it (OpenInvoiceViewModel), with the
    /// driver's grid captions; Upload Documents opens the documents of the invoice chosen last.
    /// </summary>
    public class InvoiceViewModel : OpenInvoiceViewModel
    {
        public InvoiceViewModel() : base(Radius360XGlobal.GetDriver()?.Id ?? "")
        {
            try
            {
                SetDynamicProperty(EnumMenu.DriverInvoice.ToString(), EnumGridName.DriverInvoiceGrid.ToString(), EnumGridName.DriverInvoiceDetailGrid.ToString());
                UpLoadImgCommand = new Command(UpLoadImgExecute);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vInvoiceViewModel, RmErrorViews.mInvoiceViewModel);
            }
        }

        public Command UpLoadImgCommand { get; set; }

        private async void UpLoadImgExecute()
        {
            try
            {
                Invoices invoice = Invoices.FirstOrDefault();
                if (invoice == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Invoice", "Please select an invoice.", "Ok");
                    return;
                }
                await Application.Current.MainPage.Navigation.PushAsync(new InvoiceDocuments(invoice.Identifier, invoice.Id,
                    invoice.RadiusInvoiceNumber, invoice.TotalAmount.ToString("C2"), "InvoiceView"));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vInvoiceViewModel, RmErrorViews.mInvoiceViewModel);
            }
        }
    }
}
