/*
 * Checks the rep's Customers screen against a fresh server for each test, so no changed customer
 * carries over to other tests. OpenCustomers signs in as rep1 and waits for the list. A customer
 * edited or added on the device reaches the server's files after Data Refresh, and a change made
 * directly on the server comes back to the screen through the same refresh.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The Customers screen of the sales app: the rep's customers, changed or added here and sent
    /// to the server, and the server's changes fetched by Data Refresh.
    /// </summary>
    public class CustomerAccountTests
    {
        const string LAKESIDE_ID = "40de2cd9-23b7-598f-95b6-5534cb9b4804";
        const string CORNER_ID = "48fd51a9-f18b-5808-b758-ff2ff150581e";

        static ProgramSession OpenCustomers(ServerSession server)
        {
            // Each call starts a new program against the given server; callers dispose both.
            var program = new ProgramSession(server);
            program.SignIn("rep1", "rep1pass");
            program.Run("select menuListView Customers");
            Assert.Contains("Lakeside Cafe", program.ShowUntil("Lakeside Cafe", 30));
            return program;
        }

        [Fact]
        public void CustomerChangedOnTheScreenReachesTheServerAndTheServersChangeShowsAfterDataRefresh()
        {
            using (var server = new ServerSession())
            using (var program = OpenCustomers(server))
            {
                program.Run("select RadDataGrid \"Lakeside Cafe\"");
                program.Run("tap btnUpdate");
                Assert.Contains("Lakeside Cafe", program.ShowUntil("nameEntry", 30));
                program.Run("type nameEntry \"Lakeside Bistro\"");
                program.Run("tap btnSave");
                // This changes another customer on the server while the app's own edit is still
                // waiting to be sent.
                UpdateTests.RenameCustomerOnServer(server, CORNER_ID, "Corner Deli");

                // One Data Refresh must both send the local edit and fetch the server's rename.
                program.Run("tap btnDataRefresh");

                // The server may store the edit after the refresh returns, so its name is polled
                // for up to a minute.
                Assert.True(UpdateTests.Eventually(() => UpdateTests.ServerCustomerName(server, LAKESIDE_ID) == "Lakeside Bistro", 60));
                // Waiting for the fetched name confirms that the refresh also brought the server's
                // change to the screen.
                string sScreen = program.ShowUntil("Corner Deli", 60);
                Assert.Contains("Customer=Corner Deli", sScreen);
                Assert.Contains("Customer=Lakeside Bistro", sScreen);
            }
        }

        [Fact]
        public void NewCustomerWhoseBillingIsTheShippingAddressIsListedAndSent()
        {
            using (var server = new ServerSession())
            using (var program = OpenCustomers(server))
            {
                program.Run("tap btnAdd");
                program.ShowUntil("sameAddressCheckBox", 30);
                program.Run("type nameEntry \"Depot Diner\"");
                program.Run("type addressEntry \"9 Depot St\"");
                // Checking this makes the billing address the same as the shipping address.
                program.Run("tap sameAddressCheckBox");
                program.Run("tap btnSave");
                Assert.Contains("Customer=Depot Diner", program.ShowUntil("Depot Diner", 30));

                program.Run("tap btnDataRefresh");

                // The server's Customer.json is read directly until the new customer appears.
                Assert.True(UpdateTests.Eventually(() => File.ReadAllText(Path.Combine(server.DataFolder, "Customer.json")).Contains("Depot Diner"), 60));
                JObject customer = server.Rows("Customer").First(c => (string)c["Name"] == "Depot Diner");
                // One address serves both roles, so both ids are equal.
                Assert.Equal((string)customer["ShipToAddressId"], (string)customer["BillToAddressId"]);
                // Data Refresh sends the addresses after the customers.
                Assert.True(UpdateTests.Eventually(() => File.ReadAllText(Path.Combine(server.DataFolder, "Address.json")).Contains("9 Depot St"), 60));
            }
        }
    }
}
