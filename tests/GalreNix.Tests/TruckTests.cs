/*
 * Works the driver's truck screens and the loader's loading screen, then chooses Update until the
 * server's SalesOrderItemLocal rows hold the counts and notes entered. Open and UpdateUntil retry
 * their menu choices through UpdateTests.Eventually, because the menu ignores choices while an
 * update another test started is running. All tests share one server and one signed-in driver.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The truck: the driver's orders for delivery today with each order's quantities on the
    /// truck, the truck inventory, and the loader's truck loading (seeded: today's three orders of
    /// driver1, whom loader1 loads for, a picker's note on the iced tea of Corner Grocery's order).
    /// </summary>
    public class TruckTests : IClassFixture<DriverSession>
    {
        /// <summary>
        /// One signed-in driver and server for every test in the class, given by the xUnit class
        /// fixture, so each test sees the other tests' changes to the seeded orders.
        /// </summary>
        readonly DriverSession m_driver;

        public TruckTests(DriverSession driver)
        {
            m_driver = driver;
        }

        /// <summary>
        /// Fetches the server's row for an order line by its Identifier, such as SO3-2; First
        /// throws if no row matches.
        /// </summary>
        JObject ServerLine(string sIdentifier) => m_driver.Server.Rows("SalesOrderItemLocal").First(r => (string)r["Identifier"] == sIdentifier);

        /// <summary>
        /// Opens a screen of the menu and shows it once it holds the text; the menu takes no choice
        /// while an update that another test started is running.
        /// </summary>
        internal static string Open(ProgramSession program, string sMenu, string sText)
        {
            string sScreen = "";
            // Each try selects the menu item again and shows the screen, for up to 120 seconds;
            // the last screen shown becomes the failure message.
            Assert.True(UpdateTests.Eventually(() =>
            {
                program.Run("select menuListView \"" + sMenu + "\"");
                return (sScreen = program.Run("show")).Contains(sText);
            }, 120), sScreen);
            return sScreen;
        }

        /// <summary>
        /// Chooses Update until the server's rows pass the test (Update takes no choice while one
        /// runs).
        /// </summary>
        internal static bool UpdateUntil(ProgramSession program, Func<bool> test)
        {
            // A try counts only when the Update choice returns some output; only then is the test
            // run, every half second for up to 120 seconds.
            return UpdateTests.Eventually(() => program.Run("select menuListView Update") != "" && test(), 120);
        }

        void OpenTodaysOrder(string sCustomer)
        {
            string sOrders = Open(m_driver.Program, "Today's Orders", "CustomerName=" + sCustomer);
            // Whichever customer is asked for, today's list must also show Lakeside Cafe's order.
            Assert.Contains("CustomerName=Lakeside Cafe", sOrders);
            m_driver.Program.Run("select TodaysOrderGrid \"" + sCustomer + "\"");
        }

        [Fact]
        public void TodaysOrderOpensWithItsLinesAndACountThatDiffersNeedsANoteBeforeItIsStoredAndSent()
        {
            OpenTodaysOrder("Corner Grocery");
            string sLines = m_driver.Program.ShowUntil("Iced Tea", 30);
            // The Sparkling Water line shows the same 3.00 in every quantity column, so it needs
            // no note.
            Assert.Contains("Sparkling Water 500ml | 3.00 | information.png | 3.00 | minus.png | 3.00 | plus.png", sLines);
            m_driver.Program.Run("select listView \"Iced Tea\"");
            // Plus raises Iced Tea's count, so it differs from what was expected; the server later
            // holds 11.
            m_driver.Program.Run("tap plus.png");

            // Confirming a differing count with no note is refused with an alert; only after a
            // note is picked does the second confirm return to the order grid.
            m_driver.Program.Run("tap btnConfirm");
            Assert.Contains("alert \"Alert\" \"Add a note to each line whose quantity found differs from the quantity expected.\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");
            m_driver.Program.Run("pick comboBoxProcessNote Damaged");
            m_driver.Program.Run("tap btnConfirm");

            Assert.Contains("RadDataGrid TodaysOrderGrid", m_driver.Program.ShowUntil("TodaysOrderGrid", 30));
            Assert.True(UpdateUntil(m_driver.Program, () => (double)ServerLine("SO3-2")["QuantityFound"] == 11 && (string)ServerLine("SO3-2")["TruckQuantityNotes"] == "Damaged"));
            // The untouched line SO3-1 keeps its count of 3.
            Assert.Equal(3, (double)ServerLine("SO3-1")["QuantityFound"]);
        }

        [Fact]
        public void PickedQuantityInformationShowsThePickersNote()
        {
            OpenTodaysOrder("Corner Grocery");
            m_driver.Program.ShowUntil("Iced Tea", 30);

            // A line's information icon shows its picked quantity as the alert title and the
            // picker's note as the text, or a fixed text when there is no note.
            m_driver.Program.Run("select listView \"Iced Tea\"");
            m_driver.Program.Run("tap information.png");
            Assert.Contains("alert \"Picked Quantity 10.00\" \"Two cases from the back shelf\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");
            m_driver.Program.Run("select listView Sparkling");
            m_driver.Program.Run("tap information.png");
            Assert.Contains("\"The picker left no note.\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");
            m_driver.Program.Run("tap btnBack");
            m_driver.Program.ShowUntil("TodaysOrderGrid", 30);
        }

        [Fact]
        public void TruckInventoryCountIsStoredAndSentWithItsApprovalAskedBySms()
        {
            Open(m_driver.Program, "Truck Inventory", "Orange Juice");
            // Picking the customer in dcomboBox limits the lines to Lakeside Cafe's order CO-4, so
            // Corner Grocery's CO-3 must not appear.
            m_driver.Program.Run("pick dcomboBox \"Lakeside Cafe\"");
            string sLines = m_driver.Program.Run("show");
            Assert.Contains("Lakeside Cafe | CO-4 | Orange Juice 1L | 2.00 | 2.00 | minus.png | 2.00 | plus.png", sLines);
            Assert.DoesNotContain("Corner Grocery | CO-3", sLines);
            m_driver.Program.Run("select listView \"Orange Juice\"");
            // Minus lowers Orange Juice's found count from 2 to 1, which the server row later
            // shows.
            m_driver.Program.Run("tap minus.png");

            // The first Save is refused until a note is chosen for the differing line; the second
            // Save stores the counts.
            m_driver.Program.Run("tap btnSave");
            Assert.Contains("\"Add a note to each line whose quantity found differs from the quantity expected.\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");
            m_driver.Program.Run("pick comboBoxProcessNote \"Short shipped\"");
            m_driver.Program.Run("tap btnSave");
            Assert.Contains("alert \"Truck\" \"The quantities found are saved.\"", m_driver.Program.Run("show"));
            m_driver.Program.Run("answer Ok");
            // Approve opens the SMS page that asks for approval; going back leaves it without
            // sending, and the menu must show again before Update can be chosen.
            m_driver.Program.Run("tap btnApprove");
            Assert.Contains("page SmsPage", m_driver.Program.ShowUntil("Send SMS", 30));
            m_driver.Program.Run("back");

            m_driver.Program.ShowUntil("menuListView", 30);
            Assert.True(UpdateUntil(m_driver.Program, () => (double)ServerLine("SO4-1")["QuantityFound"] == 1 && (string)ServerLine("SO4-1")["TruckQuantityNotes"] == "Short shipped"));
            // Besides the count and the note, the sent line carries IsRequired 1 and a QtyRequest
            // of 1.
            Assert.Equal(1, (int)ServerLine("SO4-1")["IsRequired"]);
            Assert.Equal(1, (double)ServerLine("SO4-1")["QtyRequest"]);
        }

        [Fact]
        public void LoaderListsTheOrdersToLoadAndALoadedOrderIsSentByUpdate()
        {
            // A second program session signs in as the loader against the driver's server, so its
            // changes reach the same rows the other tests read.
            using (var loader = new ProgramSession(m_driver.Server))
            {
                loader.SignIn("loader1", "loader1pass");
                string sOrders = Open(loader, "Truck Loading", "CustomerName=Hilltop Market");
                Assert.Contains("PickingStatus=Picked", sOrders);
                Assert.Contains("CustomerName=Corner Grocery", sOrders);

                loader.Run("select SoLoadingListGrid Hilltop");
                loader.ShowUntil("Iced Tea", 30);
                loader.Run("select listView \"Iced Tea\"");
                loader.Run("tap plus.png");
                // Here the note is picked before confirming, so no alert comes and the confirm
                // goes straight back to the loading grid.
                loader.Run("pick comboBoxProcessNote Damaged");
                loader.Run("tap btnConfirm");

                Assert.Contains("RadDataGrid SoLoadingListGrid", loader.ShowUntil("SoLoadingListGrid", 30));
                // Hilltop's Iced Tea line SO5-1 must reach the server with a count of 2 and the
                // Damaged note.
                Assert.True(UpdateUntil(loader, () => (double)ServerLine("SO5-1")["QuantityFound"] == 2 && (string)ServerLine("SO5-1")["TruckQuantityNotes"] == "Damaged"));
            }
        }
    }
}
