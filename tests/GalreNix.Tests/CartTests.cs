/*
 * Drives the running app as the signed-in sales rep through text commands and checks what each
 * screen shows, then reads the server's stored rows or the device's SQLite file to confirm what
 * was saved or sent. The tests share one program and one server from the class fixture, so the
 * constructor first walks back to the dashboard. The helpers all poll the screen: AlertAfter waits
 * for a dialog, Update waits until the dashboard's last-updated label changes, and OpenCart waits
 * until the product cards load. Amounts removes currency signs so that the expected amounts don't
 * depend on the console's culture.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// Shopping by product as the sales rep (rep1): All Products with a product's prices, the
    /// cart of Add to Cart and its page, the cart kept as an unsent order (Unsent Orders) and
    /// submitted as an order that Update sends, the Customers screen's Products Price, and Add
    /// Product.
    /// </summary>
    public class CartTests : IClassFixture<SalesRepSession>
    {
        const string LAKESIDE_ID = "40de2cd9-23b7-598f-95b6-5534cb9b4804";
        readonly ServerSession m_server;
        readonly ProgramSession m_program;

        public CartTests(SalesRepSession signedIn)
        {
            m_server = signedIn.Server;
            m_program = signedIn.Program;
            // Each test starts on the dashboard, whatever the one before left open.
            for (int i = 0; i < 5 && !m_program.Run("show").StartsWith("page DashBoardPage"); i++)
                m_program.Run("back");
        }

        /// <summary>
        /// Runs the command and shows the screen until an alert is open.
        /// </summary>
        string AlertAfter(string sCommand)
        {
            // Any output the command prints is dropped; the screen text returned is the first
            // snapshot taken after an alert appears.
            m_program.Run(sCommand);
            return m_program.ShowUntil("alert", 30);
        }

        /// <summary>
        /// The screen without currency signs (the console's culture picks them).
        /// </summary>
        static string Amounts(string sScreen) => sScreen.Replace("$", "").Replace("\u00A4", "");

        /// <summary>
        /// Update from the dashboard, waiting for its end (a request made while another update
        /// runs is not taken).
        /// </summary>
        void Update()
        {
            // The label's text includes its time, so a different line after the menu tap shows
            // that an update ended; a missing label reads as null.
            string UpdatedAt() => m_program.Run("show").Split('\n').FirstOrDefault(l => l.StartsWith("Label \"Last updated at"));
            string sBefore = UpdatedAt();
            m_program.Run("select menuListView Update");
            // A null label before and text after counts as a change, while a null label after
            // keeps the wait going; the update gets up to 120 seconds.
            Assert.True(UpdateTests.Eventually(() => UpdatedAt() is string sNow && sNow != sBefore, 120));
        }

        /// <summary>
        /// Add to Cart for the customer: the cards of its products at its prices.
        /// </summary>
        string OpenCart(string sCustomer)
        {
            m_program.Run("select menuListView \"Add to Cart\"");
            // The customer picker must exist before pick can target it.
            m_program.ShowUntil("comboBox", 30);
            m_program.Run("pick comboBox \"" + sCustomer + "\"");
            // The Iced Tea card stands for all the cards: once it shows, the cart has loaded the
            // chosen customer's products and prices.
            return m_program.ShowUntil("Iced Tea 330ml", 30);
        }

        [Fact]
        public void AllProductsListsThePricesAProductOpensItsPriceListsAndTheImagesListShowsThePictures()
        {
            m_program.Run("select menuListView Products");
            string sScreen = m_program.ShowUntil("productGrid", 30);
            // These are list prices; the cart test sees a customer's own lower price for the same
            // P200.
            Assert.Contains("P100 | Sparkling Water 500ml | Sparkling Water 500ml | Case | 15.00", Amounts(sScreen));
            Assert.Contains("P200 | Orange Juice 1L | Orange Juice 1L | Case | 28.80", Amounts(sScreen));

            m_program.Run("select productGrid P300");
            sScreen = m_program.ShowUntil("popupItemPrice", 30);
            // The popup lists one line per price of P300, each with its price code and package.
            Assert.Contains("Price=11.4, Quantity=0, PriceListId=283acac8-2c57-566f-b4c9-4504b86b6164, PriceCode=STD, Package=Case", sScreen);
            // The trailing comma keeps 0.95 from matching a longer number that starts with the
            // same digits.
            Assert.Contains("Price=0.95,", sScreen);
            m_program.Run("tap btnClose");
            // After Close the popup must be gone from the screen.
            Assert.DoesNotContain("popupItemPrice", m_program.Run("show"));

            // The products with their pictures: none is synced, so each shows the blank one.
            m_program.Run("select menuListView \"All Products Images\"");
            // The row for P200 carries the blank picture, and "[1]" is its position in the list.
            Assert.Contains("[1] nophoto.png | P200 | Orange Juice 1L | Orange Juice 1L", m_program.ShowUntil("nophoto.png", 30));
        }

        [Fact]
        public void AllProductsSyncFetchesTheWarehousesAndAPickedOneShowsItsStock()
        {
            m_program.Run("select menuListView Products");
            m_program.ShowUntil("productGrid", 30);
            m_program.Run("tap productSync");
            // The warehouse list fills only once Sync returns, hence the longer wait.
            m_program.ShowUntil("East Depot", 60);
            m_program.Run("pick cmbWarehouse \"East Depot\"");
            // Picking the warehouse adds a stock column to each row; waiting for "| 10.00" waits
            // for that column, and P200 shows 10.00 in it.
            Assert.Contains("P200 | Orange Juice 1L | Orange Juice 1L | Case | 28.80 | 10.00", Amounts(m_program.ShowUntil("| 10.00", 30)));
        }

        [Fact]
        public void TwoProductsInTheCartMakeTheTotalAndTheSubmittedOrderReachesTheServerOnUpdate()
        {
            string sScreen = OpenCart("Lakeside Cafe");
            // Lakeside's own price of P200.
            Assert.Contains("Orange Juice 1L | SKU | : P200 | Price | : 26.00 / Case", Amounts(sScreen));
            m_program.Run("tap \"Orange Juice 1L/plus.png\"");
            m_program.Run("tap \"Orange Juice 1L/plus.png\"");
            m_program.Run("tap \"Sparkling Water 500ml/plus.png\"");
            // Two taps on P200 and one on P100 give 2 × 26.00 + 1 × 15.00 = 67.00.
            Assert.Contains("Total = 67.00", Amounts(m_program.Run("show")));

            m_program.Run("tap btnCart");
            sScreen = m_program.ShowUntil("page ProductCartListView", 30);
            Assert.Contains("P100 | Sparkling Water 500ml | 15.00 / Case | minus.png |  1.00 | plus.png | Delete | 15.00", Amounts(sScreen));
            // Each cart row shows unit price, quantity and line total: 2.00 × 26.00 = 52.00.
            Assert.Contains("P200 | Orange Juice 1L | 26.00 / Case | minus.png |  2.00 | plus.png | Delete | 52.00", Amounts(sScreen));
            Assert.Contains("Label \"Total:  67.00\"", Amounts(sScreen));
            // The PO number is how the order is found among the server's rows later.
            m_program.Run("type \"Po Number\" PO-CART");
            Assert.Contains("Submit the order of 67.00?", Amounts(AlertAfter("tap Submit")));
            Assert.Contains("The order is submitted", AlertAfter("answer Yes"));
            m_program.Run("answer Ok");
            // Update starts from the dashboard menu, so the test waits to be back there first.
            m_program.ShowUntil("page DashBoardPage", 30);
            Update();

            // Single fails if the order was sent twice or not at all.
            JObject order = m_server.Rows("SalesOrder").Single(o => (string)o["PONumber"] == "PO-CART");
            Assert.Equal(LAKESIDE_ID, (string)order["CustomerId"]);
            Assert.Equal(1, (int)order["Status"]);
            JObject[] items = m_server.Rows("SalesOrderItem").Where(i => (string)i["SalesOrderId"] == (string)order["Id"]).ToArray();
            // Sorting the quantities makes the check independent of the order in which the server
            // stored the items.
            Assert.Equal(new[] { 1.0, 2.0 }, items.Select(i => (double)i["Quantity"]).OrderBy(q => q));
            // The sum is compared to two decimal places, which absorbs floating-point error when
            // line totals are added.
            Assert.Equal(67.0, items.Sum(i => (double)i["Total"]), 2);
        }

        [Fact]
        public void SavedCartIsListedUnderUnsentOrdersOpensInTheCartAndIsDeletedThere()
        {
            OpenCart("Hilltop Market");
            m_program.Run("tap \"Iced Tea 330ml/plus.png\"");
            m_program.Run("tap btnCart");
            m_program.ShowUntil("page ProductCartListView", 30);
            m_program.Run("type \"Rep Notes\" \"Leave at the back door\"");
            // Save stores the cart locally as an unsent order without submitting it.
            Assert.Contains("The cart is saved", AlertAfter("tap Save"));
            m_program.Run("answer Ok");
            m_program.Run("tap \"Hilltop Market\"");

            m_program.Run("select menuListView \"Unsent Orders\"");
            string sScreen = m_program.ShowUntil("Customer_Name=Hilltop Market", 30);
            // One case of P300 at 11.40 makes the saved total.
            Assert.Contains("TotalAmount=11.4,", sScreen);
            m_program.Run("select TUnsentOrdersGrid \"Hilltop Market\"");
            sScreen = m_program.ShowUntil("Iced Tea 330ml", 30);
            // Single requires exactly one P300 card; opening the unsent order must restore its
            // quantity of 1.00 on that card.
            string sRow = Amounts(sScreen).Split('\n').Single(l => l.Contains("Iced Tea 330ml | SKU | : P300 | Price | : 11.40 / Case"));
            Assert.Contains("Case | minus.png |  1.00", sRow);
            m_program.Run("tap btnCart");
            // The rep notes typed before Save come back with the saved cart.
            Assert.Contains("\"Leave at the back door\"", m_program.ShowUntil("page ProductCartListView", 30));
            m_program.Run("tap \"Hilltop Market\"");

            Assert.Contains("Delete the unsent order of Hilltop Market?", AlertAfter("tap BtnDelete"));
            m_program.Run("answer Yes");
            sScreen = m_program.ShowUntil("TUnsentOrdersGrid", 30);
            // Once deleted, the order no longer appears in the unsent list.
            Assert.DoesNotContain("Hilltop Market", sScreen);
        }

        [Fact]
        public void CartRefusesNoCustomerNoQuantityABlankSignatureAndAZeroStep()
        {
            m_program.Run("select menuListView \"Add to Cart\"");
            m_program.ShowUntil("comboBox", 30);
            // With no customer picked the cart does not open; the alert has an empty title.
            Assert.Contains("alert \"\" \"Please select a customer.\"", AlertAfter("tap btnCart"));
            m_program.Run("answer Ok");

            m_program.Run("pick comboBox \"Corner Grocery\"");
            m_program.ShowUntil("Iced Tea 330ml", 30);
            m_program.Run("tap btnCart");
            m_program.ShowUntil("page ProductCartListView", 30);
            // The cart is empty because nothing was added, so Submit is refused.
            Assert.Contains("Enter a quantity for at least one item.", AlertAfter("tap Submit"));
            m_program.Run("answer Ok");
            m_program.Run("tap Signature");
            // The Signature pad opens blank, and Done refuses a blank pad.
            Assert.Contains("Please sign before Done.", AlertAfter("tap Done"));
            m_program.Run("answer Ok");
            // A zero increment is not stored: the alert reports that 1 is used instead.
            Assert.Contains("Increment cannot be 0, Will set to 1", AlertAfter("type entryIncrement 0"));
            m_program.Run("answer OK");
            m_program.Run("tap \"Corner Grocery\"");
        }

        [Fact]
        public void SignatureDrawnOnThePadIsKeptWithTheSubmittedOrderAsAPngOfTheStrokes()
        {
            OpenCart("Corner Grocery");
            m_program.Run("tap \"Iced Tea 330ml/plus.png\"");
            m_program.Run("tap btnCart");
            m_program.ShowUntil("page ProductCartListView", 30);
            m_program.Run("type \"Po Number\" PO-SIGNED");
            m_program.Run("tap Signature");
            // Two strokes separated by ";", each a list of x,y points: one zigzag from (10,10) to
            // (150,10) and one horizontal line at y = 60.
            m_program.Run("type MainSignaturePad \"10,10 80,40 150,10; 20,60 140,60\"");
            m_program.Run("tap Done");
            AlertAfter("tap Submit");
            Assert.Contains("The order is submitted", AlertAfter("answer Yes"));
            m_program.Run("answer Ok");

            // The submitted order is read straight from the rep's device database in the program's
            // files folder.
            using (var db = new SQLiteConnection(Path.Combine(m_program.FilesFolder, "master_rep1.sqlite")))
            {
                // The signature is stored as base64 text in StopDocument, linked to the order
                // through StopId.
                byte[] png = Convert.FromBase64String(db.ExecuteScalar<string>("SELECT Document FROM StopDocument WHERE DocumentType = 'Signature'"
                    + " AND StopId = (SELECT Id FROM SalesOrder WHERE PONumber = 'PO-SIGNED')"));
                Assert.Equal("PNG", Image.DetectFormat(png).Name);
                using (Image<Rgba32> image = Image.Load<Rgba32>(png))
                {
                    // On each stroke the pad's black, beside them its white.
                    Assert.Equal(new Rgba32(0, 0, 0), image[45, 25]);
                    // (45,25) is halfway along the segment from (10,10) to (80,40), and (80,60)
                    // lies on the second stroke.
                    Assert.Equal(new Rgba32(0, 0, 0), image[80, 60]);
                    // (80,20) lies between the strokes: at x = 80 the first stroke is at y = 40,
                    // so that pixel stays white.
                    Assert.Equal(new Rgba32(255, 255, 255), image[80, 20]);
                }
            }
        }

        [Fact]
        public void ProductsPriceListsTheChosenCustomersPrices()
        {
            m_program.Run("select menuListView Customers");
            m_program.ShowUntil("Lakeside Cafe", 30);
            m_program.Run("select RadDataGrid \"Lakeside Cafe\"");
            m_program.Run("tap btnProductsPrice");
            // Prices on this screen are written as package-price, so "Case-" shows that they have
            // loaded.
            string sScreen = m_program.ShowUntil("Case-", 30);
            // This lists Lakeside's own P200 price of 26.00, the same price the cart shows.
            Assert.Contains("P200 | Orange Juice 1L | Orange Juice 1L | Case-26.00", Amounts(sScreen));
            Assert.Contains("P100 | Sparkling Water 500ml | Sparkling Water 500ml | Case-15.00", Amounts(sScreen));
        }

        [Fact]
        public void AddProductNeedsTheItemAndStoresTheProductThatUpdateSends()
        {
            m_program.Run("select menuListView \"Add Product\"");
            m_program.ShowUntil("page AddProductView", 30);
            // Save is refused until the item is entered.
            Assert.Contains("Please enter the Item.", AlertAfter("tap btnSave"));
            m_program.Run("answer Ok");
            // The test machine has no camera, so taking a photo fails with an alert.
            Assert.Contains("No camera available.", AlertAfter("tap btnTakePhoto"));
            m_program.Run("answer Ok");

            m_program.Run("type RadEntry P900");
            // "#2" selects the second field of that type on the page.
            m_program.Run("type \"RadEntry#2\" \"Ginger Ale 330ml\"");
            m_program.Run("pick Picker Beverages");
            Assert.Contains("The product is saved", AlertAfter("tap btnSave"));
            m_program.Run("answer Ok");
            m_program.ShowUntil("page DashBoardPage", 30);
            Update();

            JObject product = m_server.Rows("Product").Single(p => (string)p["Sku"] == "P900");
            Assert.Equal("Ginger Ale 330ml", (string)product["Name"]);
            // This is the package id the server stores for the new product, checked as a fixed
            // value.
            Assert.Equal("ebe3e060-e660-5743-b21b-f7a08f565a51", (string)product["InventoryPackageId"]);
        }
    }
}
