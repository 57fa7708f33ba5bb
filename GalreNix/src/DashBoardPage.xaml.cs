using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GalreNix
{
    /// <summary>
    /// The dashboard that sign-in opens, in a NavigationPage: the menu of the user's app and the
    /// screen chosen from it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashBoardPage : IndigoContentPage
    {
        readonly MenuBarViewModel m_vmMenuBar;

        public DashBoardPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            m_vmMenuBar = new MenuBarViewModel(this, menuGrid);
            BindingContext = m_vmMenuBar;
        }

        public MenuBarViewModel ViewModel => m_vmMenuBar;

        async void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                if (e.SelectedItem == null)
                    return;
                // The selection is cleared so that the same item can be chosen again.
                menuListView.SelectedItem = null;
                await m_vmMenuBar.ListView_ItemSelected(e.SelectedItem as MenuItem);
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vDashBoardPage, ErrorViews.mDListView_ItemSelected);
            }
        }
    }
}
