using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace GalreNix
{
    /// <summary>
    /// Works on a SQLiteConnection passed in through SetDatabase (a database file other than the
    /// master, such as a downloaded one), instead of one opened from a file name.
    /// </summary>
    public class GenericExternalDB<T> : GenericDB<T> where T : GenericItem, new()
    {
        public GenericExternalDB()
        {
        }

        public GenericExternalDB(SQLiteConnection database)
        {
            SetDatabase(database);
        }

        /// <summary>
        /// Unlike GetItems, this never calls internalClose, so the supplied connection stays open.
        /// </summary>
        public IEnumerable<T> GetItemsNoClose()
        {
            lock (GetLocker())
            {
                if (database == null)
                    createDatabaseRaw();
                if (database != null)
                {
                    return (from i in database.Table<T>()
                            select i).ToList();
                }
            }
            return null;
        }
    }
}
