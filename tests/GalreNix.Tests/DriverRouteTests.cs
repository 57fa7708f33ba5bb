/*
 * Covers driver1's route and stops, and a stop's transfer to another driver as a loader sees it,
 * through one signed-in DriverSession shared by the class. Tests read screen text and wait on it
 * with ShowUntil. Where work finishes later, they poll the server's tables or the print spooler.
 * Stops delivered, transferred or printed in one test stay that way for the others, so the
 * printing test compares only against the stops still listed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The driver driver1, signed in.
    /// </summary>
    public sealed class DriverSession : SignedInSession
    {
        /// <summary>
        /// Signs in with the driver1 credentials through SignedInSession.
        /// </summary>
        public DriverSession() : base("driver1", "driver1pass")
        {
        }

        /// <summary>
        /// Opens the stops of today from the menu and shows them.
        /// </summary>
        public string ShowStops(string sStop)
        {
            // Returns the screen once it contains sStop, so callers pass a stop expected on the
            // list.
            Program.Run("select menuListView Deliveries");
            return Program.ShowUntil(sStop, 30);
        }
    }

    /// <summary>
    /// The driver's day: today's route (seeded with three stops of driver1), its stops, their
    /// pre-invoice and the delivery of a stop. A stop printed by one test shows Printed in the others.
    /// </summary>
    public class DriverRouteTests : IClassFixture<DriverSession>
    {
        readonly DriverSession m_driver;

        public DriverRouteTests(DriverSession driver)
        {
            m_driver = driver;
        }

        [Fact]
        public void RouteShowsTodaysStopsInTheirOrder()
        {
            m_driver.Program.Run("select menuListView \"My Route\"");
            string sScreen = m_driver.Program.ShowUntil("WebView", 30);

            // The WebView line holds the map URL with the addresses percent-encoded, so spaces
            // appear as %20.
            string sUrl = sScreen.Split('\n').First(l => l.StartsWith("WebView"));
            int nFirst = sUrl.IndexOf("1%20Main%20St", StringComparison.Ordinal);
            int nSecond = sUrl.IndexOf("22%20Lake%20Rd", StringComparison.Ordinal);
            int nThird = sUrl.IndexOf("300%20Hill%20Ave", StringComparison.Ordinal);
            Assert.Contains("https://www.google.com/maps/dir/", sUrl);
            // Strictly rising positions prove each address is present (IndexOf gives -1 when
            // absent) and in route order. nFirst > 0 also places the first address after the URL's
            // start.
            Assert.True(nFirst > 0 && nSecond > nFirst && nThird > nSecond, sUrl);
        }

        [Fact]
        public void StopDeliveredWithAChangedQuantityIsStoredShownAsDeliveredAndSentByUpdate()
        {
            string sStops = m_driver.ShowStops("Corner Grocery");
            // Each expected text is also a substring of "Not Printed | …", so these checks pass
            // whatever print state other tests have left.
            Assert.Contains("Printed | Corner Grocery", sStops);
            Assert.Contains("Printed | Hilltop Market", sStops);

            m_driver.Program.Run("tap \"Corner Grocery\"");
            string sLines = m_driver.Program.ShowUntil("Sparkling Water", 30);
            Assert.Contains("Sparkling Water 500ml | 3.00 | minus.png |  3.00 | plus.png", sLines);
            Assert.Contains("Iced Tea 330ml | 10.00", sLines);
            // An emptied quantity leaves the total.
            m_driver.Program.Run("type \"Sparkling Water 500ml/WhiteBGEntry\" \"\"");
            // With the water line empty, the other lines total 9.50. The ¤ sign and the closing
            // quote bound the amount within the label line.
            Assert.Contains("¤9.50\"", m_driver.Program.Run("show").Split('\n').First(l => l.StartsWith("Label lblTotal")));
            m_driver.Program.Run("type \"Sparkling Water 500ml/WhiteBGEntry\" 3");
            // Typing 3 and one plus tap give 4, the QtyDelivered that Update must send. The water
            // line adds 69.50 − 9.50 = 60.00, which is 4 × 15.00.
            m_driver.Program.Run("tap plus.png");
            Assert.Contains("69.50", m_driver.Program.Run("show").Split('\n').First(l => l.StartsWith("Label lblTotal")));
            // Deliver opens the invoice page. Next Stop returns to the stop list, which must no
            // longer hold the delivered customer.
            m_driver.Program.Run("tap btnDeliver");
            Assert.Contains("page InvoiceFormView", m_driver.Program.ShowUntil("btnNextStop", 30));
            m_driver.Program.Run("tap btnNextStop");

            Assert.DoesNotContain("Corner Grocery", m_driver.Program.ShowUntil("TStopsListGrid", 30));
            m_driver.Program.Run("select menuListView \"Delivered Stops\"");
            Assert.Contains("CustomerName=Corner Grocery", m_driver.Program.ShowUntil("Corner Grocery", 30));

            m_driver.Program.Run("select menuListView Update");
            // SO3-1 is the delivered line and SO3 its order. The test expects the order at status
            // 4 and marked deleted, and invoice D5003 with the 69.50 total.
            Assert.True(UpdateTests.Eventually(() => m_driver.Server.Rows("SalesOrderItemLocal").Any(r => (string)r["Identifier"] == "SO3-1" && (double)r["QtyDelivered"] == 4), 120));
            JObject order = m_driver.Server.Rows("SalesOrderLocal").First(r => (string)r["Identifier"] == "SO3");
            Assert.Equal(4, (int)order["Status"]);
            Assert.Equal(1, (int)order["IsDeleted"]);
            Assert.True(UpdateTests.Eventually(() => m_driver.Server.Rows("Invoices").Any(r => (string)r["RadiusInvoiceNumber"] == "D5003" && (double)r["TotalAmount"] == 69.5), 60));
        }

        [Fact]
        public void DeliveringWithNoLineToDeliverSaysSo()
        {
            m_driver.ShowStops("Hilltop Market");
            m_driver.Program.Run("tap \"Hilltop Market\"");
            Assert.Contains("Iced Tea 330ml | 1.00 | minus.png |  1.00", m_driver.Program.ShowUntil("Iced Tea", 30));
            // The only line starts at quantity 1, so one minus tap leaves nothing to deliver.
            m_driver.Program.Run("tap minus.png");

            m_driver.Program.Run("tap btnDeliver");

            Assert.Contains("alert \"Alert\" \"There is no item to deliver.\" [Ok]", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");
            m_driver.Program.Run("tap btnBack");
            // Back returns to the stops with the same stop still listed, since nothing was
            // delivered.
            Assert.Contains("Hilltop Market", m_driver.Program.ShowUntil("TStopsListGrid", 30));
        }

        [Fact]
        public void CancelledStopLeavesTheListUntilUndo()
        {
            string sStops = m_driver.ShowStops("Hilltop Market");
            // Takes the customer in row [0], printed or not; the confirmation after tapping X must
            // name that customer.
            string sFirst = Regex.Match(sStops, @"\[0\] (?:Not )?Printed \| ([^|]+) \|").Groups[1].Value.Trim();

            m_driver.Program.Run("tap X");
            Assert.Contains("alert \"Cancel Stop\" \"Cancel the stop of " + sFirst + "?\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Yes");
            // The list is captured between cancel and undo, because the cancelled stop must be
            // absent there and back after undo.
            string sCancelled = m_driver.Program.Run("show");
            m_driver.Program.Run("tap btnAllStopUndo");

            Assert.DoesNotContain(sFirst, sCancelled);
            Assert.Contains("Printed | " + sFirst, m_driver.Program.Run("show"));
        }

        [Fact]
        public void TransferredStopLeavesTheDriverAndTheLoaderSeesTheTransfer()
        {
            m_driver.ShowStops("Lakeside Cafe");
            m_driver.Program.Run("tap btnTrf");
            m_driver.Program.Run("pick dcomboBox \"Ed Ellis\"");
            // The stop is moved to the driver picked in dcomboBox, and the sync button sends the
            // change.
            m_driver.Program.Run("select trflistView Lakeside");

            m_driver.Program.Run("tap btnTrfer");

            Assert.DoesNotContain("Lakeside Cafe", m_driver.Program.Run("show"));
            m_driver.Program.Run("tap btnDataSync");
            // The server shows the transfer once SO4's ShipMethodId equals driver2's Id.
            Assert.True(UpdateTests.Eventually(() => (string)m_driver.Server.Rows("SalesOrderLocal").First(r => (string)r["Identifier"] == "SO4")["ShipMethodId"]
                == (string)m_driver.Server.Rows("Driver").First(r => (string)r["Identifier"] == "driver2")["Id"], 60));
            // A second program session on the same server signs in as loader1; using disposes it
            // even when an assertion fails.
            using (var loader = new ProgramSession(m_driver.Server))
            {
                loader.SignIn("loader1", "loader1pass");
                loader.Run("select menuListView Transfer");
                string sTransfers = loader.ShowUntil("Lakeside Cafe", 30);
                Assert.Contains("Customer_Name=Lakeside Cafe", sTransfers);
                // The transfer row names the old and the new driver. The loader's stops must keep
                // the other stops and drop the transferred one.
                Assert.Contains("ShipMethods=Dan Dorsey, TrfShipMethods=Ed Ellis", sTransfers);
                loader.Run("select RadDataGrid Lakeside");
                Assert.Contains("Product_Name=Orange Juice 1L", loader.ShowUntil("Orange Juice", 30));
                loader.Run("select menuListView \"Loader Stops\"");
                string sLoaderStops = loader.ShowUntil("Hilltop Market", 30);
                Assert.Contains("Printed | Hilltop Market", sLoaderStops);
                Assert.DoesNotContain("Lakeside Cafe", sLoaderStops);
            }
        }

        /// <summary>
        /// Prints the pre-invoice page that shows, goes back to the stops, and returns the printed
        /// document's forms, one a stop.
        /// </summary>
        string[] PrintPreInvoice()
        {
            m_driver.Program.ShowUntil("page PreInvoiceFormView", 30);
            // The next job's name is the spooler's file count plus one, counting zero when the
            // folder is missing. With two jobs there, it is print_job_3.
            string sJob = Path.Combine(m_driver.Spooler, "print_job_" + ((Directory.Exists(m_driver.Spooler) ? Directory.GetFiles(m_driver.Spooler).Length : 0) + 1));
            m_driver.Program.Run("tap btnPrint");
            // Printing finishes later, so the test waits until the file exists and is not empty.
            Assert.True(UpdateTests.Eventually(() => File.Exists(sJob) && new FileInfo(sJob).Length > 0, 30));
            m_driver.Program.Run("back");
            // Newlines become " | ", and each "Pre-Invoice | " header starts a form.
            // RemoveEmptyEntries drops the empty text before the first header.
            return InvoiceTests.PdfText(File.ReadAllBytes(sJob)).Replace("\n", " | ").Split("Pre-Invoice | ", StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void PrintAllPrintsThePreInvoiceOfTheOpenStopsAndTheirRowsThenShowPrinted()
        {
            // open keeps only the customers still on the stop list, since other tests may have
            // delivered or moved some.
            var totals = new Dictionary<string, string> { ["Corner Grocery"] = "54.50", ["Lakeside Cafe"] = "72.60", ["Hilltop Market"] = "0.95" };
            string[] open = totals.Keys.Where(m_driver.ShowStops("Hilltop Market").Contains).ToArray();

            m_driver.Program.Run("tap \"Hilltop Market/btnPrint\"");
            string[] single = PrintPreInvoice();
            string sStops = m_driver.Program.ShowUntil("TStopsListGrid", 30);
            // Exactly one form must come back; its line is 1 × 0.95 = 0.95, which is also the
            // total.
            Assert.Matches(@"Hilltop Market \| 300 Hill Ave .*Iced Tea 330ml \| 1\.00 \| \S*0\.95 \| \S*0\.95 \| .*Total \| \S*0\.95", Assert.Single(single));
            // The "] " prefix ties the status to the row index, so "Printed" cannot match inside
            // "Not Printed".
            Assert.Contains("] Printed | Hilltop Market", sStops);
            foreach (string sOther in open.Where(c => c != "Hilltop Market"))
                Assert.Contains("] Not Printed | " + sOther, sStops);

            m_driver.Program.Run("tap btnPrintAll");
            string[] all = PrintPreInvoice();
            sStops = m_driver.Program.ShowUntil("TStopsListGrid", 30);
            // Print All must make one form per open stop. Each form is matched to its customer by
            // Single and must carry that customer's total.
            Assert.Equal(open.Length, all.Length);
            foreach (string sCustomer in open)
            {
                Assert.Matches(@"Total \| \S*" + Regex.Escape(totals[sCustomer]), all.Single(f => f.Contains(sCustomer)));
                Assert.Contains("] Printed | " + sCustomer, sStops);
            }
        }
    }
}
