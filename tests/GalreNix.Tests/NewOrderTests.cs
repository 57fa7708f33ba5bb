/*
 * Checks order taking by the shared sales rep, rep1, whose order page is NewOrderTemp1: a blank
 * order, the order guide, and refused quantities. It also checks a Template2 order taken by dsd1
 * through a separate session with a camera image. Each test of the first class first returns to
 * the dashboard, because the program is shared. OpenOrder is the common path from the menu to an
 * order page. Total reads lblTotal's amount whatever the currency sign, and both classes use both
 * helpers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// An order taken at a stop by the sales rep (rep1, whose sign-in names Template1): the
    /// customer's products with their prices, quantities and totals, the order saved and sent by
    /// Update, the order guide, and the quantities the code refuses.
    /// </summary>
    public class NewOrderTests : IClassFixture<SalesRepSession>
    {
        /// <summary>
        /// Corner Grocery's customer Id on the server, used to find the order the first test sends.
        /// </summary>
        const string CORNER_ID = "48fd51a9-f18b-5808-b758-ff2ff150581e";
        readonly ServerSession m_server;
        readonly ProgramSession m_program;

        public NewOrderTests(SalesRepSession signedIn)
        {
            m_server = signedIn.Server;
            m_program = signedIn.Program;
            // Each test starts on the dashboard, whatever the one before left open.
            for (int i = 0; i < 5 && !m_program.Run("show").StartsWith("page DashBoardPage"); i++)
                m_program.Run("back");
        }

        /// <summary>
        /// The screen's total (its currency sign is the console's).
        /// </summary>
        internal static string Total(string sScreen) =>
            Regex.Match(sScreen.Split('\n').First(l => l.StartsWith("Label lblTotal")), @"[0-9]+\.[0-9]{2}").Value;

        /// <summary>
        /// The dashboard's New Order for a customer: its stop is chosen, then a blank order or
        /// the order guide.
        /// </summary>
        string OpenOrder(string sCustomer, string sKind) => OpenOrder(m_program, sCustomer, sKind);

        /// <summary>
        /// Answers the customer action sheet and then the kind sheet, and returns the order page
        /// once TOrderGridNew shows. It is static so another session's program can use it.
        /// </summary>
        internal static string OpenOrder(ProgramSession program, string sCustomer, string sKind)
        {
            program.Run("select menuListView \"New Order\"");
            Assert.Contains("action sheet \"Select Customer\"", program.ShowUntil("Select Customer", 30));
            program.Run("answer \"" + sCustomer + "\"");
            // Waiting for Blank Order makes sure the second sheet is up before it is answered.
            program.ShowUntil("Blank Order", 30);
            program.Run("answer \"" + sKind + "\"");
            return program.ShowUntil("TOrderGridNew", 30);
        }

        [Fact]
        public void BlankOrderListsThePricesTotalsTwoItemsAndTheSavedOrderReachesTheServerOnUpdate()
        {
            string sScreen = OpenOrder("Corner Grocery", "Blank Order");
            Assert.Contains("page NewOrderTemp1 \"Corner Grocery\"", sScreen);
            Assert.Contains("STD: $15.00", sScreen);
            Assert.Contains("STD: $28.80", sScreen);

            // The server later holds these lines as quantities 0.5 and 2.0 with totals 14.40 and
            // 30.00. 14.40 is half of P200's 28.80, and 14.40 plus 30.00 gives 44.40.
            m_program.Run("type \"P200/WhiteBGEntry#2\" 6");
            m_program.Run("type \"P100/WhiteBGEntry\" 2");
            Assert.Equal("44.40", Total(m_program.Run("show")));
            m_program.Run("tap BtnSaveAll");
            Assert.Contains("The order is saved", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            m_program.Run("back");
            m_program.Run("select menuListView Update");

            // Polls until exactly one server item has the P200 line's total of 14.4.
            Assert.True(UpdateTests.Eventually(() => m_server.Rows("SalesOrderItem").Count(i => (double)i["Total"] == 14.4) == 1, 90));
            // The new order has an empty Identifier and belongs to Corner Grocery; Single fails if
            // there is more than one such order.
            JObject order = m_server.Rows("SalesOrder").Single(o => (string)o["CustomerId"] == CORNER_ID && (string)o["Identifier"] == "");
            Assert.Equal(0, (int)order["Status"]);
            JObject[] items = m_server.Rows("SalesOrderItem").Where(i => (string)i["SalesOrderId"] == (string)order["Id"]).ToArray();
            Assert.Equal(new[] { 0.5, 2.0 }, items.Select(i => (double)i["Quantity"]).OrderBy(q => q));
            Assert.Equal(44.4, items.Sum(i => (double)i["Total"]), 2);

            // The saved order comes back when the stop's order is opened again.
            Assert.True(UpdateTests.Eventually(() => m_program.Run("show").StartsWith("page DashBoardPage"), 120));
            sScreen = OpenOrder("Corner Grocery", "Blank Order");
            // The reopened order shows the saved quantities, so the total is the same.
            Assert.Equal("44.40", Total(sScreen));
            m_program.Run("back");
        }

        [Fact]
        public void QuantitiesTheCodeRefusesAreKeptOutAndAnOrderWithoutOneIsNotStored()
        {
            OpenOrder("Hilltop Market", "Blank Order");
            // Saving with no quantity is refused with an alert.
            m_program.Run("tap BtnSaveAll");
            Assert.Contains("Enter a quantity for at least one item.", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");

            // Run returns the entry's shown text: letters and a negative both become 0.00.
            Assert.Contains("\" 0.00\"", m_program.Run("type \"P100/WhiteBGEntry\" abc"));
            Assert.Contains("\" 0.00\"", m_program.Run("type \"P100/WhiteBGEntry\" -1"));

            // P300 has 8 cases in stock: the client option's message, and the cases cut to 8.
            Assert.Contains("\" 8.00\"", m_program.Run("type \"P300/WhiteBGEntry\" 10"));
            string sScreen = m_program.ShowUntil("alert", 30);
            Assert.Contains("alert \"Alert\" \"Not enough stock on hand - P300.\"", sScreen);
            // The total uses the reduced quantity: 91.20 is 8 times 11.40.
            Assert.Equal("91.20", Total(sScreen));
            m_program.Run("answer Ok");
            // An emptied quantity is a zero one: the line's total goes with it.
            m_program.Run("type \"P300/WhiteBGEntry\" \"\"");
            // Emptying P300, the only line with a quantity, takes the total to 0.00.
            Assert.Equal("0.00", Total(m_program.Run("show")));
            m_program.Run("back");
        }

        [Fact]
        public void OrderGuideListsTheGuideRowsAndOpensAnOrderOfThemAtTheCustomersPrices()
        {
            m_program.Run("select menuListView \"Order Guide\"");
            m_program.ShowUntil("OrderGuideGrid", 30);
            // Selecting Lakeside Cafe shows its guide rows, and the test waits for Iced Tea among
            // them.
            m_program.Run("select OrderGuideGrid \"Lakeside Cafe\"");
            string sScreen = m_program.ShowUntil("Product_Name=Iced Tea", 30);
            Assert.Contains("Product_Name=Orange Juice 1L", sScreen);
            Assert.DoesNotContain("Product_Name=Sparkling Water", sScreen);

            m_program.Run("tap btnNewOrder");
            sScreen = m_program.ShowUntil("TOrderGridNew", 30);
            Assert.Contains("page NewOrderTemp1 \"Lakeside Cafe\"", sScreen);
            // The guide's order shows a Customer price beside STD and lists only the guide's
            // products, so P100 is absent.
            Assert.Contains("Customer: $26.00", sScreen);
            Assert.Contains("STD: $11.40", sScreen);
            Assert.DoesNotContain("P100", sScreen);
            m_program.Run("back");
        }

        [Fact]
        public void CustomersScreenNewOrderOpensTheSelectedCustomersOrderGuide()
        {
            m_program.Run("select menuListView Customers");
            m_program.ShowUntil("Corner Grocery", 30);
            // btnNewOrder with no customer selected is refused.
            m_program.Run("tap btnNewOrder");
            Assert.Contains("Select a customer first.", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            m_program.Run("select RadDataGrid \"Corner Grocery\"");
            m_program.Run("tap btnNewOrder");
            m_program.ShowUntil("Blank Order", 30);
            // The customer comes from the selected row, so only the kind sheet follows.
            m_program.Run("answer \"Order Guide\"");
            string sScreen = m_program.ShowUntil("TOrderGridNew", 30);
            Assert.Contains("page NewOrderTemp1 \"Corner Grocery\"", sScreen);
            // Corner Grocery's guide holds P200 but not P300.
            Assert.Contains("P200", sScreen);
            Assert.DoesNotContain("P300", sScreen);
            m_program.Run("back");
        }
    }

    /// <summary>
    /// The order page is the template that the sign-in names: dsd1's is Template2. The device's
    /// camera (--camera) sees the image file that the test writes.
    /// </summary>
    public class NewOrderTemplateTests
    {
        [Fact]
        public void Template2OrderAddsAProductFromThePriceListAndAScannedBarcodesProduct()
        {
            // The program's --camera option reads this file, so writing over it changes what the
            // camera sees.
            string sCamera = Path.Combine(AndroidDevice.FilesFolder, "order-camera.png");
            File.Copy(BarcodeScanTests.BlankImage(), sCamera, true);
            // Uses its own server and program because the camera option is given at start and dsd1
            // is not the fixture's user. Both are disposed at the end.
            using (var server = new ServerSession())
            using (var program = new ProgramSession(server, "--camera \"" + sCamera + "\""))
            {
                program.SignIn("dsd1", "dsd1pass");
                program.Run("select menuListView \"New Order\"");
                program.ShowUntil("Select Customer", 30);
                program.Run("answer \"Lakeside Cafe\"");
                program.ShowUntil("Blank Order", 30);
                program.Run("answer \"Order Guide\"");
                string sScreen = program.ShowUntil("TOrderGridNew", 30);
                Assert.Contains("page NewOrderTemp2 \"Lakeside Cafe\"", sScreen);
                Assert.DoesNotContain("P100", sScreen);

                program.Run("tap btnAddItem");
                program.ShowUntil("productGridFromPriceList", 30);
                program.Run("type \"P100/WhiteBGEntry\" 2");
                program.Run("tap btnAddItemsClose");
                sScreen = program.ShowUntil("P100", 30);
                // Only the added P100 line has a quantity, so the total is that line's amount.
                Assert.Equal("30.00", NewOrderTests.Total(sScreen));

                program.Run("tap btnScan");
                Assert.Contains("page BarcodeScanView", program.ShowUntil("BarcodeScanView", 30));
                // A frame without a barcode: nothing is reported and the scanner goes on.
                program.Run("wait 2");
                sScreen = program.Run("show");
                Assert.Contains("TextView clScanResult \"\"", sScreen);
                Assert.Contains("TextView clError \"\"", sScreen);

                // Writing a CODE_128 image of P200 over the file gives the camera a barcode in its
                // next frame.
                File.Copy(BarcodeScanTests.ImageOf("P200", ZXing.BarcodeFormat.CODE_128), sCamera, true);
                program.ShowUntil("clScanResult \"P200\"", 30);
                // The title button returns to the order page, now with P200 at one case.
                program.Run("tap clPageTitleButton");
                sScreen = program.Run("show");
                Assert.Contains("page NewOrderTemp2 \"Lakeside Cafe\"", sScreen);
                Assert.Contains("CaseQty=1,", sScreen.Split('\n').Single(l => l.Contains("Sku=P200,")));
                // 56.00 is the earlier 30.00 plus 26.00, the Customer price that Lakeside's guide
                // order shows.
                Assert.Equal("56.00", NewOrderTests.Total(sScreen));
            }
        }
    }
}
