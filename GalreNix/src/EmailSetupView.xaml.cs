/*
 * Code-behind for a page that hides the navigation bar, binds a new EmailSetupViewModel, and pops
 * the main navigation stack when its back control is clicked, logging any exception.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailSetupView : IndigoContentPage
    {
        EmailSetupViewModel vm;

        public EmailSetupView(int nPlatform)
        {
            try
            {
                InitializeComponent();

                // With both hidden, BackPlatform_Clicked supplies the return to the previous page.
                NavigationPage.SetHasBackButton(this, false);
                NavigationPage.SetHasNavigationBar(this, false);

                vm = new EmailSetupViewModel();
                BindingContext = vm;
            }
            catch (Exception exp) { BaseViewModel.AppErrorLogs(exp, ErrorViews.vEmailSetupView, ErrorViews.mEmailSetupView); }
        }

        void BackPlatform_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The PopAsync task is not awaited, so only exceptions thrown synchronously reach
                // the catch.
                Application.Current.MainPage.Navigation.PopAsync();
            }
            catch (Exception exp) { BaseViewModel.AppErrorLogs(exp, ErrorViews.vEmailSetupView, ErrorViews.mEBackPlatform_Clicked); }
        }
    }
}
