using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Essentials;

namespace GalreNix
{
    /// <summary>
    /// The program-wide state of the signed-in session: who is signed in (the login name picks the
    /// user's own database files), the screens' captions from the synced layout tables, and the
    /// device state the screens ask for.
    /// </summary>
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// The login name of the demo user, who works on the demo database without a server.
        /// </summary>
        public const string DEMO_USER_NAME = "demo";
        public const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:ss";

        static string mg_sLoginUserName = "";
        static string mg_sLoginUserGUID = "";
        static string mg_sLoginUserPassword = "";
        static EnumApp mg_eLoginApp = EnumApp.SFAApp;
        static string mg_sLoginUserAuxPassword = "";

        /// <summary>
        /// The driver whose truck the loader is loading; the loader picks it on the truck loading
        /// screen.
        /// </summary>
        public static string DriverId = "";

        /// <summary>
        /// The most customers one customer-list query returns.
        /// </summary>
        public const int CUSTOMER_LIST_LIMIT = 1000;

        /// <summary>
        /// Printing needs a paired Bluetooth printer; the activity reads this before it lists the
        /// paired devices.
        /// </summary>
        public static bool IsBluetoothAllowed = true;

        /// <summary>
        /// The paired Bluetooth devices ("name address") and their addresses, as the activity
        /// found them at start-up.
        /// </summary>
        static List<string> mg_lBlueToothAdapterNames = new List<string>();
        static List<string> mg_lBlueToothAdapterAddresses = new List<string>();

        /// <summary>
        /// The base names of the program's own files.
        /// </summary>
        public class FileNames
        {
            public string program = "program";
        }
        public FileNames DatabaseFileNames = new FileNames();

        public class SMSState
        {
            public enum SmsStates
            {
                smsSendCheck
            }
        }

        public static string GetLoginUserName()
        {
            return mg_sLoginUserName;
        }

        /// <summary>
        /// Sets who is signed in; the stores open that user's databases from now on.
        /// </summary>
        public static void SetLoginUserName(string sUserName)
        {
            SetLoginUserNameOnly(sUserName);
            Logger.LogInfo("Radius360XGlobal", "Signed-in user is now {0}", mg_sLoginUserName);
        }

        /// <summary>
        /// Sets the name alone, as at start-up when the last user is read back from the program
        /// database.
        /// </summary>
        public static void SetLoginUserNameOnly(string sUserName)
        {
            mg_sLoginUserName = sUserName ?? "";
        }

        public static string GetLoginUserGUID()
        {
            return mg_sLoginUserGUID;
        }

        public static void SetLoginUserGUID(string sUserGUID)
        {
            mg_sLoginUserGUID = sUserGUID ?? "";
        }

        public static string GetLoginUserPassword()
        {
            return mg_sLoginUserPassword;
        }

        public static string GetLoginUserAuxPassword()
        {
            return mg_sLoginUserAuxPassword;
        }

        public static void SetLoginUserPassword(string sPassword, string sAuxPassword)
        {
            mg_sLoginUserPassword = sPassword ?? "";
            mg_sLoginUserAuxPassword = sAuxPassword ?? "";
        }

        /// <summary>
        /// The app the signed-in user works in (sales rep, driver, DSD or loader).
        /// </summary>
        public static EnumApp GetLoginApp()
        {
            return mg_eLoginApp;
        }

        public static void SetLoginApp(EnumApp eApp)
        {
            mg_eLoginApp = eApp;
        }

        public static bool IsLoaderApp()
        {
            return mg_eLoginApp == EnumApp.TLAPP;
        }

        /// <summary>
        /// The signed-in driver: the driver whose Identifier is the login name, else the first
        /// driver of the user's database. Null when there is none.
        /// </summary>
        public static Driver GetDriver()
        {
            List<Driver> drivers = MainDefinitions.DriverDB.GetItems();
            return drivers?.FirstOrDefault(d => string.Equals(d.Identifier, mg_sLoginUserName, StringComparison.OrdinalIgnoreCase)) ?? drivers?.FirstOrDefault();
        }

        /// <summary>
        /// The territory of the signed-in user, the one the user's database holds; "" when there
        /// is none.
        /// </summary>
        public static string GetTerryToryId()
        {
            return MainDefinitions.TerritoryDB.GetItems()?.FirstOrDefault()?.Id ?? "";
        }

