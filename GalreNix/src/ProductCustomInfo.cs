/*
 * Models one synced ProductCustomInfo row on top of GenericItem. The constructor names its table
 * for the base class and registers seven fields by name and type. The typed Set*Value overrides
 * copy a value into the matching property and then always forward it to the base. The Get*Value
 * overrides return the property, or defer to the base for any other name. ConvertDates fills
 * lUpdated from the Updated text and UpdatedCalc turns lUpdated back into text, so the two date
 * forms agree only after ConvertDates runs.
 */
using System;
using System.Runtime.Serialization.Json;

namespace GalreNix
{
    public class ProductCustomInfo : GenericItem
    {
        public ProductCustomInfo()
        {
            m_sTableName = "ProductCustomInfo";
            m_sAPITableName = "ProductCustomInfo";
            m_sHumanReadableName = "Product Custom Info";
            m_sHumanReadablePluralName = "Product Custom Info";
            // The sync table name is taken from m_sTableName, so both change together if the table
            // name changes.
            m_sRadiusSyncTableName = m_sTableName;
            ProductCustomFieldId = string.Empty;
            Identifier = string.Empty;
            Name = string.Empty;
            Updated = string.Empty;
            Editted = 0;
            IsDeleted = 0;
            lUpdated = 0;
            // Each registered type decides which accessor pair serves the field: "string" fields
            // go through Get/SetStringValue, "int" through the Int32 pair and "long" through the
            // Int64 pair. The names here must match the literals those methods compare against.
            AddField("ProductCustomFieldId", "string");
            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("Updated", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("lUpdated", "long");
        }

        /// <summary>
        /// CompareTo returns 0 only for an equal string, so the name match is case-sensitive; a
        /// null sName throws before anything is stored.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            // Reached for every name, matched or not, so the base class also receives each value.
            base.SetInt64Value(sName, lValue);
        }

        public override void SetInt32Value(string sName, int lValue)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = lValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = lValue;
            }
            base.SetInt32Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("ProductCustomFieldId") == 0)
            {
                ProductCustomFieldId = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ProductCustomFieldId") == 0)
            {
                return ProductCustomFieldId;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }


        public override int GetInt32Value(string sName)
        {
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
        /// Overwrites lUpdated from Updated; call it after Updated is set, or lUpdated keeps its
        /// previous value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string ProductCustomFieldId { get; set; }

        public string Identifier { get; set; }

        public string Name { get; set; }

        public string Updated { get; set; }

        public int Editted { get; set; }

        public int IsDeleted { get; set; }
        public long lUpdated { get; set; }
    }
}
