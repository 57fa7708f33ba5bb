/*
 * Defines a locally stored sales order record that a generic item layer reads and writes by field
 * name. The constructor names the tables, fills every property with an empty string or zero, and
 * registers each column with its type through AddField. The typed Set*Value and Get*Value
 * overrides map a field name to its property and hand every other name to SalesOrderBase. Each
 * date is kept twice, as text and as a long tick count. ConvertDates derives the longs from the
 * text, and the *Calc methods turn the longs back into text.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Inherits from SalesOrderBase, which supplies the OrderStatus and OrderOptions enums used
    /// below; the m_s* naming fields and AddField come from its base classes.
    /// </summary>
    public class SalesOrderLocal : SalesOrderBase
    {

        public SalesOrderLocal()
        {
            m_sTableName = "SalesOrderLocal";
            m_sAPITableName = "SalesOrderLocals";
            m_sHumanReadableName = "Sales Order Local";
            m_sHumanReadablePluralName = "Sales Order Locals";

            // The sync table name reuses the plural API name, SalesOrderLocals, where
            // ScheduledCalls, ScheduledDriver and ShipMethods use their table name instead.
            m_sRadiusSyncTableName = m_sAPITableName;


            // Every string starts empty and every number at zero, so a freshly built order holds
            // no null strings for the accessors or for ConvertDates.
            TerritoryId = "";
            SalesTerritoryId = "";
            CustomerId = "";
            SalesCallId = "";
            OriginalSalesOrderId = "";
            RouteId = "";
            RadiusOrderNumber = "";
            PONumber = "";
            // The literal 0 converts implicitly to the OrderOptions enum, so Options starts at the
            // zero value whether or not the enum gives it a name.
            Options = 0;
            RepNotes = "";
            // A new order starts in the Working status.
            Status = OrderStatus.Working;
            ClientOrderNumber = "";
            ShipDate = "";
            lShipDate = 0;
            ShipMethodId = "";
            ProcessNotes = "";
            TxnDate = "";
            lTxnDate = 0;
            ConfirmationDate = "";
            lConfirmationDate = 0;
            SubmittedShipDate = "";
            lSubmittedShipDate = 0;
            SubmittedShipMethodId = "";
            Identifier = "";
            Editted = 0;
            IsDeleted = 0;
            IsPrinted = 0;
            Updated = "";
            Inserted = "";
            lUpdated = 0;
            lInserted = 0;
            TotalAmount = "";

            
            // Registers each column by name with a type string. Status and Options are registered
            // as int, which matches the int casts in SetInt32Value and GetInt32Value. A name
            // registered here but not handled by the typed accessors would fall through to the
            // base class.
            AddField("TerritoryId", "string");
            AddField("SalesTerritoryId", "string");
            AddField("CustomerId", "string");
            AddField("SalesCallId", "string");
            AddField("OriginalSalesOrderId", "string");
            AddField("RouteId", "string");
            AddField("RadiusOrderNumber", "string");
            AddField("PONumber", "string");
            AddField("Status", "int");
            AddField("RepNotes", "string");
            AddField("Options", "int");
            AddField("ClientOrderNumber", "string");
            AddField("ShipDate", "string");
            // Each date has two columns: the text form and an l-prefixed long holding ticks, and
            // both are stored.
            AddField("lShipDate", "long");
            AddField("ShipMethodId", "string");
            AddField("ProcessNotes", "string");
            AddField("TxnDate", "string");
            AddField("lTxnDate", "long");
            AddField("ConfirmationDate", "string");
            AddField("lConfirmationDate", "long");
            AddField("SubmittedShipDate", "string");
            AddField("lSubmittedShipDate", "long");
            AddField("SubmittedShipMethodId", "string");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("IsPrinted", "int");
            AddField("Updated", "string");
            AddField("Inserted", "string");
            AddField("lUpdated", "long");
            AddField("lInserted", "long");
            AddField("TotalAmount", "string");
        }

        








        /// <summary>
        /// The AddField strings and the CompareTo checks below must use these exact property names,
        /// because all lookup is by string.
        /// </summary>
        public string TerritoryId { get; set; }
        public string SalesTerritoryId { get; set; }
        public string CustomerId { get; set; }
        public string SalesCallId { get; set; }
        public string OriginalSalesOrderId { get; set; }
        public string RouteId { get; set; }
        public string RadiusOrderNumber { get; set; }
        public string PONumber { get; set; }
        /// <summary>
        /// Options and Status are enums here but travel as plain int through the Int32 accessors.
        /// </summary>
        public OrderOptions Options { get; set; }
        public string RepNotes { get; set; }
        public OrderStatus Status { get; set; }
        public string ClientOrderNumber { get; set; }
        public string ShipDate { get; set; }
        public long lShipDate { get; set; }
        public string ShipMethodId { get; set; }
        public string ProcessNotes { get; set; }
        public string TxnDate { get; set; }
        public long lTxnDate { get; set; }
        public string ConfirmationDate { get; set; }
        public long lConfirmationDate { get; set; }
        public string SubmittedShipDate { get; set; }
        public long lSubmittedShipDate { get; set; }
        public string SubmittedShipMethodId { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public int IsPrinted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public string TotalAmount { get; set; }
        public string Inserted { get; set; }
        public long lInserted { get; set; }

        /// <summary>
        /// This class has no double fields, so every call is passed straight to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Uses separate if statements rather than else-if, so every comparison runs for each call.
        /// After any match, the same name and value still go to base.SetInt32Value, so the base
        /// class receives every assignment, matched or not.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            // CompareTo returns 0 only when the names compare equal, and the comparison is
            // case-sensitive, so "status" would skip this branch and reach only the base.
            if (sName.CompareTo("Status") == 0)
            {
                // The enum cast accepts any int, including values the enum does not name, and no
                // range check is made. For example, SetInt32Value("Status", n) stores n, and
                // GetInt32Value("Status") returns that same n.
                Status = (OrderStatus)nValue;
            }

            if (sName.CompareTo("Options") == 0)
            {
                Options = (OrderOptions)nValue;
            }

            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }

            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }

            if (sName.CompareTo("IsPrinted") == 0)
            {
                IsPrinted = nValue;
            }
            

            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Sets the tick fields directly without touching the matching text dates, so ShipDate and
        /// lShipDate can disagree. They agree again only after ConvertDates, which overwrites the
        /// long from the string.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lShipDate") == 0)
            {
                lShipDate = lValue;
            }

            if (sName.CompareTo("lTxnDate") == 0)
            {
                lTxnDate = lValue;
            }

            if (sName.CompareTo("lConfirmationDate") == 0)
            {
                lConfirmationDate = lValue;
            }

            if (sName.CompareTo("lSubmittedShipDate") == 0)
            {
                lSubmittedShipDate = lValue;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            if (sName.CompareTo("lInserted") == 0)
            {
                lInserted = lValue;
            }
            

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Stores sValue as given for every string column, including null. The call then goes on to
        /// the base setter as in the other setters.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("TerritoryId") == 0)
            {
                TerritoryId = sValue;
            }

            if (sName.CompareTo("SalesTerritoryId") == 0)
            {
                SalesTerritoryId = sValue;
            }

            if (sName.CompareTo("CustomerId") == 0)
            {
                CustomerId = sValue;
            }

            if (sName.CompareTo("SalesCallId") == 0)
            {
                SalesCallId = sValue;
            }

            if (sName.CompareTo("OriginalSalesOrderId") == 0)
            {
                OriginalSalesOrderId = sValue;
            }

            if (sName.CompareTo("RouteId") == 0)
            {
                RouteId = sValue;
            }

            if (sName.CompareTo("RadiusOrderNumber") == 0)
            {
                RadiusOrderNumber = sValue;
            }

            if (sName.CompareTo("PONumber") == 0)
            {
                PONumber = sValue;
            }

            

            if (sName.CompareTo("RepNotes") == 0)
            {
                RepNotes = sValue;
            }

            if (sName.CompareTo("ClientOrderNumber") == 0)
            {
                ClientOrderNumber = sValue;
            }

            if (sName.CompareTo("ShipDate") == 0)
            {
                ShipDate = sValue;
            }

            if (sName.CompareTo("ShipMethodId") == 0)
            {
                ShipMethodId = sValue;
            }

            if (sName.CompareTo("ProcessNotes") == 0)
            {
                ProcessNotes = sValue;
            }

            if (sName.CompareTo("TxnDate") == 0)
            {
                TxnDate = sValue;
            }

            if (sName.CompareTo("ConfirmationDate") == 0)
            {
                ConfirmationDate = sValue;
            }

            if (sName.CompareTo("SubmittedShipDate") == 0)
            {
                SubmittedShipDate = sValue;
            }

            if (sName.CompareTo("SubmittedShipMethodId") == 0)
            {
                SubmittedShipMethodId = sValue;
            }

            // TotalAmount is kept as text; no numeric parsing or formatting happens in this class.
            if (sName.CompareTo("TotalAmount") == 0)
            {
                TotalAmount = sValue;
            }

            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }

            

            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            if (sName.CompareTo("Inserted") == 0)
            {
                Inserted = sValue;
            }
            

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// This class has no bool fields, so the value goes straight to the base.
        /// </summary>
        public override void SetBoolValue(string sName, bool bValue)
        {
            

            base.SetBoolValue(sName, bValue);
        }






        /// <summary>
        /// Returns at the first matching name. Names not handled here, including the int and long
        /// columns such as Status or lShipDate, are answered by base.GetStringValue.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("TerritoryId") == 0)
            {
                return TerritoryId;
            }

            if (sName.CompareTo("SalesTerritoryId") == 0)
            {
                return SalesTerritoryId;
            }

            if (sName.CompareTo("CustomerId") == 0)
            {
                return CustomerId;
            }

            if (sName.CompareTo("SalesCallId") == 0)
            {
                return SalesCallId;
            }

            if (sName.CompareTo("OriginalSalesOrderId") == 0)
            {
                return OriginalSalesOrderId;
            }

            if (sName.CompareTo("RouteId") == 0)
            {
                return RouteId;
            }

            if (sName.CompareTo("RadiusOrderNumber") == 0)
            {
                return RadiusOrderNumber;
            }

            if (sName.CompareTo("PONumber") == 0)
            {
                return PONumber;
            }

            

            if (sName.CompareTo("RepNotes") == 0)
            {
                return RepNotes;
            }

            if (sName.CompareTo("ClientOrderNumber") == 0)
            {
                return ClientOrderNumber;
            }

            if (sName.CompareTo("ShipDate") == 0)
            {
                return ShipDate;
            }

            if (sName.CompareTo("ShipMethodId") == 0)
            {
                return ShipMethodId;
            }

            if (sName.CompareTo("ProcessNotes") == 0)
            {
                return ProcessNotes;
            }

            if (sName.CompareTo("TxnDate") == 0)
            {
                return TxnDate;
            }

            if (sName.CompareTo("ConfirmationDate") == 0)
            {
                return ConfirmationDate;
            }

            if (sName.CompareTo("SubmittedShipDate") == 0)
            {
                return SubmittedShipDate;
            }

            if (sName.CompareTo("SubmittedShipMethodId") == 0)
            {
                return SubmittedShipMethodId;
            }

            if (sName.CompareTo("TotalAmount") == 0)
            {
                return TotalAmount;
            }

            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }

            

            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }

            if (sName.CompareTo("Inserted") == 0)
            {
                return Inserted;
            }
            
            

            // Reached only when none of the string columns above matched.
            return base.GetStringValue(sName);
        }



        /// <summary>
        /// This class has no double fields to answer from.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            

            return base.GetDoubleValue(sName);
        }



        /// <summary>
        /// Casts the enums back to int, so an enum value set through SetInt32Value comes back as
        /// the same int.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Status") == 0)
            {
                return (int)Status;
            }

            if (sName.CompareTo("Options") == 0)
            {
                return (int)Options;
            }

            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }

            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }

            if (sName.CompareTo("IsPrinted") == 0)
            {
                return IsPrinted;
            }
            

            return base.GetInt32Value(sName);
        }



        
        

        /// <summary>
        /// This class has no bool fields to answer from.
        /// </summary>
        public override bool GetBoolValue(string sName)
        {
            

            return base.GetBoolValue(sName);
        }



        /// <summary>
        /// Returns the stored ticks as they are. If only the text dates were set, these keep their
        /// last value, which is 0 for a new object, until ConvertDates runs.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lShipDate") == 0)
            {
                return lShipDate;
            }

            if (sName.CompareTo("lTxnDate") == 0)
            {
                return lTxnDate;
            }

            if (sName.CompareTo("lConfirmationDate") == 0)
            {
                return lConfirmationDate;
            }

            if (sName.CompareTo("lSubmittedShipDate") == 0)
            {
                return lSubmittedShipDate;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            if (sName.CompareTo("lInserted") == 0)
            {
                return lInserted;
            }
            

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Rebuilds all six tick fields from their text dates, overwriting any ticks set through
        /// SetInt64Value; the strings themselves are not changed. It must run after text dates are
        /// loaded, because the *Calc methods and GetInt64Value read only the long fields.
        /// </summary>
        public override void ConvertDates()
        {
            lShipDate = LQDate.GetInt64TicksFromDateTime(ShipDate);
            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
            lConfirmationDate = LQDate.GetInt64TicksFromDateTime(ConfirmationDate);
            lSubmittedShipDate = LQDate.GetInt64TicksFromDateTime(SubmittedShipDate);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            lInserted = LQDate.GetInt64TicksFromDateTime(Inserted);
        }

        /// <summary>
        /// Formats lShipDate back to text. It reads the long, not ShipDate, so it reflects ShipDate
        /// only after ConvertDates or a matching SetInt64Value.
        /// </summary>
        public string ShipDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lShipDate);
        }

        /// <summary>
        /// Reads lSubmittedShipDate only, so it lags SubmittedShipDate until ConvertDates runs.
        /// </summary>
        public string SubmittedShipDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lSubmittedShipDate);
        }

        /// <summary>
        /// Reads lConfirmationDate only, so it lags ConfirmationDate until ConvertDates runs.
        /// </summary>
        public string ConfirmationDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lConfirmationDate);
        }

        /// <summary>
        /// Reads lTxnDate only, so it lags TxnDate until ConvertDates runs.
        /// </summary>
        public string TxnDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lTxnDate);
        }

        /// <summary>
        /// Reads lUpdated only, so it lags Updated until ConvertDates runs.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        /// <summary>
        /// Reads lInserted only, so it lags Inserted until ConvertDates runs.
        /// </summary>
        public string InsertedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lInserted);
        }






    }
}
