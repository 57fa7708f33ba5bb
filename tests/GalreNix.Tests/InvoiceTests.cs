/*
 * Checks the sales rep's Open Invoices screen through a program shared by the class. It covers the
 * list, the chosen invoice's lines and PDF form, printing to the session's spooler, mailing
 * through the server's Email rows, search, and refresh. PdfText reads a PDF's text through
 * RadPdfViewer. It is public static because the driver tests read their spooled pre-invoices with
 * it too.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Telerik.XamarinForms.PdfViewer;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The sales rep's Open Invoices screen (one sign-in for the class): the seeded invoices, the
    /// chosen invoice's lines, its form shown, printed to the stand-in printer and mailed, and the
    /// screen's refresh.
    /// </summary>
    public class InvoiceTests : IClassFixture<SalesRepSession>
    {
        readonly SalesRepSession m_session;

        public InvoiceTests(SalesRepSession session) => m_session = session;

        /// <summary>
        /// Opens the screen and returns its text once sText shows.
        /// </summary>
        string OpenInvoices(string sText)
        {
            m_session.Program.Run("select menuListView \"Open Invoices\"");
            return m_session.Program.ShowUntil(sText, 30);
        }

        /// <summary>
        /// The lines of text of a PDF, as the PDF viewer shows them on the screen.
        /// </summary>
        public static string PdfText(byte[] pdf) => new RadPdfViewer { Source = new ByteArrayDocumentSource(pdf, true) }.Text;

        [Fact]
        public void OpenInvoicesListsTheSeededInvoicesAndTheChosenOnesFormIsShownPrintedAndMailed()
        {
            // Waiting for N1001 means the grid has loaded before the other invoices are checked.
            string sScreen = OpenInvoices("N1001");
            Assert.Contains("RadiusInvoiceNumber=D5001", sScreen);
            Assert.Contains("TotalAmount=54.5", sScreen);
            Assert.Contains("TotalAmount=91.2", sScreen);

            // Selecting Hilltop Market's row loads its lines into InvoiceItemGrid.
            m_session.Program.Run("select TOpenInvoicesGrid \"Hilltop Market\"");
            sScreen = m_session.Program.ShowUntil("InvoiceItemGrid", 30);
            Assert.Contains("ProductName=Orange Juice 1L", sScreen);
            Assert.Contains("ProductName=Iced Tea 330ml", sScreen);
            Assert.Matches(@"Total = +\S*91\.20", sScreen);

            m_session.Program.Run("tap \"View PDF\"");
            sScreen = m_session.Program.ShowUntil("page InvoiceFormView", 30);
            Assert.Contains("btnPrint", sScreen);
            // The viewer's line holds the PDF text with its newlines written as \n. The patterns
            // therefore match a literal backslash-n, and the last one also requires the closing
            // quote at the end of the line.
            string sForm = sScreen.Split('\n').First(l => l.StartsWith("RadPdfViewer pdfViewer"));
            Assert.Contains("N1001 | 01-04-2026", sForm);
            Assert.Contains(@"\nHilltop Market\n", sForm);
            // 2.00 at 28.80 gives the line's 57.60.
            Assert.Matches(@"\\nP200 \| Orange Juice 1L \| 2\.00 \| \S*28\.80 \| \S*57\.60\\n", sForm);
            Assert.Matches(@"\\nTotal \| \S*91\.20""$", sForm);

            m_session.Program.Run("tap btnPrint");
            // This is the class's only printing test, so its job is the spooler's first file.
            string sJob = Path.Combine(m_session.Spooler, "print_job_1");
            Assert.True(UpdateTests.Eventually(() => File.Exists(sJob) && new FileInfo(sJob).Length > 0, 30));
            string sPrinted = PdfText(File.ReadAllBytes(sJob));
            Assert.Contains("N1001", sPrinted);
            Assert.Matches(@"Total \| \S*91\.20", sPrinted);

            // The e-mail popup refuses to send without an address, then mails the PDF to the one typed.
            m_session.Program.Run("tap btnEmail");
            // Send with the address still empty.
            m_session.Program.Run("tap Send");
            Assert.Contains("Please enter an email address.", m_session.Program.ShowUntil("alert", 30));
            m_session.Program.Run("answer Ok");
            m_session.Program.Run("type RadEntry buyer@hilltop.example");
            m_session.Program.Run("tap Send");
            Assert.Contains("Email sent successfully.", m_session.Program.ShowUntil("alert", 30));
            m_session.Program.Run("answer Ok");
            // A successful send closes the popup.
            Assert.DoesNotContain("RadPopup", m_session.Program.Run("show"));
            // The server's last Email row is the one just sent. Its attachment is base64 PDF,
            // decoded and read back as text.
            JObject mail = m_session.Server.Rows("Email").Last();
            Assert.Equal("buyer@hilltop.example", (string)mail["SendTo"]);
            Assert.Equal("Invoice N1001", (string)mail["Subject"]);
            Assert.Matches(@"Total \| \S*91\.20", PdfText(Convert.FromBase64String((string)mail["LstAttachment"][0]["Attachment"])));
            m_session.Program.Run("back");
        }

        [Fact]
        public void SearchKeepsTheMatchingInvoices()
        {
            OpenInvoices("N1001");
            m_session.Program.Run("type Search Hilltop");
            m_session.Program.Run("tap iconsearch.png");
            string sScreen = m_session.Program.ShowUntil("placeholder=\"Search\"", 30);
            // The search text Hilltop keeps Hilltop Market's N1001 and drops D5001.
            Assert.Contains("RadiusInvoiceNumber=N1001", sScreen);
            Assert.DoesNotContain("RadiusInvoiceNumber=D5001", sScreen);
        }

        [Fact]
        public void InvoiceAddedOnTheServerIsListedAfterTheScreensRefresh()
        {
            OpenInvoices("N1001");
            // An invoice placed straight on the server, which the device cannot know until it
            // refreshes.
            UpdateTests.PutOnServer(m_session.Server, "Invoice", new JObject
            {
                ["Id"] = "a7d0c6b2-5c1e-4a59-9a52-3f0e7f1b2c11",
                ["BillToCustomerId"] = "40de2cd9-23b7-598f-95b6-5534cb9b4804",
                ["RadiusInvoiceNumber"] = "N1077",
                ["TotalAmount"] = 12.5,
                ["CurrentBalance"] = 12.5,
                ["TxnDate"] = "2026-01-06T09:00:00",
                ["IsDeleted"] = 0,
            });

            m_session.Program.Run("tap download.png");
            // Polls the server's log for the CreditMemoLineItem request before reopening the list.
            Assert.True(UpdateTests.Eventually(() => m_session.Server.Log().Any(l => l.Contains("GET /API/CreditMemoLineItem/GetAllItems")), 60));

            // Reopening waits for N1077, then checks its total.
            Assert.Contains("TotalAmount=12.5", OpenInvoices("N1077"));
        }
    }
}
