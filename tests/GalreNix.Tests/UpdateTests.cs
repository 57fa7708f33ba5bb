/*
 * Signs in as rep1 against a new ServerSession, changes a Customer row either in the device's
 * SQLite file or through the server's HTTP API, chooses Update and polls with Eventually until the
 * change shows on the other side. The last test stops the server first, so the upload fails and
 * the row must stay flagged.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using SQLite;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// The Update item of the dashboard after sign-in: rows changed on the device (Editted = 1)
    /// go up, rows changed on the server come down.
    /// </summary>
    public class UpdateTests
    {

        /// <summary>
        /// The device database that the helpers read and write, kept in the program's files folder.
        /// </summary>
        static string MasterFile(ProgramSession program) => Path.Combine(program.FilesFolder, "master_rep1.sqlite");

        /// <summary>
        /// Changes a customer in the device's database as a screen does: the new name, Editted = 1.
        /// </summary>
        static string EditCustomerOnDevice(ProgramSession program, string sName)
        {
            using (var db = new SQLiteConnection(MasterFile(program)))
            {
                // The customer with the lowest Id is taken, so the same row is chosen every time.
                string sId = db.ExecuteScalar<string>("SELECT Id FROM Customer ORDER BY Id LIMIT 1");
                db.Execute("UPDATE Customer SET Name = ?, Editted = 1 WHERE Id = ?", sName, sId);
                return sId;
            }
        }

        /// <summary>
        /// Reads one column of a customer from the device; the column name becomes part of the SQL
        /// text, while the Id is bound as a parameter.
        /// </summary>
        static T Customer<T>(ProgramSession program, string sId, string sColumn)
        {
            using (var db = new SQLiteConnection(MasterFile(program)))
                return db.ExecuteScalar<T>("SELECT " + sColumn + " FROM Customer WHERE Id = ?", sId);
        }

        internal static string ServerCustomerName(ServerSession server, string sId)
        {
            return (string)server.Rows("Customer").First(r => (string)r["Id"] == sId)["Name"];
        }

        /// <summary>
        /// Changes a customer's name on the server as the back office does, through its API.
        /// </summary>
        internal static void RenameCustomerOnServer(ServerSession server, string sId, string sName)
        {
            PutOnServer(server, "Customers", new JObject { ["Id"] = sId, ["Name"] = sName });
        }

        /// <summary>
        /// Stores a row on the server as the back office does, through its API.
        /// </summary>
        internal static void PutOnServer(ServerSession server, string sApi, JObject row)
        {
            using (var http = new HttpClient { BaseAddress = new Uri("http://" + server.ServerName) })
            {
                // Gets a bearer token by a password grant for rep1, sent as a form body, and adds
                // it to every later request.
                var token = http.PostAsync("/token", new StringContent("grant_type=password&username=rep1&password=rep1pass", Encoding.ASCII, "application/x-www-form-urlencoded")).Result;
                http.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", (string)JObject.Parse(token.Content.ReadAsStringAsync().Result)["access_token"]);
                // The row goes as JSON to /API/{sApi}/{Id}, taking its Id from the row itself; any
                // status other than success fails the test.
                var put = http.PutAsync("/API/" + sApi + "/" + (string)row["Id"], new StringContent(row.ToString(), Encoding.UTF8, "application/json")).Result;
                Assert.True(put.IsSuccessStatusCode);
            }
        }

        /// <summary>
        /// Runs test at once and returns true on its first success; otherwise it sleeps half a
        /// second between tries and returns false once the deadline has passed, so 120 seconds
        /// allow about 240 tries.
        /// </summary>
        internal static bool Eventually(Func<bool> test, int nSeconds)
        {
            DateTime dtEnd = DateTime.UtcNow.AddSeconds(nSeconds);
            while (!test())
            {
                if (DateTime.UtcNow > dtEnd)
                    return false;
                Thread.Sleep(500);
            }
            return true;
        }

        [Fact]
        public void RowChangedOnTheDeviceReachesTheServerAndLosesItsFlag()
        {
            using (var server = new ServerSession())
            using (var program = new ProgramSession(server))
            {
                program.SignIn("rep1", "rep1pass");
                string sId = EditCustomerOnDevice(program, "Renamed On Device");

                program.Run("select menuListView Update");

                Assert.True(Eventually(() => ServerCustomerName(server, sId) == "Renamed On Device", 120));
                // Once the row is on the server, the device must clear its Editted flag back to 0.
                Assert.True(Eventually(() => Customer<int>(program, sId, "Editted") == 0, 60));
            }
        }

        [Fact]
        public void RowChangedOnTheServerReachesTheDeviceOnTheNextUpdate()
        {
            using (var server = new ServerSession())
            using (var program = new ProgramSession(server))
            {
                program.SignIn("rep1", "rep1pass");
                string sId;
                using (var db = new SQLiteConnection(MasterFile(program)))
                    sId = db.ExecuteScalar<string>("SELECT Id FROM Customer ORDER BY Id LIMIT 1");

                // The server copy is renamed before Update, so the new name can reach the device
                // only by download.
                RenameCustomerOnServer(server, sId, "Renamed On Server");

                program.Run("select menuListView Update");

                Assert.True(Eventually(() => Customer<string>(program, sId, "Name") == "Renamed On Server", 120));
            }
        }

        [Fact]
        public void FailedUploadLeavesTheRowFlagged()
        {
            // The server is not in a using block because the test disposes of it itself after
            // sign-in.
            var server = new ServerSession();
            using (var program = new ProgramSession(server))
            {
                program.SignIn("rep1", "rep1pass");
                server.Dispose();
                // The edit happens after the server is gone, so the upload that Update starts has
                // nothing to reach.
                string sId = EditCustomerOnDevice(program, "Not Sent");

                program.Run("select menuListView Update");
                // With no change to poll for, a fixed 20-second wait gives the failed Update time
                // to finish.
                Thread.Sleep(20000);

                // The row keeps Editted = 1 and its local name, ready for a later Update.
                Assert.Equal(1, Customer<int>(program, sId, "Editted"));
                Assert.Equal("Not Sent", Customer<string>(program, sId, "Name"));
            }
        }
    }
}
