using System.IO;
using System.Linq;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// Push messages (MyFirebaseMessagingService), delivered by the console's push: EXPORT_DATA and
    /// IMPORT_DATA open the Export and Import Databases pages, which run by themselves, any other
    /// body starts the update, and after Logout a message does nothing. One sign-in of rep1.
    /// </summary>
    public class PushMessageTests : IClassFixture<SalesRepSession>
    {
        readonly SalesRepSession m_session;

        public PushMessageTests(SalesRepSession session) => m_session = session;

        ProgramSession Program => m_session.Program;

        [Fact]
        public void ExportImportAndUpdateRunOnPushUntilLogout()
        {
            string sDocuments = Path.Combine(m_session.ExternalStorage, "Documents");
            string sExported = Path.Combine(sDocuments, "master_rep1.sqlite");

            Assert.Contains("delivered to MyFirebaseMessagingService", Program.Run("push EXPORT_DATA"));
            Assert.Contains("alert \"\" \"Databases exported.\"", Program.ShowUntil("Databases exported.\" [Ok]", 60));
            Assert.Contains("page ExportDatabasePage", Program.Run("show"));
            Program.Run("answer Ok");
            Assert.Equal(new[] { "layout_rep1.sqlite", "master_rep1.sqlite", "program.sqlite" }, Directory.GetFiles(sDocuments).Select(Path.GetFileName).OrderBy(s => s));

            // The exported copy changed as the office would: Import brings it into the app's database.
            string sId;
            using (var db = new SQLiteConnection(sExported))
            {
                sId = db.ExecuteScalar<string>("SELECT Id FROM Customer ORDER BY Id LIMIT 1");
                db.Execute("UPDATE Customer SET Name = ?, Editted = 1 WHERE Id = ?", "Imported Cafe", sId);
            }
            Program.Run("push IMPORT_DATA");
            Assert.Contains("page ImportDatabasePage", Program.ShowUntil("Databases imported.\" [Ok]", 120));
            Program.Run("answer Ok");
            using (var db = new SQLiteConnection(Path.Combine(Program.FilesFolder, "master_rep1.sqlite")))
                Assert.Equal("Imported Cafe", db.ExecuteScalar<string>("SELECT Name FROM Customer WHERE Id = ?", sId));

            // Any other body: the update sends the imported change and ends with the device check.
            int nLog = m_session.Server.Log().Length;
            Program.Run("push \"New prices are out\"");
            Assert.True(UpdateTests.Eventually(() => m_session.Server.Log().Skip(nLog).SkipWhile(l => !l.Contains("PUT /API/Customers")).Any(l => l.Contains("UserLoginNEW")), 120));
            Assert.Equal("Imported Cafe", UpdateTests.ServerCustomerName(m_session.Server, sId));

            // The two pages that the messages opened are closed, back to the dashboard.
            Program.Run("back");
            Program.Run("back");
            Program.Run("select menuListView Logout");
            Assert.Contains("loginButton", Program.ShowUntil("loginButton", 30));
            // Signed out, the update's requests would reach the server.
            nLog = m_session.Server.Log().Length;
            Program.Run("push \"New prices are out\"");
            Program.Run("wait 5");
            Assert.Equal(nLog, m_session.Server.Log().Length);
        }
    }
}
