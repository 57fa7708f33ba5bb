/*
 * Builds a page after an order is submitted. The main constructor hides navigation, binds a view
 * model built from the stop, the signature and an optional tax list, and sets print-button
 * visibility from that model. The parameterless constructor instead titles the page with the login
 * user name and binds a default view model.
 */
using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AfterSubmitViewSalesOrderEmailView : ContentPage
	{
		public AfterSubmitViewSalesOrderEmailView(salesCallsQueriedStops salesCallsQueriedStops, Signature signature, ObservableCollection<SalesTax> salesTaxList = null)
		{
			try
			{
				string className = nameof(AfterSubmitViewSalesOrderEmailView);
				InitializeComponent();

				NavigationPage.SetHasBackButton(this, false);
				NavigationPage.SetHasNavigationBar(this, false);
				AfterSubmitViewSalesOrderEmailViewModel viewModel = new AfterSubmitViewSalesOrderEmailViewModel(salesCallsQueriedStops, signature, salesTaxList);
				BindingContext = viewModel;
				// A null DynamicButtonProperty makes the ?. test false, so printing also stays
				// hidden on UWP or when Button8IsVisible is unset.
				btnPrint.IsVisible = Device.RuntimePlatform != "UWP" && viewModel.DynamicButtonProperty?.Button8IsVisible == true ? true : false;
				OnPropertyChanged(nameof(viewModel.DynamicButtonProperty));
				Logger.LogInfo(className, "AfterSubmitView4 Constructor complete.");

			}
			catch (Exception ex)
			{
				// Failures, including in InitializeComponent, are logged but not rethrown, so the
				// page may appear only partly set up.
				BaseViewModel.AppErrorLogs(ex, ErrorViews.vAfterSubmitViewSalesOrderEmailView, ErrorViews.mAfterSubmitViewSalesOrderEmailView);
			}
		}

		public AfterSubmitViewSalesOrderEmailView()
		{
			var className = "Submittes";
			InitializeComponent();
			Title = Radius360XGlobal.GetLoginUserName() + "-" + "View Submittes Order";
			BindingContext = new AfterSubmitViewSalesOrderEmailViewModel();
			Logger.LogInfo(className, "View Submittes Order Constructor complete.");
		}
	}
}
