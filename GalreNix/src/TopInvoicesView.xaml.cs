/*
 * Loads the view's compiled XAML and binds it to a new TopInvoicesViewModel, logging any
 * construction error instead of throwing it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopInvoicesView : ContentView
    {
        public TopInvoicesView()
        {
            try
            {
                InitializeComponent();
                BindingContext = new TopInvoicesViewModel();
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the view still gets created but may have no
                // content or binding context.
                BaseViewModel.AppErrorLogs(ex, "TopInvoicesView", "TopInvoicesViewModel", "");
            }
        }
    }
}
