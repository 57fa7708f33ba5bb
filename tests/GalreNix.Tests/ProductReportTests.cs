/*
 * Tests the sales rep's product screens over one sign-in. Its fixture also runs Update until the
 * server has served the product catalogs, so every test starts with that data. Screens are read as
 * text, and Rows cuts out the lines of one named grid so their order and content can be checked.
 * ChooseProducts sets the catalog's product picks and waits for a new PDF, which the tests then
 * read as text, directly or from the mail the server received. One test changes a client option in
 * the local master file and puts it back in finally, so the other tests keep seeing prices.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The sales rep's product screens: the product catalog (its PDF, printed and mailed),
    /// the inventory per warehouse, and the Top Selling and Top Invoices rankings of the seeded
    /// orders and invoices. One sign-in of rep1, with an Update that brings the catalogs.
    /// </summary>
    public class ProductReportTests : IClassFixture<ProductReportTests.SignedIn>
    {
        /// <summary>
        /// Derives from the rep session, so the class shares one sign-in and the first Update runs
        /// once for all its tests.
        /// </summary>
        public class SignedIn : SalesRepSession
        {
            public SignedIn()
            {
                Update(() => Server.Log().Any(l => l.Contains("GET /API/ProductCatalogs")));
            }

            /// <summary>
            /// Runs Update until it has done what is asked, and waits for the menu it hides meanwhile.
            /// </summary>
            public void Update(Func<bool> done)
            {
                Program.Run("select menuListView Update");
                Assert.True(UpdateTests.Eventually(done, 120));
                // Update hides the menu while it runs; waiting for the menu to return keeps the
                // next select from failing.
                Program.ShowUntil("ListView menuListView", 120);
            }
        }

        readonly SignedIn m_signedIn;
        readonly ServerSession m_server;
        readonly ProgramSession m_program;

        public ProductReportTests(SignedIn signedIn)
        {
            m_signedIn = signedIn;
            m_server = signedIn.Server;
            m_program = signedIn.Program;
        }

        /// <summary>
        /// ChooseProducts deletes this file before each save, so only a newly written PDF counts.
        /// </summary>
        string CatalogPdf => Path.Combine(m_program.FilesFolder, "Catalog.pdf");


        /// <summary>
        /// The rows of the list or grid called sName on the screen, in order.
        /// </summary>
        static List<string> Rows(string sScreen, string sName)
        {
            // Skips to the first line whose space-separated words hold sName, drops that line, and
            // keeps the lines after it while they start with [ once leading spaces are trimmed.
            // For Grid itemsGrid, then [a], [b], then Label x, the result is [a] and [b]. A name
            // not on the screen gives an empty list.
            return sScreen.Split('\n').SkipWhile(l => !l.Split(' ').Contains(sName)).Skip(1).TakeWhile(l => l.TrimStart().StartsWith("[")).ToList();
        }

        string Open(string sMenuItem, string sShown)
        {
            m_program.Run("select menuListView \"" + sMenuItem + "\"");
            return m_program.ShowUntil(sShown, 30);
        }

        /// <summary>
        /// Opens the catalog's product picker, checks the products named and unchecks the others,
        /// and saves the catalog: the code's message, then a fresh PDF.
        /// </summary>
        void ChooseProducts(params string[] asProducts)
        {
            Open("Product Catalog", "Corner Grocery Beverages");
            m_program.Run("tap btnProducts");
            // Selecting a row flips its check, so only rows whose checked state differs from the
            // wanted one are selected.
            foreach (string sRow in Rows(m_program.ShowUntil("productGrid", 30), "productGrid"))
            {
                bool bChecked = sRow.Contains("IsChecked=True");
                // Matching ProductName= plus the name and a comma keeps a name from matching a
                // longer one that starts the same way.
                if (bChecked != asProducts.Any(p => sRow.Contains("ProductName=" + p + ",")))
                    m_program.Run("select productGrid \"" + sRow.Split("ProductName=")[1].Split(',')[0] + "\"");
            }
            File.Delete(CatalogPdf);
            m_program.Run("tap btnAddToCatalog");
            Assert.Contains("alert \"\" \"Product added/updated into catalog.\"", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            m_program.Run("wait 2");
            m_program.Run("tap btnPrint");
            // Printing writes the PDF; the wait ends when the file exists again.
            Assert.True(UpdateTests.Eventually(() => File.Exists(CatalogPdf), 30));
        }

        [Fact]
        public void CatalogOfTheChosenProductsIsPrintedWithTheirPricesMailedAndSentOnUpdate()
        {
            ChooseProducts("Sparkling Water 500ml", "Orange Juice 1L");

            string sPdf = InvoiceTests.PdfText(File.ReadAllBytes(CatalogPdf));
            Assert.Contains("Corner Grocery Beverages", sPdf);
            Assert.Contains("Sparkling Water 500ml\nSKU | P100", sPdf);
            // P100 is priced at 15.00 and P200 at 28.80. Iced Tea was unchecked, so it is absent.
            Assert.Contains("$15.00", sPdf);
            Assert.Contains("$28.80", sPdf);
            Assert.DoesNotContain("Iced Tea", sPdf);

            m_program.Run("tap btnEmail");
            m_program.Run("type sendToEntry buyer@corner.example");
            m_program.Run("tap btnSend");
            Assert.Contains("Email sent successfully.", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            // Last takes the newest mail, since earlier tests may have sent others. The attachment
            // is the PDF's bytes in base64.
            JObject mail = m_server.Rows("Email").Last();
            Assert.Equal("buyer@corner.example", (string)mail["SendTo"]);
            Assert.Contains("Orange Juice 1L", InvoiceTests.PdfText(Convert.FromBase64String((string)mail["LstAttachment"][0]["Attachment"])));

            // The check is at least two, because catalogs from other tests in the class count too.
            m_signedIn.Update(() => m_server.Rows("ProductCatalog").Count(r => (int)r["IsDeleted"] == 0) >= 2);
        }

        [Fact]
        public void CatalogWithNoProductChosenHoldsNoneAndMailWithoutAddressIsRefused()
        {
            // With no names given, every checked product is unchecked.
            ChooseProducts();

            // A catalog without products has no page of products, and so no page header.
            Assert.DoesNotContain("SKU", InvoiceTests.PdfText(File.ReadAllBytes(CatalogPdf)));

            m_program.Run("tap btnEmail");
            m_program.Run("tap btnSend");
            Assert.Contains("Please enter an email address.", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            // Cancel closes the mail page that the refused send left open.
            m_program.Run("tap btnCancel");
        }

        [Fact]
        public void ClientOptionHidesTheCatalogPrices()
        {
            string sMaster = Path.Combine(m_program.FilesFolder, "master_rep1.sqlite");
            // The option is switched on in the rep's local master file before the catalog is
            // built.
            using (var db = new SQLiteConnection(sMaster))
                db.Execute("UPDATE ClientOption SET Status = 1 WHERE OptionEnum = 'IS_HIDE_CATALOG_PRICE'");
            try
            {
                ChooseProducts("Sparkling Water 500ml");

                string sPdf = InvoiceTests.PdfText(File.ReadAllBytes(CatalogPdf));
                Assert.Contains("Sparkling Water 500ml", sPdf);
                Assert.Contains("Case", sPdf);
                // No dollar sign anywhere means no price was printed.
                Assert.DoesNotContain("$", sPdf);
            }
            finally
            {
                // The option is reset even on failure, because the class's other catalog tests
                // expect prices.
                using (var db = new SQLiteConnection(sMaster))
                    db.Execute("UPDATE ClientOption SET Status = 0 WHERE OptionEnum = 'IS_HIDE_CATALOG_PRICE'");
            }
        }

        [Fact]
        public void InventoryListsTheStockOfEachWarehouse()
        {
            // Before the warehouses are fetched, the stock of both is added up.
            string sScreen = Open("Inventory", "SkuProduct=P100");
            // Main Warehouse alone shows 120 on hand and 86 available, so the combined 160 and 126
            // leave 40 and 40 for the other warehouse.
            Assert.Contains("SkuProduct=P100, QtyOnHand=160, AvailableQty=126", sScreen);

            m_program.Run("tap productSync");
            // After productSync fetches the warehouses, the list shows Main Warehouse alone.
            sScreen = m_program.ShowUntil("cmbWarehouse \"Main Warehouse\"", 60);
            Assert.Contains("SkuProduct=P100, QtyOnHand=120, AvailableQty=86", sScreen);

            m_program.Run("pick cmbWarehouse \"East Depot\"");
            List<string> rows = Rows(m_program.Run("show"), "RadDataGrid");
            Assert.Contains(rows, r => r.Contains("SkuProduct=P200, QtyOnHand=15, AvailableQty=10"));
            Assert.Contains(rows, r => r.Contains("SkuProduct=P300, QtyOnHand=0, AvailableQty=0"));

            m_program.Run("type \"Search Product\" juice");
            // The lowercase search juice leaves only P200.
            Assert.Equal(new[] { "P200" }, Rows(m_program.Run("show"), "RadDataGrid").Select(r => r.Split("SkuProduct=")[1].Split(',')[0]));
        }

        [Fact]
        public void TopSellingRanksTheOrderedUnits()
        {
            string sScreen = Open("Top Selling", "Product_Sku=");
            // Products are ranked by units ordered. P100 has 7 units at an average of 15, which
            // gives the total of 105.
            Assert.Equal(new[] { "P300", "P100", "P200" }, Rows(sScreen, "itemsGrid").Select(r => r.Split("Product_Sku=")[1].Split(',')[0]));
            Assert.Contains("Product_Sku=P100, Product_Name=Sparkling Water 500ml, Product_Description=Sparkling Water 500ml, SalesOrderItem_Quantity=7, SalesOrderItem_Rate=0, Total_Price=105, Average_Price=15", sScreen);

            m_program.Run("tap btnCustomerWise");
            m_program.Run("select customerGrid \"Sparkling Water 500ml\"");
            sScreen = m_program.Run("show");
            Assert.Equal(new[] { "Corner Grocery", "Corner Grocery", "Lakeside Cafe", "Hilltop Market", "Lakeside Cafe", "Hilltop Market" }, Rows(sScreen, "customerGrid").Select(r => r.Split("Customer_Name=")[1].Split(',')[0]));
            List<string> lines = Rows(sScreen, "detailGrid");
            // Selecting Sparkling Water lists its order lines, 1003 before 1001, each one 3 at 15
            // for 45.
            Assert.Equal(new[] { "1003", "1001" }, lines.Select(r => r.Split("RadiusOrderNumber=")[1].Split(',')[0]));
            Assert.All(lines, l => Assert.Contains("SalesOrderItem_Quantity=3, SalesOrderItem_Rate=15, Total_Price=45", l));
        }

        [Fact]
        public void TopInvoicesRanksTheInvoicedAmounts()
        {
            string sScreen = Open("Top Invoices", "ProductSku=");
            // Ranked by invoiced amount, so the order differs from Top Selling's.
            Assert.Equal(new[] { "P200", "P100", "P300" }, Rows(sScreen, "itemsGrid").Select(r => r.Split("ProductSku=")[1].Split(',')[0]));
            Assert.Contains("ProductSku=P300", sScreen);
            Assert.Contains("InvoiceItemsQuantity=14", sScreen);

            m_program.Run("tap btnByCustomer");
            m_program.Run("select customerGrid \"Corner Grocery\"");
            sScreen = m_program.Run("show");
            // Customers are ranked by invoiced amount. Corner Grocery comes last with 54.5 over
            // P100 and P300.
            Assert.Equal(new[] { "Hilltop Market", "Lakeside Cafe", "Corner Grocery" }, Rows(sScreen, "customerGrid").Select(r => r.Split("CustomerName=")[1].Split(',')[0]));
            Assert.Contains("CustomerName=Corner Grocery", sScreen);
            Assert.Contains("TotalAmount=54.5", sScreen);
            Assert.Equal(new[] { "P100", "P300" }, Rows(sScreen, "customerItemsGrid").Select(r => r.Split("ProductSku=")[1].Split(',')[0]));
        }
    }
}
