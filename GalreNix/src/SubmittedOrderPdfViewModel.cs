/*
 * Builds one sales order PDF when the view model is created and keeps its bytes for the viewer,
 * for printing and for mailing. The constructor sets the title and file name, wires the commands
 * and then calls GenerateExportAndViewDocument. That method exports the document from
 * GenerateSampleDocument, saves it and sets Stream. Print and email read the same pdf field, so an
 * export failure leaves pdf null for both. EmailExecute fills and opens the popup, and
 * SendToEmailExecute mails the PDF and closes the popup only when the send succeeds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The PDF of an order of the order lists: its customer, numbers and dates, its lines and its
    /// total. The document is written to the app's files folder (SalesOrder_{number}.pdf), shown
    /// in the viewer, printed on Print and mailed, as an attachment, to the addresses of Email
    /// Setup's Submitted Order and the one typed.
    /// </summary>
    public class SubmittedOrderPdfViewModel : BaseViewModel
    {
        readonly Radius360XQuery.OrderHistory orderHistory;
        /// <summary>
        /// Exported bytes, shared by Print and email; null until Export succeeds.
        /// </summary>
        byte[] pdf;
        string fileName;
        DocumentSource stream;
        bool isOpenEmailPopup;
        string sendToEmails = "", sendTo = "";

        public SubmittedOrderPdfViewModel(Radius360XQuery.OrderHistory orderHistory)
        {
            try
            {
                this.orderHistory = orderHistory;
                // An empty RadiusOrderNumber falls back to SalesOrder_Id: with "" and "77", Title
                // becomes "Sales Order 77" and the file "SalesOrder_77.pdf".
                string sNumber = string.IsNullOrEmpty(orderHistory.RadiusOrderNumber) ? orderHistory.SalesOrder_Id : orderHistory.RadiusOrderNumber;
                Title = "Sales Order " + sNumber;
                fileName = "SalesOrder_" + sNumber + ".pdf";
                SetDynamicProperty("SubmittedOrderPdf", "");
                BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
                PrintCommand = new Command(PrintExecute);
                EmailCommand = new Command(EmailExecute);
                CancelCommand = new Command(() => IsOpenEmailPopup = false);
                SendToEmailCommand = new Command(SendToEmailExecute);
                // Runs last because it reads orderHistory and fileName, which are set above.
                GenerateExportAndViewDocument();
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so construction still completes.
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderPdfViewModel, ErrorViews.mSubmittedOrderPdfViewModel);
            }
        }

        /// <summary>
        /// The PDF, for the viewer.
        /// </summary>
        public DocumentSource Stream { get => stream; set => SetProperty(ref stream, value); }
        /// <summary>
        /// Set true by EmailExecute and false by CancelCommand or by a successful send.
        /// </summary>
        public bool IsOpenEmailPopup { get => isOpenEmailPopup; set => SetProperty(ref isOpenEmailPopup, value); }

        /// <summary>
        /// The addresses that Email Setup chooses for the order, as the popup lists them.
        /// </summary>
        public string SendToEmails { get => sendToEmails; set => SetProperty(ref sendToEmails, value); }

        /// <summary>
        /// The address typed on the popup, sent along with those of Email Setup.
        /// </summary>
        public string SendTo { get => sendTo; set => SetProperty(ref sendTo, value); }

        public Command BackNavigationCommand { get; }
        public Command PrintCommand { get; }
        public Command EmailCommand { get; }
        public Command CancelCommand { get; }
        public Command SendToEmailCommand { get; }

        void GenerateExportAndViewDocument()
        {
            try
            {
                pdf = new PdfFormatProvider().Export(GenerateSampleDocument());
                // Saving comes before Stream is set, so a failed write leaves pdf filled but
                // Stream unset: print and email still work while the viewer gets no document.
                File.WriteAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), fileName), pdf);
                Stream = new ByteArrayDocumentSource(pdf, true);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderPdfViewModel, ErrorViews.mSGenerateExportAndViewDocument);
            }
        }

        RadFixedDocument GenerateSampleDocument()
        {
            // One query feeds both the line table and the total row, so the total is the sum of
            // the same lines' TotalPrice values.
            List<Radius360XQuery.Order> lines = objRadius360XQuery.SubmittedOrderDetail(orderHistory.SalesOrder_Id);
            RadFixedDocument document = new RadFixedDocument();
            using (RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document))
            {
                // The Sales Order row shows RadiusOrderNumber as is, without the SalesOrder_Id
                // fallback that the title uses.
                editor.InsertTable(SubmittedCreditMemoPdfViewModel.TextTable(TableLayoutType.FixedWidth,
                    new[] { "Sales Order", orderHistory.RadiusOrderNumber },
                    new[] { "Client SO #", orderHistory.ClientOrderNumber },
                    new[] { "PO #", orderHistory.PONumber },
                    new[] { "Customer", orderHistory.Customer_Name },
                    new[] { "Account", orderHistory.Customer_AccountNumber },
                    new[] { "Date", FormatDate(orderHistory.TxnDate) },
                    new[] { "Ship Date", FormatDate(orderHistory.ShipDate) }));
                // A header row is prepended to one row per line. Quantity uses N2, and rate and
                // amount use C2, so a quantity of 3 and a rate of 4.5 print as 3.00 and $4.50 in
                // an en-US culture. With no lines, only the header row remains.
                editor.InsertTable(SubmittedCreditMemoPdfViewModel.TextTable(TableLayoutType.AutoFit,
                    new[] { new[] { "SKU", "Product", "Quantity", "Price", "Amount" } }.Concat(lines.Select(l => new[]
                    {
                        l.Product_Sku, l.Product_Name, l.SalesOrderItem_Quantity.ToString("N2", CultureInfo.CurrentCulture), l.SalesOrderItem_Rate.ToString("C2"), l.TotalPrice.ToString("C2")
                    })).ToArray()));
                // With no lines, Sum is 0, so the total row reads $0.00 in en-US.
                editor.InsertTable(SubmittedCreditMemoPdfViewModel.TextTable(TableLayoutType.FixedWidth, new[] { "", "Total", lines.Sum(l => l.TotalPrice).ToString("C2") }));
            }
            return document;
        }

        static string FormatDate(string sDate)
        {
            DateTime dtDate = LQDate.ParseDateTime(sDate);
            // A MinValue parse result is treated as unparseable, and the raw text is shown
            // unchanged.
            return dtDate == DateTime.MinValue ? sDate : dtDate.ToString("MM/dd/yyyy");
        }

        async void PrintExecute()
        {
            try
            {
                // A null pdf short-circuits to the alert without calling the print service;
                // otherwise each print wraps the same bytes in a new MemoryStream.
                if (pdf == null || !DependencyService.Get<IPrint>().PrintPdfFile(new MemoryStream(pdf)))
                    await Application.Current.MainPage.DisplayAlert("Print", "The order could not be printed.", "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderPdfViewModel, ErrorViews.mSPrintExecute);
            }
        }

        /// <summary>
        /// Opens the email popup with the addresses that Email Setup chooses for the order.
        /// </summary>
        void EmailExecute()
        {
            try
            {
                // Addresses are joined with ", " for display, and SendTo is cleared so each
                // opening starts without a typed address.
                SendToEmails = string.Join(", ", Radius360XGlobal.CheckSetupEmail(EmailSetupViewModel.GetSFAViewName(EnumSFAEmailScreens.SubmittedOrder.ToString()), orderHistory.Customer_ID));
                SendTo = "";
                IsOpenEmailPopup = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderPdfViewModel, ErrorViews.mSEmailExecute);
            }
        }

        /// <summary>
        /// Mails the PDF to each address, one mail an address; with none, the blank-address message.
        /// </summary>
        async void SendToEmailExecute()
        {
            try
            {
                if (!Radius360XGlobal.SendPdfEmail(SendToEmails, SendTo, Title, fileName, pdf, "Please find the attached sales order."))
                {
                    // The popup stays open on failure, so an address can be added and the mail
                    // sent again.
                    await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertBlankMessage, "Ok");
                    return;
                }
                // The popup is closed before the success alert is awaited.
                IsOpenEmailPopup = false;
                await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertMessage, "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, ErrorViews.vSubmittedOrderPdfViewModel, ErrorViews.mSSendToEmailExecute);
            }
        }
    }
}
