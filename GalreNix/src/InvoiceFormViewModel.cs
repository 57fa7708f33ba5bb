/*
 * Turns a set of invoices into a single PDF when the view model is created, and shows it in the
 * viewer through Stream. The same bytes are kept in byteArray, and printing and e-mailing reuse
 * them without rebuilding the PDF. Every invoice becomes one form of five tables, built by
 * InsertForm from the synced customer, address and line tables. InsertForm and FormatDate are also
 * reachable from the rest of the assembly. When a stop is given, the page also offers a payment
 * page and a way back to the stops' list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using Telerik.Documents.Core.Fonts;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Forms;
using Thickness = Telerik.Documents.Primitives.Thickness;

namespace GalreNix
{
    /// <summary>
    /// The invoice form: the invoices built as a PDF from the synced tables (the title, the
    /// invoice's numbers and dates, the bill-to address, the lines and the total), shown in the
    /// viewer, printed through IPrint and mailed through Radius360XGlobal.SendEmail.
    /// </summary>
    public class InvoiceFormViewModel : BaseViewModel
    {
        private const string TAG = "InvoiceFormViewModel";
        /// <summary>
        /// Shared by every table cell of every document built here.
        /// </summary>
        private static readonly FontFamily fontFamily = new FontFamily("Arial");
        private readonly ObservableCollection<Invoices> invoices;
        private readonly string pdfTitle;
        private readonly StopListItem stop;
        /// <summary>
        /// The exported PDF; it stays null if building the document failed, and PrintExecute checks
        /// for that.
        /// </summary>
        private byte[] byteArray;
        private DocumentSource stream;
        private bool isOpenEmailPopup;
        private string sendTo;
        private string sendToEmails;

        public InvoiceFormViewModel(ObservableCollection<Invoices> invoices, string pdfTitle, StopListItem stop = null)
        {
            try
            {
                // A null collection becomes empty, so the document loop and the e-mail subject
                // have something to enumerate.
                this.invoices = invoices ?? new ObservableCollection<Invoices>();
                this.pdfTitle = pdfTitle;
                this.stop = stop;
                // Captures the constructor's stop, so the payment page is opened for that same
                // stop.
                PaymentCommand = new Command(async () => await Application.Current.MainPage.Navigation.PushAsync(new AddPaymentPageView(stop)));
                GoToStopCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopToRootAsync());
                Title = pdfTitle;
                SetDynamicProperty(EnumMenu.Pdf.ToString(), "");
                PrintCommand = new Command(PrintExecute);
                EmailCommand = new Command(EmailButtonExecute);
                CancelCommand = new Command(CloseButtonExecute);
                SendToEmailCommand = new Command(SendToEmailExecute);
                // Runs last, after the title and the invoices are stored, because building the
                // document reads both.
                GenerateExportAndViewDocument();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vInvoiceFormViewModels, RmErrorViews.mInvoiceFormViewModels);
            }
        }

        public DocumentSource Stream { get => stream; set => SetProperty(ref stream, value); }

        public Command PrintCommand { get; set; }

        public bool IsOpenEmailPopup { get => isOpenEmailPopup; set => SetProperty(ref isOpenEmailPopup, value); }

        /// <summary>
        /// The address typed on the e-mail popup, sent along with SendToEmails.
        /// </summary>
        public string SendTo { get => sendTo; set => SetProperty(ref sendTo, value); }

        /// <summary>
        /// The addresses that Email Setup chooses for the invoice's customer, comma separated.
        /// </summary>
        public string SendToEmails { get => sendToEmails; set => SetProperty(ref sendToEmails, value); }

        public Command EmailCommand { get; }
        public Command CancelCommand { get; }
        public Command SendToEmailCommand { get; }

        /// <summary>
        /// Whether the invoice is that of the stop just delivered: then the payment page and the
        /// next stop (the stops' list) are offered.
        /// </summary>
        public bool IsVisibleFromStop => stop != null;
        public Command PaymentCommand { get; }
        public Command GoToStopCommand { get; }

        private void GenerateExportAndViewDocument()
        {
            try
            {
                // Exports the whole document to bytes once; both the viewer source and the print
                // and e-mail paths use these bytes.
                byteArray = new PdfFormatProvider().Export(GenerateSampleDocument());
                Stream = new ByteArrayDocumentSource(byteArray, true);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vInvoiceFormViewModels, RmErrorViews.mIFGenerateExportAndViewDocument);
            }
        }

        private RadFixedDocument GenerateSampleDocument()
        {
            RadFixedDocument document = new RadFixedDocument();
            using (RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document))
            {
                // The 35-point margins apply to the sections that the editor starts from here on.
                editor.SectionProperties.PageMargins = new Thickness(35, 35, 35, 35);
                foreach (Invoices invoice in invoices)
                {
                    // Each invoice gets its own form with the same title. The line items and the
                    // customer are read from the local tables by the invoice's Id and
                    // BillToCustomerId.
                    InsertForm(editor, pdfTitle, new[] { "Invoice #", "Date", "Due Date", "PO #" },
                        new[] { invoice.RadiusInvoiceNumber, FormatDate(invoice.TxnDate), FormatDate(invoice.DueDate), invoice.PONumber },
                        MainDefinitions.CustomerDB.GetItem(invoice.BillToCustomerId), new Radius360XQuery().GetAllInvoiceItem(invoice.Id), invoice.TotalAmount);
                }
            }
            return document;
        }

        /// <summary>
        /// One form of the document (an invoice, or a stop's pre-invoice): the title, its numbers
        /// and dates under their headers, the customer's bill-to address, the lines and the total.
        /// </summary>
        internal static void InsertForm(RadFixedDocumentEditor editor, string pdfTitle, string[] headers, string[] values, Customer customer, List<InvoiceItemDetail> items, double total)
        {
            // The tables go one after another into the flow: title, header row with values,
            // address, lines, and total.
            editor.InsertTable(GetTable(new List<string[]> { new[] { pdfTitle } }));
            editor.InsertTable(GetTable(new List<string[]> { headers, values }));
            editor.InsertTable(GetAddressTable(customer));
            editor.InsertTable(GetInvoiceTable(items));
            // Five cells line up with the line table's five columns, putting "Total" under Price
            // and the amount under Amount. The amount is the invoice's TotalAmount, not a sum of
            // the lines, formatted as currency in the current culture.
            editor.InsertTable(GetTable(new List<string[]> { new[] { "", "", "", "Total", total.ToString("C2") } }));
        }

        private static Table GetAddressTable(Customer customer)
        {
            // A missing customer leaves only "Bill To" and an empty name; a customer without a
            // found address gets no street or city rows.
            Address address = customer == null ? null : MainDefinitions.AddressDB.GetItem(customer.BillToAddressId);
            List<string[]> rows = new List<string[]> { new[] { "Bill To" }, new[] { customer?.Name ?? "" } };
            if (address != null)
            {
                rows.Add(new[] { address.MainAddress });
                // Joins city, state and postal code as "City, ST 12345".
                rows.Add(new[] { address.City + ", " + address.State + " " + address.PostalCode });
            }
            return GetTable(rows);
        }

        private static Table GetInvoiceTable(List<InvoiceItemDetail> items)
        {
            List<string[]> rows = new List<string[]> { new[] { "SKU", "Product", "Quantity", "Price", "Amount" } };
            // Each line's amount is computed here as price times quantity; for example, quantity
            // 2.5 at a price of 4.00 gives 10.00, shown as currency with quantity to two decimals.
            rows.AddRange(items.Select(item => new[]
            {
                item.Sku, item.ProductName, item.Quantity.ToString("N2"), item.Price.ToString("C2"), (item.Price * item.Quantity).ToString("C2")
            }));
            return GetTable(rows);
        }

        /// <summary>
        /// A table of text in columns of equal width, without borders; the first row is bold.
        /// </summary>
        private static Table GetTable(List<string[]> rows)
        {
            Table table = new Table();
            // No borders on the table or its cells; the 15-point bottom margin keeps the stacked
            // tables apart.
            table.Borders = new TableBorders(null);
            table.DefaultCellProperties.Borders = new TableCellBorders(null, null, null, null);
            table.DefaultCellProperties.Padding = new Thickness(2, 2, 2, 2);
            table.LayoutType = TableLayoutType.FixedWidth;
            table.Margin = new Thickness(0, 0, 0, 15);
            for (int i = 0; i < rows.Count; i++)
            {
                TableRow row = table.Rows.AddTableRow();
                foreach (string text in rows[i])
                {
                    // Only the first row is bold, which makes it the header of header-and-value
                    // tables and of the line table. A null value prints as empty text.
                    row.Cells.AddTableCell().Blocks.AddBlock().InsertText(fontFamily, FontStyles.Normal, i == 0 ? FontWeights.Bold : FontWeights.Normal, text ?? "");
                }
            }
            return table;
        }

        internal static string FormatDate(string sDate)
        {
            // Parses with the invariant culture and rewrites the date as month-day-year with
            // dashes; text that does not parse, null included, comes back unchanged, and GetTable
            // then prints null as empty.
            return DateTime.TryParse(sDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date.ToString("MM-dd-yyyy") : sDate;
        }

        private void EmailButtonExecute()
        {
            try
            {
                SendTo = "";
                // Clears the typed address and fills the preset addresses from the first invoice's
                // customer only, even when the document holds several invoices.
                SendToEmails = Radius360XGlobal.GetInvoiceSetupEmails(invoices.FirstOrDefault()?.BillToCustomerId);
                IsOpenEmailPopup = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vInvoiceFormViewModels, RmErrorViews.mIFEmailButtonExecute);
            }
        }

        private void CloseButtonExecute()
        {
            IsOpenEmailPopup = false;
        }

        /// <summary>
        /// Mails the invoice's PDF to the addresses of the popup, which closes once they are sent.
        /// </summary>
        private async void SendToEmailExecute()
        {
            try
            {
                // For example, the title "Invoice" with invoices 1001 and 1002 gives the subject
                // "Invoice 1001, 1002"; the attachment is named after the title.
                string sSubject = pdfTitle + " " + string.Join(", ", invoices.Select(invoice => invoice.RadiusInvoiceNumber));
                // When sending fails, the blank-message alert shows and the popup stays open so
                // the addresses can be changed.
                if (!Radius360XGlobal.SendPdfEmail(SendToEmails, SendTo, sSubject, pdfTitle + ".pdf", byteArray))
                {
                    await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertBlankMessage, "Ok");
                    return;
                }
                // The popup closes before the confirmation alert appears.
                CloseButtonExecute();
                await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertMessage, "Ok");
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vInvoiceFormViewModels, RmErrorViews.mSendToEmailExecute);
            }
        }

        private void PrintExecute()
        {
            try
            {
                // The null check comes first, so the printer is never called when no PDF was
                // built; each print gets its own stream over the same bytes.
                if (byteArray == null || !DependencyService.Get<IPrint>().PrintPdfFile(new MemoryStream(byteArray)))
                {
                    Logger.LogWarning(TAG, "The invoice was not handed to the printer.");
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vInvoiceFormViewModels, RmErrorViews.mIFPrintExecute);
            }
        }
    }
}
