/*
 * Follows the same storage pattern as GenericLayoutDB for a GenericItem subtype T. It differs only
 * in passing 3 instead of 1 as the first argument to GetConnection and DeleteMasterDatabase, and
 * in the tag it logs under. Calls are serialized with the locker, open the per-user connection
 * lazily and close it again before returning. SaveItem returns the item's key, which is either the
 * existing Id or a newly made GUID.
 */
using System;
using SQLite;
using GalreNix;
using Xamarin.Forms;
using System.Security;

namespace GalreNix
{
    public class GenericProgramDB<T> : GenericDBbase<T> where T : GenericItem, new()
    {
        // item is a GenericItem with all fields filled in

        // constructors

        public GenericProgramDB()
        {
        }

        public override void createDatabaseRaw()
        {
            // The connection is set before CreateTable, which needs it. A logged error leaves that
            // connection in place for later calls.
            SetDatabase(DependencyService.Get<ISQLite>().GetConnection(3, -1, Radius360XGlobal.GetLoginUserName()));

            try
            {
                database.CreateTable<T>();
            }
            catch (SQLiteException Ex)
            {
                Logger.LogErrorOnly("GenericProgramDB", "Error of type SQLite: {0}", Ex.Message);
            }
            catch (Exception Ex)
            {
                Logger.LogErrorOnly("GenericProgramDB", "Error: {0}", Ex.Message);
            }
        }

        public override void DeleteDatabase()
        {
            // Locks, closes, then deletes, so a GetItem or SaveItem waiting on the same locker
            // can't reopen the connection during the delete.
            lock (GetLocker())
            {
                internalClose();
                DependencyService.Get<ISQLite>().DeleteMasterDatabase(3, Radius360XGlobal.GetLoginUserName());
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
                    T Tbl = new T();
                    // Checks for the table named by a fresh T's constructor. When that table is
                    // absent, the method returns null.
                    if (TableExists(Tbl.m_sTableName, database))
                    {
                        if (database.Table<T>().Count() == 0)
                        {
                            internalClose();
                            return null;
                        }
                        // Filters on the primary key, so at most one row can match; FirstOrDefault
                        // below takes it.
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
                    // Example: Id "abc" with no stored row is inserted under "abc". With a stored
                    // row, it falls through to the Update block below. Either way the method
                    // returns "abc".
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
                    // The lock is taken again because GetItem released it. The null check reopens
                    // the connection if GetItem closed it.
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
            // Null and empty Ids both arrive here. The fresh GUID is stored in item.Id before
            // Insert, so the caller's own object also carries the new key.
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
