using System;
using Telerik.XamarinForms.Primitives;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnsentCreditMemoView : ContentView
    {
        /// <summary>
        /// The grid is not kept by the view; it is handed straight to the view model.
        /// </summary>
        public UnsentCreditMemoView(Grid mainContainerGrid)
        {
            try
            {
                InitializeComponent();
                Logger.LogInfo("TelerikUnsetOrderView", "Construction completed");
                BindingContext = new UnsentCreditMemoViewModel(mainContainerGrid);
            }
            catch (Exception ex)
            {
                // Any exception from setup is logged and swallowed, so the constructor still
                // returns a view, which may lack its layout or its binding context.
                BaseViewModel.AppErrorLogs(ex, "UnsentCreditMemoView", ErrorViews.mUnsetOrderView, "");
            }
        }
    }
}