        /// <summary>
        /// The LIMIT clause that ends a customer-list query.
        /// </summary>
        public static string SetLimitCount()
        {
            return " LIMIT " + CUSTOMER_LIST_LIMIT.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetBlueToothAdapters(List<string> lNames, List<string> lAddresses)
        {
            mg_lBlueToothAdapterNames = lNames ?? new List<string>();
            mg_lBlueToothAdapterAddresses = lAddresses ?? new List<string>();
        }

        public static int GetBlueToothAdapterCount()
        {
            return mg_lBlueToothAdapterNames.Count;
        }

        public static string GetBlueToothAdapterName(int nIndex)
        {
            return nIndex >= 0 && nIndex < mg_lBlueToothAdapterNames.Count ? mg_lBlueToothAdapterNames[nIndex] : "";
        }

        public static int GetBlueToothAdapterAddressCount()
        {
            return mg_lBlueToothAdapterAddresses.Count;
        }

        public static string GetBlueToothAdapterAddress(int nIndex)
        {
            return nIndex >= 0 && nIndex < mg_lBlueToothAdapterAddresses.Count ? mg_lBlueToothAdapterAddresses[nIndex] : "";
        }

        /// <summary>
        /// True when the typed number carries a sign, which the setup fields do not take.
        /// </summary>
        public static bool IsSign(string sText)
        {
            return !String.IsNullOrEmpty(sText) && (sText.Contains("-") || sText.Contains("+"));
        }

        /// <summary>
        /// Puts the server's sync times over the device's, so that the next update asks the server
        /// again for everything it changed since then.
        /// </summary>
        public static void CopyRadius360SyncStatusToLocal()
        {
            List<Radius360SyncStatusLocal> rows = (MainLib.Radius360SyncStatusDB.GetItems() ?? new List<Radius360SyncStatus>())
                .Select(r => new Radius360SyncStatusLocal { Id = r.Id, TableName = r.TableName, LastModified = r.LastModified, LastRun = r.LastRun, Info = r.Info, Updated = r.Updated, lUpdated = r.lUpdated }).ToList();
            MainLib.Radius360SyncStatusLocalDB.SaveManyItems(rows, true);
        }

        public static bool IsDemoUser()
        {
            return String.Compare(mg_sLoginUserName, DEMO_USER_NAME, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public static bool IsConnection()
        {
            return Connectivity.NetworkAccess == NetworkAccess.Internet;
        }

        /// <summary>
        /// Now, in UTC, in the form the server and the entities keep dates.
        /// </summary>
        public static string FormulateDate()
        {
            return FormulateDateGivenDate(DateTime.UtcNow);
        }

        public static string FormulateDateGivenDate(DateTime dtDate)
        {
            return dtDate.ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The captions and visibility of a screen's buttons, from the synced MasterButtonCustom
        /// rows of that view: each row names its button (PropetyName "Button1"...) and gives its
        /// text (DynamicText, else DefaultText).
        /// </summary>
        public static ButtonDynamicProperty GetButtonDynamicProperty(string sViewName)
        {
            ButtonDynamicProperty properties = new ButtonDynamicProperty();
            foreach (MasterButtonCustom row in MainDefinitions.MasterButtonCustomDB.GetItemsFromIdOfField("ViewName", sViewName) ?? Enumerable.Empty<MasterButtonCustom>())
                properties.Set(row.PropetyName, String.IsNullOrEmpty(row.DynamicText) ? row.DefaultText : row.DynamicText, row.PropertyIsVisible);
            return properties;
        }

        /// <summary>
        /// The captions and visibility of a grid's columns, from the synced MasterGridCustom rows of
        /// that view and grid.
        /// </summary>
        public static GridDynamicProperty GetGridDynamicProperty(string sViewName, string sGridName)
        {
            GridDynamicProperty properties = new GridDynamicProperty();
            foreach (MasterGridCustom row in MainDefinitions.MasterGridCustomDB.GetItemsFromIdOfTwoField("ViewName", sViewName, "GridName", sGridName) ?? Enumerable.Empty<MasterGridCustom>())
                properties.Set(row.PropetyName, String.IsNullOrEmpty(row.DynamicText) ? row.DefaultText : row.DynamicText, row.PropertyIsVisible);
            return properties;
        }
    }
}
