/*
 * Writes rows of NonIdItem types to the SQLite database held by GenericDBbase: one row at a time
 * through sqlite-net's Insert and Update, or many rows with SQL built from the field list
 * m_vsFields of a new T. getItemFieldValue turns each listed field into a query parameter by its
 * declared type, so the column list and the value list follow one field order. The writes lock
 * GetLocker(), open the database when it is closed and close it with internalClose after the
 * write. GetMaxReceiveDate and SaveToFilenameDB work on whole lists of items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using Newtonsoft.Json;

namespace GalreNix
{
    public class NonIdDB<T> : GenericDBbase<T> where T : NonIdItem, new()
	{
		public NonIdDB()
			: base()
		{
		}

		public NonIdDB(string sFilename)
			: base(sFilename)
		{
		}

		/// <summary>
		/// The value of the field at index nPdx, read through the item's typed getter named by the
		/// field's type: string, double, int, long or bool. A null item, a null field list or an
		/// index past the list's end gives null. A getter's null becomes the type's empty value,
		/// and a type outside those five gives an empty string. With fields [(Name, string), (Qty,
		/// double)], index 1 returns GetDoubleValue("Qty") and index 2 returns null.
		/// </summary>
		public override object getItemFieldValue(int nPdx, object paramA)
		{
			object oRetObject = null;
			NonIdItem item = (NonIdItem)paramA;

			if (item == null)
				return oRetObject;

			if (item.m_vsFields == null)
				return oRetObject;

			if (item.m_vsFields.Count <= nPdx)
				return oRetObject;

			if (item.m_vsFields[nPdx].sFieldType.CompareTo("string") == 0)
				oRetObject = item.GetStringValue(item.m_vsFields[nPdx].sFieldName);

			if (item.m_vsFields[nPdx].sFieldType.CompareTo("double") == 0)
				oRetObject = item.GetDoubleValue(item.m_vsFields[nPdx].sFieldName);

			if (item.m_vsFields[nPdx].sFieldType.CompareTo("int") == 0)
				oRetObject = item.GetInt32Value(item.m_vsFields[nPdx].sFieldName);

            if (item.m_vsFields[nPdx].sFieldType.CompareTo("long") == 0)
            {
                oRetObject = item.GetInt64Value(item.m_vsFields[nPdx].sFieldName);
            }

            if (item.m_vsFields[nPdx].sFieldType.CompareTo("bool") == 0)
				oRetObject = item.GetBoolValue(item.m_vsFields[nPdx].sFieldName);

			if (oRetObject == null)
			{
				if (item.m_vsFields[nPdx].sFieldType.CompareTo("string") == 0)
					oRetObject = "";

				if (item.m_vsFields[nPdx].sFieldType.CompareTo("double") == 0)
					oRetObject = 0.0;

				if (item.m_vsFields[nPdx].sFieldType.CompareTo("int") == 0)
					oRetObject = 0;

                if (item.m_vsFields[nPdx].sFieldType.CompareTo("long") == 0)
                {
                    oRetObject = 0;
                }

                if (item.m_vsFields[nPdx].sFieldType.CompareTo("bool") == 0)
					oRetObject = false;
			}

			if (oRetObject == null)
			{
				return "";
			}
			else
				return oRetObject;
		}

		/// <summary>
		/// Inserts one row and returns sqlite-net's count of rows added, or 0 when no database
		/// could be opened; the connection is closed after each insert.
		/// </summary>
		public int SaveItem(T item)
		{
		  lock (GetLocker())
		  {
			 if (database == null)
				createDatabaseRaw();
			 if (database != null)
			 {
				int nResults = database.Insert(item);

				internalClose();

				return nResults;
			 }
		  }
		  return 0;
		}

				/// <summary>
				/// Updates one row through sqlite-net's Update and returns its count of rows
				/// changed, or 0 when no database could be opened.
				/// </summary>
				public int UpdateItem(T item)
				{
					 lock (GetLocker())
					 {
						if (database == null)
						 createDatabaseRaw();

						if (database != null)
						{
							int nResults = database.Update(item); 

							internalClose();

							return nResults;
						}
					 }
					 return 0;
				}

		public List<T> GetPrimaryKeyUnique(List<T> items)
		{
			return items;
		}

		//Update
		public void UpdateManyItemsNonId(List<T> items)
		{
			if (items.Count == 0)
				return;

			int nPoints = 0;

		 	int nSize = items.Count;
			int a = 0;
			int num_elems = 0;
			int num_updated = 0;
			// Rows per transaction: a tenth of the list, at least 10. 250 items give batches of 25
			// and ten commits; 40 items give batches of 10 and four commits.
			int n = nSize / 10;

			// The table and key column come from the first item, so all items must belong to one
			// table.
			string sTblName = items[0].m_sTableName;

			string sFields = "UPDATE ";

			string sPrimaryKyName = items[0].m_sPrimaryKeyFieldName;

			T itemFields = new T();

			int nPrimaryKeyAdx = -1;

			if (n < 10)
				n = 10;

			if (itemFields.m_vsFields == null)
				return;

			sFields += sTblName;

			sFields += " SET ";

			num_elems = itemFields.m_vsFields.Count;

			a = 0;

			// Builds "col = ?" for each listed field but the key, e.g. UPDATE T SET A = ?, B = ?
			// WHERE Id=?.
			while (a < num_elems)
			{
				if (itemFields.m_vsFields[a].sFieldName.CompareTo(sPrimaryKyName) != 0)
				{
					if (num_updated > 0)
						sFields += ", ";

					sFields += itemFields.m_vsFields[a].sFieldName;
					sFields += " = ?";

					num_updated++;
				}

				a++;
			}

			sFields += " WHERE ";
			sFields += sPrimaryKyName;
			sFields += "=?";

			lock (GetLocker())
			{
				if (database == null)
					createDatabaseRaw();
				if (database != null)
				{
					database.BeginTransaction();

					nPoints = 0;

					while (nPoints < nSize)
					{
						List<object> objSet = new List<object>();

						if (nPoints % n == 0 && nPoints > 0)
						{
							database.Commit(); //Close Current Transaction

							database.BeginTransaction(); //Start a new one.
						}

						// The values follow the item's own field list, skipping the key, in the
						// order the SET clause was built from a new T. The key's value is added
						// last to fill the WHERE parameter, so both lists must match in order and
						// length.
						num_elems = items[nPoints].m_vsFields.Count;

						a = 0;

						while (a < num_elems)
						{
							if (items[nPoints].m_vsFields[a].sFieldName.CompareTo(sPrimaryKyName) == 0)
							{
								nPrimaryKeyAdx = a;
							}
							else
							{
								objSet.Add(getItemFieldValue(a, items[nPoints]));
							}

							a++;
						}

						if (nPrimaryKeyAdx != -1)
						{
							objSet.Add(getItemFieldValue(nPrimaryKeyAdx, items[nPoints]));
						}

						 database.CreateCommand(sFields, objSet.ToArray()).ExecuteNonQuery();
						 nPoints++;
					}

					database.Commit(); //Should always close a Commit

					internalClose();
				}
			}
		}


		public void SaveManyItems(List<T> items, bool bUpdate)
		{
			if (items.Count == 0)
				return;

			if (bUpdate == true)
			{
				UpdateManyItemsNonId(items);
				return;
			}

			//Insert

			lock (GetLocker())
		   	{
			 	if (database == null)
					createDatabaseRaw();
			 	if (database != null)
			 	{
                    int nPoints = 0;

                    int nSize = items.Count;
                    int a = 0;
                    int num_elems = 0;
                    int n = nSize / 10;

                    string sTblName = items[0].m_sTableName;

                    string sFields = "INSERT INTO ";

                    T itemFields = new T();
				
                    if (n < 10)
                    	n = 10;

					// With no field list nothing is inserted, and the connection just opened is
					// closed.
					if (itemFields.m_vsFields == null)
					{
					  internalClose();
					  return;
					}
                    sFields += sTblName;

                    sFields += " (";

                    num_elems = itemFields.m_vsFields.Count;

                    a = 0;

                    while (a < num_elems)
                    {
                        if (a > 0)
                            sFields += ", ";

                        sFields += itemFields.m_vsFields[a].sFieldName;
                        a++;
                    }

                    sFields += ") VALUES (";
                        
                    a = 0;

                    while (a < num_elems)
                    {
                        if (a > 0)
                            sFields += ", ";

                        sFields += "?";
                        a++;
                    }

                    sFields += ")";

					// A failure rolls back only the batch in progress. With 250 items in batches
					// of 25, a failure at item 130 leaves rows 0 to 124 committed and undoes rows
					// 125 to 129, and then the exception is rethrown.
					try
					{
				 	database.BeginTransaction();
				
	  				nPoints = 0;

					while (nPoints < nSize)
					{
						List<object> objSet = new List<object>();
		
						if (nPoints % n == 0 && nPoints > 0)
						{
						  database.Commit(); //Close Current Transaction

						  database.BeginTransaction(); //Start a new one.
				 		}

						num_elems = items[nPoints].m_vsFields.Count;

						a = 0;

						while (a < num_elems)
						{
							objSet.Add(getItemFieldValue(a, items[nPoints]));

							a++;
						}

						database.CreateCommand(sFields, objSet.ToArray()).ExecuteNonQuery();
						nPoints++;
					}
				
					database.Commit(); //Should always close a Commit

					internalClose();
					}
					catch
					{
						database.Rollback();
						internalClose();
						throw;
					}
				}
			}

		}

		/// <summary>
		/// The latest Updated value that parses as a date and is later than 19 years before now.
		/// When no value does, or the list is null, the result is the current UTC time.
		/// </summary>
		public System.DateTime GetMaxReceiveDate(List<T> ItemsList)
		{
			DateTime dateToCompare = DateTime.UtcNow.AddYears(-19);
			bool bModify = false;

			if (ItemsList != null)
			foreach (T item in ItemsList)
			{
				string sDate = item.GetStringValue("Updated");

				DateTime receiveDate;

				if (!String.IsNullOrEmpty(sDate))
				  if (DateTime.TryParse(sDate, out receiveDate) && receiveDate > dateToCompare)
				  {
					dateToCompare = receiveDate;
					bModify = true;
				  }
			}

			if (bModify == false)
				dateToCompare = DateTime.UtcNow;

			return dateToCompare;
		}

		public static void SaveToFilenameDB(object itemList, string sFilename)
		{
			// A JSON round trip turns any list of matching shape into a List<T>: properties are
			// matched by name, and those that T lacks are ignored.
			List<T>  items        = JsonConvert.DeserializeObject<List<T>>(JsonConvert.SerializeObject(itemList));
			NonIdDB<T> mainMonkey = new NonIdDB<T>(sFilename);

			List<T> origItems = mainMonkey.GetPrimaryKeyUnique(items);

			// ConvertManyDates runs on the rows first; the rows are then inserted as new rows and
			// never updated.
			mainMonkey.ConvertManyDates(origItems);
			mainMonkey.SaveManyItems(origItems, false);
		}
	}
}
