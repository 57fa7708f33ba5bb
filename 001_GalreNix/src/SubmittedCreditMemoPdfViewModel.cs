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
    /// viewer, and printed on Print.
    /// </summary>
    public class SubmittedCreditMemoPdfViewModel : BaseViewModel
    {
        const string VIEW = "SubmittedCreditMemoPdfViewModel";

        byte[] pdf;
        DocumentSource stream;

        public SubmittedCreditMemoPdfViewModel(CreditMemoProduct creditMemo)
        {
            try
            {
                SetDynamicProperty("SubmittedCreditMemoPdf", "");
                Title = "Credit Memo " + creditMemo.ClientMemoNumber;
                BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
                PrintCommand = new Command(PrintExecute);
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

        void GenerateExportAndViewDocument(CreditMemoProduct creditMemo)
        {
            pdf = new PdfFormatProvider().Export(GenerateDocument(creditMemo, objRadius360XQuery.GetSubmittedCreditMemoLineItemList(creditMemo.CreditMemoId)));
            string sFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "CreditMemo_" + (string.IsNullOrEmpty(creditMemo.ClientMemoNumber) ? creditMemo.CreditMemoId : creditMemo.ClientMemoNumber) + ".pdf");
            File.WriteAllBytes(sFile, pdf);
            Stream = new ByteArrayDocumentSource(pdf, true);
        }

        static RadFixedDocument GenerateDocument(CreditMemoProduct creditMemo, List<CreditMemoProduct> lines)
        {
            RadFixedDocument document = new RadFixedDocument();
            using (RadFixedDocumentEditor editor = new RadFixedDocumentEditor(document))
            {
                editor.InsertTable(TextTable(TableLayoutType.FixedWidth,
                    new[] { "Credit Memo", creditMemo.ClientMemoNumber },
                    new[] { "Customer", creditMemo.CustomerName },
                    new[] { "Account", creditMemo.AccountNumber },
                    new[] { "Date", creditMemo.TxnDate }));
                editor.InsertTable(TextTable(TableLayoutType.AutoFit,
                    new[] { new[] { "SKU", "Product", "Quantity", "Price", "Total", "Reason" } }.Concat(lines.Select(l => new[]
                    {
                        l.Sku, l.ProductName, l.Quantity.ToString("N2", CultureInfo.CurrentCulture), l.Price.ToString("C2"), l.TotalPrice.ToString("C2"), l.CreditMemoNotes
                    })).ToArray()));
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
            table.DefaultCellProperties.Padding = new Thickness(4, 4, 4, 4);
            foreach (string[] row in rows)
            {
                TableRow tableRow = table.Rows.AddTableRow();
                foreach (string value in row)
                    tableRow.Cells.AddTableCell().Blocks.AddBlock().InsertText(value ?? "");
            }
            return table;
        }

        void PrintExecute() => PrintPdf(pdf, "credit memo", VIEW);

        /// <summary>
        /// Hands the PDF to the printer; the user is told when it could not be printed.
        /// </summary>
        internal static async void PrintPdf(byte[] pdf, string sDocument, string sView)
        {
            try
            {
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
