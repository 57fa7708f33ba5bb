/*
 * Holds one sales order line as typed properties and exposes them to the generic storage layer by
 * column name. The constructor names the tables, gives every property an empty or zero value and
 * registers each column with a type string through AddField. The typed Get and Set overrides then
 * route a column name to the property of that type and pass every name to the base class as well,
 * or fall through to it. Each date is kept as server text and as a tick long; ConvertDates turns
 * the text into ticks, and the Calc methods turn ticks back into text.
 */
using System;

namespace GalreNix
{
    /// <summary>
    /// Sales order line edited on the device, the local counterpart of SalesOrderItemLocalServer.
    /// Editted, lTxnDate and lUpdated exist only here; the other columns keep the server names so
    /// rows deserialize straight from the sync JSON.
    /// </summary>
    public class SalesOrderItemLocal : GenericItem
    {
        /// <summary>
        /// Each column appears in three places: an initial value, an AddField call and a branch in
        /// the Get and Set overrides of its type. A column added in only one of these places is
        /// just passed on to the base class by the accessors here.
        /// </summary>
        public SalesOrderItemLocal()
        {
            // The local table name and the API name differ only by the trailing "s", and the sync
            // table uses the API name.
            m_sTableName = "SalesOrderItemLocal";
            m_sAPITableName = "SalesOrderItemLocals";
            m_sHumanReadableName = "Sales Order Item Local";
            m_sHumanReadablePluralName = "Sales Order Item Locals";
            m_sRadiusSyncTableName = m_sAPITableName;

            // Every string starts as "" and every number as 0, matching SalesOrderItemLocalServer.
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
            // Every tick field starts at 0 and stays there until ConvertDates or SetInt64Value
            // fills it, while the text dates start as empty strings.
            lTxnDate = 0;
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            Inserted = "";
            lInserted = 0;
            Editted = 0;
            // The flags are ints, not bools, like the server shape.
            IsDeleted = 0;
            IsSent = 0;
            OriginalOrderGuideId = "";
            ReturnPrice = 0;
            QuantityExpected = 0;
            QuantityFound = 0;
            Status = 0;
            IsRequired = 0;
            IsApproved = 0;
            QtyDelivered = 0;
            PriceExpected = 0;
            PriceFound = 0;
            PriceDelivery = 0;
            QtyRequest = 0;
            PriceRequest = 0;
            QtyApproved = 0;
            PriceApproved = 0;
            PickedQuantity = 0;
            PickerNote = "";
            TruckQuantityNotes = "";
            BackOrderQty = 0;
            DeliveryPriceNotes = "";
            DeliveryQuantityNotes = "";

            // The type strings match the overrides below: the 17 "double" columns are handled by
            // SetDoubleValue and GetDoubleValue, the 8 "int" columns by the Int32 pair, the 3
            // "long" columns by the Int64 pair and the 18 "string" columns by the string pair.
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
            // Each date is kept twice: as the text the server sends and as long ticks.
            // ConvertDates fills the tick column from the text.
            AddField("lTxnDate", "long");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("Inserted", "string");
            AddField("lInserted", "long");
            // Editted, IsDeleted and IsSent are registered as "int", so by name they are read and
            // written only through SetInt32Value and GetInt32Value.
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("IsSent", "int");
            AddField("OriginalOrderGuideId", "string");
            AddField("ReturnPrice", "double");
            AddField("QuantityExpected", "double");
            AddField("QuantityFound", "double");
            AddField("Status", "int");
            AddField("IsRequired", "int");
            AddField("IsApproved", "int");
            AddField("QtyDelivered", "double");
            AddField("PriceExpected", "double");
            AddField("PriceFound", "double");
            AddField("PriceDelivery", "double");
            AddField("QtyRequest", "double");
            AddField("PriceRequest", "double");
            AddField("QtyApproved", "double");
            AddField("PriceApproved", "double");
            AddField("PickedQuantity", "double");
            AddField("PickerNote", "string");
            AddField("TruckQuantityNotes", "string");
            AddField("BackOrderQty", "double");
            AddField("DeliveryPriceNotes", "string");
            AddField("DeliveryQuantityNotes", "string");
        }

