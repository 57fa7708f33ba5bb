/*
 * Saves rows through the app's database helpers on a simulated Android device and checks the
 * results in the SQLite file or through the same helpers. Each test calls NewUser first so that it
 * works on an empty database of its own.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace GalreNix.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void RowSavedThroughMainDefinitionsIsInTheUsersMasterDatabaseFile()
        {
            string sUser = AndroidDevice.NewUser();

            string sId = MainDefinitions.CustomerDB.SaveItem(new Customer { Name = "Corner Market", Editted = 1 });

            // The connection file name is looked up through the platform's ISQLite service for
            // this user; the test requires it to lie in the device's files folder.
            string sFile = DependencyService.Get<ISQLite>().GetConnectionFileName(2, -1, sUser);
            Assert.StartsWith(AndroidDevice.FilesFolder, sFile);
            using (var connection = new SQLiteConnection(sFile))
            {
                // Single also proves that exactly one row has the returned id.
                Customer saved = connection.Table<Customer>().Single(c => c.Id == sId);
                Assert.Equal("Corner Market", saved.Name);
                Assert.Equal(1, saved.Editted);
            }
        }

        [Fact]
        public void BulkSaveKeepsRowsEdittedOnTheDeviceAndUpdateReplacesThem()
        {
            AndroidDevice.NewUser();
            var db = MainDefinitions.CustomerDB;
            db.SaveItem(new Customer { Id = "c1", Name = "Local edit", Editted = 1 });

            // With false, the local c1 marked as edited keeps its name, while c2 is inserted.
            db.SaveManyItems(new List<Customer> { new Customer { Id = "c1", Name = "From server" }, new Customer { Id = "c2", Name = "New" } }, false);
            Assert.Equal("Local edit", db.GetItem("c1").Name);
            Assert.Equal("New", db.GetItem("c2").Name);

            // With true the server's row replaces the edited one; the count stays 2 because c1 is
            // replaced, not added.
            db.SaveManyItems(new List<Customer> { new Customer { Id = "c1", Name = "From server" } }, true);
            Assert.Equal("From server", db.GetItem("c1").Name);
            Assert.Equal(2, db.GetCount());
        }

        [Fact]
        public void UpdateEdittedClearsOnlyThatRowsFlag()
        {
            AndroidDevice.NewUser();
            var db = MainDefinitions.CustomerDB;
            db.SaveItem(new Customer { Id = "a", Editted = 1 });
            db.SaveItem(new Customer { Id = "b", Editted = 1 });

            // Only the id of the row passed in is used, so row b keeps its flag.
            db.UpdateEditted(new Customer { Id = "a" });

            Assert.Equal(new[] { "b" }, db.GetItemsFromIdOfField("Editted", "1").Select(c => c.Id));
        }

        [Fact]
        public void MissingRowIsNullAndNullColumnsReadAsEmpty()
        {
            AndroidDevice.NewUser();
            var db = MainDefinitions.CustomerDB;
            // Name is stored as NULL in the SQL.
            db.ExecuteNonQuery("INSERT INTO Customer (Id, Name) VALUES (?, NULL)", "n");

            Assert.Null(db.GetItem("absent"));
            // A NULL column comes back as an empty string, not null.
            Assert.Equal("", db.GetItem("n").Name);
        }

        [Fact]
        public void BulkInsertThatFailsStoresNoneOfItsRowsAndTheNextOneIsStored()
        {
            AndroidDevice.NewUser();
            var db = MainDefinitions.User_RolesDB;

            // Both rows share id 1, so the second insert fails, and the first must not remain
            // stored either.
            Assert.ThrowsAny<SQLiteException>(() => db.SaveManyItems(new List<User_Roles> { new User_Roles { id = 1 }, new User_Roles { id = 1 } }, false));
            db.SaveManyItems(new List<User_Roles> { new User_Roles { id = 2 } }, false);

            // The later bulk save is unaffected by the failed one.
            Assert.Equal(new[] { 2 }, db.GetItems().Select(r => r.id));
        }
    }
}
