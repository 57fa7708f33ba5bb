/*
 * Builds a Xamarin.Forms view bound to a new InvoiceViewModel, logging any construction failure
 * instead of letting it propagate.
 */
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InvoiceView : ContentView
    {
        public InvoiceView()
        {
            try
            {
                InitializeComponent();
                // Skipped if InitializeComponent throws, so the view is then left without this
                // binding context.
                BindingContext = new InvoiceViewModel();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vInvoiceView, RmErrorViews.mInvoiceView, "");
            }
        }
    }
}
