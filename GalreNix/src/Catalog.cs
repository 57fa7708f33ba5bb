/*
 * Maps a catalog record between named, typed fields and strongly typed properties. The constructor
 * sets the table names and default values and registers each field with AddField under a type tag.
 * Each Set...Value override copies a named value into the matching property and then always passes
 * the same call to GenericItem. Each Get...Value override returns the property for a known name
 * and defers to GenericItem otherwise. ConvertDates turns the Updated text into the lUpdated
 * number, UpdatedCalc formats it back, and CatalogServer carries the same values plus Id, without
 * Editted or lUpdated.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data.Common;

namespace GalreNix
{
    public class Catalog : GenericItem
    {
        public Catalog()
        {
            m_sTableName = "Catalog";
            m_sAPITableName = "Catalogs";
            m_sHumanReadableName = "Catalog";
            m_sHumanReadablePluralName = "Catalogs";
            // The sync name reuses the API name, so both read "Catalogs"; this line must stay
            // after the assignment of m_sAPITableName so that it copies that value.
            m_sRadiusSyncTableName = m_sAPITableName;

            // Strings start empty and numbers start at zero, so every property has a value before
            // any Set call.
            Name = string.Empty;
            Identifier = string.Empty;
            CustomerId = string.Empty;
            TerritoryId = string.Empty;
            Status = 0;
            Editted = 0;
            Updated = string.Empty;
            lUpdated = 0;
            IsDefault = 0;
            IsDeleted = 0;

            // The type tag of each name matches the accessor pair that handles it below: string
            // names in SetStringValue and GetStringValue, int names in the Int32 pair, and long
            // names in the Int64 pair. A new field needs an AddField line and branches in both
            // matching overrides.
            AddField("Name", "string");
            AddField("Identifier", "string");
            AddField("CustomerId", "string");
            AddField("TerritoryId", "string");
            AddField("Status", "int");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDefault", "int");
            AddField("IsDeleted", "int");
        }

       /// <summary>
       /// Copies an int into the property whose name matches. The checks are separate ifs, but the
       /// names differ, so at most one matches. The base call runs for every name, matched or not.
       /// </summary>
       public override void SetInt32Value(string sName, int nValue)
        {
            // String CompareTo is culture-sensitive and case-sensitive, so a name such as "status"
            // matches no branch here and reaches only the base.
            if (sName.CompareTo("Status") == 0)
            {
                this.Status = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                this.Editted = nValue;
            }
            if (sName.CompareTo("IsDefault") == 0)
            {
                this.IsDefault = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                this.IsDeleted = nValue;
            }
            base.SetInt32Value(sName, nValue);
       }

       /// <summary>
       /// Only lUpdated is kept in a property; any other long name goes straight to the base.
       /// </summary>
       public override void SetInt64Value(string sName, Int64 lValue)
       {
            if (sName.CompareTo("lUpdated") == 0)
            {
                this.lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
       }

       public override void SetStringValue(string sName, string sValue)
        {
           if (sName.CompareTo("Name") == 0)
           {
               this.Name = sValue;
           }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                this.Updated = sValue;
            }
            if (sName.CompareTo("CustomerId") == 0)
            {
                this.CustomerId = sValue;
            }
            if (sName.CompareTo("TerritoryId") == 0)
            {
                this.TerritoryId = sValue;
            }
            base.SetStringValue(sName, sValue);
        }
        /// <summary>
        /// Returns the property for one of the five string names. Any other name, including one
        /// registered with another type tag, is answered by the base.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("CustomerId") == 0)
            {
                return CustomerId;
            }
            if (sName.CompareTo("TerritoryId") == 0)
            {
                return TerritoryId;
            }
            return base.GetStringValue(sName);
        }

        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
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
            if (sName.CompareTo("IsDefault") == 0)
            {
                return IsDefault;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// SetStringValue for Updated does not touch lUpdated, so the two agree only after this
        /// runs.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Reads the number rather than the Updated text, so it reflects Updated only once
        /// ConvertDates has run or lUpdated was set directly.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string Name { get; set; }
        public string Identifier { get; set; }
        public string CustomerId { get; set; }
        public string TerritoryId { get; set; }
        public int Status { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDefault { get; set; }
        public int IsDeleted { get; set; }
    }


    public class CatalogServer
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string CustomerId { get; set; }
        public string TerritoryId { get; set; }
        public int Status { get; set; }
        public string Updated { get; set; }
        public int IsDefault { get; set; }
        public int IsDeleted { get; set; }

        /// <summary>
        /// IsDefault is not assigned here, but as an int it starts at 0 like the other numbers.
        /// </summary>
        public CatalogServer()
        {
            Id = string.Empty;
            Name = string.Empty;
            Identifier = string.Empty;
            CustomerId = string.Empty;
            TerritoryId = string.Empty;
            Status = 0;
            Updated = string.Empty;
            IsDeleted = 0;
        }
    }

}
