/*
 * Builds the product catalog view from its compiled XAML and binds it to a new
 * ProductCatalogViewModel; if either step throws, the exception goes to BaseViewModel.AppErrorLogs
 * and is not rethrown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductCatalogView : ContentView
    {
        public ProductCatalogView()
        {
            try
            {
                InitializeComponent();
                BindingContext = new ProductCatalogViewModel();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vProductCatalogView, ErrorViews.mProductCatalogView);
            }
        }
    }
}
