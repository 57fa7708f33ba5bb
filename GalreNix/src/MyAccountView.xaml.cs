using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    /// <summary>
    /// The setup page of the signed-in user's account: the account portal, signed in with the
    /// user's name and encrypted password (MyAccountViewModel).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountView : IndigoContentPage
    {
        static readonly string mg_pageGUID = "3f0b6a52-9c1e-4d47-8a0e-6b2f1c7d9e41";

        public MyAccountView(int nPlatform)
        {
            InitializeComponent();

            // The title button returns instead of the hidden navigation bar.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new MyAccountViewModel();
        }

        void BackPlatform_Clicked(object sender, EventArgs e)
        {
            Application.Current.MainPage.Navigation.PopAsync();
        }

        public static string GetPageGUID()
        {
            return mg_pageGUID;
        }
    }
}
