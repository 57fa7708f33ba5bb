using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoiceFormView : ContentPage
    {
        /// <summary>
        /// The invoices as one document; pdfTitle heads each invoice and names the page. Opened from
        /// a delivered stop, the page goes on to its payment or to the next stop.
        /// </summary>
        public InvoiceFormView(ObservableCollection<Invoices> invoices, string pdfTitle, StopListItem stop = null)
        {
            try
            {
                InitializeComponent();
                BindingContext = new InvoiceFormViewModel(invoices, pdfTitle, stop);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vInvoiceFormView, RmErrorViews.mInvoiceFormView);
            }
        }
    }
}