        /// <summary>
        /// Each property name is spelled exactly like the column name registered above, Editted
        /// included, because the accessors below find properties by comparing against those
        /// strings.
        /// </summary>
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
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public string Inserted { get; set; }
        public long lInserted { get; set; }
        /// <summary>
        /// Set to 1 for a line waiting to be uploaded and back to 0 once the server accepts it.
        /// </summary>
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public int IsSent { get; set; }
        public string OriginalOrderGuideId { get; set; }
        public double ReturnPrice { get; set; }
        public double QuantityExpected { get; set; }
        public double QuantityFound { get; set; }
        public int Status { get; set; }
        public int IsRequired { get; set; }
        public int IsApproved { get; set; }
        public double QtyDelivered { get; set; }
        public double PriceExpected { get; set; }
        public double PriceFound { get; set; }
        public double PriceDelivery { get; set; }
        public double QtyRequest { get; set; }
        public double PriceRequest { get; set; }
        public double QtyApproved { get; set; }
        public double PriceApproved { get; set; }
        public double PickedQuantity { get; set; }
        public string PickerNote { get; set; }
        public string TruckQuantityNotes { get; set; }
        public double BackOrderQty { get; set; }
        public string DeliveryPriceNotes { get; set; }
        public string DeliveryQuantityNotes { get; set; }

        /// <summary>
        /// Each name is tested in its own if with no else, so every comparison runs even after a
        /// match. The base SetDoubleValue is always called afterwards with the same pair. CompareTo
        /// is case-sensitive, so "quantity" sets nothing here. A null sName throws at the first
        /// comparison, because CompareTo is called on it. A column of another type, such as
        /// "Status", is only passed to the base class.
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

            if (sName.CompareTo("ReturnPrice") == 0)
            {
                ReturnPrice = dbValue;
            }

            if (sName.CompareTo("QuantityExpected") == 0)
            {
                QuantityExpected = dbValue;
            }

            if (sName.CompareTo("QuantityFound") == 0)
            {
                QuantityFound = dbValue;
            }

            if (sName.CompareTo("QtyDelivered") == 0)
            {
                QtyDelivered = dbValue;
            }

            if (sName.CompareTo("PriceExpected") == 0)
            {
                PriceExpected = dbValue;
            }

            if (sName.CompareTo("PriceFound") == 0)
            {
                PriceFound = dbValue;
            }

            if (sName.CompareTo("PriceDelivery") == 0)
            {
                PriceDelivery = dbValue;
            }

            if (sName.CompareTo("QtyRequest") == 0)
            {
                QtyRequest = dbValue;
            }

            if (sName.CompareTo("PriceRequest") == 0)
            {
                PriceRequest = dbValue;
            }

            if (sName.CompareTo("QtyApproved") == 0)
            {
                QtyApproved = dbValue;
            }

            if (sName.CompareTo("PriceApproved") == 0)
            {
                PriceApproved = dbValue;
            }

            if (sName.CompareTo("PickedQuantity") == 0)
            {
                PickedQuantity = dbValue;
            }

            if (sName.CompareTo("BackOrderQty") == 0)
            {
                BackOrderQty = dbValue;
            }

            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Follows the same pattern as SetDoubleValue for the "int" columns. Calling it with a
        /// double column such as "Quantity" leaves Quantity unchanged here and only forwards the
        /// call to the base class.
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

