/*
 * Builds SQL text with StringBuilder, runs it through the MainDefinitions and MainLib database
 * handles, and returns typed lists of sync status, client options, customers, order stops, order
 * item pairs, packages and product types. Most query methods follow one path: append a select
 * list, joins and filters, quote string arguments through EscapeSql, call ExecuteCommand<T> on a
 * handle, and, for order lists, turn each row into a stop with GetDeliveredStops after choosing a
 * driver. IsDeleted0Col supplies the IsDeleted=0 fragments that several queries append.
 * TableSyncDates drives AddList and GetPendingCount and uses ReplaceLastOccurrence to build a
 * second table name when the first attempt throws. The methods shown keep no fields; their inputs
 * come from arguments, the database handles and Radius360XGlobal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GalreNix
{
    /// <summary>
    /// Reusable Class for Radius
    /// </summary>
  public partial class Radius360XQuery
    { /// <summary>
      /// IsDeleted column
      /// </summary>
      /// <param name="and"></param>
      /// <param name="tableName"></param>
      /// <returns></returns>
        public static string IsDeleted0Col(string and, string tableName)
        {
            // The fragment has spaces on both sides so it can be appended right after another
            // clause. For and="And" and tableName="Customer" the result is " And
            // Customer.IsDeleted=0 ". A null or empty tableName returns an empty string, so
            // callers append nothing.
            string IsDeleted="";


            if (!string.IsNullOrEmpty(tableName))
            {
                
                // A null or empty connector leaves out the keyword and gives "
                // Customer.IsDeleted=0 ". That form fits directly after WHERE.
                if (!string.IsNullOrEmpty(and))
                {
                    IsDeleted += " ";
                    IsDeleted += and;
                }
               
                IsDeleted += " ";
                IsDeleted += tableName;
                IsDeleted += ".IsDeleted=0 ";
            }


            return IsDeleted;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value comes back as null. StringBuilder.Append adds nothing for
        /// a null string, and string concatenation treats null as empty, so in both cases the
        /// literal becomes ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// SyncStatus
        /// </summary>
        /// <returns></returns>
        internal List<TableSyncDate> TableSyncDates()
        {
            // Builds one TableSyncDate for each sync status row by reading the newest row of the
            // local table that the row names. Rows for Client are skipped. The result is sorted by
            // table name with the default string comparer.
            List<TableSyncDate> tableSyncDates = new List<TableSyncDate>();
            List<Radius360SyncStatusLocal> list = MainLib.Radius360SyncStatusLocalDB.GetItems();
            foreach (Radius360SyncStatusLocal item in list)
            {
                try
                {

                if (item.TableName != "Client")
                {
                       

                        try
                        {
                            // Three sync status names are rewritten to local table names before
                            // the query runs. The rewrite changes TableName on the item object
                            // loaded from the sync status handle, in place.
                            if (item.TableName == "Addresses")
                            {
                                item.TableName = "Address";
                            }
                            if (item.TableName == "Invoice")
                            {
                                item.TableName = "Invoices";
                            }

                            if (item.TableName == "InvoiceItem")
                            {
                                item.TableName = "InvoiceItems";
                            }
                            // An exception from AddList, whether from the query or from a date
                            // conversion, jumps to the catch below without adding an entry.
                            AddList(tableSyncDates, item);
                        }
                        catch
                        {
                            // Retries with the last "s" removed, so Orders becomes Order. Invoice,
                            // already rewritten to Invoices, goes back to Invoice. If the retry
                            // also throws, the outer catch drops this row and the loop goes on to
                            // the next one.
                            item.TableName = ReplaceLastOccurrence(item.TableName, "s", "");
                            AddList(tableSyncDates, item);
                        }
                    }
                }
                catch(Exception)
                {
                }
            }
            // The sort runs after all rows have been gathered, so the output order does not follow
            // the order of the sync status rows.
            var results = tableSyncDates.OrderBy(x => x.TableName);
            return results==null?null:results.ToList();
        }


        /// <summary>
        /// Adds at most one entry for the item's table: the row with the latest Updated value, read
        /// through the sync status handle, with its display fields then overwritten from the sync
        /// status item. An empty or null result adds nothing.
        /// </summary>
        private static void AddList(List<TableSyncDate> tableSyncDates, Radius360SyncStatusLocal item)
        {
           
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("SELECT * From ");
                // The table name goes into the SQL as it stands and is not quoted. When this query
                // throws, TableSyncDates retries with a trimmed name.
                stringBuilder.Append(item.TableName);
                // DateTime(Updated) sorts by the parsed date rather than the raw text, and LIMIT 1
                // keeps only the newest row.
                stringBuilder.Append(" ORDER BY DateTime(Updated) DESC LIMIT 1 ");
                stringBuilder.Append(";");

                List<TableSyncDate> TableSyncDates = MainLib.Radius360SyncStatusLocalDB.ExecuteCommand<TableSyncDate>(stringBuilder.ToString());
                if (TableSyncDates != null)
                {
                if (TableSyncDates.Count > 0)
                {
                    // Because of LIMIT 1 the list holds at most one row, so this descending sort
                    // on the Updated string only picks that row.
                    var TableSyncDate = TableSyncDates.OrderByDescending(x => x.Updated).FirstOrDefault();
                    if (TableSyncDate != null)
                    {
                        // Empty strings map to empty output and are not parsed. Convert.ToDateTime
                        // throws FormatException on text it cannot parse, which leaves AddList
                        // before Add, so nothing is recorded for this attempt.
                        string tableSync = string.IsNullOrEmpty(item.LastModified) ? "" : Convert.ToDateTime(item.LastModified).ToString("MM-dd-yyyy HH:mm:ss");
                        TableSyncDate.TableName = item.TableName;
                        TableSyncDate.SyncIsVisible = true;
                        // Pendings is the number of edited rows in the same table, as counted by
                        // GetPendingCount.
                        TableSyncDate.Pendings = GetPendingCount(item.TableName);
                        TableSyncDate.LastModified = tableSync;
                        TableSyncDate.LastRun = string.IsNullOrEmpty(item.LastRun) ? "" : Convert.ToDateTime(item.LastRun).ToString("MM-dd-yyyy HH:mm:ss");
                        // Updated is replaced by its own reformatted text, so afterwards the field
                        // holds MM-dd-yyyy HH:mm:ss instead of the stored form.
                        TableSyncDate.Updated = string.IsNullOrEmpty(TableSyncDate.Updated) ? "" : Convert.ToDateTime(TableSyncDate.Updated).ToString("MM-dd-yyyy HH:mm:ss");
                        TableSyncDate.Info = item.Info;
                        tableSyncDates.Add(TableSyncDate);
                    }
                }
            }
        }
        /// <summary>
        /// Get Count for Pending
        /// </summary>
        /// <returns></returns>
        public static int GetPendingCount(string tableName)
        {
           
                // Counts rows whose Editted column equals the text '1'. It loads every such row as
                // a customerlist through the SalesCallsDB handle and takes the list size. A null
                // or empty result gives 0.
                int PendinCount = 0;
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("SELECT ");
                stringBuilder.Append(" * ");
                stringBuilder.Append(" FROM ");
                // tableName goes in unquoted, so it must be an existing table that has an Editted
                // column. This query runs on SalesCallsDB, while AddList reads the same table
                // through the sync status handle.
                stringBuilder.Append(tableName);
                stringBuilder.Append(" WHERE Editted='1';");
                List<customerlist> PendingList = MainDefinitions.SalesCallsDB.ExecuteCommand<customerlist>(stringBuilder.ToString());
                if (PendingList != null)
                {
                    if (PendingList.Count > 0)
                    {
                        PendinCount = PendingList.Count;
                      
                    }
                  
                }           
            return PendinCount;
        }
        /// <summary>
        /// GetClient Option Saved Local DB
        /// </summary>
       /// <param name="optionEnum"></param>
        /// <returns></returns>
        internal List<ProcessNote> GetClientOptionList(string optionEnum)
        {
            #region  Select query alias
            // Name is selected twice, so each option fills both Note and Id of ProcessNote with
            // the same text. Only rows with the given OptionEnum and IsDeleted = 0 are returned.
            // There is no ORDER BY, so rows come back in whatever order the database yields them.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append("Name As Note, ");
            stringBuilder.Append("Name As Id ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(MainDefinitions.ClientOptionDB.m_sTableName);
            stringBuilder.Append(" WHERE ");
            stringBuilder.Append(MainDefinitions.ClientOptionDB.m_sTableName);
            // A null optionEnum becomes OptionEnum ='' through concatenation and matches only
            // empty option kinds.
            stringBuilder.Append(".OptionEnum ='" + EscapeSql(optionEnum) + "'");
            stringBuilder.Append(" And IsDeleted= 0;");

            List<ProcessNote> clientProcessNote = MainDefinitions.SalesCallsDB.ExecuteCommand<ProcessNote>(stringBuilder.ToString());
            #endregion

            return clientProcessNote;
        }
      
        /// <summary>
        /// Replaces only the final match of Find. For Source "Orders", Find "s" and Replace "", the
        /// match is at index 5 and the result is "Order". When Find does not occur, Source is
        /// returned unchanged.
        /// </summary>
        public static string ReplaceLastOccurrence(string Source, string Find, string Replace)
        {
            // LastIndexOf(string) without a StringComparison argument compares by the current
            // culture. A null Source throws NullReferenceException.
            int place = Source.LastIndexOf(Find);
               
            if (place == -1)
                return Source;

            // Remove followed by Insert at the same index swaps the matched text. Replace may be
            // longer or shorter than Find.
            string result = Source.Remove(place, Find.Length).Insert(place, Replace);
            return result;
        }
        #region CustomerData
        /// <summary>
        /// GetCustomer
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Customer> GetCustomer()
        {
            // GetItems runs at call time, but OrderBy and Where are deferred, so the sort and the
            // IsDeleted filter run again on each enumeration. Sorting before filtering still
            // yields the customers with IsDeleted 0 in name order.
            return MainDefinitions.CustomerDB.GetItems().OrderBy(x => x.Name).Where(x => x.IsDeleted == 0);
        }
    /// <summary>
    /// CustomerListQuery
    /// </summary>
    /// <returns></returns>
        public List<customerlist> CustomerListQuery()
        {
            #region  Select query alias
            // Returns the sales calls of the logged-in user's territory, each joined to its
            // customer and the customer's ship-to address, ordered by customer name. Because all
            // three joins are inner joins, a call is dropped when its customer has IsDeleted not 0
            // or is missing, when the ship-to address is missing, or when the territory row is
            // absent.
            StringBuilder stringBuilder = new StringBuilder();
            // DISTINCT removes only rows that repeat every selected column.
            stringBuilder.Append("SELECT Distinct ");
            stringBuilder.Append("Customer.Id as Customer_Id, ");
            stringBuilder.Append("SalesCalls.Id as SalesCallsID, ");
            stringBuilder.Append("Customer.Status, ");
            stringBuilder.Append("Customer.AccountNumber as 'Acct', ");
            stringBuilder.Append("Customer.Name as Customer, ");
            stringBuilder.Append("Customer.Contact, ");
            stringBuilder.Append("Address.MainAddress as Address, ");
            stringBuilder.Append("Customer.Fax , ");
            stringBuilder.Append("Customer.Email, ");
            stringBuilder.Append("Customer.ShipToAddressee, ");
            stringBuilder.Append("Address.Id as ShipToAddressId, ");
            stringBuilder.Append("Address.City , ");
            stringBuilder.Append("Address.Country , ");
            stringBuilder.Append("Address.State , ");
            stringBuilder.Append("Address.PostalCode , ");
            stringBuilder.Append("Address.Latitude , ");
            stringBuilder.Append("Address.Longitude , ");
            stringBuilder.Append("Address.MainAddress,");
            stringBuilder.Append("Customer.Phone ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(MainDefinitions.SalesCallsDB.m_sTableName);
            #endregion
            #region  Joins
            stringBuilder.Append(" JOIN ");
            stringBuilder.Append(MainDefinitions.CustomerDB.m_sTableName);
            stringBuilder.Append(" ON ");
            stringBuilder.Append(MainDefinitions.CustomerDB.m_sTableName);
            stringBuilder.Append(".Id=");
            stringBuilder.Append(MainDefinitions.SalesCallsDB.m_sTableName);
            stringBuilder.Append(".CustomerId");
            // The customer IsDeleted test sits in the ON clause. For an inner join this filters
            // the same rows as a WHERE test would.
            stringBuilder.Append(IsDeleted0Col("And", MainDefinitions.CustomerDB.m_sTableName));
            stringBuilder.Append(" JOIN ");
            stringBuilder.Append(MainDefinitions.AddressDB.m_sTableName);
            stringBuilder.Append(" ON ");
            stringBuilder.Append(MainDefinitions.AddressDB.m_sTableName);
            stringBuilder.Append(".Id=");
            stringBuilder.Append(MainDefinitions.CustomerDB.m_sTableName);
            stringBuilder.Append(".ShipToAddressId");
            stringBuilder.Append(" JOIN ");            
            stringBuilder.Append(MainDefinitions.TerritoryDB.m_sTableName);
            stringBuilder.Append(" ON ");
            stringBuilder.Append(MainDefinitions.TerritoryDB.m_sTableName);
            stringBuilder.Append(".Id=");
            stringBuilder.Append(MainDefinitions.SalesCallsDB.m_sTableName);
            stringBuilder.Append(".TerritoryId");
            #endregion
            #region  Filters
            stringBuilder.Append(" Where ");
            stringBuilder.Append(MainDefinitions.TerritoryDB.m_sTableName);
            stringBuilder.Append(".Id='");
            // The territory is found by matching its Name to the login user name. When no such
            // territory exists, an empty Id is written and no rows match.
            List<Territory> territoryList = MainDefinitions.TerritoryDB.GetItemsFromIdOfField("Name", Radius360XGlobal.GetLoginUserName()) as List<Territory>;
            // The as cast gives null when GetItemsFromIdOfField returns anything other than a
            // List<Territory>. That case ends in the same empty Id as a missing territory.
            stringBuilder.Append(territoryList?.FirstOrDefault()?.Id);
            stringBuilder.Append("'");
            // This follows the closing quote directly. Its leading space gives "...' And " plus
            // the sales call table name plus ".IsDeleted=0 ".
            stringBuilder.Append(IsDeleted0Col("And", MainDefinitions.SalesCallsDB.m_sTableName));
            stringBuilder.Append(" Order By ");
            stringBuilder.Append(MainDefinitions.CustomerDB.m_sTableName);
            stringBuilder.Append(".Name ");
            // Whatever SetLimitCount returns is placed after ORDER BY and before the semicolon, so
            // it has to be empty or a clause that is valid at that position.
            stringBuilder.Append(Radius360XGlobal.SetLimitCount());
            stringBuilder.Append(";");
            #endregion

            List<customerlist> customerList = MainDefinitions.SalesCallsDB.ExecuteCommand<customerlist>(stringBuilder.ToString());

            return customerList;
        }
        #endregion
        #region RMView
        /// <summary>
        /// RMView
        /// </summary>
        /// <returns></returns>
        public List<SalesOrderLocalMod> GetDeliveredStopList()
        {
            #region  Select query alias
            // Lists local orders with IsDeleted = 1 and Status = 4 whose server order has status 4
            // or 5, newest transaction first. It keeps only orders shipped by the current driver
            // and turns each into a stop with GetDeliveredStops.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TerritoryId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".CustomerId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TxnDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".OriginalSalesOrderId As OriginalSalesOrderId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Status As SalesOrderStatus, ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".OrdType, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".PONumber, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Options, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".RepNotes, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Status, ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
           
            // In this list ClientOrderNumber comes from the server order table. The two date-range
            // lists read it from the local order table.
            stringBuilder.Append(".ClientOrderNumber, ");
          
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ShipDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".lShipDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ShipMethodId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ProcessNotes, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Identifier, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Editted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsDeleted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsPrinted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".RouteId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TotalAmount, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Id As SalesOrderLocalId ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            #endregion
            #region  Joins
            stringBuilder.Append(" Join ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(" On ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Id = ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            // This is an inner join on OriginalSalesOrderId, so a local order without its server
            // order row is not listed.
            stringBuilder.Append(".OriginalSalesOrderId ");
            #endregion
            #region  Filters
           
            stringBuilder.Append(" Where ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            // The status values here are literal numbers, while the date-range lists build theirs
            // from SalesOrderStatus members.
            stringBuilder.Append(".Status In (4,5) ");
           
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsDeleted = 1");
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Status = 4");
            
            // This ORDER BY names SalesOrderLocal directly instead of using m_sTableName, so it
            // depends on the local order table having exactly that name.
            stringBuilder.Append(" Order By Datetime(SalesOrderLocal.TxnDate) Desc ");
            stringBuilder.Append(";");
            #endregion
            // The log tag SelectTodaysRMStops is shared with the two date-range order queries, so
            // the tag alone does not show which query ran.
            Logger.LogInfo("Radius360XQuery", "SelectTodaysRMStops sSelectSql={0}", stringBuilder);
            List<SalesOrderLocalMod> localMods = new List<SalesOrderLocalMod>();
            List<SalesOrderLocalMod> SalesOrderLocalModOrderView = null;
            List<SalesOrderLocalMod> SalesOrderLocals = MainDefinitions.SalesOrderLocalDB.ExecuteCommand<SalesOrderLocalMod>(stringBuilder.ToString());
            SalesOrderLocalModOrderView = new List<SalesOrderLocalMod>();
    
            foreach (SalesOrderLocalMod item in SalesOrderLocals)
            {
                string driverId = "";
                
                // The current driver is looked up once per row. The loader app uses the global
                // DriverId. Otherwise the Id of GetDriver is used when it is present, and an empty
                // string when it is not.
                if (Radius360XGlobal.IsLoaderApp())
                {
                    driverId = Radius360XGlobal.DriverId;
                }
                else
                {
                    Driver driver = Radius360XGlobal.GetDriver();
                    if (driver != null && !string.IsNullOrEmpty(driver.Id))
                    {
                        driverId = driver.Id;
                    }
                }

                string txndate = item.TxnDate;
                // Only orders whose ShipMethodId equals the current driver Id are added. The
                // others are still reformatted below but never reach the result. With an empty
                // driver Id, only a ShipMethodId of exactly "" matches, since null is not equal to
                // "".
                if (item.ShipMethodId == driverId)
                {
                    // A scheduled driver for the customer takes priority over the order's
                    // ShipMethodId. When several are scheduled, the first one returned is used.
                    var scheduleDriver = MainDefinitions.ScheduledDriverDB.GetItemsFromIdOfField("CustomerId", item.CustomerId) as List<ScheduledDriver>;
                    if (scheduleDriver != null && scheduleDriver.Count > 0)
                    {
                        SalesOrderLocalMod deliveredStops = GetDeliveredStops(scheduleDriver[0].DriverId, item, "DeliveredStop");
                        SalesOrderLocalModOrderView.Add(deliveredStops);
                    }
                    else
                    {
                        // With no schedule, the driver record named by ShipMethodId is used. When
                        // that record is missing or has an empty Id, the order is skipped.
                        var driver = MainDefinitions.DriverDB.GetItem(item.ShipMethodId);
                        if (driver != null && !string.IsNullOrEmpty(driver.Id))
                        {
                            var driverdID = driver?.Id;
                            SalesOrderLocalMod deliveredStops = GetDeliveredStops(driverdID, item, "DeliveredStop");
                            SalesOrderLocalModOrderView.Add(deliveredStops);
                        }
                    }
                }

                DateTimeOffset dateTimeOffset;

                // TxnDate is rewritten to MM/dd/yyyy HH:mm:ss only after GetDeliveredStops has
                // already received the item with its raw value. Empty or unparseable text is left
                // as it is.
                if (!string.IsNullOrEmpty(txndate) && DateTimeOffset.TryParse(txndate, out dateTimeOffset))
                {
                    item.TxnDate = dateTimeOffset.ToString("MM/dd/yyyy HH:mm:ss");
                }
            }

            if (Radius360XGlobal.IsDemoUser())
            {
                // Demo users get at most the first 20 stops, in query order.
                SalesOrderLocalModOrderView = new List<SalesOrderLocalMod>(SalesOrderLocalModOrderView.Take(20).ToList());
            }


            return SalesOrderLocalModOrderView;
        }
        #endregion

        #region TodayOrderforDelivery
        /// <summary>
        /// GetSalesOrderLocalList
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="customerId"></param>
        /// <returns></returns>
        public List<SalesOrderLocalMod> GetSalesOrderLocalList(DateTime fromDate, DateTime toDate, string customerId = "")
        {
            #region  Select query alias
            // Lists local orders with IsDeleted = 0 and Status = 0 whose server order is Open,
            // Primary or Promoted and ships between fromDate and toDate inclusive, optionally for
            // one customer. Each order is turned into a stop for its driver. No ORDER BY is given,
            // so the database decides the row order.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TerritoryId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".CustomerId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".OriginalSalesOrderId As OriginalSalesOrderId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Status As SalesOrderStatus, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);    
            stringBuilder.Append(".PONumber, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Options, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".RepNotes, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Status, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ClientOrderNumber, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ShipDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".lShipDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ShipMethodId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ProcessNotes, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Identifier, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Editted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsDeleted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsPrinted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".RouteId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TotalAmount, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Id As SalesOrderLocalId ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            #endregion
            #region  Joins
            stringBuilder.Append(" Join ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(" On ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Id = ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".OriginalSalesOrderId ");
            #endregion
            #region  Filters
            //SalesOrderStatus :=(1, 3, 9)         
            stringBuilder.Append(" Where ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Status In (");//SalesOrderStatus
            // ToString("D") writes each SalesOrderStatus member as a plain integer inside the IN
            // list.
            int numOpen = (int)SalesOrderStatus.Open;
            stringBuilder.Append(numOpen.ToString("D"));
            stringBuilder.Append(", ");
            int numPrimary = (int)SalesOrderStatus.Primary;
            stringBuilder.Append(numPrimary.ToString("D"));
            stringBuilder.Append(", ");
            int numPromoted = (int)SalesOrderStatus.Promoted;
            stringBuilder.Append(numPromoted.ToString("D"));
            stringBuilder.Append(")");
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".lShipDate >= ");
            // Both bounds go through the "u" format before being turned into ticks. That format
            // has only whole seconds and ends in Z without converting the time zone, so fractional
            // seconds are dropped before the comparison with lShipDate.
            long dfromDate = LQDate.GetInt64TicksFromDateTime(fromDate.ToString("u"));
            stringBuilder.Append(dfromDate.ToString("D"));
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".lShipDate <= ");
            long dtoDate = LQDate.GetInt64TicksFromDateTime(toDate.ToString("u"));
            stringBuilder.Append(dtoDate.ToString("D"));
            // A null or empty customerId adds no customer filter, so orders for every customer in
            // the date range are returned.
            if (!string.IsNullOrEmpty(customerId))
            {
                stringBuilder.Append(" And ");
                stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
                stringBuilder.Append(".CustomerId = '");
                stringBuilder.Append(EscapeSql(customerId));
                stringBuilder.Append("'");
            }
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsDeleted = 0");
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Status = 0");  
            stringBuilder.Append(";");
            #endregion
            Logger.LogInfo("Radius360XQuery", "SelectTodaysRMStops sSelectSql={0}", stringBuilder);
            List<SalesOrderLocalMod> localMods = new List<SalesOrderLocalMod>();
            List<SalesOrderLocalMod> SalesOrderLocalModOrderView = null;
            List<SalesOrderLocalMod> SalesOrderLocals = MainDefinitions.SalesOrderLocalDB.ExecuteCommand<SalesOrderLocalMod>(stringBuilder.ToString());
            SalesOrderLocalModOrderView = new List<SalesOrderLocalMod>();
            
            foreach (SalesOrderLocalMod item in SalesOrderLocals)
            {

                // Drivers are chosen as in GetDeliveredStopList, but without the current-driver
                // check. Every order with a scheduled driver or an existing ShipMethodId driver is
                // included, and the rest are dropped.
                var scheduleDriver = MainDefinitions.ScheduledDriverDB.GetItemsFromIdOfField("CustomerId", item.CustomerId) as List<ScheduledDriver>;

                if (scheduleDriver != null && scheduleDriver.Count > 0)
                {

                    SalesOrderLocalMod deliveredStops = GetDeliveredStops(scheduleDriver[0].DriverId, item, "TodayOrderforDelivery");
                    SalesOrderLocalModOrderView.Add(deliveredStops);
                }
                else
                {
                    var driver = MainDefinitions.DriverDB.GetItem(item.ShipMethodId);
                    if (driver != null && !string.IsNullOrEmpty(driver.Id))
                    {
                        var driverdID = driver?.Id;
                        SalesOrderLocalMod deliveredStops = GetDeliveredStops(driverdID, item, "TodayOrderforDelivery");
                        SalesOrderLocalModOrderView.Add(deliveredStops);
                    }
                }
                   
            }
            // As in the delivered list, demo users get at most the first 20 stops.
            if (Radius360XGlobal.IsDemoUser())
            {
                SalesOrderLocalModOrderView= new List<SalesOrderLocalMod>(SalesOrderLocalModOrderView.Take(20).ToList());
            }
            return SalesOrderLocalModOrderView;
        }
        /// <summary>
        /// GetSOIAndSOILocalBySOIIDAndSOIL
        /// </summary>
        /// <param name="originalSalesOrderId"></param>
        /// <param name="soLocalId"></param>
        /// <returns></returns>
        internal List<SoItemAndSoItemLocal> GetSOIAndSOILocalBySOIIDAndSOIL(string originalSalesOrderId,string soLocalId)
        {
            #region  Select query alias
            // Pairs each item of server order originalSalesOrderId with the items of local order
            // soLocalId that have the same ProductId. Server values are returned beside
            // SOIL-suffixed local values so each line can be compared.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("Select ");
            stringBuilder.Append("SalesOrderItem.SalesOrderId ,");
            stringBuilder.Append("SalesOrderItem.RepNotes ,");
            stringBuilder.Append("SalesOrderItem.SubmittedQuantity, ");
            stringBuilder.Append("SalesOrderItem.SubmittedPrice , ");
            stringBuilder.Append("SalesOrderItem.RadiusLineNumber, ");
            stringBuilder.Append("SalesOrderItem.ClientLineNumber , ");
            stringBuilder.Append("SalesOrderItem.BackOrderQty , ");
            stringBuilder.Append("SalesOrderItem.TxnDate , ");
            stringBuilder.Append("SalesOrderItem.InventorySiteId , ");
            stringBuilder.Append("SalesOrderItem.InventorySiteIdentifier , ");
            stringBuilder.Append("SalesOrderItem.InventorySiteRefFullName , ");
            stringBuilder.Append("SalesOrderItemLocal.QuantityExpected AS QuantityExpectedSOIL,SalesOrderItem.Quantity, ");
            stringBuilder.Append("SalesOrderItemLocal.ProductId AS ProductIdSOIL, SalesOrderItem.ProductId,");
            stringBuilder.Append("SalesOrderItemLocal.PackageId As PackageIdSOIL, SalesOrderItem.PackageId,");
            stringBuilder.Append("SalesOrderItemLocal.PriceListId AS PriceListIdSOIL, SalesOrderItem.PriceListId,");
            stringBuilder.Append("SalesOrderItemLocal.ProcessNotes As ProcessNotesSOIL, SalesOrderItem.ProcessNotes, ");
            stringBuilder.Append("SalesOrderItemLocal.PickedQuantity As PickedQuantitySOIL, SalesOrderItem.PickedQuantity, ");
            stringBuilder.Append("SalesOrderItemLocal.PriceExpected As PriceExpectedSOIL, SalesOrderItem.Price, ");
            stringBuilder.Append("SalesOrderItemLocal.Id AS SalesOrderItemIdSOIL, SalesOrderItem.Id As SalesOrderItemId, ");
            stringBuilder.Append("SalesOrderItemLocal.IsDeleted AS IsDeletedSOIL, SalesOrderItem.IsDeleted As IsDeleted ");
            #endregion
            #region  Joins and
            stringBuilder.Append(" From SalesOrderItem ");
            stringBuilder.Append(" Left Join ");
            // Because this is a left join, server items with no local match still come back, with
            // every SOIL column null. The soLocalId test has to stay in the ON clause, because in
            // WHERE it would remove those unmatched items. Duplicate products multiply rows: two
            // server lines and two local lines for one product give four rows.
            stringBuilder.Append("SalesOrderItemLocal on SalesOrderItemLocal.ProductId = SalesOrderItem.ProductId ");
            stringBuilder.Append("And SalesOrderItemLocal.SalesOrderId = '");
            stringBuilder.Append(EscapeSql(soLocalId));
            stringBuilder.Append("'");
            stringBuilder.Append(" Where ");
            stringBuilder.Append("SalesOrderItem.SalesOrderId = '");
            stringBuilder.Append(EscapeSql(originalSalesOrderId));
            stringBuilder.Append("'");
            stringBuilder.Append(";");
            #endregion

            // The query runs through the SalesOrderItemDB handle, although it reads both item
            // tables by their literal names.
            List<SoItemAndSoItemLocal> SoItemAndSoItemLocals = MainDefinitions.SalesOrderItemDB.ExecuteCommand<SoItemAndSoItemLocal>(stringBuilder.ToString());
            return SoItemAndSoItemLocals;
        }
        #endregion
        #region Truck Loading
        /// <summary>
        /// GetSalesOrderLocalListForLoader
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="driverId"></param>
        /// <returns></returns>
        public List<SalesOrderLocalMod> GetSalesOrderLocalListForLoader(DateTime fromDate, DateTime toDate,string driverId)
        {
            #region  Select query alias
            // Uses the same status, date and local filters as GetSalesOrderLocalList. It also
            // limits server orders to ShipMethodId equal to driverId and adds each order's picking
            // status.
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("SELECT ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TerritoryId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".CustomerId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".OriginalSalesOrderId As OriginalSalesOrderId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Status As SalesOrderStatus, ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".OrdType, ");
            stringBuilder.Append(MainDefinitions.SOPickingStatusDB.m_sTableName);
            stringBuilder.Append(".Status As PickingStatus, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".PONumber, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Options, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".RepNotes, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Status, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ClientOrderNumber, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ShipDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TxnDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".lShipDate, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ShipMethodId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".ProcessNotes, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Identifier, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Editted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsDeleted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".IsPrinted, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".RouteId, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".TotalAmount, ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Id As SalesOrderLocalId ");
            stringBuilder.Append(" FROM ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            #endregion
            #region  Joins
            stringBuilder.Append(" Join ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(" On ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Id = ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".OriginalSalesOrderId ");
            // The LEFT JOIN keeps orders that have no picking status row, with PickingStatus null.
            // An order with several picking status rows appears once for each of them.
            stringBuilder.Append("LEFT JOIN ");
            stringBuilder.Append(MainDefinitions.SOPickingStatusDB.m_sTableName);
            stringBuilder.Append(" ON ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".ID=");
            stringBuilder.Append(MainDefinitions.SOPickingStatusDB.m_sTableName);
            stringBuilder.Append(".SalesOrderId");
            #endregion
            #region  Filters
            stringBuilder.Append(" Where ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".Status In (");//SalesOrderStatus
            int numOpen = (int)SalesOrderStatus.Open;
            stringBuilder.Append(numOpen.ToString("D"));
            stringBuilder.Append(", ");
            int numPrimary = (int)SalesOrderStatus.Primary;
            stringBuilder.Append(numPrimary.ToString("D"));
            stringBuilder.Append(", ");
            int numPromoted = (int)SalesOrderStatus.Promoted;
            stringBuilder.Append(numPromoted.ToString("D"));
            stringBuilder.Append(")");
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".lShipDate >= ");
            long dfromDate = LQDate.GetInt64TicksFromDateTime(fromDate.ToString("u"));
            stringBuilder.Append(dfromDate.ToString("D"));
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".lShipDate <= ");
            long dtoDate = LQDate.GetInt64TicksFromDateTime(toDate.ToString("u"));
            stringBuilder.Append(dtoDate.ToString("D"));
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderDB.m_sTableName);
            stringBuilder.Append(".ShipMethodId = '");
            // A null driverId becomes ShipMethodId = '', which matches only empty values.
            stringBuilder.Append(EscapeSql(driverId));
            stringBuilder.Append("'");
            // IsDeleted0Col adds the local IsDeleted=0 test here, which matches the literal test
            // written in GetSalesOrderLocalList.
            stringBuilder.Append(IsDeleted0Col("And", MainDefinitions.SalesOrderLocalDB.m_sTableName));
            stringBuilder.Append(" And ");
            stringBuilder.Append(MainDefinitions.SalesOrderLocalDB.m_sTableName);
            stringBuilder.Append(".Status = 0");
            stringBuilder.Append(";");
            #endregion
            Logger.LogInfo("Radius360XQuery", "SelectTodaysRMStops sSelectSql={0}", stringBuilder);
            List<SalesOrderLocalMod> localMods = new List<SalesOrderLocalMod>();
            List<SalesOrderLocalMod> SalesOrderLocalModOrderView = null;
            List<SalesOrderLocalMod> SalesOrderLocals = MainDefinitions.SalesOrderLocalDB.ExecuteCommand<SalesOrderLocalMod>(stringBuilder.ToString());
            SalesOrderLocalModOrderView = new List<SalesOrderLocalMod>();
            
            foreach (SalesOrderLocalMod item in SalesOrderLocals)
            {
                // Every row becomes a stop for the given driverId directly. No scheduled-driver
                // lookup and no demo limit apply in this list.
                SalesOrderLocalMod deliveredStops = GetDeliveredStops(driverId, item, "TruckLoading");
                SalesOrderLocalModOrderView.Add(deliveredStops);
                
            }
            return SalesOrderLocalModOrderView;
        }
        #endregion
        #region Packages & Product Type
        /// <summary>
        /// Get Packages
        /// </summary>
        public List<Packages> GetPackages()
        {
            // Loads all packages and drops rows with IsDeleted other than 0 in memory, returning a
            // new list.
            return MainDefinitions.PackagesDB.GetItems().Where(x => x.IsDeleted == 0).ToList();
        }
        /// <summary>
        /// Product type
        /// </summary>
        /// <returns></returns>
        public List<ProductTypes> GetProductType()
        {
            // Loads all product types and keeps those with IsDeleted equal to 0, filtered in
            // memory into a new list.
            return MainDefinitions.ProductTypesDB.GetItems().Where(x => x.IsDeleted == 0).ToList();
        }
        #endregion
    }
}
