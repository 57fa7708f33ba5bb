/*
 * Holds one portfolio record as a GenericItem: a name, two boolean flags (Restricted and
 * Exclusive), a price list id, Updated in text and tick form, and the deleted and edited flags.
 * The constructor names the table, copies it into m_sRadiusSyncTableName and registers the fields.
 * Of the records here, only this one also routes values through SetBoolValue and GetBoolValue, for
 * its "bool" fields. Each typed setter stores a matched value and always forwards it to the base,
 * and each getter answers from the property or defers to the base.
 */
using System;

namespace GalreNix 
{
    public class Portfolios : GenericItem
    {
        public Portfolios()
        {
            m_sTableName = "Portfolios";
            m_sAPITableName = "Portfolios";
            m_sHumanReadableName = "Portfolio";
            m_sHumanReadablePluralName = "Portfolios";
            m_sRadiusSyncTableName = m_sTableName;

            // PriceListId, IsDeleted and Editted are not assigned here. The two ints start at 0,
            // and PriceListId stays null until it is set.
            Identifier = "";
            Name = "";
            Restricted = false;
            Exclusive = false;
            Updated = "";
            lUpdated = 0;

            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("Restricted", "bool");
            AddField("Exclusive", "bool");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("PriceListId", "string");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// Only IsDeleted and Editted are stored here; every int name still reaches the base
        /// setter.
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
        /// PriceListId is handled here as a string alongside Identifier, Name and Updated. Setting
        /// Updated does not refresh lUpdated.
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
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("PriceListId") == 0)
            {
                PriceListId = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Restricted and Exclusive, registered with the "bool" tag, are handled only by this pair
        /// of bool overrides. For example, SetBoolValue("Exclusive", true) fails the first test,
        /// sets Exclusive, and then forwards to the base.
        /// </summary>
        public override void SetBoolValue(string sName, bool bValue)
        {
            if (sName.CompareTo("Restricted") == 0)
            {
                Restricted = bValue;
            }
            if (sName.CompareTo("Exclusive") == 0)
            {
                Exclusive = bValue;
            }

            base.SetBoolValue(sName, bValue);
        }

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
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("PriceListId") == 0)
            {
                return PriceListId;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(String sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override Int32 GetInt32Value(string sName)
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
        /// Returns the flag for the two bool names and leaves any other name to the base.
        /// </summary>
        public override bool GetBoolValue(string sName)
        {
            if (sName.CompareTo("Restricted") == 0)
            {
                return Restricted;
            }
            if (sName.CompareTo("Exclusive") == 0)
            {
                return Exclusive;
            }
            return base.GetBoolValue(sName);
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }


        public string Identifier { get; set; }
        public string Name { get; set; }
        public bool Restricted { get; set; }
        public bool Exclusive { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public string PriceListId { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }

        /// <summary>
        /// Overwrites lUpdated from the current Updated text. UpdatedCalc below formats it back
        /// without changing Updated.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
