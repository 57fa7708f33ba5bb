using System;
using static GalreNix.Radius360XQuery;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmittedOrderPdfView : ContentPage
    {
        public SubmittedOrderPdfView(OrderHistory orderHistory)
        {
            // Construction never throws: any failure below goes to AppErrorLogs, leaving the page
            // possibly half initialized.
            try
            {
                string TAG = "Submitted";

                InitializeComponent();
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);

                // The XAML bindings resolve against this view model, built from the given order
                // history.
                var viewModel = new SubmittedOrderPdfViewModel(orderHistory);
                BindingContext = viewModel;

                // On UWP the print button is always hidden. Elsewhere it follows Button8IsVisible,
                // and it is hidden when DynamicButtonProperty is null.
                btnPrint.IsVisible = (Device.RuntimePlatform == "UWP") ? false : viewModel.DynamicButtonProperty?.Button8IsVisible ?? false;

                Logger.LogInfo(TAG, "View Submitted Order Constructor complete.");
            }
            catch (Exception exception)
            {
                BaseViewModel.AppErrorLogs(exception, ErrorViews.vSubmittedOrderPdfView, ErrorViews.mSubmittedOrderPdfView, "");
            }
        }
    }
}
