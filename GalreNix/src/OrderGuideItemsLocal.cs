/*
 * Holds one order guide line as a GenericItem record whose fields can be read and written either
 * through typed properties or by field name. The constructor names the table, gives every property
 * a default and registers each field name with a type tag through AddField. The Set*Value
 * overrides copy a named value into the matching property and then always pass it on to the base
 * class. The Get*Value overrides answer from the property or fall back to the base. Updated is
 * kept as text and lUpdated as ticks: ConvertDates turns the text into ticks, and UpdatedCalc
 * turns the ticks back into text.
 */
using System;

namespace GalreNix
{
    public class OrderGuideItemsLocal : GenericItem
    {
        /// <summary>
        /// Before any value is loaded, the defaults keep string fields non-null and numeric fields
        /// at zero. The type tag each name gets from AddField matches the typed Get/Set pair below
        /// that handles it; for example, "ListedPrice" is tagged "double" and handled by
        /// SetDoubleValue and GetDoubleValue.
        /// </summary>
        public OrderGuideItemsLocal()
        {
            // The local table and the API table use the same name.
            m_sTableName = "OrderGuideItemsLocal";
            m_sAPITableName = "OrderGuideItemsLocal";
            m_sHumanReadableName = "Order Guide Item Local";
            m_sHumanReadablePluralName = "Order Guide Items Local";

            SalesCallId = "";
            OriginalId = "";
            RouteId = "";
            ProductId = "";
            PackageId = "";
            InventoryCode = 0;
            Inventory = 0;
            ReorderLevel = 0;
            ReorderQuantity = 0;
            ClientData = "";
            ListedPrice = 0.0;
            ListedExtendedPrice = 0.0;
            ListedQuantity = 0.0;
            Identifier = "";
            Editted = 0;
            IsDeleted = 0;
            Updated = "";

            // lUpdated starts at 0 and is not derived from Updated here. It only follows Updated
            // after ConvertDates runs.
            lUpdated = 0;

            // Each registered name must equal the string tested in the overrides below, because
            // dispatch compares the full name with CompareTo.
            AddField("SalesCallId", "string");
            AddField("OriginalId", "string");
            AddField("RouteId", "string");
            AddField("ProductId", "string");
            AddField("PackageId", "string");
            AddField("InventoryCode", "int");
            AddField("Inventory", "int");
            AddField("ReorderLevel", "int");
            AddField("ReorderQuantity", "int");
            AddField("ClientData", "string");
            AddField("ListedPrice", "double");
            AddField("ListedExtendedPrice", "double");
            AddField("ListedQuantity", "double");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");

        }
        /// <summary>
        /// Every name is tested in turn with no else, so a name matches at most one branch and the
        /// other checks simply fail. CompareTo compares whole strings, so "ListedPrice" does not
        /// match "ListedExtendedPrice". A null sName throws NullReferenceException at the first
        /// CompareTo.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("ListedPrice") == 0)
            {
                ListedPrice = dbValue;
            }
            if (sName.CompareTo("ListedExtendedPrice") == 0)
            {
                ListedExtendedPrice = dbValue;
            }
            if (sName.CompareTo("ListedQuantity") == 0)
            {
                ListedQuantity = dbValue;
            }

            // The base setter runs for every name, matched or not, so the base class also sees
            // values that were already stored in a property here.
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Example: SetInt32Value("Inventory", 5) fails the "InventoryCode" test because the
        /// strings differ, sets Inventory to 5, fails the remaining tests, and still forwards to
        /// the base. A name sent to the wrong typed setter, such as "ListedPrice" here, changes no
        /// property and only reaches the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("InventoryCode") == 0)
            {
                InventoryCode = nValue;
            }
            if (sName.CompareTo("Inventory") == 0)
            {
                Inventory = nValue;
            }
            if (sName.CompareTo("ReorderLevel") == 0)
            {
                ReorderLevel = nValue;
            }
            if (sName.CompareTo("ReorderQuantity") == 0)
            {
                ReorderQuantity = nValue;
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
        /// lUpdated is the only 64-bit field in this class.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// This stores only the text form of Updated; lUpdated keeps its old value until
        /// ConvertDates is called.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("SalesCallId") == 0)
            {
                SalesCallId = sValue;
            }
            if (sName.CompareTo("OriginalId") == 0)
            {
                OriginalId = sValue;
            }
            if (sName.CompareTo("RouteId") == 0)
            {
                RouteId = sValue;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }
            if (sName.CompareTo("PackageId") == 0)
            {
                PackageId = sValue;
            }
            if (sName.CompareTo("ClientData") == 0)
            {
                ClientData = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns on the first match, so only one property is read. Names not handled here,
        /// including numeric fields asked for as strings, are answered by the base class.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("SalesCallId") == 0)
            {
                return SalesCallId;
            }
            if (sName.CompareTo("OriginalId") == 0)
            {
                return OriginalId;
            }
            if (sName.CompareTo("RouteId") == 0)
            {
                return RouteId;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;
            }
            if (sName.CompareTo("PackageId") == 0)
            {
                return PackageId;
            }
            if (sName.CompareTo("ClientData") == 0)
            {
                return ClientData;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(String sName)
        {
            if (sName.CompareTo("ListedPrice") == 0)
            {
                return ListedPrice;
            }
            if (sName.CompareTo("ListedExtendedPrice") == 0)
            {
                return ListedExtendedPrice;
            }
            if (sName.CompareTo("ListedQuantity") == 0)
            {
                return ListedQuantity;
            }
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// Mirrors SetInt32Value: the six int fields are answered here, and any other name is left
        /// to the base.
        /// </summary>
        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("InventoryCode") == 0)
            {
                return InventoryCode;
            }
            if (sName.CompareTo("Inventory") == 0)
            {
                return Inventory;
            }
            if (sName.CompareTo("ReorderLevel") == 0)
            {
                return ReorderLevel;
            }
            if (sName.CompareTo("ReorderQuantity") == 0)
            {
                return ReorderQuantity;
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
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }


        /// <summary>
        /// These properties are the storage that the named accessors read and write. Assigning them
        /// directly bypasses the Set*Value overrides, and so the base setters as well.
        /// </summary>
        public string SalesCallId { get; set; }
        public string OriginalId { get; set; }
        public string RouteId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public int InventoryCode { get; set; }
        public int Inventory { get; set; }
        public int ReorderLevel { get; set; }
        public int ReorderQuantity { get; set; }
        public double ListedPrice { get; set; }
        public double ListedExtendedPrice { get; set; }
        public double ListedQuantity { get; set; }
        public string ClientData { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }

        /// <summary>
        /// Overwrites lUpdated from the current Updated text. Call it after Updated has been loaded
        /// so the tick value is in step.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Works in the opposite direction to ConvertDates: it formats lUpdated as text without
        /// touching Updated, so the two can differ if only one of them has changed.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

    }
}
