/*
 * A page that shows the pre-invoice for the given open stops by binding itself to a
 * PreInvoiceFormViewModel built from them.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreInvoiceFormView : ContentPage
    {
        /// <summary>
        /// The pre-invoice of the open stops, to print before they are delivered.
        /// </summary>
        public PreInvoiceFormView(List<StopListItem> openStops)
        {
            try
            {
                InitializeComponent();
                BindingContext = new PreInvoiceFormViewModel(openStops);
            }
            catch (Exception ex)
            {
                // Errors are logged instead of thrown; if InitializeComponent fails, the binding
                // context is never set.
                BaseViewModel.AppErrorLogs(ex, RmErrorViews.vPreInvoiceFormView, RmErrorViews.mPreInvoiceFormViews);
            }
        }
    }
}
