/*
 * Holds a CustomerCustomFieldId, an Identifier and a Name as a GenericItem, together with Updated
 * text, its tick form lUpdated, and IsDeleted and Editted flags. The constructor sets the table
 * names, with the sync name copied from the table name, defaults each property and registers seven
 * fields. The overrides route a field name to its property: setters assign it and then call the
 * base, and getters return it or defer to the base. ConvertDates fills lUpdated from Updated, and
 * UpdatedCalc goes back to text.
 */
using System;

namespace GalreNix
{
    public class CustomerCustomInfo : GenericItem
    {
        public CustomerCustomInfo()
        {
            m_sTableName = "CustomerCustomInfo";
            m_sAPITableName = "CustomerCustomInfo";
            m_sHumanReadableName = "Customer Custom Info";
            m_sHumanReadablePluralName = "Customer Custom Info";
            // Copies m_sTableName as it stands here, so the sync name is "CustomerCustomInfo".
            m_sRadiusSyncTableName = m_sTableName;

            this.CustomerCustomFieldId = string.Empty;
            this.Identifier = string.Empty;
            this.Name = string.Empty;
            this.Updated = string.Empty;
            this.lUpdated = 0;
            this.IsDeleted = 0;
            this.Editted = 0;

            // The seven names registered here are exactly the ones the accessor overrides below
            // recognise; any other name reaches only the base.
            AddField("CustomerCustomFieldId", "string");
            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        public string CustomerCustomFieldId { get; set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }

        public int Editted { get; set; }


        /// <summary>
        /// lUpdated is the only long field here; every other name, matched or not, still reaches
        /// the base.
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
        /// Example: SetStringValue("Name", "Tier") sets Name only. CompareTo is case-sensitive, so
        /// "name" would set nothing here and only reach the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("CustomerCustomFieldId") == 0)
            {
                CustomerCustomFieldId = sValue;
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
            if (sName.CompareTo("CustomerCustomFieldId") == 0)
            {
                return CustomerCustomFieldId;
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

        /// <summary>
        /// Declared after the string and long accessors, but the order of members has no effect:
        /// each override is chosen by its signature.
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
        /// Recomputes lUpdated from the current Updated text. Until this runs, a new Updated value
        /// set by name leaves lUpdated unchanged.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Renders lUpdated as text for display or comparison, leaving Updated as it was.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
