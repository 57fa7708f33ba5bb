using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The login screen: the user name (picked from the users who signed in on this device, or
    /// typed), the password, and the commands of its buttons. The roles of the signed-in user are
    /// kept here for the whole session.
    /// </summary>
    public class LoginViewModel : BaseViewModel
    {
        const string TAG = "LoginViewModel";

        /// <summary>
        /// The signed-in user's roles, set from User_Roles when the user's data is loaded.
        /// </summary>
        public static bool mg_bIsSFA = false;
        public static bool mg_bIsRM = false;

        /// <summary>
        /// An alert on the page shown, from code that holds no page.
        /// </summary>
        public static Task DisplayAlertAsync(string sTitle, string sMessage, string sCancel)
        {
            return Application.Current.MainPage.DisplayAlert(sTitle, sMessage, sCancel);
        }

        /// <summary>
        /// The sign-in steps run on the network timer that the activity starts once, ticking at
        /// the program's network delay in ms, or at this one when none is set: each tick takes one
        /// step, and the data load takes four steps a table.
        /// </summary>
        const int DEFAULT_NETWORK_DELAY = 100;
        static bool mg_bInternetTimerSet = false;

        readonly int m_nPlatform;
        string m_sUserName = "";
        string m_sPassword = "";
        string m_sProgressMessage = "";
        double m_dbProgressValue = 0;
        List<Users> m_lUsers = new List<Users>();

        public Command LoginCommand { get; }
        public Command DemoCommand { get; }
        public Command SetupCommand { get; }
        public Command ForgotPasswordCommand { get; }
        public Command NewUserCommand { get; }

        public string UserName { get => m_sUserName; set => SetProperty(ref m_sUserName, value); }
        public string Password { get => m_sPassword; set => SetProperty(ref m_sPassword, value); }

        /// <summary>
        /// What the sign-in is doing, and how far the data load has got (0 to 1).
        /// </summary>
        public string ProgressMessage { get => m_sProgressMessage; set => SetProperty(ref m_sProgressMessage, value); }
        public double ProgressValue { get => m_dbProgressValue; set => SetProperty(ref m_dbProgressValue, value); }

        /// <summary>
        /// The users known on this device, for the user-name box.
        /// </summary>
        public List<Users> Users { get => m_lUsers; set => SetProperty(ref m_lUsers, value); }

        public LoginViewModel(int nPlatform)
        {
            m_nPlatform = nPlatform;
            LoginCommand = new Command(async () => await LoginCommandModuleAsync());
            DemoCommand = new Command(async () => await StartDemoCommandAsync());
            SetupCommand = new Command(LaunchSetupWindow);
            ForgotPasswordCommand = new Command(async () => await ForgotPasswordPopExcute());
            NewUserCommand = new Command(async () => await NewUserPopExcute());
            InitializeLogin();
        }

        /// <summary>
        /// Fills the user-name box from the users saved on this device, with the last signed-in
        /// user preselected.
        /// </summary>
        public void InitializeLogin()
        {
            try
            {
                Users = (MainDefinitions.UsersDB.GetItems() as List<Users>) ?? new List<Users>();
                UserName = Radius360XGlobal.GetLoginUserName();
                Password = "";
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vLoginViewModel, ErrorViews.mInitializeLogin);
            }
        }

        /// <summary>
        /// Says what is missing and returns false when the user name or the password is empty.
        /// </summary>
        public async Task<bool> Validate()
        {
            if (String.IsNullOrWhiteSpace(UserName))
            {
                await ShowMessage("Please enter your user name.");
                return false;
            }
            if (String.IsNullOrEmpty(Password))
            {
                await ShowMessage("Please enter your password.");
                return false;
            }
            return true;
        }

        public async Task LoginCommandModuleAsync()
        {
            try
            {
                if (IsBusy || !await Validate())
                    return;
                UserName = UserName.Trim();
                await LoginCommandGetNetworkDelayCheckManagementLogin();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vLoginViewModel, ErrorViews.mLoginCommandModuleAsync);
            }
        }

        /// <summary>
        /// Starts the sign-in: the login service checks the user name and password, then the
        /// token and the user's data are loaded. The steps report back through the messages that
        /// SubscribeUnSubscribeMessages listens to.
        /// </summary>
        public async Task LoginCommandGetNetworkDelayCheckManagementLogin()
        {
            if (!Radius360XGlobal.IsConnection())
            {
                await ShowMessage("No Internet connection. Please connect and try again.");
                return;
            }
            IsBusy = true;
            ProgressValue = 0;
            ProgressMessage = "Checking login credentials";
            SetUserNameAndPassword(UserName, Password);
            SubscribeUnSubscribeMessages(true);
            LoginCommandGetNetworkDelay();
            DependencyService.Get<INetworkThreads>().InitiageCMLServerData();
        }

        /// <summary>
        /// The password is kept encrypted, with the key beside it.
        /// </summary>
        public void SetUserNameAndPassword(string sUserName, string sPassword)
        {
            string sAuxPassword = "";
            string sEncrypted = Radius360XGlobal.EncryptGivenString(sPassword, ref sAuxPassword);
            Radius360XGlobal.SetLoginUserName(sUserName);
            Radius360XGlobal.SetLoginUserPassword(sEncrypted, sAuxPassword);
            CheckManagementLogin.ClearCMLDatabaseInvalidPassword();
            Radius360XGlobal.mg_httpCheckManagementLogin.SetInternalUserNameAndPassword(sUserName, sEncrypted, sAuxPassword);
        }

        /// <summary>
        /// Asks the activity, once, to start the timer that runs the network steps, at the
        /// program's network delay.
        /// </summary>
        public void LoginCommandGetNetworkDelay()
        {
            if (mg_bInternetTimerSet)
                return;
            mg_bInternetTimerSet = true;
            DBProgramUse dbProgram = new DBProgramUse();
            int nDelay = dbProgram.FillInProgramData(Radius360XGlobal.GetLoginUserName()) ? dbProgram.GetNetworkDelay() : 0;
            if (nDelay <= 0)
                nDelay = DEFAULT_NETWORK_DELAY;
            MessagingCenter.Send(new NavigationMessage() { Parameter = nDelay.ToString() }, NavigationMessage.eNavigationMessage.NAV_SetInternetTimer.ToString());
        }

        void SubscribeUnSubscribeMessages(bool bSubscribe)
        {
            string[] names = {
                NavigationMessage.eNavigationMessage.ViewSetProgressValue.ToString(),
                NavigationMessage.eNavigationMessage.CallBackViewCheckManagementTokenGood.ToString(),
                NavigationMessage.eNavigationMessage.CallBackViewCheckManagementInvalidToken.ToString(),
                NavigationMessage.eNavigationMessage.CallBackViewInvalidToken.ToString(),
                NavigationMessage.eNavigationMessage.CallBackViewInternetNotWorking.ToString(),
                NavigationMessage.eNavigationMessage.CallBackViewInitDSDDataFinished.ToString()
            };
            foreach (string sName in names)
                MessagingCenter.Unsubscribe<NavigationMessage>(this, sName);
            if (!bSubscribe)
                return;

            MessagingCenter.Subscribe<NavigationMessage>(this, names[0], (message) =>
            {
                if (message.Parameter is double dbValue)
                    ProgressValue = dbValue;
                if (message.ParameterMessage is string sMessage && sMessage.Length > 0)
                    ProgressMessage = sMessage;
            });
            MessagingCenter.Subscribe<NavigationMessage>(this, names[1], (message) =>
            {
                // The login service took the user: the token and the user's data come next.
                ProgressMessage = "Loading your data";
                DependencyService.Get<INetworkThreads>().InitiateHSInitServerData();
            });
            MessagingCenter.Subscribe<NavigationMessage>(this, names[2], (message) => Device.BeginInvokeOnMainThread(async () => await invalidUsernamePassword()));
            MessagingCenter.Subscribe<NavigationMessage>(this, names[3], (message) => Device.BeginInvokeOnMainThread(async () => await LoginFailed("The server refused the security token.")));
            MessagingCenter.Subscribe<NavigationMessage>(this, names[4], (message) => Device.BeginInvokeOnMainThread(async () => await LoginFailed("The server could not be reached. Please check your connection and try again.")));
            MessagingCenter.Subscribe<NavigationMessage>(this, names[5], (message) => Device.BeginInvokeOnMainThread(CallBackViewInitDSDDataFinished));
        }

        public async Task invalidUsernamePassword()
        {
            await LoginFailed("Invalid Username and / or Password.");
        }

        async Task LoginFailed(string sMessage)
        {
            if (!IsBusy)
                return;
            SubscribeUnSubscribeMessages(false);
            IsBusy = false;
            ProgressMessage = "";
            await ShowMessage(sMessage);
        }

        /// <summary>
        /// The user's data is in: the tables that it did not bring are created, the user's stored
        /// credentials and roles are set, and the dashboard opens.
        /// </summary>
        public void CallBackViewInitDSDDataFinished()
        {
            try
            {
                SubscribeUnSubscribeMessages(false);
                MainLib.InitilizeMainLibDatabase();
                Users user = MainDefinitions.UsersDB.GetItems().FirstOrDefault(u => String.Compare(u.UserName, Radius360XGlobal.GetLoginUserName(), StringComparison.OrdinalIgnoreCase) == 0);
                if (user != null)
                {
                    user.Password = Radius360XGlobal.GetLoginUserPassword();
                    user.AuxPassword = Radius360XGlobal.GetLoginUserAuxPassword();
                    MainDefinitions.UsersDB.SaveItem(user);
                    Radius360XGlobal.SetLoginUserGUID(user.Id);
                }
                SetLoginAppAndUserName(user);
                SetLoggedIn();
            }
            catch (Exception ex)
            {
                IsBusy = false;
                AppErrorLogs(ex, ErrorViews.vLoginViewModel, ErrorViews.mCallBackViewInitDSDDataFinished);
            }
        }

        /// <summary>
        /// The user's roles, from the User_Roles rows of the user's team member and client: SFA
        /// opens the sales app, RM the driver's; the login reply tells a loader.
        /// </summary>
        public void SetLoginAppAndUserName(Users aUser)
        {
            mg_bIsSFA = false;
            mg_bIsRM = false;
            if (aUser != null)
                foreach (User_Roles tur in MainDefinitions.User_RolesDB.GetItems() ?? new List<User_Roles>())
                    if (aUser.TMID == tur.TMID && aUser.UMClientId == tur.Client_Id)
                    {
                        if (tur.Application == "SFA")
                            mg_bIsSFA = true;
                        if (tur.Application == "RM")
                            mg_bIsRM = true;
                    }
            if (CheckManagementLogin.mg_CML_RoleForApp == (int)EnumApp.TLAPP)
                Radius360XGlobal.SetLoginApp(EnumApp.TLAPP);
            else
                Radius360XGlobal.SetLoginApp(mg_bIsSFA ? EnumApp.SFAApp : EnumApp.RM);
        }

        /// <summary>
        /// Opens the dashboard, and has the activity start the updates of the user's data at the
        /// user's update frequency. The stored login flag lets push messages act
        /// (MyFirebaseMessagingService).
        /// </summary>
        public void SetLoggedIn()
        {
            IsBusy = false;
            Xamarin.Essentials.SecureStorage.SetAsync("IsuserLoggedIn", "Yes");
            Application.Current.MainPage = new NavigationPage(new DashBoardPage());
            MessagingCenter.Send(new NavigationMessage() { Parameter = "" }, NavigationMessage.eNavigationMessage.NAV_InitializeModelData.ToString());
        }

        public async Task StartDemoCommandAsync()
        {
            try
            {
                if (IsBusy)
                    return;
                await DemoUserLoginAsync();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vLoginViewModel, ErrorViews.mStartDemoCommandAsync);
            }
        }

        /// <summary>
        /// The demo user works offline on the demo database, with both the sales and the driver
        /// apps.
        /// </summary>
        public async Task DemoUserLoginAsync()
        {
            IsBusy = true;
            await LoginDemoUser();
        }

        public async Task LoginDemoUser()
        {
            Radius360XGlobal.SetLoginUserName(Radius360XGlobal.DEMO_USER_NAME);
            await DependencyService.Get<ISQLite>().CheckDemoDatabase(App._AndroidContext);
            CreateDemoLoginUserDBEntry();
            mg_bIsSFA = true;
            mg_bIsRM = true;
            Radius360XGlobal.SetLoginApp(EnumApp.SFAApp);
            SetLoggedIn();
        }

        public void CreateDemoLoginUserDBEntry()
        {
            if (MainDefinitions.UsersDB.GetItemsFromIdOfField("UserName", Radius360XGlobal.DEMO_USER_NAME).Count == 0)
                MainDefinitions.UsersDB.SaveItem(new Users { UserName = Radius360XGlobal.DEMO_USER_NAME, FirstName = "Demo", LastName = "User" });
            Radius360XGlobal.SetLoginUserGUID(MainDefinitions.UsersDB.GetItemsFromIdOfField("UserName", Radius360XGlobal.DEMO_USER_NAME)[0].Id);
        }

        /// <summary>
        /// The setup pages go back with the navigation stack, so the login page becomes its root
        /// and the setup page goes on top.
        /// </summary>
        public async void LaunchSetupWindow()
        {
            try
            {
                if (!(Application.Current.MainPage is NavigationPage))
                    Application.Current.MainPage = new NavigationPage(App.StaticMainPage);
                await Application.Current.MainPage.Navigation.PushAsync(new SetupPage(m_nPlatform));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vLoginViewModel, ErrorViews.mLaunchSetupWindow);
            }
        }

        public async Task ForgotPasswordPopExcute()
        {
            await ShowMessage("Please ask your administrator to reset your password.");
        }

        public async Task NewUserPopExcute()
        {
            await ShowMessage("Please ask your administrator to create your user.");
        }

        Task ShowMessage(string sMessage)
        {
            return Application.Current.MainPage.DisplayAlert("Login", sMessage, "OK");
        }
    }
}
