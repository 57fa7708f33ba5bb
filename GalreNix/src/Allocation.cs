/*
 * Holds an allocation record as a GenericItem: ids for a customer, warehouse, territory and
 * product, an allocated and a sold quantity, a start and end date, and sync-state fields. The
 * constructor names the tables, sets defaults and registers the fields. The by-name setters and
 * getters then route those fields to properties by type: strings for ids and dates, doubles for
 * quantities, ints for flags and longs for tick values. ConvertDates derives the three tick fields
 * from the date strings, and UpdatedCalc formats lUpdated back to text.
 */
using System;

namespace GalreNix
{
    public class Allocation : GenericItem
    {
        public Allocation()
        {
            m_sTableName = "Allocation";
            m_sAPITableName = "Allocations";
            m_sHumanReadableName = "Allocation";
            m_sHumanReadablePluralName = "Allocations";
            // This reuses "Allocations" from the API name, so it must follow that assignment.
            m_sRadiusSyncTableName = m_sAPITableName;
            CustomerId = string.Empty;
            WarehouseId = string.Empty;
            TerritoryId = string.Empty;
            ProductId = string.Empty;
            // Quantities are doubles, so fractional amounts are kept; both start at 0.0.
            AllocatedQty = 0.0;
            Identifier = string.Empty;
            Updated = string.Empty;
            // StartDate and EndDate begin empty. lStartDate and lEndDate get no assignment here,
            // so they start at 0, the Int64 default.
            StartDate = string.Empty;
            EndDate = string.Empty;
            lUpdated = 0;
            SoldQty = 0.0;
            IsDeleted = 0;
            Editted = 0;
            AddField("CustomerId", "string");
            AddField("WarehouseId", "string");
            AddField("TerritoryId", "string");
            AddField("ProductId", "string");
            AddField("AllocatedQty", "double");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("EndDate", "string");
            AddField("StartDate", "string");
            // lStartDate and lEndDate are registered as "long". SetInt64Value and GetInt64Value
            // handle both, along with lUpdated.
            AddField("lStartDate", "long");
            AddField("lEndDate", "long");
            AddField("lUpdated", "long");
            AddField("SoldQty", "double");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// This stores AllocatedQty or SoldQty when the name matches, then always passes the value
        /// to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("AllocatedQty") == 0)
            {
                AllocatedQty = dbValue;
            }
            if (sName.CompareTo("SoldQty") == 0)
            {
                SoldQty = dbValue;
            }
            base.SetDoubleValue(sName, dbValue);
        }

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

        /// <summary>
        /// There are three independent tests, one per tick field, and the base setter runs for
        /// every name.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            if (sName.CompareTo("lStartDate") == 0)
            {
                lStartDate = lValue;
            }
            if (sName.CompareTo("lEndDate") == 0)
            {
                lEndDate = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Eight string names are matched in turn with culture-sensitive, case-sensitive CompareTo.
        /// A null sName throws before any assignment.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("CustomerId") == 0)
            {
                CustomerId = sValue;
            }
            if (sName.CompareTo("WarehouseId") == 0)
            {
                WarehouseId = sValue;
            }
            if (sName.CompareTo("TerritoryId") == 0)
            {
                TerritoryId = sValue;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("StartDate") == 0)
            {
                StartDate = sValue;
            }
            if (sName.CompareTo("EndDate") == 0)
            {
                EndDate = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CustomerId") == 0)
            {
                return CustomerId;
            }
            if (sName.CompareTo("WarehouseId") == 0)
            {
                return WarehouseId;
            }
            if (sName.CompareTo("TerritoryId") == 0)
            {
                return TerritoryId;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("StartDate") == 0)
            {
                return StartDate;
            }
            if (sName.CompareTo("EndDate") == 0)
            {
                return EndDate;
            }
            return base.GetStringValue(sName);
        }
        /// <summary>
        /// This returns the matching quantity; other names, such as "lUpdated", are answered by the
        /// base.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("AllocatedQty") == 0)
            {
                return AllocatedQty;
            }
            if (sName.CompareTo("SoldQty") == 0)
            {
                return SoldQty;
            }
            return base.GetDoubleValue(sName);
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
        /// Reading lStartDate or lEndDate gives 0 until ConvertDates or SetInt64Value has filled
        /// it.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            if (sName.CompareTo("lStartDate") == 0)
            {
                return lStartDate;
            }
            if (sName.CompareTo("lEndDate") == 0)
            {
                return lEndDate;
            }
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Each tick field is rebuilt from its string, so all three reflect the strings as they are
        /// at call time; call this after the dates are set. What the empty constructor defaults
        /// turn into depends on LQDate.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            lStartDate = LQDate.GetInt64TicksFromDateTime(StartDate);
            lEndDate = LQDate.GetInt64TicksFromDateTime(EndDate);
        }

        /// <summary>
        /// Only lUpdated has a formatting helper; the start and end ticks have none.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        public string CustomerId
        {
            get;
            set;
        }
        public string WarehouseId
        {
            get;
            set;
        }
        public string TerritoryId
        {
            get;
            set;
        }
        public string ProductId
        {
            get;
            set;
        }
        public double AllocatedQty
        {
            get;
            set;
        }
        public double SoldQty
        {
            get;
            set;
        }
        public string StartDate
        {
            get;
            set;
        }
        public Int64 lStartDate
        {
            get;
            set;
        }
        public string EndDate
        {
            get;
            set;
        }
        public Int64 lEndDate
        {
            get;
            set;
        }
        public string Identifier
        {
            get;
            set;
        }
        public string Updated
        {
            get;
            set;
        }
        public Int64 lUpdated
        {
            get;
            set;
        }
        public int Editted
        {
            get;
            set;
        }
        public int IsDeleted
        {
            get;
            set;
        }
    }
}
