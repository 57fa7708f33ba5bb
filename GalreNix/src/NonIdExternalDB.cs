/*
 * A NonIdDB that can start on a connection opened elsewhere (SetDatabase) and read its whole table
 * without closing the connection afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace GalreNix
{
    public class NonIdExternalDB<T> : NonIdDB<T> where T : NonIdItem, new()
	{
		public NonIdExternalDB()
		{
		}

		public NonIdExternalDB(SQLiteConnection database)
		{
		   SetDatabase(database);
		}

		public IEnumerable<T> GetItemsNoClose()
		{
			lock (GetLocker())
		   	{
				if (database == null)
					createDatabaseRaw();
				if (database != null)
			  	{
				  return (from i in database.Table<T>()
					   		select i).ToList(); //It's being converted to a list immediately because IEnumerable is lazy
				}
			}
			// Null when no database could be opened.
			return null;
		}

	}
}
