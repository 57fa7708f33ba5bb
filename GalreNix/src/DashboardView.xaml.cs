/*
 * Sets up the dashboard view and binds it to a new DashboardViewModel, logging any setup
 * exception.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardView : ContentView
    {
        public DashboardViewModel vm;
       
        public DashboardView()
        {
            try
            {
                InitializeComponent();
                vm = new DashboardViewModel();
                // The public vm field and the binding context hold the same instance.
                BindingContext = vm;
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vDashboardView, ErrorViews.mDashboardView, "");
            }
        }
    }
}
