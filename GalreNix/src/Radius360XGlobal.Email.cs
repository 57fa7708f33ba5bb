using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace GalreNix
{
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// What the screens show after SendEmail: the outcome of the last mail handed over.
        /// </summary>
        public static string sAlertMessage = "";

        /// <summary>
        /// What the screens show when a mail has no address to go to.
        /// </summary>
        public static string sAlertBlankMessage = "Please enter an email address.";

        /// <summary>
        /// The phone numbers a screen's SMS goes to, from the EmailSetup row of that view (see
        /// EmailSetupViewModel): none unless IsSms is on; then the numbers typed in SmsNumbers
        /// (comma separated), the customer's phone when IsCustomer, the signed-in user's phone
        /// when IsUser, and the driver's phone when IsDriver.
        /// </summary>
        public static List<string> CheckSetupSms(string sViewName, string sCustomerGUID)
        {
            return CheckSetup(sViewName, sCustomerGUID, s => s.IsSms, s => s.SmsNumbers, c => c.Phone, u => u.PhoneNumber);
        }

        /// <summary>
        /// The addresses a screen's email goes to, chosen as CheckSetupSms chooses the numbers:
        /// none unless IsEmail is on; then those typed in EmailIds and the customer's, the user's
        /// and the driver's email.
        /// </summary>
        public static List<string> CheckSetupEmail(string sViewName, string sCustomerGUID)
        {
            return CheckSetup(sViewName, sCustomerGUID, s => s.IsEmail, s => s.EmailIds, c => c.Email, u => u.Email);
        }

        static List<string> CheckSetup(string sViewName, string sCustomerGUID, Func<EmailSetup, bool> fnIsOn, Func<EmailSetup, string> fnTyped,
            Func<Customer, string> fnCustomer, Func<Users, string> fnUser)
        {
            List<string> lRecipients = new List<string>();

            EmailSetup emailSetup = MainDefinitions.EmailSetupDB.GetItemsFromIdOfField("ViewName", sViewName)?.FirstOrDefault();

            if (emailSetup == null || !fnIsOn(emailSetup))
            {
                return lRecipients;
            }

            if (!String.IsNullOrEmpty(fnTyped(emailSetup)))
            {
                lRecipients.AddRange(fnTyped(emailSetup).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0));
            }

            if (emailSetup.IsCustomer && !String.IsNullOrEmpty(sCustomerGUID))
            {
                AddRecipient(lRecipients, MainDefinitions.CustomerDB.GetItem(sCustomerGUID), fnCustomer);
            }

            if (emailSetup.IsUser)
            {
                AddRecipient(lRecipients, GetUser(GetLoginUserName()), fnUser);
            }

            if (emailSetup.IsDriver)
            {
                // The loader's driver is the one picked on the truck loading screen; a driver is
                // signed in himself. The driver's Identifier is his user name.
                Driver driver = String.IsNullOrEmpty(DriverId) ? GetDriver() : MainDefinitions.DriverDB.GetItem(DriverId);

                if (driver != null)
                {
                    AddRecipient(lRecipients, GetUser(driver.Identifier), fnUser);
                }
            }

            Logger.LogInfo("Radius360XGlobal", "CheckSetup {0}: {1} recipients", sViewName, lRecipients.Count);
            return lRecipients;
        }

        static Users GetUser(string sUserName)
        {
            return MainDefinitions.UsersDB.GetItemsFromIdOfField("UserName", sUserName)?.FirstOrDefault();
        }

        static void AddRecipient<T>(List<string> lRecipients, T row, Func<T, string> fnValue) where T : class
        {
            string sValue = row == null ? null : fnValue(row);
            if (!String.IsNullOrEmpty(sValue))
            {
                lRecipients.Add(sValue);
            }
        }

        /// <summary>
        /// Hands the mail to the back end (POST /API/Email/{new id}, the mail as JSON, its
        /// attachments in base64), from the sender of Email Setup (the FromEmailSetting row) when
        /// the mail names none. Waits for the answer and leaves the outcome in sAlertMessage.
        /// </summary>
        public static void SendEmail(EmailDetail detail)
        {
            if (String.IsNullOrEmpty(detail.From))
            {
                detail.From = MainDefinitions.EmailSetupDB.GetItemsFromIdOfField("ViewName", EmailSetupViewModel.GetFromViewName())?.FirstOrDefault()?.EmailIds;
            }
            string sJson = JsonConvert.SerializeObject(detail);
            HttpStatusCode? status = null;
            if (IsConnection())
            {
                status = Task.Run(async () =>
                {
                    try
                    {
                        using (HttpClient client = new HttpClient(new ModernHttpClient.NativeMessageHandler()) { BaseAddress = new Uri(GetServerAddress()) })
                        {
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetLoginSecurityToken());
                            HttpResponseMessage response = await client.PostAsync("/API/Email/" + Guid.NewGuid(), new StringContent(sJson, Encoding.UTF8, "application/json")).ConfigureAwait(false);
                            return (HttpStatusCode?)response.StatusCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("Radius360XGlobal", "SendEmail: {0}", ex.Message);
                        return null;
                    }
                }).Result;
            }
            Logger.LogInfo("Radius360XGlobal", "SendEmail to {0}: {1}", detail.SendTo, status);
            sAlertMessage = status == HttpStatusCode.OK ? "Email sent successfully." : "The email could not be sent.";
        }
    }
}
