/*
 * Uses the login page's Demo with no server to check the shipped demo database: its customers are
 * listed, an update ends without contacting anything, and an order is taken and saved. Switching
 * apps opens the Driver side, and after logging out a second Demo still shows the saved order, so
 * the demo keeps its data between runs.
 */
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The login page's Demo, with no server: the demo master database that the app ships.
    /// </summary>
    public class DemoTests
    {
        [Fact]
        public void DemoOpensTheShippedDatabaseUpdatesOfflineTakesAnOrderAndKeepsItForTheNextDemo()
        {
            // No server is passed, so the program runs with no server behind it.
            using (var program = new ProgramSession())
            {
                program.ShowUntil("demoButton", 60);
                program.Run("tap demoButton");
                Assert.Contains("Sales Rep - demo", program.ShowUntil("menuListView", 60));

                // The demo's update contacts no server: it ends at once and closes its dialog.
                program.Run("select menuListView Update");
                // The short wait shows that the update finishes quickly and the menu is back.
                Assert.Contains("menuListView", program.ShowUntil("menuListView", 10));

                program.Run("select menuListView \"Customer Account\"");
                string sScreen = program.ShowUntil("Customer=Lakeside Cafe", 30);
                foreach (string sCustomer in new[] { "Corner Grocery", "Lakeside Cafe", "Hilltop Market" })
                    Assert.Contains("Customer=" + sCustomer, sScreen);

                sScreen = NewOrderTests.OpenOrder(program, "Lakeside Cafe", "Blank Order");
                Assert.Contains("STD: $15.00", sScreen);
                // Typing 2 into P100's quantity gives 2 × 15.00 = 30.00.
                program.Run("type \"P100/WhiteBGEntry\" 2");
                Assert.Equal("30.00", NewOrderTests.Total(program.Run("show")));
                program.Run("tap BtnSaveAll");
                Assert.Contains("The order is saved", program.ShowUntil("alert", 30));
                program.Run("answer Ok");
                program.Run("back");

                program.Run("tap chooseAppButton");
                // The answer picks the Driver app from the choice dialog.
                program.Run("answer Driver");
                Assert.Contains("Driver - demo", program.ShowUntil("Deliveries", 30));

                program.Run("select menuListView Logout");
                program.ShowUntil("loginButton", 30);
                program.Run("tap demoButton");
                program.ShowUntil("menuListView", 60);
                // Reopening Lakeside's blank order in the next demo still shows the saved 30.00.
                Assert.Equal("30.00", NewOrderTests.Total(NewOrderTests.OpenOrder(program, "Lakeside Cafe", "Blank Order")));
            }
        }
    }
}
