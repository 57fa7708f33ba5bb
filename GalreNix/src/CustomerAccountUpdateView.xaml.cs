/*
 * Page for updating a customer account, whose parameterized constructor loads the XAML layout and
 * binds it to the given view model.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomerAccountUpdateView : ContentPage
	{
        public CustomerAccountUpdateView()
		{
			InitializeComponent ();
        }
        public CustomerAccountUpdateView(CustomerAccountViewModel vm)
        {
			try
			{
				InitializeComponent();
				BindingContext = vm;
			}
			catch(Exception ex)
			{
				// Errors are logged with this view's and constructor's identifiers instead of
				// being rethrown, so the caller still receives the page.
				BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomerAccountUpdateView, ErrorViews.mCustomerAccountUpdateView);
			}            
        }
	}
}
