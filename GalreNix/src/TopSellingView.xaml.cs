/*
 * Code-behind for a compiled XAML view that loads its layout and then binds it to a fresh
 * TopSellingViewModel.
 */
using GalreNix.Models;
using System;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataControls.ListView;
using GalreNix.Views.TopSellingViews;

namespace GalreNix {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopSellingView : ContentView {
        public TopSellingView() {
            try {
                this.InitializeComponent();
                this.BindingContext = new TopSellingViewModel();                
            } catch (Exception ex) {
                // Exceptions are logged, not rethrown, so a failed load still yields a view,
                // possibly without its binding context.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vTopSellingView, ErrorViews.mTopSellingView);
            }
        }
    }
}
