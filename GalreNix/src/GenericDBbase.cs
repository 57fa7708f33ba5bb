/*
 * Generic SQLite store for one item type T: every public call takes the lock, opens a connection
 * through createDatabaseRaw (which also makes sure T's table exists), runs one operation and
 * closes the connection before returning. The database field is therefore non-null only inside a
 * locked call. Readers return fully built lists, writers return affected-row counts, and a failed
 * open gives null or 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// Opens the connection on demand and closes it after each call, all under one lock shared by
    /// every store, since several stores use the same database file. This base opens sFilename
    /// when one was given, else the signed-in user's master database (selector 2); the layout and
    /// program stores pick their own file in createDatabaseRaw.
    /// </summary>
    public class GenericDBbase<T> where T : GenericItemBase, new()
    {
        /// <summary>
        /// A static field of a generic class exists once per closed type, so all stores built on
        /// the same T share this lock, while stores for different item types each get their own.
        /// </summary>
        static readonly object mg_oLocker = new object();

        /// <summary>
        /// Null between calls: createDatabaseRaw sets it, internalClose clears it, and every locked
        /// method checks for null before opening.
        /// </summary>
        protected SQLiteConnection database;
        /// <summary>
        /// Null or empty selects the signed-in user's master database instead of a file path, both
        /// when opening and in DeleteDatabase.
        /// </summary>
        protected string m_sFilename;
        public string m_sTableName;

        public GenericDBbase()
        {
            // A throwaway T, allowed by the new() constraint, is built only to read its table
            // name, which the query helpers splice into raw SQL.
            m_sTableName = new T().m_sTableName;
        }

        public GenericDBbase(string sFilename)
            : this()
        {
            m_sFilename = sFilename;
        }

        public object GetLocker()
        {
            return mg_oLocker;
        }

        /// <summary>
        /// Replaces the field without closing any connection it held; the methods shown call it
        /// only while the field is null.
        /// </summary>
        public void SetDatabase(SQLiteConnection db)
        {
            database = db;
        }

        public void SetNames(T item)
        {
            m_sTableName = item.m_sTableName;
        }

        /// <summary>
        /// Must run with the lock held; it leaves the connection open for the caller to use and
        /// then close.
        /// </summary>
        public virtual void createDatabaseRaw()
        {
            if (String.IsNullOrEmpty(m_sFilename))
                SetDatabase(DependencyService.Get<ISQLite>().GetConnection(2, -1, Radius360XGlobal.GetLoginUserName()));
            else
                SetDatabase(new SQLiteConnection(m_sFilename));
            try
            {
                // sqlite-net's CreateTable creates the table when it is absent and adds any of T's
                // mapped columns that an existing table lacks.
                database.CreateTable<T>();
            }
            catch (SQLiteException Ex)
            {
                // Failures are only logged and the connection stays open, so the caller goes on
                // and a missing table surfaces in its own query.
                Logger.LogErrorOnly("GenericDBbase", "Error of type SQLite: {0}", Ex.Message);
            }
            catch (Exception Ex)
            {
                Logger.LogErrorOnly("GenericDBbase", "Error: {0}", Ex.Message);
            }
        }

        public virtual void DeleteDatabase()
        {
            lock (GetLocker())
            {
                // The connection is closed first so the file is not held open while it is deleted.
                internalClose();
                if (String.IsNullOrEmpty(m_sFilename))
                    DependencyService.Get<ISQLite>().DeleteMasterDatabase(2, Radius360XGlobal.GetLoginUserName());
                else if (System.IO.File.Exists(m_sFilename))
                    System.IO.File.Delete(m_sFilename);
            }
        }

        /// <summary>
        /// Takes no lock, so it is for callers already inside the lock; a second call does nothing
        /// because the field is already null.
        /// </summary>
        public void internalClose()
        {
            if (database != null)
            {
                database.Close();
                database = null;
            }
        }

        public void Close()
        {
            lock (GetLocker())
            {
                internalClose();
            }
        }

        public void CreateIfNotExist()
        {
            lock (GetLocker())
            {
                // Opening runs CreateTable, so the only lasting effect of this call is that the
                // table exists; the connection is closed straight after.
                if (database == null)
                    createDatabaseRaw();
                internalClose();
            }
        }

        public bool TableExists(string sTable, SQLiteConnection db)
        {
            // Uses the connection it is given and takes no lock; the table name is bound as a
            // parameter and matched exactly against sqlite_master.
            return db.ExecuteScalar<int>("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = ?", sTable) > 0;
        }

        public bool CheckThisTableExists()
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                bool bExists = database != null && TableExists(m_sTableName, database);
                internalClose();
                return bExists;
            }
        }

        public virtual object getItemFieldValue(int nPdx, object paramA)
        {
            return null;
        }

        /// <summary>
        /// A NULL column read from the file leaves a string property null; it is made empty, as
        /// the constructors leave it.
        /// </summary>
        public void NormalizeItem(ref T item)
        {
            // A null item is left alone. Otherwise only readable, writable, non-indexed string
            // properties are touched, and the object is changed in place; for example, a null
            // string property becomes "".
            if (item == null)
                return;
            foreach (var prop in typeof(T).GetProperties())
                if (prop.PropertyType == typeof(string) && prop.CanRead && prop.CanWrite && prop.GetIndexParameters().Length == 0 && prop.GetValue(item) == null)
                    prop.SetValue(item, "");
        }

        public void ConvertManyDates(List<T> items)
        {
            if (items == null)
                return;
            foreach (T item in items)
                item.ConvertDates();
        }

        public List<T> GetItems()
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    // ToList runs the query now, while the connection is still open, so the list
                    // stays usable after the close below.
                    List<T> items = database.Table<T>().ToList();
                    internalClose();
                    return items;
                }
            }
            // Reached only when no connection could be opened, so callers get null rather than an
            // empty list.
            return null;
        }

        public int GetCount()
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    int nCount = database.Table<T>().Count();
                    internalClose();
                    return nCount;
                }
            }
            return 0;
        }

        public int DeleteItem(string Id)
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    // Deletes by T's primary key and returns the number of rows removed, which is
                    // 0 when no row had that key.
                    int nResults = database.Delete<T>(Id);
                    internalClose();
                    return nResults;
                }
            }
            return 0;
        }

        public int ExecuteNonQuery(string sSql, params object[] args)
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    int nResults = database.Execute(sSql, args);
                    internalClose();
                    return nResults;
                }
            }
            return 0;
        }

        public int DeleteAllThisTablesItems()
        {
            return ExecuteNonQuery("DELETE FROM " + m_sTableName);
        }

        /// <summary>
        /// Rows whose sField equals sValue; the field name is the caller's column name.
        /// </summary>
        public List<T> GetItemsFromIdOfField(string sField, string sValue)
        {
            // Only sValue is bound as a parameter; the table and field names become part of the
            // SQL text.
            return Query("SELECT * FROM " + m_sTableName + " WHERE " + sField + " = ?", sValue);
        }

        protected List<T> Query(string sSql, params object[] args)
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    // Result columns are mapped onto T's properties by name, and the list is
                    // complete before the connection closes.
                    List<T> items = database.Query<T>(sSql, args);
                    internalClose();
                    return items;
                }
            }
            return null;
        }
    }
}
