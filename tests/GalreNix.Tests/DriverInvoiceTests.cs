/*
 * Checks the driver's Invoice screen end to end through the shared driver program, and reads the
 * server's data folder for what the device sent. OpenDocuments is the common path from the invoice
 * list to an invoice's documents page, and both program tests use it. The last test skips the
 * program: it fills the in-process device database directly and drives InvoiceViewModel's sorting
 * command. The fixture is shared, so every program test starts from the menu rather than from the
 * page the previous one left.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using EltaRia.Droid.Services;
using GalreNix.Interfaces;
using Newtonsoft.Json.Linq;
using Telerik.XamarinForms.Common.Data;
using Xamarin.Forms;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The driver's Invoice screen (one sign-in for the class): the invoices of driver1's stops with
    /// their totals, an invoice's documents shown and uploaded, the checks of an invoice without
    /// documents; and, on the device, the list's driver rule and its sorting.
    /// </summary>
    public class DriverInvoiceTests : IClassFixture<DriverSession>
    {
        /// <summary>
        /// The server's DataFolder is where uploaded images and the rows sent by a refresh appear
        /// as files.
        /// </summary>
        readonly ServerSession m_server;
        readonly ProgramSession m_program;

        // The driver, signed in for this class.
        public DriverInvoiceTests(DriverSession driver)
        {
            m_server = driver.Server;
            m_program = driver.Program;
        }

        /// <summary>
        /// Waits for D5002 so the grid is loaded before selecting. It closes what the selection
        /// opens, then opens Upload Documents, and returns the documents page's screen text.
        /// </summary>
        string OpenDocuments(string sInvoice)
        {
            m_program.Run("select menuListView Invoices");
            m_program.ShowUntil("RadiusInvoiceNumber=D5002", 30);
            m_program.Run("select RadDataGrid " + sInvoice);
            m_program.Run("tap Close");
            m_program.Run("tap \"Upload Documents\"");
            return m_program.ShowUntil("page InvoiceDocuments", 30);
        }

        [Fact]
        public void InvoiceListsTheDriversInvoicesAndTheChosenOnesDocumentsAreShownAndUploaded()
        {
            // The documents page lists files from InvoiceDocuments/<invoice number> under the
            // device's files folder, so a small signature.png is written there first.
            string sFolder = Path.Combine(m_program.FilesFolder, "InvoiceDocuments", "D5001");
            Directory.CreateDirectory(sFolder);
            File.WriteAllBytes(Path.Combine(sFolder, "signature.png"), new byte[] { 0x89, 0x50, 0x4E, 0x47 });

            m_program.Run("select menuListView Invoices");
            string sScreen = m_program.ShowUntil("RadiusInvoiceNumber=D5002", 30);
            Assert.Contains("TotalAmount=54.5", sScreen);
            Assert.Contains("TotalAmount=57.6", sScreen);
            // N1001 is not an invoice of driver1's stops, so the driver's list must leave it out.
            Assert.DoesNotContain("N1001", sScreen);
            m_program.Run("select RadDataGrid D5001");
            // The pattern allows any spacing and currency sign before 54.50.
            Assert.Matches(@"Total = +\S*54\.50", m_program.ShowUntil("Total =", 30));

            sScreen = OpenDocuments("D5001");
            Assert.Contains("Label lblTotal \"Total = ", sScreen);
            m_program.Run("select lstDocuments signature.png");
            Assert.Contains("Image imgDocument \"" + Path.Combine(sFolder, "signature.png") + "\"", m_program.Run("show"));

            m_program.Run("tap btnUpload");
            Assert.Contains("The documents are uploaded.", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            // The server stores the upload under the invoice's AckNumber joined to the file name:
            // INV-1 and signature.png give INV-1_signature.png.
            Assert.True(File.Exists(Path.Combine(m_server.DataFolder, "images", "INV-1_signature.png")));

            // The screen's refresh sends the invoice's document rows.
            m_program.Run("tap back.png");
            // download.png starts the screen's refresh, and the rows file appears only once the
            // device sends it, so the check polls with a limit of 60.
            m_program.Run("tap download.png");
            string sRows = Path.Combine(m_server.DataFolder, "InvoiceImage.json");
            Assert.True(UpdateTests.Eventually(() => File.Exists(sRows), 60));
            // Single fails on more than one row, so the single upload produced exactly one
            // document row.
            JObject row = (JObject)JArray.Parse(File.ReadAllText(sRows)).Single();
            Assert.Equal("signature.png", (string)row["ImageName"]);
            Assert.Equal("INV-1", (string)row["AckNumber"]);
            Assert.Equal("1eed483c-78bf-5b00-9522-df0c187b7880", (string)row["InvoiceId"]);
        }

        [Fact]
        public void UploadWithoutInvoiceOrDocumentsSaysSo()
        {
            m_program.Run("select menuListView Invoices");
            m_program.ShowUntil("RadiusInvoiceNumber=D5002", 30);
            // Upload Documents with no invoice selected is refused with an alert.
            m_program.Run("tap \"Upload Documents\"");
            Assert.Contains("Please select an invoice.", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");

            string sScreen = OpenDocuments("D5002");
            Assert.Contains("Label \"Invoice D5002\"", sScreen);
            // Only the text from lstDocuments onward is searched, so a [0] elsewhere on the page
            // cannot count; no [0] there means the list is empty.
            Assert.DoesNotContain("[0]", sScreen.Substring(sScreen.IndexOf("lstDocuments", StringComparison.Ordinal)));
            m_program.Run("tap btnUpload");
            Assert.Contains("The invoice has no documents to upload.", m_program.ShowUntil("alert", 30));
            m_program.Run("answer Ok");
            m_program.Run("tap back.png");
        }

        [Fact]
        public void ListHoldsTheInvoicesOfTheDriversStopsAndSortsByTheChosenColumn()
        {
            // Runs on the in-process device with a new user, and registers the analytics service
            // before the database and the view model are built.
            AndroidDevice.NewUser();
            DependencyService.Register<IFirebaseAnalytics, FirebaseAnalyticsService>();
            MainLib.InitilizeMainLibDatabase();
            MainDefinitions.DriverDB.SaveItem(new Driver { Id = "d1" });
            MainDefinitions.StopDB.SaveItem(new Stop { Id = "s1", DriverId = "d1" });
            MainDefinitions.StopDB.SaveItem(new Stop { Id = "s2", DriverId = "d2" });
            string[] numbers = { "D1", "D2", "D3", "X1" };
            double[] totals = { 10, 30, 20, 99 };
            // D1 to D3 go to stop s1 of d1 and X1 to s2 of d2. lTxnDate falls with the index: D1
            // 10, D2 9, D3 8, X1 7.
            for (int i = 0; i < numbers.Length; i++)
                MainDefinitions.InvoicesDB.SaveItem(new Invoices { StopId = i < 3 ? "s1" : "s2", RadiusInvoiceNumber = numbers[i], TotalAmount = totals[i], lTxnDate = 10 - i });

            var vm = new InvoiceViewModel();
            // X1, on driver d2's stop, is left out; the rest come in the order D1, D2, D3.
            Assert.Equal(new[] { "D1", "D2", "D3" }, vm.InvoiceList.Select(i => i.RadiusInvoiceNumber));

            // An added TotalAmount descriptor, descending, orders by total: D2 30, D3 20, D1 10.
            vm.SortingChangedCommand.Execute(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add,
                new PropertySortDescriptor { PropertyName = "TotalAmount", SortOrder = SortOrder.Descending }));
            Assert.Equal(new[] { "D2", "D3", "D1" }, vm.InvoiceList.Select(i => i.RadiusInvoiceNumber));

            // A Reset with no descriptor brings back the default order.
            vm.SortingChangedCommand.Execute(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            Assert.Equal(new[] { "D1", "D2", "D3" }, vm.InvoiceList.Select(i => i.RadiusInvoiceNumber));
        }
    }
}
