using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreNix
{
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// The phone numbers a screen's SMS goes to, from the EmailSetup row of that view (see
        /// EmailSetupViewModel): none unless IsSms is on; then the numbers typed in SmsNumbers
        /// (comma separated), the customer's phone when IsCustomer, the signed-in user's phone
        /// when IsUser, and the driver's phone when IsDriver.
        /// </summary>
        public static List<string> CheckSetupSms(string sViewName, string sCustomerGUID)
        {
            List<string> lPhoneNumbers = new List<string>();

            EmailSetup emailSetup = MainDefinitions.EmailSetupDB.GetItemsFromIdOfField("ViewName", sViewName)?.FirstOrDefault();

            if (emailSetup == null || !emailSetup.IsSms)
            {
                return lPhoneNumbers;
            }

            if (!String.IsNullOrEmpty(emailSetup.SmsNumbers))
            {
                lPhoneNumbers.AddRange(emailSetup.SmsNumbers.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0));
            }

            if (emailSetup.IsCustomer && !String.IsNullOrEmpty(sCustomerGUID))
            {
                AddPhoneNumber(lPhoneNumbers, MainDefinitions.CustomerDB.GetItem(sCustomerGUID)?.Phone);
            }

            if (emailSetup.IsUser)
            {
                AddPhoneNumber(lPhoneNumbers, GetUserPhone(GetLoginUserName()));
            }

            if (emailSetup.IsDriver)
            {
                // The loader's driver is the one picked on the truck loading screen; a driver is
                // signed in himself. The driver's Identifier is his user name.
                Driver driver = String.IsNullOrEmpty(DriverId) ? GetDriver() : MainDefinitions.DriverDB.GetItem(DriverId);

                if (driver != null)
                {
                    AddPhoneNumber(lPhoneNumbers, GetUserPhone(driver.Identifier));
                }
            }

            Logger.LogInfo("Radius360XGlobal", "CheckSetupSms {0}: {1} numbers", sViewName, lPhoneNumbers.Count);
            return lPhoneNumbers;
        }

        static string GetUserPhone(string sUserName)
        {
            return MainDefinitions.UsersDB.GetItemsFromIdOfField("UserName", sUserName)?.FirstOrDefault()?.PhoneNumber;
        }

        static void AddPhoneNumber(List<string> lPhoneNumbers, string sPhone)
        {
            if (!String.IsNullOrEmpty(sPhone))
            {
                lPhoneNumbers.Add(sPhone);
            }
        }
    }
}
