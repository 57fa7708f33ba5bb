/*
 * Builds the sign-in page for a given platform, binds it to a new LoginViewModel, and passes the
 * page's appearing and disappearing events on to its loginView control. Failures while appearing
 * are logged.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    /// <summary>
    /// The first page of the app: the sign-in form, bound to a LoginViewModel.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : IndigoContentPage
    {
        readonly LoginViewModel m_vmLogin;

        public LoginPage(int nPlatform)
        {
            PlatformType = nPlatform;
            m_vmLogin = new LoginViewModel(nPlatform);
            // The context is set before InitializeComponent, so the controls built from XAML
            // inherit the view model as they are created.
            BindingContext = m_vmLogin;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        public LoginViewModel ViewModel => m_vmLogin;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                loginView.OnAppearing();
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vLoginPage, ErrorViews.mLOnAppearing);
            }
        }

        protected override void OnDisappearing()
        {
            // Runs in the reverse order of OnAppearing: the control is told first, then the base
            // page.
            loginView.OnDisappearing();
            base.OnDisappearing();
        }
    }
}
