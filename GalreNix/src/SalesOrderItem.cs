/*
 * Holds one sales order line as named, typed columns, one property per column. The constructor
 * sets the table names, gives every property a starting value and registers each column with
 * AddField under a type word. The typed Set and Get overrides find a column by its exact name with
 * string.CompareTo, then write or read the matching property. Setters always pass the call on to
 * the base as well, while getters pass on only names they do not handle. ConvertDates fills the
 * two tick columns from their date strings, and TxnDateCalc and UpdatedCalc turn those ticks back
 * into text through LQDate.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Sales order line received from the server and stored on the device. Each column is named in
    /// the AddField list, as a property and in the matching typed getter and setter.
    /// </summary>
    public class SalesOrderItem : GenericItem
    {
        /// <summary>
        /// The type word given to AddField has to match the accessor that serves the column:
        /// "string" columns are handled in SetStringValue and GetStringValue, "int" in the Int32
        /// pair, "long" in the Int64 pair and "double" in the Double pair. For example, "Quantity"
        /// is registered as "double" and is handled only in SetDoubleValue and GetDoubleValue.
        /// </summary>
        public SalesOrderItem()
        {
            // The local table name is singular while the API and sync names use the plural
            // "SalesOrderItems".
            m_sTableName = "SalesOrderItem";
            m_sAPITableName = "SalesOrderItems";
            m_sHumanReadableName = "Sales Order Item";
            m_sHumanReadablePluralName = "Sales Order Items";
            // The sync name is copied from the API name, so both read "SalesOrderItems".
            m_sRadiusSyncTableName = m_sAPITableName;

            // Every string starts as "" and every number as 0, so a new line can be read by name
            // before anything is loaded into it.
            SalesOrderId = "";
            InventorySiteId = "";
            InventorySiteIdentifier = "";
            InventorySiteRefFullName = "";
            RadiusLineNumber = 0;
            ClientLineNumber = 0;
            ProductId = "";
            PackageId = "";
            Quantity = 0;
            PriceListId = "";
            Price = 0;
            RepNotes = "";
            ProcessNotes = "";
            SubmittedQuantity = 0;
            SubmittedPrice = 0;
            TxnDate = "";
            lTxnDate = 0;
            Identifier = "";
            Editted = 0;
            IsDeleted = 0;
            Updated = "";
            lUpdated = 0;
            PickedQuantity = 0;
            BackOrderQty = 0;
            BackQtyResposeNote = "";
            Total = 0;

            // Registering a column here without a branch in the matching typed override leaves its
            // value to the base accessors, and the property of the same name is never touched.
            AddField("SalesOrderId", "string");
            AddField("InventorySiteId", "string");
            AddField("InventorySiteIdentifier", "string");
            AddField("InventorySiteRefFullName", "string");
            AddField("RadiusLineNumber", "int");
            AddField("ClientLineNumber", "int");
            AddField("ProductId", "string");
            AddField("PackageId", "string");
            AddField("Quantity", "double");
            AddField("PriceListId", "string");
            AddField("Price", "double");
            AddField("RepNotes", "string");
            AddField("ProcessNotes", "string");
            AddField("SubmittedQuantity", "double");
            AddField("SubmittedPrice", "double");
            AddField("TxnDate", "string");
            // The l-prefixed columns hold the date text before them as ticks. ConvertDates fills
            // them; the server does not send them.
            AddField("lTxnDate", "long");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("PickedQuantity", "double");
            AddField("BackOrderQty", "double");
            // The spelling "BackQtyResposeNote" must stay as it is; the order views bind to it by
            // that name.
            AddField("BackQtyResposeNote", "string");
            AddField("Total", "double");
        }

        public string SalesOrderId { get; set; }
        public string InventorySiteId { get; set; }
        public string InventorySiteIdentifier { get; set; }
        public string InventorySiteRefFullName { get; set; }
        public int RadiusLineNumber { get; set; }
        public int ClientLineNumber { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public string PriceListId { get; set; }
        public double Price { get; set; }
        public string RepNotes { get; set; }
        public string ProcessNotes { get; set; }
        public double SubmittedQuantity { get; set; }
        public double SubmittedPrice { get; set; }
        public string TxnDate { get; set; }
        public long lTxnDate { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public double PickedQuantity { get; set; }
        public double BackOrderQty { get; set; }
        public string BackQtyResposeNote { get; set; }
        /// <summary>
        /// Sent back to the server with the line; nothing on the device recomputes it from
        /// Quantity and Price.
        /// </summary>
        public double Total { get; set; }

        /// <summary>
        /// The branches do not return, so every name is tested against all seven double columns
        /// before the base call. Example: ("Price", 12.5) sets Price to 12.5 and then calls
        /// base.SetDoubleValue("Price", 12.5). An unknown name such as "Foo" changes no property
        /// here and reaches only the base. A null sName throws a NullReferenceException at the
        /// first CompareTo, before anything is stored.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("Quantity") == 0)
            {
                Quantity = dbValue;
            }

            if (sName.CompareTo("Price") == 0)
            {
                Price = dbValue;
            }

            if (sName.CompareTo("SubmittedQuantity") == 0)
            {
                SubmittedQuantity = dbValue;
            }

            if (sName.CompareTo("SubmittedPrice") == 0)
            {
                SubmittedPrice = dbValue;
            }

            if (sName.CompareTo("PickedQuantity") == 0)
            {
                PickedQuantity = dbValue;
            }

            if (sName.CompareTo("BackOrderQty") == 0)
            {
                BackOrderQty = dbValue;
            }

            if (sName.CompareTo("Total") == 0)
            {
                Total = dbValue;
            }

            // This runs for handled and unhandled names alike, so any work the base does on a set
            // also happens for this class's own columns.
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Each branch is a separate if, and the base setter always runs afterwards, so the base
        /// also sees the names handled here.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("RadiusLineNumber") == 0)
            {
                RadiusLineNumber = nValue;
            }

            if (sName.CompareTo("ClientLineNumber") == 0)
            {
                ClientLineNumber = nValue;
            }

            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }

            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }

            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Setting a tick column here does not change TxnDate or Updated. A later ConvertDates call
        /// replaces these values with ticks computed from the strings.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lTxnDate") == 0)
            {
                lTxnDate = lValue;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            // As in the other setters, the base gets every name, including lTxnDate and lUpdated.
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// The value is stored as given, with no trimming and no null check. A null sValue
        /// therefore replaces the "" set by the constructor, and GetStringValue will later return
        /// null for that column.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("SalesOrderId") == 0)
            {
                SalesOrderId = sValue;
            }

            if (sName.CompareTo("InventorySiteId") == 0)
            {
                InventorySiteId = sValue;
            }

            if (sName.CompareTo("InventorySiteIdentifier") == 0)
            {
                InventorySiteIdentifier = sValue;
            }

            if (sName.CompareTo("InventorySiteRefFullName") == 0)
            {
                InventorySiteRefFullName = sValue;
            }

            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }

            if (sName.CompareTo("PackageId") == 0)
            {
                PackageId = sValue;
            }

            if (sName.CompareTo("PriceListId") == 0)
            {
                PriceListId = sValue;
            }

            if (sName.CompareTo("RepNotes") == 0)
            {
                RepNotes = sValue;
            }

            if (sName.CompareTo("ProcessNotes") == 0)
            {
                ProcessNotes = sValue;
            }

            if (sName.CompareTo("TxnDate") == 0)
            {
                // Changing TxnDate leaves lTxnDate holding its old ticks until ConvertDates runs
                // again. Until then, TxnDateCalc shows the earlier date.
                TxnDate = sValue;
            }

            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                // The same holds for Updated and lUpdated.
                Updated = sValue;
            }

            if (sName.CompareTo("BackQtyResposeNote") == 0)
            {
                BackQtyResposeNote = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Unlike the setters, each getter returns on its first match, so the base sees only names
        /// that none of the branches handled. What the base returns for those names is decided
        /// there.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("SalesOrderId") == 0)
            {
                return SalesOrderId;
            }

            if (sName.CompareTo("InventorySiteId") == 0)
            {
                return InventorySiteId;
            }

            if (sName.CompareTo("InventorySiteIdentifier") == 0)
            {
                return InventorySiteIdentifier;
            }

            if (sName.CompareTo("InventorySiteRefFullName") == 0)
            {
                return InventorySiteRefFullName;
            }

            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;
            }

            if (sName.CompareTo("PackageId") == 0)
            {
                return PackageId;
            }

            if (sName.CompareTo("PriceListId") == 0)
            {
                return PriceListId;
            }

            if (sName.CompareTo("RepNotes") == 0)
            {
                return RepNotes;
            }

            if (sName.CompareTo("ProcessNotes") == 0)
            {
                return ProcessNotes;
            }

            if (sName.CompareTo("TxnDate") == 0)
            {
                return TxnDate;
            }

            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }

            if (sName.CompareTo("BackQtyResposeNote") == 0)
            {
                return BackQtyResposeNote;
            }

            // Names that are int, long or double columns of this class also end up here when asked
            // for as strings, because no conversion between types is done in this class.
            return base.GetStringValue(sName);
        }

        /// <summary>
        /// A value is returned exactly as stored. For example, after SetDoubleValue("Total", 40.0)
        /// a call to GetDoubleValue("Total") gives 40.0, whatever Quantity and Price hold.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("Quantity") == 0)
            {
                return Quantity;
            }

            if (sName.CompareTo("Price") == 0)
            {
                return Price;
            }

            if (sName.CompareTo("SubmittedQuantity") == 0)
            {
                return SubmittedQuantity;
            }

            if (sName.CompareTo("SubmittedPrice") == 0)
            {
                return SubmittedPrice;
            }

            if (sName.CompareTo("PickedQuantity") == 0)
            {
                return PickedQuantity;
            }

            if (sName.CompareTo("BackOrderQty") == 0)
            {
                return BackOrderQty;
            }

            if (sName.CompareTo("Total") == 0)
            {
                return Total;
            }

            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// No range is checked on read or write. Editted and IsDeleted hold any int written through
        /// SetInt32Value, not just 0 or 1.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("RadiusLineNumber") == 0)
            {
                return RadiusLineNumber;
            }

            if (sName.CompareTo("ClientLineNumber") == 0)
            {
                return ClientLineNumber;
            }

            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }

            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }

            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// Both tick columns start at 0 from the constructor and stay 0 until ConvertDates or
        /// SetInt64Value writes them.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lTxnDate") == 0)
            {
                return lTxnDate;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Call after the date strings are loaded. Until then the tick columns keep their earlier
        /// values, which are 0 for a new line.
        /// </summary>
        public override void ConvertDates()
        {
            // The two conversions do not depend on each other, so their order does not matter.
            // Each one overwrites its tick column, including any value set earlier through
            // SetInt64Value. The value stored for an empty or unparsable string is whatever
            // LQDate.GetInt64TicksFromDateTime returns for it.
            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// The text is rebuilt from lTxnDate, not read from TxnDate. It reflects the last
        /// ConvertDates or SetInt64Value call, which can differ from the current TxnDate string.
        /// </summary>
        public string TxnDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lTxnDate);
        }

        /// <summary>
        /// Like TxnDateCalc, this reads only the tick column lUpdated, so it lags behind Updated
        /// until ConvertDates runs again.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
