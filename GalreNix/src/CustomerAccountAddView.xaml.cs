/*
 * Builds a page that resets the passed-in customer account view model, clears its checked flag and
 * binds to it, logging any construction error instead of throwing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerAccountAddView : ContentPage
    {
        /// <summary>
        /// Customer Signup page paramters
        /// </summary>
        /// <param name="vm">signup view model</param>
        public CustomerAccountAddView(CustomerAccountViewModel vm)
        {
            try
            {
                InitializeComponent();
                // Cleared before binding, so values the view model already holds don't appear on
                // this page.
                vm.Clear();
                vm.IsChecked = false;
                BindingContext = vm;
            }
            catch (Exception e)
            {
                // Any exception, including from XAML loading or a null view model, is logged and
                // not rethrown, so the page may be left unbound.
                BaseViewModel.AppErrorLogs(e, ErrorViews.vCustomerAccountAddView, ErrorViews.mCustomerAccountAddView, "");
            }
        }
    }
}
