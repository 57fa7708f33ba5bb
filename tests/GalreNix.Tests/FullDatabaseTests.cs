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
        [Fact]
        public void DownloadedDatabaseBecomesTheMasterWithTheSessionsPasswordAndRoles()
        {
            string sUser = AndroidDevice.NewUser();
            Radius360XGlobal.SetLoginUserPassword("secret", "aux");
            Radius360XGlobal.SetLoginUserGUID("");
            MainDefinitions.CustomerDB.SaveItem(new Customer { Name = "Only On The Device" });

            string sDownload = Path.Combine(Path.GetTempPath(), sUser + "-download.sqlite");
            using (var db = new SQLiteConnection(sDownload))
            {
                db.CreateTable<Users>();
                db.CreateTable<User_Roles>();
                db.CreateTable<Customer>();
                db.Insert(new Users { Id = "u-42", UserName = sUser, Password = "", TMID = 7, UMClientId = 1001 });
                db.Insert(new User_Roles { TMID = 7, Client_Id = 1001, Application = "RM" });
                db.Insert(new Customer { Id = "c-1", Name = "From The Server" });
            }
            var zip = new MemoryStream();
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                archive.CreateEntryFromFile(sDownload, "full.sqlite");

            DependencyService.Get<ISQLite>().ProcessSqliteFile(zip, "BYTES_DATABASE", "full.sqlite", sUser);

            Assert.Equal(new[] { "From The Server" }, MainDefinitions.CustomerDB.GetItems().Select(c => c.Name).ToArray());
            Users user = MainDefinitions.UsersDB.GetItems().Single(u => u.UserName == sUser);
            Assert.Equal(("secret", "aux"), (user.Password, user.AuxPassword));
            Assert.True(LoginViewModel.mg_bIsRM);
            Assert.False(LoginViewModel.mg_bIsSFA);
            Assert.Equal("u-42", Radius360XGlobal.GetLoginUserGUID());
            Assert.Equal("u-42", MainLib.r360statsDB.GetItemsFromIdOfField("loginusername", sUser).Single().userguid);
        }
    }
}
