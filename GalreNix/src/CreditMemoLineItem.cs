/*
 * Holds one credit memo line item as typed properties and lets generic code read and write it by
 * field name through the GenericItem overloads. The constructor sets the table names, gives every
 * property an empty or zero start value and registers each field name with a type tag. The Set and
 * Get overloads then route a name to the matching property. Each Set overload assigns the property
 * and then always passes the same name and value on to the base class, while each Get overload
 * returns at the first matching name and otherwise defers to the base. ConvertDates fills the long
 * tick fields from the text dates Updated and TxnDate.
 */
using System;

namespace GalreNix
{
    public class CreditMemoLineItem : GenericItem
    {
        /// <summary>
        /// The sync table name is the plural CreditMemoLineItems, while the local and API names are
        /// singular. Every string starts empty rather than null, so a fresh item never hands back
        /// null from GetStringValue for its own fields.
        /// </summary>
        public CreditMemoLineItem() : base()
        {
            m_sTableName = "CreditMemoLineItem";
            m_sAPITableName = "CreditMemoLineItem";
            m_sHumanReadableName = "Credit Memo Line Item";
            m_sHumanReadablePluralName = "Credit Memo Line Items";
            m_sRadiusSyncTableName = "CreditMemoLineItems";

            CreditMemoId = "";
            ProductId = "";
            PackageId = "";
            ItemQuantity = 0.00;
            ItemRate = 0.00;
            ItemAmount = 0.00;
            PriceListId = "";
            Price = 0.00;
            TxnDate = "";
            lTxnDate = 0;
            Status = 0;
            Identifier = "";
            Editted = 0;
            IsDeleted = 0;
            Updated = "";

            CreditMemoNotes = "";
            InventorySiteId = "";
            InventorySiteIdentifier = "";
            InventorySiteRefFullName = "";

            lUpdated = 0;

            // Each type tag here matches the overload that handles the name: string fields in the
            // string pair, double in the Double pair, int in Int32 and long in Int64. Adding a
            // field takes edits kept in step: the property, its start value, this registration and
            // both overloads of its type.
            this.AddField("CreditMemoId", "string");
            this.AddField("ProductId", "string");
            this.AddField("PackageId", "string");
            this.AddField("ItemQuantity", "double");
            this.AddField("ItemRate", "double");
            this.AddField("ItemAmount", "double");
            this.AddField("PriceListId", "string");
            this.AddField("Price", "double");
            this.AddField("TxnDate", "string");
            this.AddField("lTxnDate", "long");
            this.AddField("Status", "int");
            this.AddField("Identifier", "string");
            this.AddField("Editted", "int");
            this.AddField("IsDeleted", "int");
            this.AddField("Updated", "string");

            this.AddField("CreditMemoNotes", "string");
            this.AddField("InventorySiteId", "string");
            this.AddField("InventorySiteIdentifier", "string");
            this.AddField("InventorySiteRefFullName", "string");

            this.AddField("lUpdated", "long");
        }

        public override void SetDoubleValue(String sName, Double dbValue)
        {
            // These are separate ifs rather than else-if, so every comparison runs, but with
            // distinct names at most one assigns. CompareTo returns 0 only on equal text, and a
            // null sName throws here before anything is stored.
            if (sName.CompareTo("Price") == 0)
            {
                Price = dbValue;
            }
            if (sName.CompareTo("ItemQuantity") == 0)
            {
                ItemQuantity = dbValue;
            }
            if (sName.CompareTo("ItemRate") == 0)
            {
                ItemRate = dbValue;
            }
            if (sName.CompareTo("ItemAmount") == 0)
            {
                ItemAmount = dbValue;
            }

            // Runs for every name, matched or not, so the base class sees each value as well. A
            // name this class does not list, such as a misspelled field, is handled by the base
            // alone.
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// For example, SetInt32Value("IsDeleted", 1) stores 1 in IsDeleted, leaves Status and
        /// Editted unchanged and forwards the same pair to the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Status") == 0)
            {
                Status = nValue;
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
        /// The tick fields are set directly here, but ConvertDates overwrites both from the text
        /// dates, so a value stored here lasts only until the next ConvertDates call.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            if (sName.CompareTo("lTxnDate") == 0)
            {
                lTxnDate = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Covers the eleven string fields registered in the constructor. sValue is stored as
        /// given, null included, with no trimming or check.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("CreditMemoId") == 0)
            {
                CreditMemoId = sValue;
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

            if (sName.CompareTo("CreditMemoNotes") == 0)
            {
                CreditMemoNotes = sValue;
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

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns at the first match, so for a name this class handles the base is never asked.
        /// Any other name falls through to base.GetStringValue.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CreditMemoId") == 0)
            {
                return CreditMemoId;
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

            if (sName.CompareTo("CreditMemoNotes") == 0)
            {
                return CreditMemoNotes;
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

            return (base.GetStringValue(sName));
        }

        public override Double GetDoubleValue(String sName)
        {
            if (sName.CompareTo("Price") == 0)
            {
                return Price;
            }
            if (sName.CompareTo("ItemQuantity") == 0)
            {
                return ItemQuantity;
            }
            if (sName.CompareTo("ItemRate") == 0)
            {
                return ItemRate;
            }
            if (sName.CompareTo("ItemAmount") == 0)
            {
                return ItemAmount;
            }

            return (base.GetDoubleValue(sName));
        }

        public override int GetInt32Value(string sName)
        {

            if (sName.CompareTo("Status") == 0)
            {
                return Status;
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

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lTxnDate") == 0)
            {
                return lTxnDate;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return (base.GetInt64Value(sName));
        }

        /// <summary>
        /// Derives lUpdated and lTxnDate from the text fields through LQDate, replacing whatever
        /// SetInt64Value stored. Call it after Updated and TxnDate hold the text to convert;
        /// otherwise the ticks come from the empty strings set in the constructor. Nothing here
        /// turns the ticks back into text.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);

            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
        }

        public string CreditMemoId { get; set; }

        public string ProductId { get; set; }

        public string PackageId { get; set; }

        /// <summary>
        /// ItemQuantity, ItemRate and ItemAmount are stored independently; nothing in this class
        /// computes the amount from quantity and rate.
        /// </summary>
        public double ItemQuantity { get; set; }

        public double ItemRate { get; set; }

        public double ItemAmount { get; set; }

        public double Price { get; set; }

        public string PriceListId { get; set; }

        public string TxnDate { get; set; }

        public long lTxnDate { get; set; }

        public int Status { get; set; }

        public string Identifier { get; set; }

        public int Editted { get; set; }

        public int IsDeleted { get; set; }

        public string Updated { get; set; }

        public string CreditMemoNotes { get; set; }

        public string InventorySiteId { get; set; }

        public string InventorySiteIdentifier { get; set; }

        public string InventorySiteRefFullName { get; set; }

        public long lUpdated { get; set; }
    }
}
