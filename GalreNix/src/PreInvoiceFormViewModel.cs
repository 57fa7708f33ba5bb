using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Telerik.Windows.Documents.Fixed.Model.Editing.Flow;
using Telerik.XamarinForms.PdfViewer;
using Xamarin.Forms;
using Thickness = Telerik.Documents.Primitives.Thickness;

namespace GalreNix
{
    /// <summary>
    /// The pre-invoice of the open stops: each stop's order (its numbers, the customer, the lines
    /// with their quantities and prices, the total) laid out as the invoice form lays out an
    /// invoice, in one PDF, shown in the viewer and printed through IPrint. Printing marks the
    /// stops' orders printed (Editted, so the next update sends them).
    /// </summary>
    public class PreInvoiceFormViewModel : BaseViewModel
    {
        private const string TAG = "PreInvoiceFormViewModel";
        private const string PDF_TITLE = "Pre-Invoice";
        private readonly List<StopListItem> openStops;
        private byte[] byteArray;
        private DocumentSource stream;

        public PreInvoiceFormViewModel(List<StopListItem> openStops)
        {
            try
            {
                this.openStops = openStops;
                ConsInit();
                GenerateAllStopsPdf();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPreInvoiceFormViewModel, RmErrorViews.mPreInvoiceFormViewModel);
            }
        }

        public DocumentSource Stream { get => stream; set => SetProperty(ref stream, value); }

        public Command PrintCommand { get; set; }

        private void ConsInit()
        {
            Title = PDF_TITLE;
            SetDynamicProperty(EnumMenu.Pdf.ToString(), "");
            PrintCommand = new Command(PrintExecute);
        }

        private void GenerateAllStopsPdf()
        {
            try
            {
                RadFixedDocument document = new RadFixedDocument();
                using (RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document))
                {
                    editor.SectionProperties.PageMargins = new Thickness(35, 35, 35, 35);
                    foreach (StopListItem stop in openStops)
                    {
                        CreatePdf(editor, stop);
                    }
                }
                byteArray = new PdfFormatProvider().Export(document);
                Stream = new ByteArrayDocumentSource(byteArray, true);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPreInvoiceFormViewModel, RmErrorViews.mGenerateAllStopsPdf);
            }
        }

        /// <summary>
        /// The stop's form: its order's lines as they are to be delivered (the quantity expected at
        /// the line's price).
        /// </summary>
        private static void CreatePdf(RadFixedDocumentEditor editor, StopListItem stop)
        {
            List<InvoiceItemDetail> items = MainDefinitions.SalesOrderItemLocalDB.GetItemsFromIdOfField("SalesOrderId", stop.Id)
                .Where(l => l.IsDeleted == 0).OrderBy(l => l.RadiusLineNumber).Select(l =>
                {
                    Product product = MainDefinitions.ProductDB.GetItem(l.ProductId) ?? new Product();
                    return new InvoiceItemDetail { ProductId = l.ProductId, ProductName = product.Name, Sku = product.Sku, Price = l.Price, Quantity = l.QuantityExpected };
                }).ToList();
            InvoiceFormViewModel.InsertForm(editor, PDF_TITLE, new[] { "SO #", "Ship Date", "PO #" },
                new[] { stop.SONumber, InvoiceFormViewModel.FormatDate(stop.ShipDate), stop.PONumber },
                MainDefinitions.CustomerDB.GetItem(stop.CustomerId), items, items.Sum(item => item.Price * item.Quantity));
        }

        /// <summary>
        /// Prints the pre-invoice; once the printer has it, the stops' orders are printed.
        /// </summary>
        private void PrintExecute()
        {
            try
            {
                if (byteArray == null || !DependencyService.Get<IPrint>().PrintPdfFile(new MemoryStream(byteArray)))
                {
                    Logger.LogWarning(TAG, "The pre-invoice was not handed to the printer.");
                    return;
                }
                foreach (StopListItem stop in openStops)
                {
                    SalesOrderLocal order = MainDefinitions.SalesOrderLocalDB.GetItem(stop.Id);
                    order.IsPrinted = 1;
                    StopsViewModel.SaveStopStatus(order, order.Status);
                }
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vPreInvoiceFormViewModel, RmErrorViews.mPrintExecute);
            }
        }
    }
}
