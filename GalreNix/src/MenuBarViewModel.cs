using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The dashboard's menu: the items of the app the signed-in user works in (sales rep, driver,
    /// DSD or loader), with each item's visibility, caption and order taken from the synced
    /// MasterCustom rows of that app, and the view that a chosen item opens in the dashboard's
    /// content grid.
    /// </summary>
    public class MenuBarViewModel : BaseViewModel
    {
        const string TAG = "MenuBarViewModel";

        /// <summary>
        /// The items of each app, in their default order, when the synced layout says nothing else.
        /// </summary>
        static readonly EnumMenu[] SFA_MENU = {
            EnumMenu.Dashboard, EnumMenu.NewOrder, EnumMenu.UnsentOrders, EnumMenu.OpenSalesOrder,
            EnumMenu.SubmittedOrder, EnumMenu.SampleOrder, EnumMenu.CustomerAccount, EnumMenu.OrderGuide, EnumMenu.OpenInvoice, EnumMenu.AllProduct,
            EnumMenu.ProductCatalog, EnumMenu.TopSelling, EnumMenu.TopInVoices, EnumMenu.Inventory, EnumMenu.Update, EnumMenu.Setup, EnumMenu.Subscribe, EnumMenu.Logout };
        static readonly EnumMenu[] RM_MENU = {
            EnumMenu.Dashboard, EnumMenu.DriverRoute, EnumMenu.Deliveries, EnumMenu.DeliveredStops, EnumMenu.DriverInvoice, EnumMenu.DriverPayments,
            EnumMenu.CashSale, EnumMenu.CreditMemo, EnumMenu.UnsentCreditMemo, EnumMenu.SubmittedCreditMemo, EnumMenu.TodaysOrderForDelivery, EnumMenu.TruckInventory,
            EnumMenu.CloseRoute, EnumMenu.Update, EnumMenu.Setup, EnumMenu.Subscribe, EnumMenu.Logout };
        static readonly EnumMenu[] DSD_MENU = {
            EnumMenu.Dashboard, EnumMenu.DriverRoute, EnumMenu.Deliveries, EnumMenu.DeliveredStops, EnumMenu.NewOrder, EnumMenu.DriverInvoice,
            EnumMenu.DriverPayments, EnumMenu.CashSale, EnumMenu.CreditMemo, EnumMenu.UnsentCreditMemo, EnumMenu.SubmittedCreditMemo,
            EnumMenu.TodaysOrderForDelivery, EnumMenu.TruckInventory, EnumMenu.CloseRoute,
            EnumMenu.Update, EnumMenu.Setup, EnumMenu.Subscribe, EnumMenu.Logout };
        static readonly EnumMenu[] LOADER_MENU = {
            EnumMenu.LoaderStops, EnumMenu.TruckLoading, EnumMenu.Transfer, EnumMenu.Update, EnumMenu.Setup, EnumMenu.Subscribe, EnumMenu.Logout };

        readonly Page m_page;
        ObservableCollection<MenuItem> m_lMenuItems = new ObservableCollection<MenuItem>();
        string m_sAppTitle = "";
        bool m_bChooseAppVisible;

        public ObservableCollection<MenuItem> MenuItems { get => m_lMenuItems; set => SetProperty(ref m_lMenuItems, value); }
        public string AppTitle { get => m_sAppTitle; set => SetProperty(ref m_sAppTitle, value); }

        /// <summary>
        /// A user who may work in more than one app can switch between them.
        /// </summary>
        public bool ChooseAppVisible { get => m_bChooseAppVisible; set => SetProperty(ref m_bChooseAppVisible, value); }

        public Command ChooseAppCommand { get; }

        public MenuBarViewModel(Page page, Grid menuGrid)
        {
            m_page = page;
            MenuGrid = menuGrid;
            ChooseAppCommand = new Command(async () => await ChooseAppExecute());
            UpdateShowButton();
            SetApp(Radius360XGlobal.GetLoginApp());
        }

        /// <summary>
        /// The apps the signed-in user may work in: from the roles, a loader only the loader's.
        /// </summary>
        public static List<EnumApp> GetApps()
        {
            List<EnumApp> apps = new List<EnumApp>();
            if (Radius360XGlobal.IsLoaderApp())
            {
                apps.Add(EnumApp.TLAPP);
                return apps;
            }
            if (LoginViewModel.mg_bIsSFA)
                apps.Add(EnumApp.SFAApp);
            if (LoginViewModel.mg_bIsRM)
                apps.Add(EnumApp.RM);
            if (LoginViewModel.mg_bIsSFA && LoginViewModel.mg_bIsRM)
                apps.Add(EnumApp.DSD);
            return apps;
        }

        /// <summary>
        /// Shows the Choose App button to a user who may work in more than one app.
        /// </summary>
        public void UpdateShowButton()
        {
            ChooseAppVisible = GetApps().Count > 1;
        }

        public static string GetValueFromDescription(Enum value)
        {
            DescriptionAttribute attribute = value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }

        /// <summary>
        /// Switches to an app: its menu is built and the dashboard shows its first item.
        /// </summary>
        public void SetApp(EnumApp eApp)
        {
            try
            {
                Radius360XGlobal.SetLoginApp(eApp);
                AppTitle = GetValueFromDescription(eApp) + " - " + Radius360XGlobal.GetLoginUserName();
                switch (eApp)
                {
                    case EnumApp.RM:
                        BindRMMenu();
                        break;
                    case EnumApp.DSD:
                        BindDSDMenu();
                        break;
                    case EnumApp.TLAPP:
                        BindMenu(EnumApp.TLAPP, LOADER_MENU);
                        break;
                    default:
                        BindSFAMenu();
                        break;
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vMenuBarViewModel, ErrorViews.mSetApp);
            }
        }

        public void BindSFAMenu()
        {
            BindMenu(EnumApp.SFAApp, SFA_MENU);
        }

        public void BindRMMenu()
        {
            BindMenu(EnumApp.RM, RM_MENU);
        }

        public void BindDSDMenu()
        {
            BindMenu(EnumApp.DSD, DSD_MENU);
        }

        /// <summary>
        /// The app's items: where MasterCustom has rows for the app, those rows decide which items
        /// show (IsViewVisible), their captions (ViewText) and order (MenuOrder); otherwise the
        /// default items with their own captions.
        /// </summary>
        void BindMenu(EnumApp eApp, EnumMenu[] defaultMenu)
        {
            string sAppType = ((int)eApp).ToString();
            List<MasterCustom> rows = (MainDefinitions.MasterCustomDB.GetItemsFromIdOfField("AppType", sAppType) ?? new List<MasterCustom>())
                .Where(r => r.IsDeleted == 0 && Enum.IsDefined(typeof(EnumMenu), r.ViewName ?? "")).ToList();

            IEnumerable<MenuItem> items;
            if (rows.Count > 0)
                items = rows.Where(r => r.IsViewVisible).OrderBy(r => r.MenuOrder).Select(r => NewMenuItem(
                    (EnumMenu)Enum.Parse(typeof(EnumMenu), r.ViewName), r.ViewText));
            else
                items = defaultMenu.Select(m => NewMenuItem(m, null));
            MenuItems = new ObservableCollection<MenuItem>(items);
        }

        static MenuItem NewMenuItem(EnumMenu eMenu, string sTitle)
        {
            return new MenuItem { EnumMenu = eMenu, Title = String.IsNullOrEmpty(sTitle) ? GetValueFromDescription(eMenu) : sTitle, MenuIcon = eMenu.ToString().ToLowerInvariant() };
        }

        /// <summary>
        /// Does what the chosen item stands for: the update, the settings and the logout act at
        /// once; the screens open in the content grid.
        /// </summary>
        public async Task ListView_ItemSelected(MenuItem item)
        {
            try
            {
                if (item == null)
                    return;
                switch (item.EnumMenu)
                {
                    case EnumMenu.Update:
                        MessagingCenter.Send(new NavigationMessage() { Parameter = m_page }, NavigationMessage.eNavigationMessage.NAV_UpdateData.ToString());
                        break;
                    case EnumMenu.Setup:
                        await SetupExecute();
                        break;
                    case EnumMenu.EmailSetup:
                        await m_page.Navigation.PushAsync(new EmailSetupView(App.mg_nPlatformAssigned));
                        break;
                    case EnumMenu.Logout:
                        await LogoutExecute();
                        break;
                    case EnumMenu.CloseRoute:
                        await CloseRouteExecute();
                        break;
                    case EnumMenu.NewOrder:
                        await NewOrderExecute();
                        break;
                    case EnumMenu.CashSale:
                        // The cash sale lists the tax codes of the device, fetched first.
                        await Radius360XGlobal.RefreshTables(new CustomerTaxCodes());
                        goto default;
                    case EnumMenu.AddProduct:
                        await m_page.Navigation.PushAsync(new AddProductView());
                        break;
                    default:
                        View view = CreateView(item.EnumMenu);
                        if (view != null)
                            ShowView(view);
                        else
                            Logger.LogWarning(TAG, "No screen for the menu item {0}", item.EnumMenu);
                        break;
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vMenuBarViewModel, ErrorViews.mDListView_ItemSelected);
            }
        }

        /// <summary>
        /// The view of a menu item, built as its constructor expects (most take the content grid);
        /// null for an item whose screen this build does not have.
        /// </summary>
        View CreateView(EnumMenu eMenu)
        {
            switch (eMenu)
            {
                case EnumMenu.Dashboard:
                    return new DashboardView();
                case EnumMenu.Subscribe:
                    return new SubscribeServiceView();
                case EnumMenu.CustomerAccount:
                    return new CustomerAccountView();
                case EnumMenu.OpenInvoice:
                    return new OpenInvoiceView();
                case EnumMenu.SubmittedOrder:
                    return new SubmittedOrderView();
                case EnumMenu.OpenSalesOrder:
                    return new OpenSalesOrderView();
                case EnumMenu.SampleOrder:
                    return new SampleOrderView();
                case EnumMenu.DriverInvoice:
                    return new InvoiceView();
                case EnumMenu.CreditMemo:
                    return new CreditMemoReturnRefundView();
                case EnumMenu.UnsentCreditMemo:
                    return new UnsentCreditMemoView(MenuGrid);
                case EnumMenu.SubmittedCreditMemo:
                    return new SubmittedCreditMemoView();
                case EnumMenu.Route:
                case EnumMenu.DriverRoute:
                    return new DriverRouteView();
                case EnumMenu.CustomerStops:
                case EnumMenu.Deliveries:
                case EnumMenu.LoaderStops:
                    return new StopsView(MenuGrid);
                case EnumMenu.DeliveredStops:
                    return new DeliveredStopsView();
                case EnumMenu.Transfer:
                    return new TransferView();
                case EnumMenu.ProductCatalog:
                    return new ProductCatalogView();
                case EnumMenu.TopSelling:
                    return new TopSellingView();
                case EnumMenu.TopInVoices:
                    return new TopInvoicesView();
                case EnumMenu.Inventory:
                    return new Views.InventoryView();
                case EnumMenu.OrderGuide:
                    return new OrderGuideView();
                case EnumMenu.TodaysOrderForDelivery:
                    return new TodaysOrderForDeliveryView(MenuGrid);
                case EnumMenu.TruckInventory:
                    return new TruckInventoryView();
                case EnumMenu.TruckLoading:
                    return new TruckLoadingView(MenuGrid);
                case EnumMenu.DriverPayments:
                    return new DriverPaymentsView();
                case EnumMenu.CashSale:
                    return new CashSaleView();
                case EnumMenu.UnsentOrders:
                    return new UnsetOrderView(MenuGrid);
                case EnumMenu.AllProduct:
                    return new AllProductView(MenuGrid);
                case EnumMenu.AllProductWithImg:
                    return new AllProductWithImgView();
                case EnumMenu.AddtoCart:
                    return new AddtoCartView(EnumMenu.AddtoCart.ToString(), MenuGrid);
                default:
                    return null;
            }
        }

        void ShowView(View view)
        {
            MenuGrid.Children.Clear();
            MenuGrid.Children.Add(view);
        }

        public async Task ChooseAppExecute()
        {
            try
            {
                List<EnumApp> apps = GetApps();
                string sChoice = await m_page.DisplayActionSheet("Choose App", "Cancel", null, apps.Select(a => GetValueFromDescription(a)).ToArray());
                EnumApp? eChosen = apps.Where(a => GetValueFromDescription(a) == sChoice).Select(a => (EnumApp?)a).FirstOrDefault();
                if (eChosen.HasValue)
                {
                    MenuGrid.Children.Clear();
                    SetApp(eChosen.Value);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vMenuBarViewModel, ErrorViews.mChooseAppExecute);
            }
        }

        /// <summary>
        /// A new order at one of the rep's stops, chosen from the list.
        /// </summary>
        public async Task NewOrderExecute()
        {
            List<salesCallsQueriedStops> stops = objRadius360XQuery.GetSalesCallsQueriedStops();
            string sChoice = await m_page.DisplayActionSheet("Select Customer", "Cancel", null, stops.Select(s => s.Name).ToArray());
            salesCallsQueriedStops stop = stops.FirstOrDefault(s => s.Name == sChoice);
            if (stop != null)
                await Radius360XGlobal.OpenNewOrder(stop);
        }

        public async Task SetupExecute()
        {
            try
            {
                await m_page.Navigation.PushAsync(new SettingPage());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vMenuBarViewModel, ErrorViews.mSetupExecute);
            }
        }

        /// <summary>
        /// Ends the driver's day: the route's changes go to the server, then the driver is signed
        /// out.
        /// </summary>
        public async Task CloseRouteExecute()
        {
            try
            {
                if (!await m_page.DisplayAlert("Close Route", "Send your changes to the server and sign out?", "Yes", "No"))
                    return;
                Radius360XGlobal.CloseRoute();
                MessagingCenter.Send(new NavigationMessage() { Parameter = m_page }, NavigationMessage.eNavigationMessage.NAV_UpdateData.ToString());
                // The update needs the token and password that the sign-out clears: it ends first.
                while (Radius360XGlobal.mg_bPollingUpdateInternet)
                    await Task.Delay(500);
                await LogoutExecute();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vMenuBarViewModel, ErrorViews.mCloseRouteExecute);
            }
        }

        /// <summary>
        /// Signs the user out: the session's state is cleared, the user's databases are closed and
        /// the login page comes back, offering the same user.
        /// </summary>
        public async Task LogoutExecute()
        {
            try
            {
                PerformLogoutClearVariables();
                LoginPage loginPage = new LoginPage(App.mg_nPlatformAssigned);
                App.StaticMainPage = loginPage;
                Application.Current.MainPage = loginPage;
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vMenuBarViewModel, ErrorViews.mLogoutExecute);
            }
        }

        public static void PerformLogoutClearVariables()
        {
            MainLib.CloseMasterDatatables();
            CheckManagementLogin.ClearCheckManagementVariables();
            Radius360XGlobal.SaveSecurityTokenLogin("");
            Radius360XGlobal.SetLoginUserPassword("", "");
            Radius360XGlobal.SetLoginUserGUID("");
            Radius360XGlobal.UPDATE_SYNC(true);
            LoginViewModel.mg_bIsSFA = false;
            LoginViewModel.mg_bIsRM = false;
            Xamarin.Essentials.SecureStorage.SetAsync("IsuserLoggedIn", "No");
        }
    }
}
