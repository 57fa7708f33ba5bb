/*
 * Describes one inventory code row. The constructor sets its table, API and display names, gives
 * every property a non-null default, and registers each property with AddField so the type list
 * matches the accessors. The Get and Set overrides map a field name to its property. Any other
 * name falls through to GenericItem and then GenericItemBase, so "Id" still works, an unknown name
 * reads as "" or 0, and setting an unknown name does nothing. ConvertDates and UpdatedCalc convert
 * between Updated and lUpdated, one method for each direction.
 */
using System;
using SQLite;
using GalreNix;
using Xamarin.Forms;
using System.Security;

namespace GalreNix
{
    public class InventoryCodes : GenericItem
    {
        // item is a GenericItem with all fields filled in

        // constructors

        public InventoryCodes()
        {
            m_sTableName = "InventoryCodes";
            m_sAPITableName = "InventoryCodes";
            m_sHumanReadableName = "Inventory Code";
            m_sHumanReadablePluralName = "Inventory Codes";
            // The sync table name is the same string as the local table name.
            m_sRadiusSyncTableName = m_sTableName;
            // initialize fields
            Name = "";
            Identifier = "";
            IosInventoryCode = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;
            // Each type string here must match the accessor that handles the name. For example,
            // "lUpdated" is registered as "long" and is served by SetInt64Value and GetInt64Value.
            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("IosInventoryCode", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        // access fields

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // These are separate ifs rather than else-if, so every name is compared. The call
            // still reaches the base, where an unmatched name does nothing.
            if (sName.CompareTo("IosInventoryCode") == 0) IosInventoryCode = nValue;
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("Name") == 0) Name = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Names are compared with CompareTo and must match exactly. "Id" is answered by
        /// GenericItem's GetStringValue.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("Name") == 0) return Name;
            if (sName.CompareTo("Updated") == 0) return Updated;
            return base.GetStringValue(sName);
        }
 

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("IosInventoryCode") == 0) return IosInventoryCode;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            if (sName.CompareTo("Editted") == 0) return Editted;
            return base.GetInt32Value(sName);
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Fills the tick field from the Updated string. Run it after Updated changes, or lUpdated
        /// keeps the old value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        // member variables

        public string Identifier { get; set; }
        public string Name { get; set; }
        public int IosInventoryCode { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }
    }

}
