using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// View model of EmailSetupView: one EmailSetup row per email screen of the signed-in app
    /// (EnumSFAEmailScreens for the sales rep, EnumRMEmailScreens for the driver, DSD and loader),
    /// saying whether that screen sends email or SMS and to whom. The row of the FromEmailSetting
    /// screen is not listed; it keeps the sender, the From Email in EmailIds and the From User in
    /// UserName. A screen without a stored row is listed with a new row, stored by Save.
    /// </summary>
    public class EmailSetupViewModel : BaseViewModel
    {
        private const string TAG = "EmailSetupViewModel";

        private ObservableCollection<EmailSetup> setupList;
        private string pageTitle;
        private string customeEmail;
        private string customeUserName;

        public EmailSetupViewModel()
        {
            try
            {
                PageTitle = SetupViewModel.GetTitle(EnumSetupPage.EmailSetupView);
                SaveCommand = new Command(() => { SaveExecute(); });
                ResetCommand = new Command(() => { ResetExecute(); });
                SaveEmailUserCommand = new Command(() => { SaveEmailUserExecute(); });
                SetDynamicProperty(EnumMenu.EmailSetup.ToString(), EnumGridName.EmailSetupGrid.ToString());
                GetSetupList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mEmailSetupViewModel);
            }
        }

        #region View names

        /// <summary>
        /// The ViewName of the EmailSetup row of a sales rep screen (an EnumSFAEmailScreens name),
        /// e.g. "SFA Order Guide".
        /// </summary>
        public static string GetSFAViewName(string sScreen)
        {
            string sViewName = "";

            try
            {
                sViewName = "SFA " + GetScreenName(sScreen);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mEGetSFAViewName);
            }

            return sViewName;
        }

        /// <summary>
        /// The ViewName of the EmailSetup row of a driver screen (an EnumRMEmailScreens name),
        /// e.g. "RM Truck Loading".
        /// </summary>
        public static string GetRMViewName(string sScreen)
        {
            string sViewName = "";

            try
            {
                sViewName = "RM " + GetScreenName(sScreen);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mEGetRMViewName);
            }

            return sViewName;
        }

        /// <summary>
        /// "OrderGuide" gives "Order Guide".
        /// </summary>
        private static string GetScreenName(string sScreen)
        {
            return Regex.Replace(sScreen, "\\B([A-Z])", " $1");
        }

        /// <summary>
        /// The view names of the signed-in app's screens, without FromEmailSetting.
        /// </summary>
        private static List<string> GetViewNames()
        {
            List<string> lViewNames = new List<string>();

            if (Radius360XGlobal.GetLoginApp() == EnumApp.SFAApp)
            {
                foreach (EnumSFAEmailScreens eScreen in Enum.GetValues(typeof(EnumSFAEmailScreens)))
                {
                    if (eScreen != EnumSFAEmailScreens.FromEmailSetting)
                        lViewNames.Add(GetSFAViewName(eScreen.ToString()));
                }
            }
            else
            {
                foreach (EnumRMEmailScreens eScreen in Enum.GetValues(typeof(EnumRMEmailScreens)))
                {
                    if (eScreen != EnumRMEmailScreens.FromEmailSetting)
                        lViewNames.Add(GetRMViewName(eScreen.ToString()));
                }
            }

            return lViewNames;
        }

        /// <summary>
        /// The view name of the row that keeps the sender of the signed-in app.
        /// </summary>
        public static string GetFromViewName()
        {
            if (Radius360XGlobal.GetLoginApp() == EnumApp.SFAApp)
                return GetSFAViewName(EnumSFAEmailScreens.FromEmailSetting.ToString());

            return GetRMViewName(EnumRMEmailScreens.FromEmailSetting.ToString());
        }

        /// <summary>
        /// The stored row of the view, or a new one with nothing turned on.
        /// </summary>
        private static EmailSetup GetRow(string sViewName)
        {
            EmailSetup emailSetup = MainDefinitions.EmailSetupDB.GetItemsFromIdOfField("ViewName", sViewName)?.FirstOrDefault();

            if (emailSetup == null)
            {
                emailSetup = new EmailSetup();
                emailSetup.ViewName = sViewName;
                emailSetup.UserName = Radius360XGlobal.GetLoginUserName();
            }

            return emailSetup;
        }

        #endregion

        #region Load and save

        /// <summary>
        /// Loads the rows of the screens and the sender.
        /// </summary>
        public void GetSetupList()
        {
            try
            {
                SetupList = new ObservableCollection<EmailSetup>(GetViewNames().Select(sViewName => GetRow(sViewName)));

                EmailSetup fromSetup = GetRow(GetFromViewName());
                CustomeEmail = fromSetup.EmailIds;
                CustomeUserName = fromSetup.UserName;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mGetSetupList);
            }
        }

        /// <summary>
        /// Stores the listed rows on the device, where the screens that mail or text read them. Each
        /// is flagged Editted, but no update sends EmailSetup rows.
        /// </summary>
        private async void SaveExecute()
        {
            try
            {
                foreach (EmailSetup emailSetup in SetupList)
                {
                    SaveRow(emailSetup);
                }

                Logger.LogInfo(TAG, "Saved {0} email setup rows", SetupList.Count);
                await Application.Current.MainPage.DisplayAlert("", "Email setup saved.", "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mESaveExecute);
            }
        }

        /// <summary>
        /// Stores the From Email and From User in the sender's row.
        /// </summary>
        private async void SaveEmailUserExecute()
        {
            try
            {
                EmailSetup fromSetup = GetRow(GetFromViewName());
                fromSetup.EmailIds = CustomeEmail;
                fromSetup.UserName = CustomeUserName;
                SaveRow(fromSetup);

                Logger.LogInfo(TAG, "Saved the sender {0}", CustomeEmail);
                await Application.Current.MainPage.DisplayAlert("", "User email detail saved.", "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mESaveExecute);
            }
        }

        private static void SaveRow(EmailSetup emailSetup)
        {
            emailSetup.Editted = 1;
            emailSetup.Updated = Radius360XGlobal.FormulateDate();
            emailSetup.ConvertDates();
            MainDefinitions.EmailSetupDB.SaveItem(emailSetup);
        }

        private void ResetExecute()
        {
            try
            {
                Reset();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mEResetExecute);
            }
        }

        /// <summary>
        /// Turns everything off in the listed rows and clears their recipients; Save stores them.
        /// </summary>
        public void Reset()
        {
            try
            {
                foreach (EmailSetup emailSetup in SetupList)
                {
                    emailSetup.IsEmail = false;
                    emailSetup.IsSms = false;
                    emailSetup.IsUser = false;
                    emailSetup.IsCustomer = false;
                    emailSetup.IsDriver = false;
                    emailSetup.EmailIds = string.Empty;
                    emailSetup.SmsNumbers = string.Empty;
                }

                // The rows do not raise changes, so the grid is given the list anew.
                SetupList = new ObservableCollection<EmailSetup>(SetupList);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vEmailSetupViewModel, ErrorViews.mEReset);
            }
        }

        #endregion

        #region Properties

        public ObservableCollection<EmailSetup> SetupList
        {
            get => setupList;
            set => SetProperty(ref setupList, value);
        }

        public string PageTitle
        {
            get => pageTitle;
            set => SetProperty(ref pageTitle, value);
        }

        /// <summary>
        /// The From Email of the app's mails.
        /// </summary>
        public string CustomeEmail
        {
            get => customeEmail;
            set => SetProperty(ref customeEmail, value);
        }

        /// <summary>
        /// The From User of the app's mails.
        /// </summary>
        public string CustomeUserName
        {
            get => customeUserName;
            set => SetProperty(ref customeUserName, value);
        }

        public Command SaveCommand { get; set; }
        public Command ResetCommand { get; set; }
        public Command SaveEmailUserCommand { get; set; }

        #endregion
    }
}
