using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace GalreNix
{
    /// <summary>
    /// Stores items of type T in the per-user master database (see GenericDBbase). Rows come
    /// from the server in bulk; rows changed on the device carry Editted = 1 until they are sent.
    /// </summary>
    public class GenericDB<T> : GenericDBbase<T> where T : GenericItem, new()
    {
        public GenericDB()
        {
        }

        /// <summary>
        /// Null when there is no row with this Id.
        /// </summary>
        public T GetItem(string Id)
        {
            T data = Query("SELECT * FROM " + m_sTableName + " WHERE Id = ?", Id)?.FirstOrDefault();
            NormalizeItem(ref data);
            return data;
        }

        /// <summary>
        /// Inserts or replaces the row by Id; an item without an Id gets a new GUID, written back
        /// onto the item.
        /// </summary>
        public string SaveItem(T item)
        {
            if (String.IsNullOrEmpty(item.Id))
                item.Id = Guid.NewGuid().ToString("D");
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    database.InsertOrReplace(item);
                    internalClose();
                }
            }
            return item.Id;
        }

        /// <summary>
        /// Saves in transactions of a tenth of the list (at least 10 rows). Without bUpdate a row
        /// whose Id is already there is kept as it is, so callers first delete the rows they mean
        /// to replace; with bUpdate it is replaced.
        /// </summary>
        public void SaveManyItems(List<T> items, bool bUpdate)
        {
            if (items == null || items.Count == 0)
                return;

            int n = Math.Max(items.Count / 10, 10);

            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    database.BeginTransaction();
                    for (int nPoints = 0; nPoints < items.Count; nPoints++)
                    {
                        if (nPoints % n == 0 && nPoints > 0)
                        {
                            database.Commit();
                            database.BeginTransaction();
                        }
                        if (bUpdate)
                            database.InsertOrReplace(items[nPoints]);
                        else
                            database.Insert(items[nPoints], "OR IGNORE");
                    }
                    database.Commit();
                    internalClose();
                }
            }
        }

        /// <summary>
        /// Returns the latest parseable "Updated" value that is later than 19 years before now; if
        /// no item has one, the current UTC time.
        /// </summary>
        public DateTime GetMaxReceiveDate(List<T> ItemsList)
        {
            DateTime dateToCompare = DateTime.UtcNow.AddYears(-19);
            bool bModify = false;

            if (ItemsList != null)
                foreach (T item in ItemsList)
                {
                    string sDate = item.GetStringValue("Updated");
                    DateTime receiveDate;
                    if (!String.IsNullOrEmpty(sDate) && DateTime.TryParse(sDate, out receiveDate) && receiveDate > dateToCompare)
                    {
                        dateToCompare = receiveDate;
                        bModify = true;
                    }
                }

            return bModify ? dateToCompare : DateTime.UtcNow;
        }

        /// <summary>
        /// Marks the row with the item's Id as sent.
        /// </summary>
        public int UpdateEditted(GenericItem item)
        {
            return ExecuteNonQuery("UPDATE " + m_sTableName + " SET Editted = 0 WHERE Id = ?", item.Id);
        }

        public List<T> GetItemsFromIdOfTwoField(string sField1, string sValue1, string sField2, string sValue2)
        {
            return Query("SELECT * FROM " + m_sTableName + " WHERE " + sField1 + " = ? AND " + sField2 + " = ?", sValue1, sValue2);
        }

        /// <summary>
        /// Reads each row of the query into a Z, column by property name. args fill the query's
        /// "?" parameters in order.
        /// </summary>
        public List<Z> ExecuteCommand<Z>(string sSql, params object[] args)
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    List<Z> items = database.Query(database.GetMapping(typeof(Z)), sSql, args).Cast<Z>().ToList();
                    internalClose();
                    return items;
                }
            }
            return new List<Z>();
        }
    }
}
