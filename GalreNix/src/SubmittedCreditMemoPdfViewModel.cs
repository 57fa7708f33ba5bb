/*
 * Turns one submitted credit memo into a PDF once, in the constructor, and gives that result to
 * the viewer, the printer and e-mail. GenerateDocument lays the memo out as three text tables
 * built by TextTable. The exported bytes are kept in pdf, written to a file in the MyDocuments
 * folder whose path is kept in sFile, and wrapped for the viewer in Stream. Print and the e-mail
 * popup reuse those stored bytes and that file name, so they depend on the constructor having
 * produced them. EmailExecute fills the addresses and opens the popup, SendToEmailExecute sends
 * and closes it, and CancelExecute only closes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Telerik.Documents.Primitives;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Forms;
using Thickness = Telerik.Documents.Primitives.Thickness;

namespace GalreNix
{
    /// <summary>
    /// The PDF of a submitted credit memo: its customer, number and date, its lines and its total.
    /// The document is written to the app's files folder (CreditMemo_{number}.pdf), shown in the
    /// viewer, printed on Print and mailed from the e-mail popup.
    /// </summary>
    public class SubmittedCreditMemoPdfViewModel : BaseViewModel
    {
        /// <summary>
        /// The view name every method here gives to the error log.
        /// </summary>
        const string VIEW = "SubmittedCreditMemoPdfViewModel";

        readonly CreditMemoProduct creditMemo;
        byte[] pdf;
        string sFile;
        DocumentSource stream;
        bool isOpenEmailPopup;
        string sendTo;
        string sendToEmails;

        public SubmittedCreditMemoPdfViewModel(CreditMemoProduct creditMemo)
        {
            // Kept before the try, so the e-mail commands know the customer even if building the
            // PDF fails.
            this.creditMemo = creditMemo;
            try
            {
                SetDynamicProperty("SubmittedCreditMemoPdf", "");
                Title = "Credit Memo " + creditMemo.ClientMemoNumber;
                BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
                PrintCommand = new Command(PrintExecute);
                EmailCommand = new Command(EmailExecute);
                CancelCommand = new Command(CancelExecute);
                SendToEmailCommand = new Command(SendToEmailExecute);
                GenerateExportAndViewDocument(creditMemo);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, VIEW, ErrorViews.mSGenerateExportAndViewDocument);
            }
        }

        /// <summary>
        /// The PDF, for the viewer.
        /// </summary>
        public DocumentSource Stream { get => stream; set => SetProperty(ref stream, value); }

        public Command BackNavigationCommand { get; }
        public Command PrintCommand { get; }

        public bool IsOpenEmailPopup { get => isOpenEmailPopup; set => SetProperty(ref isOpenEmailPopup, value); }

        /// <summary>
        /// The address typed on the e-mail popup, sent along with SendToEmails.
        /// </summary>
        public string SendTo { get => sendTo; set => SetProperty(ref sendTo, value); }

        /// <summary>
        /// The addresses that Email Setup chooses for the memo's customer, comma separated.
        /// </summary>
        public string SendToEmails { get => sendToEmails; set => SetProperty(ref sendToEmails, value); }

        public Command EmailCommand { get; }
        public Command CancelCommand { get; }
        public Command SendToEmailCommand { get; }

        void GenerateExportAndViewDocument(CreditMemoProduct creditMemo)
        {
            pdf = new PdfFormatProvider().Export(GenerateDocument(creditMemo, objRadius360XQuery.GetSubmittedCreditMemoLineItemList(creditMemo.CreditMemoId)));
            // The file is named by ClientMemoNumber, or by CreditMemoId when that is empty: memo
            // number CM-17 gives CreditMemo_CM-17.pdf. WriteAllBytes replaces any file of the same
            // name.
            sFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "CreditMemo_" + (string.IsNullOrEmpty(creditMemo.ClientMemoNumber) ? creditMemo.CreditMemoId : creditMemo.ClientMemoNumber) + ".pdf");
            File.WriteAllBytes(sFile, pdf);
            Stream = new ByteArrayDocumentSource(pdf, true);
        }

        static RadFixedDocument GenerateDocument(CreditMemoProduct creditMemo, List<CreditMemoProduct> lines)
        {
            RadFixedDocument document = new RadFixedDocument();
            using (RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document))
            {
                // The header table: four label and value rows at fixed width.
                editor.InsertTable(TextTable(TableLayoutType.FixedWidth,
                    new[] { "Credit Memo", creditMemo.ClientMemoNumber },
                    new[] { "Customer", creditMemo.CustomerName },
                    new[] { "Account", creditMemo.AccountNumber },
                    new[] { "Date", creditMemo.TxnDate }));
                // The header row is put ahead of one row per line, and AutoFit sizes the columns
                // to their text. Quantity is formatted N2 in the current culture, so 3 reads 3.00
                // under en-US; price and total are currency with two decimals.
                editor.InsertTable(TextTable(TableLayoutType.AutoFit,
                    new[] { new[] { "SKU", "Product", "Quantity", "Price", "Total", "Reason" } }.Concat(lines.Select(l => new[]
                    {
                        l.Sku, l.ProductName, l.Quantity.ToString("N2", CultureInfo.CurrentCulture), l.Price.ToString("C2"), l.TotalPrice.ToString("C2"), l.CreditMemoNotes
                    })).ToArray()));
                // The total is a separate one-row table of three cells, with a blank first cell
                // before the label.
                editor.InsertTable(TextTable(TableLayoutType.FixedWidth, new[] { "", "Total", creditMemo.TotalAmount.ToString("C2") }));
            }
            return document;
        }

        /// <summary>
        /// A table of text, one cell a value.
        /// </summary>
        internal static Table TextTable(TableLayoutType layoutType, params string[][] rows)
        {
            Table table = new Table { LayoutType = layoutType };
            // Padding of 4 on every side applies to each cell unless a cell sets its own.
            table.DefaultCellProperties.Padding = new Thickness(4, 4, 4, 4);
            foreach (string[] row in rows)
            {
                TableRow tableRow = table.Rows.AddTableRow();
                // A row may have any number of cells; a null value is written as an empty string.
                foreach (string value in row)
                    tableRow.Cells.AddTableCell().Blocks.AddBlock().InsertText(value ?? "");
            }
            return table;
        }

        void EmailExecute()
        {
            try
            {
                // The typed address is cleared each time the popup opens, and the customer's
                // configured addresses are looked up again.
                SendTo = "";
                SendToEmails = Radius360XGlobal.GetInvoiceSetupEmails(creditMemo.CustomerId);
                IsOpenEmailPopup = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, VIEW, ErrorViews.mSEmailExecute);
            }
        }

        void CancelExecute()
        {
            IsOpenEmailPopup = false;
        }

        /// <summary>
        /// Mails the memo's PDF to the addresses of the popup, which closes once they are sent.
        /// </summary>
        async void SendToEmailExecute()
        {
            try
            {
                // Both the configured and the typed addresses go to SendPdfEmail, along with the
                // title and the file's name. On a false result the user is alerted and the popup
                // stays open, so the addresses can be corrected.
                if (!Radius360XGlobal.SendPdfEmail(SendToEmails, SendTo, Title, Path.GetFileName(sFile), pdf))
                {
                    await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertBlankMessage, "Ok");
                    return;
                }
                // The popup closes before the confirmation shows.
                CancelExecute();
                await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertMessage, "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, VIEW, ErrorViews.mSSendToEmailExecute);
            }
        }

        /// <summary>
        /// Uses the shared printing helper, passing the words the failure message names.
        /// </summary>
        void PrintExecute() => PrintPdf(pdf, "credit memo", VIEW);

        /// <summary>
        /// Hands the PDF to the printer; the user is told when it could not be printed.
        /// </summary>
        internal static async void PrintPdf(byte[] pdf, string sDocument, string sView)
        {
            try
            {
                // IPrint comes from the platform through DependencyService, and a false result
                // warns the user. Being async void, the method cannot be awaited, so any exception
                // is caught here and logged under the caller's view name.
                if (!DependencyService.Get<IPrint>().PrintPdfFile(new MemoryStream(pdf)))
                    await Application.Current.MainPage.DisplayAlert("Print", "The " + sDocument + " could not be printed.", "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, sView, ErrorViews.mSPrintExecute);
            }
        }
    }
}
