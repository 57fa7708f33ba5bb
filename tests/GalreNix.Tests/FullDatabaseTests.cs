/*
 * Builds a user's full database as a SQLite file in a zip, hands it to the ISQLite service's
 * ProcessSqliteFile as BYTES_DATABASE, and checks the result. The first test checks that the
 * master database is replaced and that the session's passwords, roles and GUID are set from it.
 * The second checks that a download without the signed-in user leaves the session's user alone.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace GalreNix.Tests
{
    /// <summary>
    /// A full database downloaded as a zipped SQLite file (BYTES_DATABASE) becomes the user's
    /// master database through HighSpeedSqlite.
    /// </summary>
    public class FullDatabaseTests
    {
        /// <summary>
        /// The user's full database, holding the Users row given, one RM role and one customer, as
        /// the server sends it.
        /// </summary>
        static void Download(string sUser, Users user)
        {
            // The file sits in the temp folder under the user's name, so each new user builds its
            // own.
            string sDownload = Path.Combine(Path.GetTempPath(), sUser + "-download.sqlite");
            using (var db = new SQLiteConnection(sDownload))
            {
                db.CreateTable<Users>();
                db.CreateTable<User_Roles>();
                db.CreateTable<Customer>();
                db.Insert(user);
                db.Insert(new User_Roles { TMID = 7, Client_Id = 1001, Application = "RM" });
                db.Insert(new Customer { Id = "c-1", Name = "From The Server" });
            }
            // leaveOpen true keeps the memory stream usable after the archive is disposed. The
            // entry is named full.sqlite, the name passed to ProcessSqliteFile.
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                archive.CreateEntryFromFile(sDownload, "full.sqlite");

            DependencyService.Get<ISQLite>().ProcessSqliteFile(zip, "BYTES_DATABASE", "full.sqlite", sUser);
        }

        [Fact]
        public void DownloadedDatabaseBecomesTheMasterWithTheSessionsPasswordAndRoles()
        {
            string sUser = AndroidDevice.NewUser();
            // An empty GUID, so the first test can see it filled from the downloaded Users row.
            Radius360XGlobal.SetLoginUserPassword("secret", "aux");
            Radius360XGlobal.SetLoginUserGUID("");
            // A customer that exists only on the device; the download must replace it rather than
            // merge with it.
            MainDefinitions.CustomerDB.SaveItem(new Customer { Name = "Only On The Device" });

            Download(sUser, new Users { Id = "u-42", UserName = sUser, Password = "", TMID = 7, UMClientId = 1001 });

            Assert.Equal(new[] { "From The Server" }, MainDefinitions.CustomerDB.GetItems().Select(c => c.Name).ToArray());
            Users user = MainDefinitions.UsersDB.GetItems().Single(u => u.UserName == sUser);
            // The downloaded row's Password is empty, yet the stored user holds the session's
            // password and aux password.
            Assert.Equal(("secret", "aux"), (user.Password, user.AuxPassword));
            // The RM role row's TMID 7 and Client_Id 1001 match the user's TMID and UMClientId, so
            // RM is set and SFA is not.
            Assert.True(LoginViewModel.mg_bIsRM);
            Assert.False(LoginViewModel.mg_bIsSFA);
            Assert.Equal("u-42", Radius360XGlobal.GetLoginUserGUID());
            Assert.Equal("u-42", MainLib.r360statsDB.GetItemsFromIdOfField("loginusername", sUser).Single().userguid);
        }

        [Fact]
        public void DownloadWithoutTheSignedInUserKeepsTheSessionsUserAndStoresNoBlankOne()
        {
            string sUser = AndroidDevice.NewUser();
            Radius360XGlobal.SetLoginUserPassword("secret", "aux");
            Radius360XGlobal.SetLoginUserGUID("u-7");

            // The downloaded Users row names someone else, so the signed-in user is not among the
            // download's users.
            Download(sUser, new Users { Id = "u-43", UserName = "someone else", Password = "", TMID = 7, UMClientId = 1001 });

            Assert.Equal(sUser, Radius360XGlobal.GetLoginUserName());
            Assert.Equal("u-7", Radius360XGlobal.GetLoginUserGUID());
            // No Users row with an empty name is stored for the missing user.
            Assert.DoesNotContain(MainDefinitions.UsersDB.GetItems(), u => string.IsNullOrEmpty(u.UserName));
        }
    }
}
