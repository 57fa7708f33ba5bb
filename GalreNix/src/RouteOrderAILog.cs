/*
 * Represents one route-order log record as a GenericItem whose columns are registered by name and
 * type, so generic code can read and write it through the name-keyed Set and Get methods. Each
 * setter stores a matching value in its typed property and then always passes the same name and
 * value to the base class. Each getter answers from the property when the name matches and
 * otherwise defers to the base. The Updated text and its lUpdated long form are kept in step only
 * by calling ConvertDates or UpdatedCalc.
 */
using System;

namespace GalreNix
{
    public class RouteOrderAILog : GenericItem
    {
        public RouteOrderAILog()
            : base()
        {
            // The local table and the API table use the same name.
            m_sTableName = "RouteOrderAILog";
            m_sAPITableName = "RouteOrderAILog";
            m_sHumanReadableName = "Route Order AI Log";
            m_sHumanReadablePluralName = "Route Order AI Logs";
            SalesCallId = "";
            RouteId = "";
            RouteSequence = 0;
            Identifier = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;

            // Each AddField name must match a branch in the typed setters and getters below, and
            // the type string decides which of them applies; a field added here without such a
            // branch is handled only by the base class.
            AddField("SalesCallId", "string");
            AddField("RouteId", "string");
            AddField("RouteSequence", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// No column here is a double, so every name goes straight to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // Names are compared with String.CompareTo, which uses the current culture. The ifs
            // are not chained, but the names are distinct, so at most one assignment runs before
            // the base call.
            if (sName.CompareTo("RouteSequence") == 0)
                RouteSequence = nValue;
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
            if (sName.CompareTo("SalesCallId") == 0)
                SalesCallId = sValue;
            if (sName.CompareTo("RouteId") == 0)
                RouteId = sValue;
            if (sName.CompareTo("Identifier") == 0)
                Identifier = sValue;
            if (sName.CompareTo("Updated") == 0)
                Updated = sValue;
            base.SetStringValue(sName, sValue);
          }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("SalesCallId") == 0)
                return SalesCallId;
            if (sName.CompareTo("RouteId") == 0)
                return RouteId;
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
            if (sName.CompareTo("RouteSequence") == 0)
                return RouteSequence;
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
            // Overwrites lUpdated from the Updated text, so a value put into lUpdated through
            // SetInt64Value is replaced. Call this after Updated is set.
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        public string UpdatedCalc()
        {
            // Goes the other way from ConvertDates, building text from lUpdated without changing
            // Updated.
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        public string SalesCallId { get; set; }
        public string RouteId { get; set; }
        public int RouteSequence { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
    }

}
