/*
 * Drives the credit memo screens through a signed-in driver program and checks what reaches the
 * server's tables. Each test sends text commands through ProgramSession.Run and reads back the
 * screen text it returns. It waits for an alert or control with ShowUntil. Where sending finishes
 * later, it polls server rows through UpdateTests.Eventually. One DriverSession fixture serves all
 * three tests, so screen state and server rows carry over from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The driver's credit memos: a memo of returned products is saved unsent, submitted, and sent
    /// by Update; a submitted memo's PDF is written, shown and mailed; the screen's checks.
    /// </summary>
    public class CreditMemoTests : IClassFixture<DriverSession>
    {
        /// <summary>
        /// Both sessions come from the shared fixture: the server holds the rows that Update sends
        /// and the mail that the screen sends.
        /// </summary>
        readonly ServerSession m_server;
        readonly ProgramSession m_program;

        public CreditMemoTests(DriverSession driver)
        {
            m_server = driver.Server;
            m_program = driver.Program;
        }

        /// <summary>
        /// Waits, with the limit of 30 passed to ShowUntil, for the alert text, then answers with
        /// the named button. The assertion fails the test when the returned screen lacks the alert.
        /// </summary>
        void Answer(string sAlert, string sButton)
        {
            Assert.Contains(sAlert, m_program.ShowUntil(sAlert, 30));
            m_program.Run("answer " + sButton);
        }

        /// <summary>
        /// Checks the product row of the add list that holds the text (its price) and adds one step
        /// of it for each tap.
        /// </summary>
        void CheckProduct(string sRow, int nPlusTaps)
        {
            // The quoted text selects the grid row whose text contains it. The trailing comma in
            // callers' "Price=26," keeps 26 from also matching a longer price such as 26.5.
            m_program.Run("select productGrid \"" + sRow + "\"");
            m_program.Run("tap CheckBox");
            for (int i = 0; i < nPlusTaps; i++)
                m_program.Run("tap plus.png");
        }

        /// <summary>
        /// The first line of the screen that holds the text ("" when none does).
        /// </summary>
        static string Line(string sScreen, string sText)
        {
            // Returning "" rather than null lets callers chain Contains, so a missing line fails
            // as an assertion rather than with a NullReferenceException.
            return sScreen.Split('\n').FirstOrDefault(l => l.Contains(sText)) ?? "";
        }

        [Fact]
        public void MemoOfTwoReturnedProductsIsSavedUnsentThenSubmittedAndSentByUpdate()
        {
            m_program.Run("select menuListView \"Credit Memo\"");
            m_program.Run("pick comboBox \"Lakeside Cafe\"");
            m_program.Run("tap btnAddItem");
            // The assertions below expect quantity 2 on each line: 26 × 2 = 52, and the 15 line,
            // raised by one tap in the memo grid, 15 × 2 = 30. Together these give 82.00.
            CheckProduct("Price=26,", 2);
            CheckProduct("Price=15,", 0);
            m_program.Run("tap Add");
            m_program.Run("select grdCreditMemo \"Price=15,\"");
            m_program.Run("tap plus.png");

            string sScreen = m_program.Run("show");
            Assert.Contains("TotalPrice=52,", Line(sScreen, "Price=26,"));
            Assert.Contains("TotalPrice=30,", Line(sScreen, "Price=15,"));
            Assert.Contains("82.00", Line(sScreen, "lblTotal"));

            // Save, submit and Update run in that order. The checks between them expect the memo
            // first in the unsent list, then Pending under Submitted, then Sent.
            m_program.Run("tap btnSaveAll");
            Answer("The credit memo is saved.", "Ok");
            m_program.Run("select menuListView \"Unsent Credit Memos\"");
            m_program.Run("select TUnsentOrdersGrid \"Lakeside Cafe\"");
            Assert.Contains("82.00", Line(m_program.ShowUntil("btnSubmit", 30), "lblTotal"));
            m_program.Run("tap btnSubmit");
            Answer("Submit this credit memo?", "Yes");
            Answer("The credit memo is submitted.", "Ok");

            m_program.Run("select menuListView \"Unsent Credit Memos\"");
            Assert.DoesNotContain("Lakeside Cafe", m_program.Run("show"));
            m_program.Run("select menuListView \"Submitted Credit Memos\"");
            Assert.Contains("SyncStatus=Pending", m_program.Run("show"));

            m_program.Run("select menuListView Update");
            // Sending ends after the menu command returns, so server rows are polled. The memo is
            // found by client number 101, and the test expects status 1, total 82.0, two line
            // items linked by its Id, and the driver's serial at 101.
            Assert.True(UpdateTests.Eventually(() => m_server.Rows("CreditMemo").Any(m => (string)m["ClientMemoNumber"] == "101"), 120));
            JObject memo = m_server.Rows("CreditMemo").First(m => (string)m["ClientMemoNumber"] == "101");
            Assert.Equal(1, (int)memo["Status"]);
            Assert.Equal(82.0, (double)memo["TotalAmount"]);
            Assert.True(UpdateTests.Eventually(() => m_server.Rows("CreditMemoLineItem").Count(l => (string)l["CreditMemoId"] == (string)memo["Id"]) == 2, 60));
            Assert.True(UpdateTests.Eventually(() => (int)m_server.Rows("Driver")[0]["CreditMemoSerialNumber"] == 101, 60));
            // The select runs again on each poll so the list is rebuilt with the current status.
            // The != null test only lets both commands share one condition.
            Assert.True(UpdateTests.Eventually(() => m_program.Run("select menuListView \"Submitted Credit Memos\"") != null
                && Line(m_program.Run("show"), "ClientMemoNumber=101,").Contains("SyncStatus=Sent"), 60));
        }

        [Fact]
        public void SubmittedMemoFetchedFromTheServerShowsItsLinesAndItsPdfIsWrittenAndMailed()
        {
            // Download fetches memos from the server; this test creates none, so memo 100 must
            // come from there.
            m_program.Run("select menuListView \"Submitted Credit Memos\"");
            m_program.Run("tap download.png");
            m_program.ShowUntil("ClientMemoNumber=100,", 60);
            m_program.Run("select grdCreditMemo \"ClientMemoNumber=100,\"");
            string sDetail = m_program.ShowUntil("View PDF", 30);
            Assert.Contains("CreditMemoNotes=Damaged in transit", sDetail);
            // 49.20 is the memo total; its P300 line alone gives 3 × 11.40 = 34.20.
            Assert.Contains("49.20", sDetail);

            m_program.Run("tap \"View PDF\"");
            string sPdf = Line(m_program.ShowUntil("pdfViewer", 30), "pdfViewer");
            // The pdfViewer line shows the PDF's text with newlines as a literal backslash-n,
            // which the verbatim patterns match as \\n. \S* lets a currency sign stand before each
            // amount.
            Assert.Contains("Credit Memo | 100\\nCustomer | Corner Grocery", sPdf);
            Assert.Matches(@"\\nP300 \| Iced Tea 330ml \| 3\.00 \| \S*11\.40 \| \S*34\.20 \| Damaged in transit\\n", sPdf);
            Assert.Matches(@"\\nTotal \| \S*49\.20", sPdf);
            // The file written to the program's files folder must hold the same total, read
            // through InvoiceTests.PdfText, which gives real newlines.
            byte[] pdf = File.ReadAllBytes(Path.Combine(m_program.FilesFolder, "CreditMemo_100.pdf"));
            Assert.Matches(@"Total \| \S*49\.20", InvoiceTests.PdfText(pdf));

            m_program.Run("tap btnEmail");
            m_program.Run("tap Send");
            // The first Send, with the address field still empty, must raise this alert.
            Answer("Please enter an email address.", "Ok");
            m_program.Run("type RadEntry store@corner.example");
            m_program.Run("tap Send");
            Answer("Email sent successfully.", "Ok");
            // Last() takes the newest mail row. Its first attachment, decoded from base64, must
            // equal the PDF bytes on disk byte for byte.
            JObject mail = m_server.Rows("Email").Last();
            Assert.Equal("store@corner.example", (string)mail["SendTo"]);
            Assert.Equal("CreditMemo_100.pdf", (string)mail["LstAttachment"][0]["AttachmentName"]);
            Assert.Equal(pdf, Convert.FromBase64String((string)mail["LstAttachment"][0]["Attachment"]));
            m_program.Run("tap back.png");
            Assert.Contains("menuListView", m_program.ShowUntil("menuListView", 30));
        }

        [Fact]
        public void ScreenAsksForACustomerAndProductsAndDeletesTheCheckedLines()
        {
            // Each alert guards one missing input, in this order: a customer before adding items,
            // products before saving, checked rows before Add.
            m_program.Run("select menuListView \"Credit Memo\"");
            m_program.Run("tap btnAddItem");
            Answer("Please select a customer.", "Ok");
            m_program.Run("pick comboBox \"Hilltop Market\"");
            m_program.Run("tap btnSaveAll");
            Answer("Please add the products to return.", "Ok");
            m_program.Run("tap btnAddItem");
            m_program.Run("tap Add");
            Answer("Please check the products to add.", "Ok");

            CheckProduct("Price=28.8,", 0);
            CheckProduct("Price=11.4,", 0);
            m_program.Run("tap Add");
            // 28.80 + 11.40 = 40.20.
            Assert.Contains("40.20", Line(m_program.Run("show"), "lblTotal"));
            // A line typed to zero, or emptied, leaves the total.
            m_program.Run("type \"Price=28.8,/WhiteBGEntry\" 0");
            Assert.Contains("11.40", Line(m_program.Run("show"), "lblTotal"));
            m_program.Run("type \"Price=28.8,/WhiteBGEntry\" 2");
            // 2 × 28.80 + 11.40 = 69.00.
            Assert.Contains("69.00", Line(m_program.Run("show"), "lblTotal"));
            m_program.Run("type \"Price=28.8,/WhiteBGEntry\" \"\"");
            Assert.Contains("11.40", Line(m_program.Run("show"), "lblTotal"));
            // Delete removes the checked line. The total stays 11.40 because that line's entry was
            // already empty. Clear then empties the rest.
            m_program.Run("select grdCreditMemo \"Price=28.8,\"");
            m_program.Run("tap CheckBox");
            m_program.Run("tap btnDelete");

            string sScreen = m_program.Run("show");
            Assert.DoesNotContain("Price=28.8,", sScreen);
            Assert.Contains("11.40", Line(sScreen, "lblTotal"));
            m_program.Run("tap btnClear");
            Assert.DoesNotContain("Price=11.4,", m_program.Run("show"));
        }
    }
}
