/*
 * Builds, shows and sends the PDF of the submitted order. The constructor that takes the stop,
 * signature and taxes builds the document once and keeps its bytes in pdf, which Print and the
 * e-mail send both use. Email fills the panel from Email Setup. Sending passes those addresses and
 * the typed one to SendPdfEmail, then opens the SMS page. Each command body logs its own
 * exceptions instead of letting them reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.Windows.Documents.Fixed.Model.Editing.Tables;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The PDF of the order just submitted (RouteModel's m_sMDCalcOrderGUID): the stop's customer,
    /// the order's header, its lines, tax and total, and the customer's signature. It is written
    /// to the app's files folder (SalesOrder_{order id}.pdf) and shown; Print prints it, Email
    /// sends it to the addresses that Email Setup gives for submitted orders and the one typed,
    /// and then the order goes to the customer by SMS.
    /// </summary>
    public class AfterSubmitViewSalesOrderEmailViewModel : BaseViewModel
    {
        const string VIEW = "AfterSubmitViewSalesOrderEmailViewModel";

        /// <summary>
        /// Starts as an empty stop, so EmailExecute can read a CustomerId even on an instance made
        /// with the parameterless constructor.
        /// </summary>
        salesCallsQueriedStops stop = new salesCallsQueriedStops();
        /// <summary>
        /// Stays null until the document is built, and both Print and the e-mail send use these
        /// same bytes.
        /// </summary>
        byte[] pdf;
        DocumentSource stream;
        bool isOpenEmailPopup;
        string sendTo;
        string sendToEmails;

        public AfterSubmitViewSalesOrderEmailViewModel()
        {
            try
            {
                BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
                EmailCommand = new Command(EmailExecute);
                PrintCommand = new Command(() => SubmittedCreditMemoPdfViewModel.PrintPdf(pdf, "sales order", VIEW));
                CancelCommand = new Command(() => IsOpenEmailPopup = false);
                SendToEmailCommand = new Command(async () => await SendToEmailExecute());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, VIEW, ErrorViews.mSInitCommand);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the commands exist before the document is
        /// built.
        /// </summary>
        public AfterSubmitViewSalesOrderEmailViewModel(salesCallsQueriedStops salesCallsQueriedStops, Signature signature, ObservableCollection<SalesTax> salesTaxList) : this()
        {
            try
            {
                stop = salesCallsQueriedStops;
                SetDynamicProperty(EnumMenu.AfterSubmit.ToString(), EnumGridName.AfterSubmitGrid.ToString());
                Title = "Sales Order - " + stop.Name;
                // The order is looked up by the calculated order id that a new RouteModel holds,
                // not through the stop. A null tax list becomes an empty one, so the totals table
                // still adds up.
                GenerateExportAndViewDocument(MainDefinitions.SalesOrderDB.GetItem(new RouteModel().m_sMDCalcOrderGUID), signature, salesTaxList ?? new ObservableCollection<SalesTax>());
            }
            catch (Exception ex)
            {
                // Any failure in the build, including a missing order, is only logged, and the
                // page opens without a document.
                AppErrorLogs(ex, VIEW, ErrorViews.mSGenerateExportAndViewDocument);
            }
        }

        /// <summary>
        /// The PDF, for the viewer.
        /// </summary>
        public DocumentSource Stream { get => stream; set => SetProperty(ref stream, value); }

        /// <summary>
        /// The email panel, the addresses of Email Setup that it shows, and the one typed there.
        /// </summary>
        public bool IsOpenEmailPopup { get => isOpenEmailPopup; set => SetProperty(ref isOpenEmailPopup, value); }
        public string SendToEmails { get => sendToEmails; set => SetProperty(ref sendToEmails, value); }
        public string SendTo { get => sendTo; set => SetProperty(ref sendTo, value); }

        public Command BackNavigationCommand { get; }
        public Command EmailCommand { get; }
        public Command PrintCommand { get; }
        public Command CancelCommand { get; }
        public Command SendToEmailCommand { get; }

        void GenerateExportAndViewDocument(SalesOrder order, Signature signature, ObservableCollection<SalesTax> salesTaxList)
        {
            // Only lines that are not deleted count. Ordering by RadiusLineNumber keeps the PDF in
            // the order's own line order.
            List<SalesOrderItem> lines = MainDefinitions.SalesOrderItemDB.GetItemsFromIdOfField("SalesOrderId", order.Id)
                .Where(i => i.IsDeleted == 0).OrderBy(i => i.RadiusLineNumber).ToList();
            // The subtotal sums the line totals, so lines of 10.00 and 5.50 give 15.50; taxes are
            // added only in the totals table.
            double dbSubTotal = lines.Sum(i => i.Total);
            RadFixedDocument document = new RadFixedDocument();
            using (RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document))
            {
                // The tables are inserted in turn, so the PDF reads header, lines, totals and then
                // signature.
                editor.InsertTable(SubmittedCreditMemoPdfViewModel.TextTable(TableLayoutType.FixedWidth,
                    new[] { "Sales Order", order.TxnDate },
                    new[] { "Customer", stop.Name },
                    new[] { "Account", stop.AccountNumber },
                    new[] { "Address", stop.MainAddress + ", " + stop.City + ", " + stop.State + " " + stop.PostalCode },
                    new[] { "P.O.#", order.PONumber },
                    new[] { "Ship Date", order.ShipDate },
                    new[] { "Rep", Radius360XGlobal.GetLoginUserName() }));
                // The heading row is joined in front of one row per line.
                editor.InsertTable(SubmittedCreditMemoPdfViewModel.TextTable(TableLayoutType.AutoFit,
                    new[] { new[] { "SKU", "Product", "Quantity", "Price", "Total" } }.Concat(lines.Select(l =>
                    {
                        // A line whose product is not found still prints, with an empty SKU and
                        // name.
                        Product product = MainDefinitions.ProductDB.GetItem(l.ProductId) ?? new Product();
                        // Quantity uses two decimals in the current culture, while price and total
                        // use the currency format.
                        return new[] { product.Sku, product.Name, l.Quantity.ToString("N2", CultureInfo.CurrentCulture), l.Price.ToString("C2"), l.Total.ToString("C2") };
                    })).ToArray()));
                // Each tax gets its own row showing its display text. Total adds every tax's Total
                // to the subtotal, so 15.50 plus a 1.24 tax gives 16.74.
                editor.InsertTable(SubmittedCreditMemoPdfViewModel.TextTable(TableLayoutType.FixedWidth,
                    new[] { new[] { "Subtotal", dbSubTotal.ToString("C2") } }
                    .Concat(salesTaxList.Select(t => new[] { "Tax", t.SalesTaxDisplay }))
                    .Concat(new[] { new[] { "Total", (dbSubTotal + salesTaxList.Sum(t => t.Total)).ToString("C2") } }).ToArray()));
                // With no signature, or a signature with no image, the signature table is left
                // out.
                if (signature?.SignatureImage != null)
                {
                    Table table = SubmittedCreditMemoPdfViewModel.TextTable(TableLayoutType.FixedWidth, new[] { "Signature" });
                    // The pad's PNG goes into a single cell under the heading, drawn at 200 by 60.
                    table.Rows.AddTableRow().Cells.AddTableCell().Blocks.AddBlock().InsertImage(new MemoryStream(signature.SignatureImage), 200, 60);
                    editor.InsertTable(table);
                }
            }
            // Export runs after the using block ends, when the editor's content has been committed
            // to the document.
            pdf = new PdfFormatProvider().Export(document);
            // A copy is saved to the documents folder under the order id, and it overwrites any
            // earlier export of the same order.
            File.WriteAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "SalesOrder_" + order.Id + ".pdf"), pdf);
            Stream = new ByteArrayDocumentSource(pdf, true);
        }

        /// <summary>
        /// Opens the email panel with the addresses that Email Setup gives for submitted orders.
        /// </summary>
        void EmailExecute()
        {
            try
            {
                // The Email Setup addresses for the submitted-order screen and this stop's
                // customer are joined with ", " for the panel.
                SendToEmails = string.Join(", ", Radius360XGlobal.CheckSetupEmail(EmailSetupViewModel.GetSFAViewName(EnumSFAEmailScreens.SubmittedOrder.ToString()), stop.CustomerId));
                // The typed address is cleared each time the panel opens.
                SendTo = "";
                IsOpenEmailPopup = true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, VIEW, ErrorViews.mSEmailExecute);
            }
        }

        /// <summary>
        /// Sends the PDF to each address, then the order goes on to the SMS page.
        /// </summary>
        async Task SendToEmailExecute()
        {
            try
            {
                // A false result shows the blank-message alert and leaves the panel open for
                // another try.
                if (!Radius360XGlobal.SendPdfEmail(SendToEmails, SendTo, "Sales Order", "SalesOrder.pdf", pdf, "Thank you for your order. Please find the sales order attached."))
                {
                    await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertBlankMessage, "Ok");
                    return;
                }
                IsOpenEmailPopup = false;
                await Application.Current.MainPage.DisplayAlert("", Radius360XGlobal.sAlertMessage, "Ok");
                // The SMS page opens only after a send that returned true.
                await Application.Current.MainPage.Navigation.PushAsync(new SmsPage(App.mg_nPlatformAssigned, "SALESORDER"));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, VIEW, ErrorViews.mSSendToEmailExecute);
            }
        }
    }
}
