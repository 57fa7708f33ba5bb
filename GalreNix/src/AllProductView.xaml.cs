/*
 * Compiles the view's XAML, calls SetTemplates, then binds an AllProductViewModel that holds the
 * caller's menu grid and has IsLaodView set to true; a construction error is logged, not rethrown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllProductView : ContentView
    {
        public AllProductView(Grid menuGrid)
        {
            try
            {
                InitializeComponent();
                SetTemplates();
                this.BindingContext = new AllProductViewModel {
                    MenuGrid = menuGrid
                };
                (this.BindingContext as AllProductViewModel).IsLaodView = true;
            }
            catch (Exception ex)
            {
                // If an earlier step throws, the steps after it are skipped, so the view may lack
                // its binding context.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vAllProductViewModel, ErrorViews.mAllProductView, "");
            }
        }

    }
}
