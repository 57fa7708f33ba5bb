using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreNix
{
    public partial class Radius360XGlobal
    {
        /// <summary>
        /// The addresses that Email Setup chooses for a customer's invoice or credit memo, comma
        /// separated: from the sales rep's Invoice row, or from the driver's Delivery row.
        /// </summary>
        public static string GetInvoiceSetupEmails(string sCustomerGUID)
        {
            string sViewName = GetLoginApp() == EnumApp.SFAApp
                ? EmailSetupViewModel.GetSFAViewName(EnumSFAEmailScreens.Invoice.ToString())
                : EmailSetupViewModel.GetRMViewName(EnumRMEmailScreens.Delivery.ToString());
            return String.Join(",", CheckSetupEmail(sViewName, sCustomerGUID));
        }

        /// <summary>
        /// Mails the PDF to each of the addresses (comma separated) and to the one typed, the
        /// outcome left in sAlertMessage. False when there is no address to send to. The body,
        /// unless given, names the subject.
        /// </summary>
        public static bool SendPdfEmail(string sSendToEmails, string sSendTo, string sSubject, string sAttachmentName, byte[] pdf, string sBody = null)
        {
            List<string> lSendTo = (sSendToEmails + "," + sSendTo).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            foreach (string sAddress in lSendTo)
            {
                SendEmail(new EmailDetail
                {
                    SendTo = sAddress,
                    Subject = sSubject,
                    Body = sBody ?? "Please find the attached " + sSubject + ".",
                    LstAttachment = new List<EmailAttachment> { new EmailAttachment { Attachment = pdf, AttachmentName = sAttachmentName } },
                });
            }
            return lSendTo.Count > 0;
        }
    }
}
