/*
 * Tests that share one signed-in sales rep program and server through the SalesRepSession fixture,
 * so the screen, Email Setup and server rows carry over from test to test. The constructor first
 * backs the program out to the dashboard, so every test starts there whatever page the previous
 * one left open. SetSubmittedOrderEmails writes the addresses each test needs, and SubmitOrder
 * places an order up to the after-submit page. The tests then check that page, the PDF file in the
 * program's files folder and the server's Email and SalesOrder rows.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// An order submitted by the sales rep (rep1) goes on to the after-submit page: its lines and
    /// total, the signature and P.O. number, the order's PDF, its e-mail to the addresses of Email
    /// Setup and its SMS.
    /// </summary>
    public class AfterSubmitTests : IClassFixture<SalesRepSession>
    {
        readonly ServerSession m_server;
        /// <summary>
        /// One program for all tests; settings saved by one test stay for the next, which is why
        /// each test sets its own addresses first.
        /// </summary>
        readonly ProgramSession m_program;

        public AfterSubmitTests(SalesRepSession signedIn)
        {
            m_server = signedIn.Server;
            m_program = signedIn.Program;
            // Reads the screen on each pass and stops once it starts with the dashboard page,
            // trying back at most five times. If the dashboard is still not reached, the test
            // simply goes on from wherever the program is.
            for (int i = 0; i < 5 && !m_program.Run("show").StartsWith("page DashBoardPage"); i++)
                m_program.Run("back");
        }

        /// <summary>
        /// The e-mail addresses of Email Setup for submitted orders (with its E-mail column ticked).
        /// </summary>
        void SetSubmittedOrderEmails(string sAddresses, bool bTickEmail)
        {
            m_program.Run("select menuListView Setup");
            m_program.Run("select lstSetting \"Email Setup\"");
            m_program.ShowUntil("SFA Submitted Order", 30);
            m_program.Run("select RadDataGrid \"SFA Submitted Order\"");
            if (bTickEmail)
                m_program.Run("tap \"SFA Submitted Order/CheckBox#3\"");
            // An empty string leaves the row with no address, which the refusal test relies on.
            m_program.Run("type \"SFA Submitted Order/Editor\" \"" + sAddresses + "\"");
            m_program.Run("tap btnSave");
            // Saving raises an alert that must be answered before the title button can be used.
            m_program.ShowUntil("alert", 30);
            m_program.Run("answer Ok");
            // Two taps on the title back out of the two pages opened above.
            m_program.Run("tap pageTitleButton");
            m_program.Run("tap pageTitleButton");
        }

        /// <summary>
        /// Submits a blank order of two cases of P100 at the stop and returns the after-submit page.
        /// </summary>
        string SubmitOrder(string sCustomer)
        {
            m_program.Run("select menuListView \"New Order\"");
            m_program.ShowUntil("Select Customer", 30);
            m_program.Run("answer \"" + sCustomer + "\"");
            m_program.ShowUntil("Blank Order", 30);
            m_program.Run("answer \"Blank Order\"");
            m_program.ShowUntil("TOrderGridNew", 30);
            // Types 2 into P100's entry and 6 into the second entry of P200's row.
            m_program.Run("type \"P100/WhiteBGEntry\" 2");
            m_program.Run("type \"P200/WhiteBGEntry#2\" 6");
            m_program.Run("tap BtnSubmitOrder");
            // Submitting asks for confirmation, and Yes leads to the after-submit page.
            m_program.ShowUntil("alert", 30);
            m_program.Run("answer Yes");
            return m_program.ShowUntil("page AfterSubmitView4", 30);
        }

        [Fact]
        public void SubmittedOrderIsSignedItsPdfWrittenMailedToTheEmailSetupAddressesAndSentBySms()
        {
            SetSubmittedOrderEmails("orders@corner.example", true);
            // Removes earlier order PDFs so that Single() below finds only this order's file; a
            // leftover file would make it throw.
            foreach (string sOld in Directory.GetFiles(m_program.FilesFolder, "SalesOrder_*.pdf"))
                File.Delete(sOld);
            string sScreen = SubmitOrder("Corner Grocery");
            Assert.Contains("page AfterSubmitView4", sScreen);
            Assert.Contains("Sparkling Water 500ml", sScreen);
            Assert.Contains("Orange Juice 1L", sScreen);
            Assert.Equal("44.40", NewOrderTests.Total(sScreen));

            m_program.Run("tap Signature");
            Assert.Contains("SignaturePadView MainSignaturePad", m_program.Run("show"));
            // Draws a stroke between two points as the signature. Tapping the pad's stack closes
            // it, which the next check proves by the pad leaving the screen.
            m_program.Run("type MainSignaturePad \"10,10 150,10\"");
            m_program.Run("tap stkMainSignaturePad");
            Assert.DoesNotContain("MainSignaturePad", m_program.Run("show"));
            m_program.Run("type AtxtPoNumber PO-77");
            m_program.Run("tap btnSubmit");
            Assert.Contains("Sales Order - Corner Grocery", m_program.ShowUntil("pdfViewer", 30));
            string sFile = Directory.GetFiles(m_program.FilesFolder, "SalesOrder_*.pdf").Single();
            // Each value must appear in the PDF's extracted text.
            string sPdf = InvoiceTests.PdfText(File.ReadAllBytes(sFile));
            foreach (string sText in new[] { "Corner Grocery", "PO-77", "Sparkling Water 500ml", "Orange Juice 1L", "44.40" })
                Assert.Contains(sText, sPdf);
            // The signature's image.
            Assert.Contains("/Subtype /Image", System.Text.Encoding.Latin1.GetString(File.ReadAllBytes(sFile)));

            m_program.Run("tap Email");
            Assert.Contains("Send Email To: orders@corner.example", m_program.Run("show"));
            m_program.Run("tap \"Send Email\"");
            Assert.Contains("Email sent successfully.", m_program.ShowUntil("alert", 30));
            // Rows accumulate on the server, so the last Email row is this mail. Its attachment is
            // base64 PDF data, decoded and searched for a line item.
            JObject mail = m_server.Rows("Email").Last();
            Assert.Equal("orders@corner.example", (string)mail["SendTo"]);
            Assert.Contains("Orange Juice 1L", InvoiceTests.PdfText(Convert.FromBase64String((string)mail["LstAttachment"][0]["Attachment"])));

            m_program.Run("answer Ok");
            m_program.ShowUntil("page SmsPage", 30);
            // The SMS page must not report a lost connection before Send is tapped.
            Assert.DoesNotContain("No Internet Connection", m_program.ShowUntil("\"Send\"", 30));
            m_program.Run("tap Send");
            Assert.StartsWith("page DashBoardPage", m_program.ShowUntil("page DashBoardPage", 30));

            // The P.O. number given after the submit goes with the submitted order on Update.
            m_program.Run("select menuListView Update");
            // Polls the server's SalesOrder rows, up to the limit, until the order holds PO-77
            // with Status 1; the number is only sent on Update.
            Assert.True(UpdateTests.Eventually(() => m_server.Rows("SalesOrder").Any(o => (string)o["PONumber"] == "PO-77" && (int)o["Status"] == 1), 120));
            // Waits for the menu to return after the update before the test ends.
            m_program.ShowUntil("ListView menuListView", 120);
        }

        [Fact]
        public void MailOfTheSubmittedOrderWithNoAddressIsRefused()
        {
            // No address and no E-mail tick, so the mail has nowhere to go.
            SetSubmittedOrderEmails("", false);
            SubmitOrder("Hilltop Market");
            m_program.Run("tap btnSubmit");
            m_program.ShowUntil("pdfViewer", 30);
            m_program.Run("tap Email");
            m_program.Run("tap \"Send Email\"");
            // Sending must be refused with this alert.
            Assert.Contains("alert \"\" \"Please enter an email address.\"", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            // Cancel closes the mail page; the next test's constructor backs out of whatever page
            // remains.
            m_program.Run("tap Cancel");
        }
    }
}
