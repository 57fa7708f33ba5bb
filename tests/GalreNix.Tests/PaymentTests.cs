/*
 * Checks the driver's payment and cash-sale flows over one shared driver sign-in. Each test walks
 * the screens by text commands and then checks up to three places: the screen text, the driver's
 * local SQLite master file and the rows the server received after Update. A payment is only
 * reached by delivering a stop first, which OpenPaymentAfterDelivery does. Tests that run Update
 * wait for the menu to come back at the end, so the next test can select from it. Deliveries,
 * payments and sales made here stay in the shared session.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The driver's payments: a payment taken after a stop's delivery (its invoice, then the
    /// payment page), Driver Payments, and the cash sale (its products delivered at its stop).
    /// </summary>
    public class PaymentTests : IClassFixture<DriverSession>
    {
        readonly DriverSession m_driver;

        public PaymentTests(DriverSession driver)
        {
            m_driver = driver;
        }

        /// <summary>
        /// Delivers the stop, goes on from its invoice to the payment page and waits for the
        /// collection types.
        /// </summary>
        string OpenPaymentAfterDelivery(string sStop)
        {
            m_driver.ShowStops(sStop);
            m_driver.Program.Run("tap \"" + sStop + "\"");
            // plus.png marks the stop's order guide as loaded, so Deliver is only tapped once that
            // page is up.
            m_driver.Program.ShowUntil("plus.png", 30);
            m_driver.Program.Run("tap btnDeliver");
            m_driver.Program.ShowUntil("btnPayment", 30);
            m_driver.Program.Run("tap btnPayment");
            // Check is one of the collection types, so seeing it means the payment page has its
            // choices loaded; that screen text is returned.
            return m_driver.Program.ShowUntil("Check", 30);
        }

        [Fact]
        public void PaymentOnAStopsInvoiceIsStoredListedUnderDriverPaymentsAndSentByUpdate()
        {
            string sPage = OpenPaymentAfterDelivery("Lakeside Cafe");
            // D5002 starts fully due at 57.60. The 20 taken below leaves 37.60, the CurrentBalance
            // the server must reach after Update.
            Assert.Matches(@"D5002 \| Total \D*57\.60 \| Due \D*57\.60", sPage);
            m_driver.Program.Run("select lstInvoices D5002");
            m_driver.Program.Run("pick cmbCollectionType Check");
            m_driver.Program.Run("type entryNotation 1234");
            m_driver.Program.Run("type entryAmount 20");
            m_driver.Program.Run("tap btnAdd");
            Assert.Contains("PayMode=Check", m_driver.Program.Run("show"));

            // Saving ends the payment and returns to the stops list.
            m_driver.Program.Run("tap btnSave");
            m_driver.Program.ShowUntil("TStopsListGrid", 30);
            m_driver.Program.Run("select menuListView Payments");
            Assert.Contains("Name=Lakeside Cafe, AccountNumber=A-C2", m_driver.Program.ShowUntil("Lakeside Cafe", 30));
            m_driver.Program.Run("select RadDataGrid \"Lakeside Cafe\"");
            // The customer's row in Driver Payments opens its payment lines: collection type,
            // notation, invoice and amount.
            Assert.Contains("Name=Check, Notation=1234, Description=Invoice D5002, TotalAmount=20", m_driver.Program.Run("show"));

            m_driver.Program.Run("select menuListView Update");
            Assert.True(UpdateTests.Eventually(() => m_driver.Server.Rows("CollectionDistribution").Any(r => (string)r["InvoiceNumber"] == "D5002" && (double)r["Amount"] == 20), 120));
            // The server rows are linked by key: the distribution for D5002 names its collection,
            // and the collection names the stop STOP-4.
            JObject distribution = m_driver.Server.Rows("CollectionDistribution").First(r => (string)r["InvoiceNumber"] == "D5002");
            JObject collection = m_driver.Server.Rows("Collection").First(r => (string)r["Id"] == (string)distribution["CollectionId"]);
            Assert.Equal("1234", (string)collection["Notation"]);
            Assert.Equal(20, (double)collection["Amount"]);
            Assert.Equal((string)m_driver.Server.Rows("Stop").First(r => (string)r["Identifier"] == "STOP-4")["Id"], (string)collection["StopId"]);
            // The invoice's balance on the server gets its own wait, apart from the collection
            // rows.
            Assert.True(UpdateTests.Eventually(() => m_driver.Server.Rows("Invoices").Any(r => (string)r["RadiusInvoiceNumber"] == "D5002" && (double)r["CurrentBalance"] == 37.6), 60));
            // Update hides the menu while it runs; waiting for the menu lets the next test start
            // from it.
            m_driver.Program.ShowUntil("ListView menuListView", 120);
        }

        [Fact]
        public void PaymentOfZeroOrAboveWhatIsStillDueIsRefused()
        {
            OpenPaymentAfterDelivery("Hilltop Market");
            m_driver.Program.Run("select lstInvoices N1001");
            m_driver.Program.Run("type entryAmount 0");
            m_driver.Program.Run("tap btnAdd");
            // A zero amount is refused before any other check.
            Assert.Contains("alert \"Payment\" \"Enter an amount above zero.\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");

            m_driver.Program.Run("type entryAmount 30");
            m_driver.Program.Run("tap btnAdd");
            // After 30 is taken, the next 15 is refused because only 10.00 is left, so N1001 had
            // 40.00 due.
            m_driver.Program.Run("type entryAmount 15");
            m_driver.Program.Run("tap btnAdd");
            Assert.Contains("10.00 due on invoice N1001.\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");

            // Deleting the 30 line frees the due amount again, and the 15 still in the amount
            // field is added.
            m_driver.Program.Run("select TItemsGrid Amount=30");
            m_driver.Program.Run("tap trash.png");
            m_driver.Program.Run("tap btnAdd");
            string sPage = m_driver.Program.Run("show");
            Assert.Contains("Amount=15,", sPage);
            Assert.DoesNotContain("Amount=30,", sPage);
            // The total now counts only the 15 line.
            Assert.Matches(@"lblTotal ""Total \D*15\.00""", sPage);

            m_driver.Program.Run("pick cmbCollectionType Check");
            m_driver.Program.Run("type entryAmount 5");
            m_driver.Program.Run("tap btnAdd");
            // A Check line can't be added without its number.
            Assert.Contains("alert \"Payment\" \"Enter the Check number.\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");
            // The payment is left unsaved: back to the invoice, then on to the next stop.
            m_driver.Program.Run("tap btnBack");
            m_driver.Program.ShowUntil("btnNextStop", 30);
            m_driver.Program.Run("tap btnNextStop");
        }

        [Fact]
        public void CashSaleOfTwoProductsTotalsWithTheFirstTaxCodesRateAndIsStoredAndSentByUpdate()
        {
            m_driver.Program.Run("select menuListView \"Cash Sale\"");
            // Tax Exempt is one of the picker's options, but the first sale leaves the picker as
            // it opens.
            Assert.Contains("Tax Exempt", m_driver.Program.ShowUntil("dropdownTaxCodePicker", 30));
            m_driver.Program.Run("type CustomerEntryBox \"Walk-in Buyer\"");
            m_driver.Program.Run("type CityEntryBox Springfield");
            m_driver.Program.Run("tap Finish");

            // The sale's stop on today's route opens in the driver's order guide, the delivery page.
            Assert.Contains("Iced Tea 330ml | 0.00 | minus.png |  0.00", m_driver.Program.ShowUntil("Iced Tea", 30));
            m_driver.Program.Run("tap \"Sparkling Water 500ml/plus.png\"");
            m_driver.Program.Run("tap \"Sparkling Water 500ml/plus.png\"");
            m_driver.Program.Run("tap \"Orange Juice 1L/plus.png\"");
            string sPage = m_driver.Program.Run("show");
            // Two Sparkling Water at 15.00 make 30.00, and one Orange Juice adds 28.80, so the
            // subtotal is 58.80. With 4.70 tax the total is 63.50.
            Assert.Matches(@"Label ""Subtotal \D*58\.80""", sPage);
            Assert.Matches(@"Label ""Tax \D*4\.70""", sPage);
            Assert.Matches(@"lblTotal ""Total \D*63\.50""", sPage);
            m_driver.Program.Run("tap btnDeliver");
            m_driver.Program.ShowUntil("btnNextStop", 30);
            m_driver.Program.Run("tap btnNextStop");

            using (var db = new SQLiteConnection(Path.Combine(m_driver.Program.FilesFolder, "master_driver1.sqlite")))
            {
                // The local cash sale keeps the tax code picked for it.
                Assert.Equal("d31cf719-f92a-5267-ab31-d40562a6a174", db.ExecuteScalar<string>("SELECT TaxCodeId FROM CashSales WHERE Name = 'Walk-in Buyer' AND City = 'Springfield'"));
            }
            // Today's route is looked up by its identifier, to check the stop the sale created.
            string sTodaysRoute = (string)m_driver.Server.Rows("Route").First(r => (string)r["Identifier"] == "R-TODAY")["Id"];
            m_driver.Program.Run("select menuListView Update");
            // The delivered order goes up after the stop and the invoice.
            Assert.True(UpdateTests.Eventually(() => m_driver.Server.Rows("SalesOrderLocal").Any(r => (string)r["TotalAmount"] == "63.50" && (int)r["Status"] == 4), 120));
            // SalesOrderLocal keeps the total as the text 63.50, while Invoices keeps it as a
            // number. Single fails if another invoice of 63.5 is on the server.
            JObject invoice = m_driver.Server.Rows("Invoices").Single(r => (double)r["TotalAmount"] == 63.5);
            // The walk-in buyer is billed under an id that no Customer row has.
            Assert.DoesNotContain((string)invoice["BillToCustomerId"], m_driver.Server.Rows("Customer").Select(r => (string)r["Id"]));
            // The lines are sorted first, so the order they were sent in doesn't matter: 28.80 and
            // 30.00.
            Assert.Equal(new[] { 28.8, 30.0 }, m_driver.Server.Rows("InvoiceItems").Where(r => (string)r["InvoiceId"] == (string)invoice["Id"]).Select(r => (double)r["LineAmount"]).OrderBy(a => a));
            JObject stop = m_driver.Server.Rows("Stop").Single(r => (string)r["Id"] == (string)invoice["StopId"]);
            // The stop must tie together today's route, the invoice and the billed id.
            Assert.Equal((sTodaysRoute, (string)invoice["Id"], (string)invoice["BillToCustomerId"]), ((string)stop["RouteId"], (string)stop["InvoiceId"], (string)stop["CustomerId"]));
            m_driver.Program.ShowUntil("ListView menuListView", 120);

            // The tax code picked is the sale's: a tax-exempt sale has no tax.
            m_driver.Program.Run("select menuListView \"Cash Sale\"");
            // The new sale's page, not the last one's, which shows until it is replaced.
            m_driver.Program.ShowUntil("CustomerEntryBox \"\"", 30);
            m_driver.Program.Run("pick dropdownTaxCodePicker \"Tax Exempt\"");
            m_driver.Program.Run("type CustomerEntryBox \"Exempt Buyer\"");
            m_driver.Program.Run("type CityEntryBox Springfield");
            m_driver.Program.Run("tap Finish");
            m_driver.Program.ShowUntil("Iced Tea", 30);
            m_driver.Program.Run("tap \"Sparkling Water 500ml/plus.png\"");
            // With Tax Exempt picked, one Sparkling Water carries no tax.
            Assert.Matches(@"Label ""Tax \D*0\.00""", m_driver.Program.Run("show"));
            m_driver.Program.Run("tap btnDeliver");
            m_driver.Program.ShowUntil("btnNextStop", 30);
            m_driver.Program.Run("tap btnNextStop");
            using (var db = new SQLiteConnection(Path.Combine(m_driver.Program.FilesFolder, "master_driver1.sqlite")))
            {
                // The exempt sale stores a different tax code from the first sale.
                Assert.Equal("a2eaf23e-95dd-574c-bd9c-8717672ae55d", db.ExecuteScalar<string>("SELECT TaxCodeId FROM CashSales WHERE Name = 'Exempt Buyer'"));
            }
        }
    }
}
