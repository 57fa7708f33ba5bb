/*
 * Checks the program's start and sign-in. StartTests launches a program with no server and reads
 * the login page. SignInTests shares one ServerSession among its tests; each test starts its own
 * program against that server and disposes it at the end, then reads the local master file or the
 * server log to see what a sign-in loaded.
 */
using System.IO;
using System.Linq;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    public class StartTests
    {
        [Fact]
        public void LauncherStartsTheProgramOnTheLoginPage()
        {
            using (var program = new ProgramSession())
            {
                string sScreen = program.ShowUntil("loginButton", 60);
                foreach (string sName in new[] { "comboBox", "passwordEntry", "loginButton", "demoButton", "forgotPasswordButton", "newUserButton", "setupButton" })
                    Assert.Contains(sName, sScreen);

                program.Run("tap loginButton");
                // Login with an empty user name is refused with a prompt.
                Assert.Contains("Please enter your user name.", program.Run("show"));
            }
        }
    }

    public class SignInTests : IClassFixture<SignInTests.Server>
    {
        /// <summary>
        /// xUnit builds this once for the class and disposes it, and the server with it, after the
        /// last test.
        /// </summary>
        public class Server : System.IDisposable
        {
            public readonly ServerSession Session = new ServerSession();
            public void Dispose() => Session.Dispose();
        }

        readonly ServerSession m_server;

        public SignInTests(Server server) => m_server = server.Session;

        static int CountRows<T>(string sFile) where T : new()
        {
            if (!File.Exists(sFile))
                return 0;
            using (var db = new SQLiteConnection(sFile))
                return db.GetTableInfo(typeof(T).Name).Count == 0 ? 0 : db.Table<T>().Count();
        }

        [Fact]
        public void SalesRepSignsInLoadsTheirDataAndGetsTheSalesMenu()
        {
            using (var program = new ProgramSession(m_server))
            {
                string sDashboard = program.SignIn("rep1", "rep1pass");

                Assert.Contains("Order Guide", sDashboard);
                Assert.DoesNotContain("My Route", sDashboard);
                // After sign-in, rep1's master file holds three customers.
                Assert.Equal(3, CountRows<Customer>(Path.Combine(program.FilesFolder, "master_rep1.sqlite")));
                // The server log shows the customers fetched for rep1.
                Assert.Contains(m_server.Log(), l => l.Contains("GET /API/Customers") && l.Contains("user=rep1"));
            }
        }

        [Fact]
        public void DriverGetsTheDriverMenuAndLogoutReturnsToTheLoginPage()
        {
            using (var program = new ProgramSession(m_server))
            {
                string sDashboard = program.SignIn("driver1", "driver1pass");
                Assert.Contains("My Route", sDashboard);
                Assert.DoesNotContain("Order Guide", sDashboard);

                program.Run("select menuListView Logout");
                Assert.Contains("loginButton", program.ShowUntil("loginButton", 30));
                // Signing in again after logout reaches the dashboard.
                Assert.Contains("Dashboard", program.SignIn("driver1", "driver1pass"));
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedAndLoadsNothing()
        {
            using (var program = new ProgramSession(m_server))
            {
                program.ShowUntil("loginButton", 60);
                program.Run("type comboBox rep1");
                program.Run("type passwordEntry wrong");
                program.Run("tap loginButton");

                Assert.Contains("Invalid Username and / or Password.", program.ShowUntil("Invalid Username", 60));
                // A refused sign-in loads no customers.
                Assert.Equal(0, CountRows<Customer>(Path.Combine(program.FilesFolder, "master_rep1.sqlite")));
            }
        }

        [Fact]
        public void UserWithBothRolesSwitchesAppAndTheMenuIsRebuilt()
        {
            using (var program = new ProgramSession(m_server))
            {
                Assert.Contains("Order Guide", program.SignIn("dsd1", "dsd1pass"));
                program.Run("tap chooseAppButton");
                // Answering Driver to the app choice rebuilds the menu with the driver's entries.
                program.Run("answer Driver");
                string sScreen = program.ShowUntil("My Route", 30);
                Assert.Contains("My Route", sScreen);
                Assert.DoesNotContain("Order Guide", sScreen);
            }
        }

        [Fact]
        public void MenuItemsOpenTheirScreens()
        {
            using (var program = new ProgramSession(m_server))
            {
                program.SignIn("rep1", "rep1pass");
                program.Run("select menuListView Support");
                // Each menu entry must open its own screen: Support shows its inquiry text.
                Assert.Contains("Support and inquiry please visit", program.ShowUntil("Support and inquiry", 30));

                program.Run("select menuListView Setup");
                Assert.Contains("Update Now", program.ShowUntil("Update Now", 30));
            }
        }
    }
}
