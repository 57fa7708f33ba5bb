/*
 * Drives the program with text commands over one shared sales-rep sign-in to check the screens
 * that review orders already made. Each test sends select, tap, type and pick commands through
 * Run, then matches the screen text that Run or ShowUntil returns. Some tests also read the rep's
 * local SQLite master file, or the rows and files held by the session's server and spooler. Orders
 * saved or changed in one test stay in the shared session for the tests after it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The sales rep's review of orders (one sign-in for the class): Submitted Orders (the orders
    /// sent, an order's lines, its PDF written, printed and mailed, the change of an open order),
    /// Open Sales Orders with its refresh from the server, and Sample Order.
    /// </summary>
    public class OrderReviewTests : IClassFixture<SalesRepSession>
    {
        readonly SalesRepSession m_session;
        readonly ProgramSession m_program;

        public OrderReviewTests(SalesRepSession session)
        {
            // The fixture is shared, so the program may be on whatever screen the last test left.
            m_session = session;
            m_program = session.Program;
            // Each test starts on the dashboard, whatever the one before left open.
            for (int i = 0; i < 5 && !m_program.Run("show").StartsWith("page DashBoardPage"); i++)
                m_program.Run("back");
        }

        string Open(string sMenu, string sText)
        {
            // The menu entry is quoted so names with spaces, such as Submitted Orders, reach the
            // command whole.
            m_program.Run("select menuListView \"" + sMenu + "\"");
            // Returns the screen once sText appears, with a limit of 30 on the wait.
            return m_program.ShowUntil(sText, 30);
        }

        void Answer(string sAlert, string sButton)
        {
            // Waiting for the alert text first makes sure the button is pressed on that alert and
            // not on an earlier screen.
            Assert.Contains(sAlert, m_program.ShowUntil(sAlert, 30));
            m_program.Run("answer " + sButton);
        }

        [Fact]
        public void SavedOrderIsListedUnderSubmittedOrdersOnceUpdateHasSentIt()
        {
            // Two of P100 on a blank order for Corner Grocery gives the total of 30 that the later
            // steps look for.
            NewOrderTests.OpenOrder(m_program, "Corner Grocery", "Blank Order");
            m_program.Run("type \"P100/WhiteBGEntry\" 2");
            m_program.Run("tap BtnSaveAll");
            Answer("The order is saved", "Ok");
            m_program.Run("back");
            // The trailing comma keeps totals such as 300 or 30.5 from matching. Before Update the
            // saved order isn't listed yet.
            Assert.DoesNotContain("TotalAmount=30,", Open("Submitted Orders", "TOrderHistoryGrid"));

            m_program.Run("select menuListView Update");
            // The list is reopened on each round until it holds the total or the limit of 120 runs
            // out.
            Assert.True(UpdateTests.Eventually(() => Open("Submitted Orders", "TOrderHistoryGrid").Contains("TotalAmount=30,"), 120));
            m_program.Run("select TOrderHistoryGrid \"TotalAmount=30,\"");
            string sScreen = m_program.ShowUntil("View PDF", 30);
            Assert.Contains("Editted_Synced=Yes", sScreen);
            Assert.Contains("P100 | Sparkling Water 500ml", sScreen);
            // The \S* lets a currency sign stand before the amount without fixing which one.
            Assert.Matches(@"Total = +\S*30\.00", sScreen);
            // A working order is not open: its ship date and rep don't change here.
            Assert.DoesNotContain("btnEditOrder", sScreen);
        }

        [Fact]
        public void PdfOfASubmittedOrderIsWrittenPrintedAndMailed()
        {
            Open("Submitted Orders", "RadiusOrderNumber=1006");
            m_program.Run("select TOrderHistoryGrid \"RadiusOrderNumber=1006\"");
            Assert.Matches(@"Total = +\S*28\.80", m_program.ShowUntil("View PDF", 30));
            m_program.Run("tap \"View PDF\"");
            Assert.Contains("Sales Order 1006", m_program.ShowUntil("pdfViewer", 30));
            // The PDF is read from the program's files folder under the order number's name, then
            // turned into text.
            string sPdf = InvoiceTests.PdfText(File.ReadAllBytes(Path.Combine(m_program.FilesFolder, "SalesOrder_1006.pdf")));
            Assert.Contains("Hilltop Market", sPdf);
            // The PDF line reads SKU and name, then quantity, price and amount: one unit at 28.80
            // gives 28.80.
            Assert.Matches(@"P200 \| Orange Juice 1L \| 1\.00 \| \S*28\.80 \| \S*28\.80", sPdf);

            m_program.Run("tap btnPrint");
            string sJob = Path.Combine(m_session.Spooler, "print_job_1");
            // Printing writes the job into the session's spooler folder. The wait ends only when
            // the file exists and its text holds CO-6.
            Assert.True(UpdateTests.Eventually(() => File.Exists(sJob) && InvoiceTests.PdfText(File.ReadAllBytes(sJob)).Contains("CO-6"), 30));

            m_program.Run("tap btnEmail");
            m_program.Run("tap Send");
            // Sending with no address is refused first. Only then is the address typed and sent
            // again.
            Answer("Please enter an email address.", "Ok");
            m_program.Run("type RadEntry buyer@hilltop.example");
            m_program.Run("tap Send");
            Answer("Email sent successfully.", "Ok");
            // Single also fails if two mails to this address are on the server, so the send must
            // have happened only once.
            JObject mail = Assert.Single(m_session.Server.Rows("Email"), m => (string)m["SendTo"] == "buyer@hilltop.example");
            Assert.Equal("SalesOrder_1006.pdf", (string)mail["LstAttachment"][0]["AttachmentName"]);
            // The mail popup must be gone after the success alert.
            Assert.DoesNotContain("RadPopup", m_program.Run("show"));
            m_program.Run("tap back.png");
            Assert.Contains("menuListView", m_program.ShowUntil("menuListView", 30));
        }

        [Fact]
        public void OpenOrdersNewShipDateAndRepAreStoredForTheNextUpdate()
        {
            Open("Submitted Orders", "RadiusOrderNumber=1004");
            m_program.Run("select TOrderHistoryGrid \"RadiusOrderNumber=1004\"");
            // The edit button shows for this open order, unlike the working order in the first
            // test.
            m_program.ShowUntil("btnEditOrder", 30);
            m_program.Run("tap btnEditOrder");
            m_program.Run("tap lblShipDate");
            DateTime dtShip = DateTime.Today.AddDays(5);
            // The date is picked as yyyy-MM-dd while the page shows MM/dd/yyyy. Both use the
            // invariant culture, so the machine's locale can't change them.
            m_program.Run("pick shipDateCalendar " + dtShip.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            m_program.Run("pick RepComboBox rep1");
            Assert.Contains("Ship Date: " + dtShip.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), m_program.Run("show"));
            m_program.Run("tap btnSaveOrder");
            Answer("The order is changed; the next update sends it.", "Ok");
            // Once saved, the order leaves the list shown.
            Assert.DoesNotContain("RadiusOrderNumber=1004", m_program.Run("show"));

            // The change waits in the local master file for the next Update. Editted is 1, and
            // ShipDate starts with the picked day, which leaves room for a time part.
            using (var db = new SQLiteConnection(Path.Combine(m_program.FilesFolder, "master_rep1.sqlite")))
            {
                Assert.Equal(1, db.ExecuteScalar<int>("SELECT Editted FROM SalesOrder WHERE RadiusOrderNumber = '1004'"));
                Assert.StartsWith(dtShip.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), db.ExecuteScalar<string>("SELECT ShipDate FROM SalesOrder WHERE RadiusOrderNumber = '1004'"));
            }
        }

        [Fact]
        public void OpenSalesOrdersListsTheOpenOrdersOfTheMonthAndRefreshesFromTheServer()
        {
            string sScreen = Open("Open Sales Orders", "RadiusOrderNumber=1005");
            Assert.Contains("RadiusOrderNumber=1003,", sScreen);
            Assert.DoesNotContain("RadiusOrderNumber=1006,", sScreen);
            // Searching Hilltop keeps 1005 and drops 1003. Clear brings the full list back.
            m_program.Run("type Search Hilltop");
            m_program.Run("tap iconsearch.png");
            sScreen = m_program.Run("show");
            Assert.Contains("RadiusOrderNumber=1005,", sScreen);
            Assert.DoesNotContain("RadiusOrderNumber=1003,", sScreen);
            m_program.Run("tap Clear");
            Assert.Contains("RadiusOrderNumber=1003,", m_program.Run("show"));
            // The orders of yesterday are before a list that starts tomorrow.
            m_program.Run("tap lblFrom");
            m_program.Run("pick fromCalendar " + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            m_program.Run("tap iconsearch.png");
            Assert.DoesNotContain("RadiusOrderNumber=1003,", m_program.Run("show"));
            m_program.Run("tap Clear");

            // The new order is dated now, in UTC, so it falls inside the current month's list.
            string sNow = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            UpdateTests.PutOnServer(m_session.Server, "SalesOrders", new JObject
            {
                ["Id"] = "5a0c1e77-3f2b-4c8e-9d61-0b7e2a9f4c01", ["CustomerId"] = "40de2cd9-23b7-598f-95b6-5534cb9b4804",
                ["RadiusOrderNumber"] = "1077", ["Status"] = 1, ["TxnDate"] = sNow, ["ShipDate"] = sNow, ["IsDeleted"] = 0,
            });
            UpdateTests.PutOnServer(m_session.Server, "SalesOrderItems", new JObject
            {
                ["Id"] = "5a0c1e77-3f2b-4c8e-9d61-0b7e2a9f4c02", ["SalesOrderId"] = "5a0c1e77-3f2b-4c8e-9d61-0b7e2a9f4c01",
                ["ProductId"] = "0b90eb9c-4295-573a-adbe-ffb3b2161ec2", ["Quantity"] = 4, ["Price"] = 0.95, ["TxnDate"] = sNow, ["IsDeleted"] = 0,
            });
            // The download fetches the server's open orders. Order 1077 has one line of 4 at 0.95,
            // so its total is 3.80.
            m_program.Run("tap download.png");
            Assert.Contains("RadiusOrderNumber=1077,", m_program.ShowUntil("RadiusOrderNumber=1077,", 60));
            m_program.Run("select TOpenSalesOrderGrid \"RadiusOrderNumber=1077,\"");
            Assert.Matches(@"Total = +\S*3\.80", m_program.ShowUntil("View PDF", 30));
            // Opening the order writes a screen view into the analytics log in the program's files
            // folder.
            Assert.Contains("screen_view screen_name=SubmitOrderScreen", File.ReadAllText(Path.Combine(m_program.FilesFolder, "google_app_measurement.log")));
        }

        [Fact]
        public void SampleOrderShowsThePortalsOrderPageOfTheClient()
        {
            // Only the shape of UKey is checked: 36 hex digits and dashes.
            Assert.Matches(@"WebView webView1SampleOrd ""https://radius360xweb\.example/SMSSalesOrder\.aspx\?CID=1001&UKey=[0-9a-f-]{36}&SName=apitwo""",
                Open("Sample Order", "webView1SampleOrd"));
        }
    }
}
