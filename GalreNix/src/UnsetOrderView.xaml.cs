using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataGrid;


namespace GalreNix
{
    /// <summary>
    /// Represents the Unset Order View
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnsetOrderView : ContentView
    {
        #region Construction

        /// <summary>
        /// Constructor of the Unset Order View Class
        /// </summary>
        /// <param name="menuGrid"></param> a instance of Grid for holding the controls
        public UnsetOrderView(Grid menuGrid)
        {
            try
            {
                Logger.LogInfo(
                            "TelerikUnsetOrderView",
                            "Construction completed");

                // InitializeComponent must run before BindingContext is set so the grid's bindings
                // to OrderHistoryList, DynamicGridProperty and the sort and selection commands
                // resolve against the view model.
                InitializeComponent();
                UnsetOrderViewModel vm = new UnsetOrderViewModel();
                vm.MenuGrid = menuGrid;
                BindingContext = vm;               
            }
            catch (Exception ex)
            {
                // A failure here is logged rather than rethrown, so the view is still returned,
                // possibly without a binding context.
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vUnsetOrderView, ErrorViews.mUnsetOrderView, "");
            }
        }
        #endregion Construction
    }
}
