/*
 * Holds one package record as a GenericItem: its name, several unit-count strings, a
 * unit-of-measure symbol, a split price and quantity, weight, conversion and formula text, Updated
 * in both text and tick form, and the deleted and edited flags. The constructor names the table,
 * copies the table name into m_sRadiusSyncTableName, sets defaults and registers each field with a
 * type tag. The typed Set*Value overrides write a named value into its property and always pass it
 * on to the base, while the Get*Value overrides answer from the property or defer to the base.
 * ConvertDates and UpdatedCalc convert between Updated and lUpdated.
 */
using System;

namespace GalreNix
{
    public class Packages : GenericItem
    {
        public Packages()
        {
            m_sTableName = "Packages";
            m_sAPITableName = "Packages";
            m_sHumanReadableName = "Package";
            m_sHumanReadablePluralName = "Packages";
            // This must come after m_sTableName is assigned because it copies that value;
            // afterwards both hold "Packages".
            m_sRadiusSyncTableName = m_sTableName;

            // Unit counts, weight, conversion and formula are stored as strings, so this class
            // does no arithmetic on them. Only PackUnit, SplitPrice and SplitQty are numeric.
            Identifier = "";
            Name = "";
            UnitCount = "";
            UnitCountCatalog = "";
            UnitCountPurchage = "";
            UnitCountShipping = "";
            UnitCountPriceList = "";
            PackUnit = 0;
            UOMSymbol = "";
            SplitPrice = 0.0;
            SplitQty = 0.0;
            SplitSymbol = "";
            Weight = "";
            WeightUnit = "";
            Formula = "";
            Conversion = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            // Conversion is registered before Formula, the reverse of the default order above.
            // Each name's tag matches the typed override that handles it; for example, "PackUnit"
            // is tagged "int" and handled in SetInt32Value.
            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("UnitCount", "string");
            AddField("UnitCountCatalog", "string");
            AddField("UnitCountPurchage", "string");
            AddField("UnitCountShipping", "string");
            AddField("UnitCountPriceList", "string");
            AddField("PackUnit", "int");
            AddField("UOMSymbol", "string");
            AddField("SplitPrice", "double");
            AddField("SplitQty", "double");
            AddField("SplitSymbol", "string");
            AddField("Weight", "string");
            AddField("WeightUnit", "string");
            AddField("Conversion", "string");
            AddField("Formula", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// Only SplitPrice and SplitQty are doubles. Each check runs without else, and the base
        /// setter is called for every name afterwards.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("SplitPrice") == 0)
            {
                SplitPrice = dbValue;
            }
            if (sName.CompareTo("SplitQty") == 0)
            {
                SplitQty = dbValue;
            }

            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// PackUnit, IsDeleted and Editted are the only int fields. A matching name sets its
        /// property and is then also forwarded to the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("PackUnit") == 0)
            {
                PackUnit = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }

            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// The fourteen string names are tested one after another, each by a full-name CompareTo,
        /// so "UnitCount" does not also match "UnitCountCatalog". Example:
        /// SetStringValue("UnitCountCatalog", "12") fails the "Identifier", "Name" and "UnitCount"
        /// tests, sets UnitCountCatalog, fails the rest, and then forwards to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
            }
            if (sName.CompareTo("UnitCount") == 0)
            {
                UnitCount = sValue;
            }
            if (sName.CompareTo("UnitCountCatalog") == 0)
            {
                UnitCountCatalog = sValue;
            }
            if (sName.CompareTo("UnitCountPurchage") == 0)
            {
                UnitCountPurchage = sValue;
            }
            if (sName.CompareTo("UnitCountShipping") == 0)
            {
                UnitCountShipping = sValue;
            }
            if (sName.CompareTo("UnitCountPriceList") == 0)
            {
                UnitCountPriceList = sValue;
            }
            if (sName.CompareTo("UOMSymbol") == 0)
            {
                UOMSymbol = sValue;
            }
            if (sName.CompareTo("SplitSymbol") == 0)
            {
                SplitSymbol = sValue;
            }
            if (sName.CompareTo("Weight") == 0)
            {
                Weight = sValue;
            }
            if (sName.CompareTo("WeightUnit") == 0)
            {
                WeightUnit = sValue;
            }
            if (sName.CompareTo("Conversion") == 0)
            {
                Conversion = sValue;
            }
            if (sName.CompareTo("Formula") == 0)
            {
                Formula = sValue;
            }
            // Storing Updated does not refresh lUpdated; that happens only in ConvertDates.
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Handles the same fourteen names as SetStringValue, so a string written there reads back
        /// from the same property here. Other names fall through to the base.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }
            if (sName.CompareTo("UnitCount") == 0)
            {
                return UnitCount;
            }
            if (sName.CompareTo("UnitCountCatalog") == 0)
            {
                return UnitCountCatalog;
            }
            if (sName.CompareTo("UnitCountPurchage") == 0)
            {
                return UnitCountPurchage;
            }
            if (sName.CompareTo("UnitCountShipping") == 0)
            {
                return UnitCountShipping;
            }
            if (sName.CompareTo("UnitCountPriceList") == 0)
            {
                return UnitCountPriceList;
            }
            if (sName.CompareTo("UOMSymbol") == 0)
            {
                return UOMSymbol;
            }
            if (sName.CompareTo("SplitSymbol") == 0)
            {
                return SplitSymbol;
            }
            if (sName.CompareTo("Weight") == 0)
            {
                return Weight;
            }
            if (sName.CompareTo("WeightUnit") == 0)
            {
                return WeightUnit;
            }
            if (sName.CompareTo("Conversion") == 0)
            {
                return Conversion;
            }
            if (sName.CompareTo("Formula") == 0)
            {
                return Formula;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("SplitPrice") == 0)
            {
                return SplitPrice;
            }
            if (sName.CompareTo("SplitQty") == 0)
            {
                return SplitQty;
            }
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// A numeric name asked for through the wrong typed getter, such as
        /// GetStringValue("PackUnit"), is not matched here and is left to the base.
        /// </summary>
        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("PackUnit") == 0)
            {
                return PackUnit;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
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
        /// Writing these properties directly skips the Set*Value overrides and the base setters.
        /// </summary>
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string UnitCount { get; set; }
        public string UnitCountCatalog { get; set; }
        public string UnitCountPurchage { get; set; }
        public string UnitCountShipping { get; set; }
        public string UnitCountPriceList { get; set; }
        public int PackUnit { get; set; }
        public string UOMSymbol { get; set; }
        public double SplitPrice { get; set; }
        public double SplitQty { get; set; }
        public string SplitSymbol { get; set; }
        public string Weight { get; set; }
        public string WeightUnit { get; set; }
        public string Conversion { get; set; }
        public string Formula { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }

        /// <summary>
        /// Run this after loading Updated so lUpdated reflects it.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Formats lUpdated as text and leaves Updated as it was.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

    }
}
