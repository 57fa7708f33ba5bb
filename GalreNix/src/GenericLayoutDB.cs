/*
 * Writes and reads items of one GenericItem subtype T in a SQLite database, opened per logged-in
 * user through the platform ISQLite service. Each operation takes the locker, opens the connection
 * through createDatabaseRaw if none is set, does its work, and calls internalClose before
 * returning. SaveItem calls GetItem to choose between Insert and Update, and it makes a GUID key
 * for items without one.
 */
using System;
using SQLite;
using GalreNix;
using Xamarin.Forms;
using System.Security;

namespace GalreNix
{
    public class GenericLayoutDB<T> : GenericDBbase<T> where T : GenericItem, new()
    {
        // item is a GenericItem with all fields filled in

        // constructors

        public GenericLayoutDB()
        {
        }

        /// <summary>
        /// Sets the connection first, because CreateTable needs it. SQLite and other errors are
        /// only logged, so the connection stays set even when table creation fails.
        /// </summary>
        public override void createDatabaseRaw()
        {
            SetDatabase(DependencyService.Get<ISQLite>().GetConnection(1, -1, Radius360XGlobal.GetLoginUserName()));

            try
            {
                database.CreateTable<T>();
            }
            catch (SQLiteException Ex)
            {
                Logger.LogErrorOnly("GenericLayoutDB", "Error of type SQLite: {0}", Ex.Message);
            }
            catch (Exception Ex)
            {
                Logger.LogErrorOnly("GenericLayoutDB", "Error: {0}", Ex.Message);
            }
        }

        public override void DeleteDatabase()
        {
            // Closes the connection before the delete call, under the same lock as reads and
            // writes, so no other call can reopen it in between.
            lock (GetLocker())
            {
            internalClose();
            DependencyService.Get<ISQLite>().DeleteMasterDatabase(1, Radius360XGlobal.GetLoginUserName());
            }
        }

        public T GetItem(string Id)
        {

            lock (GetLocker())
            {
                if (database == null)
                {
                    createDatabaseRaw();
                }

                if (database != null)
                {
                    // A new T is created only to read its table name, since m_sTableName is set in
                    // T's constructor.
                    T Tbl = new T();
                    if (TableExists(Tbl.m_sTableName, database))
                    {
                        // An empty table returns null before any filtering. A filter that matches
                        // no row also returns null, as does a missing table.
                        if (database.Table<T>().Count() == 0)
                        {
                            internalClose();
                            return null;
                        }
                        var table = database.Table<T>().Where(x => x.Id == Id);
                        if (table == null)
                        {
                            internalClose();
                            return null;
                        }
                        if (table.Count() == 0)
                        {
                            internalClose();
                            return null;
                        }

                        var data = table.FirstOrDefault();
                        internalClose();
                        NormalizeItem(ref data);
                        return data;
                    }
                }
            }
            return null;
        }

        public string SaveItem(T item)
        {
            // save this to the database
            // if id == "" then create id and save to database
            // else its a save and replace
            if (item.Id != null)
                if (item.Id.Length > 0)
                {
                    // GetItem returns null for a missing row and also for a missing table, so
                    // either case inserts under the caller's Id. GetItem has released the lock, so
                    // the lock is taken again here.
                    if (GetItem(item.Id) == null)
                    {
                        lock (GetLocker())
                        {
                            if (database == null)
                            {
                                createDatabaseRaw();
                            }

                            if (database != null)
                            {
                             database.Insert(item);
                             internalClose();
                                return item.Id;
                            }
                   }
                    }
                    lock (GetLocker())
                    {
                        if (database == null)
                        {
                            createDatabaseRaw();
                        }

                        if (database != null)
                        {
                        database.Update(item);
                        internalClose();
                            return item.Id;
                        }
                    }
                }
            // New id
            System.Guid dGuid = System.Guid.NewGuid();
            // Reached for a null or empty Id. The "D" form gives 36 characters of hex groups
            // joined by hyphens, and the key is written into the item before Insert.
            item.Id = dGuid.ToString("D");
            lock (GetLocker())
            {
                if (database == null)
                {
                    createDatabaseRaw();
                }

                if (database != null)
                {
                    database.Insert(item);
                    internalClose();
                    return item.Id;
                }
            }
            return "";
        }

    }
}
