/*
 * Describes one invoice line with product, package, quantity, price, discount, inventory-site and
 * date fields, keyed by the inherited Id. The constructor sets table, API, sync and display names,
 * defaults every property, and registers each property under the type whose accessors serve it.
 * The string, int, long and double Get and Set overrides each test every name they own and then
 * call the base, which handles "Id" or returns a default. ConvertDates fills both tick fields from
 * their strings in one call, and UpdatedCalc and TxnDateCalc turn the ticks back into strings.
 */
using System;
using SQLite;
using GalreNix;
using Xamarin.Forms;
using System.Security;

namespace GalreNix
{
    public class InvoiceItems : GenericItem
    {
        // item is a GenericItem with all fields filled in

        // constructors

        public InvoiceItems()
        {
            m_sTableName = "InvoiceItems";
            // The API name is singular ("InvoiceItem") and the table name is plural
            // ("InvoiceItems"). The sync name copies the API name, whereas InventoryCodes copies
            // its table name.
            m_sAPITableName = "InvoiceItem";
            m_sHumanReadableName = "Invoice Item";
            m_sHumanReadablePluralName = "Invoice Items";
            m_sRadiusSyncTableName = m_sAPITableName;
            // initialize fields
            InvoiceId = "";
            ProductId = "";
            PackageId = "";
            Quantity = 0.0;
            SalesOrderQuantity = 0.0;
            Price = 0.0;
            LineAmount = 0.0;
            PriceCode = "";
            InventoryCode = 0;
            discountCode = 0;
            // discountValue is a double; the int literal 0 converts implicitly to 0.0.
            discountValue = 0;
            ReferenceItemId = "";
            TxnDate = "";
            lTxnDate = 0;
            LineNumber = 0;
            RadiusLineNumber = 0;
            Identifier = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            InventorySiteId = "";
            InventorySiteIdentifier = "";
            InventorySiteRefFullName = "";
            IsDeleted = 0;
            // Twenty-four fields are registered here, so together with Id from GenericItem the
            // list holds 25 entries. Fields registered as "double" are the ones SetDoubleValue and
            // GetDoubleValue serve.
            AddField("InvoiceId", "string");
            AddField("ProductId", "string");
            AddField("PackageId", "string");
            AddField("Quantity", "double");
            AddField("SalesOrderQuantity", "double");
            AddField("Price", "double");
            AddField("LineAmount", "double");
            AddField("PriceCode", "string");
            AddField("InventoryCode", "int");
            AddField("discountCode", "int");
            AddField("discountValue", "double");
            AddField("ReferenceItemId", "string");
            AddField("TxnDate", "string");
            AddField("lTxnDate", "long");
            AddField("LineNumber", "int");
            AddField("RadiusLineNumber", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("InventorySiteId", "string");
            AddField("InventorySiteIdentifier", "string");
            AddField("InventorySiteRefFullName", "string");
            AddField("IsDeleted", "int");

        }

        // access fields

        public override void SetInt32Value(string sName, int nValue)
        {
            // Handles six int names. discountValue is a double, so it is not matched here and must
            // go through SetDoubleValue.
            if (sName.CompareTo("InventoryCode") == 0) InventoryCode = nValue;
            if (sName.CompareTo("discountCode") == 0) discountCode = nValue;
            if (sName.CompareTo("LineNumber") == 0) LineNumber = nValue;
            if (sName.CompareTo("RadiusLineNumber") == 0) RadiusLineNumber = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Values are stored as given, and nothing here recomputes LineAmount. For example, setting
        /// Quantity to 3 with Price 2.5 leaves LineAmount at whatever it was last set to, not 7.5.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("Quantity") == 0) Quantity = dbValue;
            if (sName.CompareTo("SalesOrderQuantity") == 0) SalesOrderQuantity = dbValue;
            if (sName.CompareTo("Price") == 0) Price = dbValue;
            if (sName.CompareTo("LineAmount") == 0) LineAmount = dbValue;
            if (sName.CompareTo("discountValue") == 0) discountValue = dbValue;
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Setting a tick field directly does not touch its string. A later ConvertDates overwrites
        /// both tick fields from the strings.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lTxnDate") == 0) lTxnDate = lValue;
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Eleven string names are matched. Every call then goes on to GenericItem, which acts only
        /// on "Id".
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("PriceCode") == 0) PriceCode = sValue;
            if (sName.CompareTo("InvoiceId") == 0) InvoiceId = sValue;
            if (sName.CompareTo("ProductId") == 0) ProductId = sValue;
            if (sName.CompareTo("PackageId") == 0) PackageId = sValue;
            if (sName.CompareTo("ReferenceItemId") == 0) ReferenceItemId = sValue;
            if (sName.CompareTo("TxnDate") == 0) TxnDate = sValue;
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            if (sName.CompareTo("InventorySiteId") == 0) InventorySiteId = sValue;
            if (sName.CompareTo("InventorySiteIdentifier") == 0) InventorySiteIdentifier = sValue;
            if (sName.CompareTo("InventorySiteRefFullName") == 0) InventorySiteRefFullName = sValue;
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Unmatched names fall through to GenericItem, so "Id" returns the key and an unknown name
        /// returns "".
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("PriceCode") == 0) return PriceCode;
            if (sName.CompareTo("InvoiceId") == 0) return InvoiceId;
            if (sName.CompareTo("ProductId") == 0) return ProductId;
            if (sName.CompareTo("PackageId") == 0) return PackageId;
            if (sName.CompareTo("ReferenceItemId") == 0) return ReferenceItemId;
            if (sName.CompareTo("TxnDate") == 0) return TxnDate;
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("Updated") == 0) return Updated;
            if (sName.CompareTo("InventorySiteId") == 0) return InventorySiteId;
            if (sName.CompareTo("InventorySiteIdentifier") == 0) return InventorySiteIdentifier;
            if (sName.CompareTo("InventorySiteRefFullName") == 0) return InventorySiteRefFullName;
            return base.GetStringValue(sName);
        }
      
        /// <summary>
        /// A name outside these five returns the base default of 0, so a misspelled name reads as
        /// zero instead of failing.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("Quantity") == 0) return Quantity;
            if (sName.CompareTo("SalesOrderQuantity") == 0) return SalesOrderQuantity;
            if (sName.CompareTo("Price") == 0) return Price;
            if (sName.CompareTo("LineAmount") == 0) return LineAmount;
            if (sName.CompareTo("discountValue") == 0) return discountValue;

            return base.GetDoubleValue(sName);
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("InventoryCode") == 0) return InventoryCode;
            if (sName.CompareTo("discountCode") == 0) return discountCode;
            if (sName.CompareTo("LineNumber") == 0) return LineNumber;
            if (sName.CompareTo("RadiusLineNumber") == 0) return RadiusLineNumber;
            if (sName.CompareTo("Editted") == 0) return Editted;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// lTxnDate and lUpdated are the only long fields. Any other name gives 0.
        /// </summary>
        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lTxnDate") == 0) return lTxnDate;
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Rebuilds both tick fields: lTxnDate from TxnDate and lUpdated from Updated. Call it
        /// after changing either string so the pair stays in step.
        /// </summary>
        public override void ConvertDates()
        {
            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        /// <summary>
        /// Does the reverse of the TxnDate half of ConvertDates by building a string from lTxnDate.
        /// If TxnDate changed later without ConvertDates, the result reflects the stored ticks, not
        /// the newer string.
        /// </summary>
        public string TxnDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lTxnDate);
        }
        // member variables

        public string InvoiceId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public double SalesOrderQuantity { get; set; }
        public double Price { get; set; }
        public double LineAmount { get; set; }
        public string PriceCode { get; set; }
        public int InventoryCode { get; set; }
        public int discountCode { get; set; }
        public double discountValue { get; set; }
        public string ReferenceItemId { get; set; }
        public string TxnDate { get; set; }
        public long lTxnDate { get; set; }
        /// <summary>
        /// LineNumber and RadiusLineNumber are separate ints. Both are 0 until set, and both go
        /// through the Int32 accessors.
        /// </summary>
        public int LineNumber { get; set; }
        public int RadiusLineNumber { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public string InventorySiteId { get; set; }
        public string InventorySiteIdentifier { get; set; }
        public string InventorySiteRefFullName { get; set; }

    }

}