            // Editted is written like any other int column; setting it changes no other field,
            // such as IsSent.
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }

            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }

            if (sName.CompareTo("IsSent") == 0)
            {
                IsSent = nValue;
            }

            if (sName.CompareTo("Status") == 0)
            {
                Status = nValue;
            }

            if (sName.CompareTo("IsRequired") == 0)
            {
                IsRequired = nValue;
            }

            if (sName.CompareTo("IsApproved") == 0)
            {
                IsApproved = nValue;
            }

            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Writes only the three tick fields and never the matching text, so TxnDate and lTxnDate
        /// can disagree. A later ConvertDates overwrites the values set here with ticks computed
        /// from the text.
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

            if (sName.CompareTo("lInserted") == 0)
            {
                lInserted = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Date strings set here do not update their tick fields. Call ConvertDates afterwards so
        /// the l-prefixed values match the text.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            // The three text date columns, TxnDate, Updated and Inserted, are among the 18 names
            // handled here, and each value is stored exactly as passed, null included.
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
                TxnDate = sValue;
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

            if (sName.CompareTo("OriginalOrderGuideId") == 0)
            {
                OriginalOrderGuideId = sValue;
            }

            if (sName.CompareTo("PickerNote") == 0)
            {
                PickerNote = sValue;
            }

            if (sName.CompareTo("TruckQuantityNotes") == 0)
            {
                TruckQuantityNotes = sValue;
            }

            if (sName.CompareTo("DeliveryPriceNotes") == 0)
            {
                DeliveryPriceNotes = sValue;
            }

            if (sName.CompareTo("DeliveryQuantityNotes") == 0)
            {
                DeliveryQuantityNotes = sValue;
            }

            // The base setter is called even when a branch above matched, as in the other setters.
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns at the first matching name. Names not listed here, every number column included,
        /// fall through to the base GetStringValue. A property set to null through SetStringValue
        /// comes back as null, not as the empty string the constructor gave it.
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

            if (sName.CompareTo("Inserted") == 0)
            {
                return Inserted;
            }

            if (sName.CompareTo("OriginalOrderGuideId") == 0)
            {
                return OriginalOrderGuideId;
            }

            if (sName.CompareTo("PickerNote") == 0)
            {
                return PickerNote;
            }

            if (sName.CompareTo("TruckQuantityNotes") == 0)
            {
                return TruckQuantityNotes;
            }

            if (sName.CompareTo("DeliveryPriceNotes") == 0)
            {
                return DeliveryPriceNotes;
            }

            if (sName.CompareTo("DeliveryQuantityNotes") == 0)
            {
                return DeliveryQuantityNotes;
            }

            return base.GetStringValue(sName);
        }

        /// <summary>
        /// Covers the same 17 names as SetDoubleValue and returns at the first match. Quantity and
        /// Price come back as stored; this class never computes a line total from them.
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

            if (sName.CompareTo("ReturnPrice") == 0)
            {
                return ReturnPrice;
            }

            if (sName.CompareTo("QuantityExpected") == 0)
            {
                return QuantityExpected;
            }

            if (sName.CompareTo("QuantityFound") == 0)
            {
                return QuantityFound;
            }

            if (sName.CompareTo("QtyDelivered") == 0)
            {
                return QtyDelivered;
            }

            if (sName.CompareTo("PriceExpected") == 0)
            {
                return PriceExpected;
            }

            if (sName.CompareTo("PriceFound") == 0)
            {
                return PriceFound;
            }

            if (sName.CompareTo("PriceDelivery") == 0)
            {
                return PriceDelivery;
            }

            if (sName.CompareTo("QtyRequest") == 0)
            {
                return QtyRequest;
            }

            if (sName.CompareTo("PriceRequest") == 0)
            {
                return PriceRequest;
            }

            if (sName.CompareTo("QtyApproved") == 0)
            {
                return QtyApproved;
            }

            if (sName.CompareTo("PriceApproved") == 0)
            {
                return PriceApproved;
            }

            if (sName.CompareTo("PickedQuantity") == 0)
            {
                return PickedQuantity;
            }

            if (sName.CompareTo("BackOrderQty") == 0)
            {
                return BackOrderQty;
            }

            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// The flags come back as stored ints, and nothing in this class limits them to 0 and 1.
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

            if (sName.CompareTo("IsSent") == 0)
            {
                return IsSent;
            }

            if (sName.CompareTo("Status") == 0)
            {
                return Status;
            }

            if (sName.CompareTo("IsRequired") == 0)
            {
                return IsRequired;
            }

            if (sName.CompareTo("IsApproved") == 0)
            {
                return IsApproved;
            }

            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// The ticks returned match the text dates only as of the last ConvertDates call or Int64
        /// write.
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

            if (sName.CompareTo("lInserted") == 0)
            {
                return lInserted;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Turns the date strings into tick values for the l-prefixed fields. Run it after the
        /// strings change, or reads by tick value return old dates.
        /// </summary>
        public override void ConvertDates()
        {
            // All three tick fields are recomputed together, so a date string that has not changed
            // still overwrites any tick value set directly through SetInt64Value.
            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            lInserted = LQDate.GetInt64TicksFromDateTime(Inserted);
        }

        public string TxnDateCalc()
        {
            // Rebuilds a date string from lTxnDate, not from TxnDate, so it shows the stored ticks
            // even when the TxnDate text has changed since the last ConvertDates.
            return LQDate.GetStringFromInt64DateTicks(lTxnDate);
        }

        public string UpdatedCalc()
        {
            // Reads lUpdated, so it follows Updated only as of the last ConvertDates.
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string InsertedCalc()
        {
            // Reads lInserted, so it follows Inserted only as of the last ConvertDates.
            return LQDate.GetStringFromInt64DateTicks(lInserted);
        }
    }
}
