/*
 * Pairs a SyncName with a CustomName as a GenericItem, along with Updated text, its tick form
 * lUpdated, and IsDeleted and Editted flags, each reachable by name through the typed accessor
 * overrides. The constructor sets the names and defaults, then registers the six fields. Setters
 * assign the matching property and then call the base; getters answer known names or defer to the
 * base. ConvertDates turns Updated into lUpdated, and UpdatedCalc renders lUpdated back to text.
 */
using System;

namespace GalreNix
{
    public class CustomerCustomField : GenericItem
    {
        public CustomerCustomField()
        {
            m_sTableName = "CustomerCustomField";
            m_sAPITableName = "CustomerCustomField";
            m_sHumanReadableName = "Customer Custom Field";
            m_sHumanReadablePluralName = "Customer Custom Fields";
            // The sync name is the plural "CustomerCustomFields", unlike the table and API names
            // set above, so the two forms are not interchangeable.
            m_sRadiusSyncTableName = "CustomerCustomFields";

            this.SyncName = string.Empty;
            this.CustomName = string.Empty;
            this.Updated = string.Empty;
            this.lUpdated = 0;
            this.IsDeleted = 0;
            this.Editted = 0;

            AddField("SyncName", "string");
            AddField("CustomName", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");

        }

        public string SyncName { get; set; }
        public string CustomName { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }


        /// <summary>
        /// No double accessors are overridden, so double reads and writes by name go straight to
        /// GenericItem.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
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
        /// Example: SetStringValue("CustomName", "Region") sets CustomName, leaves SyncName and
        /// Updated alone, then forwards the pair to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("SyncName") == 0)
            {
                SyncName = sValue;
            }

            if (sName.CompareTo("CustomName") == 0)
            {
                CustomName = sValue;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }


            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("SyncName") == 0)
            {
                return SyncName;
            }

            if (sName.CompareTo("CustomName") == 0)
            {
                return CustomName;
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

        /// <summary>
        /// Call this after Updated is loaded; SetStringValue("Updated", …) alone leaves lUpdated at
        /// its old value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Returns lUpdated as text without storing it in Updated.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
