/*
 * Tests that drive the program through ProgramSession text commands while signed in as three
 * different users, then check the screen text together with the server's log, data files and rows.
 * Each test opens its own ProgramSession and signs in afresh. The server session comes from the
 * class fixture and is shared by every test in the class, so its log and rows also hold what
 * earlier tests left. The assertions therefore look for matching lines rather than counting them.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// What a signed-in user's account gives: the account portal page, only the rows of the
    /// user's own client, and Close Route, which closes the day's route and sends the driver's changes
    /// before signing out.
    /// </summary>
    public class AccountTests : IClassFixture<SignInTests.Server>
    {
        readonly ServerSession m_server;

        /// <summary>
        /// The fixture's session lives for the whole class, so nothing in the server is reset
        /// between these tests.
        /// </summary>
        public AccountTests(SignInTests.Server server) => m_server = server.Session;

        [Fact]
        public void MyAccountOpensThePortalWithTheEncryptedPasswordAndBackReturnsToTheSettings()
        {
            using (var program = new ProgramSession(m_server))
            {
                program.SignIn("rep1", "rep1pass");
                program.Run("select menuListView Setup");
                program.ShowUntil("My Account", 30);
                program.Run("select lstSetting \"My Account\"");

                // Keeps only the screen line that names the web view, which carries its address.
                // That address must hold the user name and a password field, but never the plain
                // password.
                string sPortal = program.ShowUntil("myAccountWebView", 30).Split('\n').First(l => l.Contains("myAccountWebView"));
                Assert.Contains("TxtUname=rep1&contxtpwd=", sPortal);
                Assert.DoesNotContain("rep1pass", sPortal);

                // The title button serves as the way back here, and the settings list must show
                // again.
                program.Run("tap pageTitleButton");
                Assert.Contains("lstSetting", program.ShowUntil("lstSetting", 30));
            }
        }

        [Fact]
        public void UserOfAnotherClientGetsNoneOfTheFirstClientsCustomers()
        {
            using (var program = new ProgramSession(m_server))
            {
                program.SignIn("other1", "other1pass");
                program.Run("select menuListView Customers");
                string sScreen = program.ShowUntil("btnDataRefresh", 30);

                Assert.DoesNotContain("Lakeside Cafe", sScreen);
                // The layout's seed rows are every client's: the buttons have their captions.
                Assert.Contains("btnScheduledCall \"Schedule Call\"", sScreen);
                // Together with the next assertion, every Customers request made for other1 must
                // report out=0: this one proves at least one request was made, and the next proves
                // none returned rows.
                Assert.Contains(m_server.Log(), l => l.Contains("GET /API/Customers") && l.Contains("user=other1") && l.Contains("out=0"));
                Assert.DoesNotContain(m_server.Log(), l => l.Contains("GET /API/Customers") && l.Contains("user=other1") && !l.Contains("out=0"));

                // No territory bears other1's name: the cart still works, with no customer to pick.
                program.Run("select menuListView \"Add to Cart\"");
                program.ShowUntil("comboBox", 30);
                // With no customer chosen, tapping the cart must raise the alert instead of going
                // on.
                program.Run("tap btnCart");
                Assert.Contains("alert \"\" \"Please select a customer.\"", program.ShowUntil("alert", 30));
            }
        }

        [Fact]
        public void CloseRouteSendsTheChangesBeforeTheLoginPageShows()
        {
            using (var program = new ProgramSession(m_server))
            {
                program.SignIn("driver1", "driver1pass");
                string sId;
                // The driver's local database, named after the user, is edited directly. The stop
                // with the lowest Id is marked as changed (Editted = 1), so Close Route has a
                // change to send.
                using (var db = new SQLiteConnection(Path.Combine(program.FilesFolder, "master_driver1.sqlite")))
                {
                    sId = db.ExecuteScalar<string>("SELECT Id FROM Stop ORDER BY Id LIMIT 1");
                    db.Execute("UPDATE Stop SET Notes = 'Closed with the route', Editted = 1 WHERE Id = ?", sId);
                }

                program.Run("select menuListView \"Close Route\"");
                // Confirms the Close Route question; without this answer nothing is sent and no
                // sign-out happens.
                program.Run("answer Yes");

                // Uses a longer wait than the other steps, since the changes are sent before the
                // login page appears.
                Assert.Contains("loginButton", program.ShowUntil("loginButton", 120));
                // The log must show a successful PUT of that very stop, and the server's Stop data
                // must then hold the note.
                Assert.Contains(m_server.Log(), l => l.Contains("PUT /API/Stop/" + sId) && l.Contains("status=200"));
                Assert.Contains("Closed with the route", File.ReadAllText(Path.Combine(m_server.DataFolder, "Stop.json")));
                // A route started today must be closed with a non-empty EndTime. StartTime is read
                // as a date, while EndTime is compared as a string.
                Assert.Contains(m_server.Rows("Route"),
                    r => ((DateTime)r["StartTime"]).Date == DateTime.Today && (int)r["Status"] == Radius360XGlobal.ROUTE_STATUS_CLOSED && (string)r["EndTime"] != "");
            }
        }
    }
}
