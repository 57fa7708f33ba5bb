/*
 * Represents a sales call row as a GenericItem holding type code, territory, customer, identifier
 * and flag columns, each registered by name and type. The overridden Set methods store a matching
 * value in its property and then always hand the same name and value to the base. The Get methods
 * return the property when the name matches and otherwise defer to the base. The timestamp exists
 * twice, as Updated text and as the lUpdated long, and only ConvertDates or UpdatedCalc move
 * values between them.
 */
using System;

namespace GalreNix
{
    public class SalesCalls : GenericItem
    {
        /// <summary>
        /// This is the only constructor that is called when using Reflection (like that of Json.Net)
        /// </summary>
        public SalesCalls()
            : base()
        {
            m_sTableName = "SalesCalls";
            m_sAPITableName = "SalesCalls";
            m_sHumanReadableName = "Sales Call";
            m_sHumanReadablePluralName = "Sales Calls";
            // Assigned after m_sTableName because it copies that value.
            m_sRadiusSyncTableName = m_sTableName;
            TypeCode = "";
            TerritoryId = "";
            CustomerId = "";
            Identifier = "";
            Editted = 0;
            IsDeleted = 0;
            Updated = "";
            lUpdated = 0;

            // Field names here must match the strings compared in the typed methods. A mismatch
            // leaves the property untouched, while the base still receives the value.
            AddField("TypeCode", "string");
            AddField("TerritoryId", "string");
            AddField("CustomerId", "string");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
        }
        /// <summary>
        /// There is no SetDoubleValue override in this class, so double names go directly to the
        /// base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0)
                Editted = nValue;
            if (sName.CompareTo("IsDeleted") == 0)
                IsDeleted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
                lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            // Each branch is a separate if, so a name is tested against every string even after it
            // has matched. The base call at the end runs in every case.
            if (sName.CompareTo("TypeCode") == 0)
                TypeCode = sValue;
            if (sName.CompareTo("TerritoryId") == 0)
                TerritoryId = sValue;
            if (sName.CompareTo("CustomerId") == 0)
                CustomerId = sValue;
            if (sName.CompareTo("Identifier") == 0) 
                Identifier = sValue;
            if (sName.CompareTo("Updated") == 0) 
                Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("TypeCode") == 0)
                return TypeCode;
            if (sName.CompareTo("TerritoryId") == 0)
                return TerritoryId;
            if (sName.CompareTo("CustomerId") == 0)
                return CustomerId;
            if (sName.CompareTo("Identifier") == 0) 
                return Identifier;
            if (sName.CompareTo("Updated") == 0) 
                return Updated;
            return base.GetStringValue(sName);
        }
        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0)
                return Editted;
            if (sName.CompareTo("IsDeleted") == 0)
                return IsDeleted;
            return base.GetInt32Value(sName);
        }
        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
                return lUpdated;
            return base.GetInt64Value(sName);
        }

        public override void ConvertDates()
        {
            // Replaces lUpdated from the Updated text. Run this after Updated is filled and before
            // any code reads lUpdated.
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Returns text built from lUpdated and leaves Updated unchanged.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        public string TypeCode { get; set; }
        public string TerritoryId { get; set; }
        public string CustomerId { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
    }

}
