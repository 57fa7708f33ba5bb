/*
 * Loads the compiled XAML layout and binds a fresh OpenInvoiceViewModel, logging any construction
 * failure rather than rethrowing it.
 */
using System;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenInvoiceView : ContentView
    {
        public OpenInvoiceView()
        {
            try
            {
                InitializeComponent();
                this.BindingContext = new OpenInvoiceViewModel();
            }
            catch (Exception ex)
            {
                // The view is still constructed after a failure here, possibly without its layout
                // or binding context.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vOpenInvoiceView,ErrorViews.mOpenInvoiceView,"");
            }
        }

        
    }
}
