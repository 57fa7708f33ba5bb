using System;

namespace GalreNix
{
    public class WarehouseAllocation : GenericItem
    {
        public WarehouseAllocation() : base()
        {
            m_sTableName = "WarehouseAllocation";

            m_sAPITableName = "WarehouseAllocations";

            m_sHumanReadableName = "WarehouseAllocation";

            m_sHumanReadablePluralName = "WarehouseAllocations";

            // compute the sync name from the api name
            this.m_sRadiusSyncTableName = m_sAPITableName;

            // Defaults are assigned before AddField, so every property already holds empty text or
            // 0 before any load fills it.
            CustomerId = string.Empty;
            WarehouseId = string.Empty;
            TerritoryId = string.Empty;
            Identifier = string.Empty;
            Updated = string.Empty;
            lUpdated = 0;
            IsDeleted = 0;
            IsDefault = 0;
            Editted = 0;

            // lUpdated has no AddField entry; its value comes only from ConvertDates or
            // SetInt64Value.
            AddField("CustomerId", "string");
            AddField("WarehouseId", "string");
            AddField("TerritoryId", "string");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("IsDeleted", "int");
            AddField("IsDefault", "int");
            AddField("Editted", "int");

        }

        /// <summary>
        /// The class has no double fields, so both double accessors only defer to the base class.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        /// <summary>
        /// Each name is tested in its own if, and the value is then always handed to the base as
        /// well, so the base sees every set, including names this class handles; matching is an
        /// exact case-sensitive compare, so "isdeleted" reaches only the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            if (sName.CompareTo("IsDefault") == 0)
            {
                IsDefault = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            base.SetInt32Value(sName, nValue);
        }
        /// <summary>
        /// Setting lUpdated here leaves Updated untouched; UpdatedCalc gives the string form on
        /// demand.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }
        /// <summary>
        /// Setting Updated here leaves lUpdated stale until ConvertDates runs.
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

            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns this class's value for its five string names and the base value for any other
        /// name; unlike the setters, these names are not forwarded to the base.
        /// </summary>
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
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }
        public override double GetDoubleValue(string sName)
        {
            return (base.GetDoubleValue(sName));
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
            if (sName.CompareTo("IsDefault") == 0)
            {
                return IsDefault;
            }
            return (base.GetInt32Value(sName));
        }

        /// <summary>
        /// lUpdated is served here even though it has no AddField entry.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return (base.GetInt64Value(sName));
        }
        /// <summary>
        /// Parses Updated into ticks with LQDate; call it after loading or setting Updated so that
        /// lUpdated and UpdatedCalc reflect the new value.
        /// </summary>
        public override void ConvertDates()
        {
            // see if we need to update the Int64 time value as well
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        /// <summary>
        /// Reads lUpdated rather than Updated, so it reflects the last ConvertDates or
        /// SetInt64Value.
        /// </summary>
        public string UpdatedCalc()
        {
            return (LQDate.GetStringFromInt64DateTicks(lUpdated));
        }

        /// <summary>
        /// Each property below is a plain backing-field pair with no checks and no change
        /// notification; the constructor's defaults are their only initial values.
        /// </summary>
        private string m_sCustomerIdValue; public string CustomerId
        {
            get
            {
                return m_sCustomerIdValue;

            }
            set
            {
                m_sCustomerIdValue = value;
            }
        }
        private string m_sWarehouseIdValue; public string WarehouseId
        {
            get
            {
                return m_sWarehouseIdValue;

            }
            set
            {
                m_sWarehouseIdValue = value;
            }
        }
        private string m_sTerritoryIdValue; public string TerritoryId
        {
            get
            {
                return m_sTerritoryIdValue;

            }
            set
            {
                m_sTerritoryIdValue = value;
            }
        }
        private string m_sIdentifierValue; public string Identifier
        {
            get
            {
                return m_sIdentifierValue;

            }
            set
            {
                m_sIdentifierValue = value;
            }
        }
        private string m_sUpdatedValue; public string Updated
        {
            get
            {
                return m_sUpdatedValue;

            }
            set
            {
                m_sUpdatedValue = value;
            }
        }
        private Int64 m_lUpdatedValue; public Int64 lUpdated
        {
            get
            {
                return m_lUpdatedValue;

            }
            set
            {
                m_lUpdatedValue = value;
            }
        }

        private int m_nEdittedValue; public int Editted
        {
            get
            {
                return m_nEdittedValue;
            }
            set
            {
                m_nEdittedValue = value;
            }
        }
        private int m_nIsDeletedValue; public int IsDeleted
        {
            get
            {
                return m_nIsDeletedValue;
            }
            set
            {
                m_nIsDeletedValue = value;
            }
        }

        private int m_nIsDefaultValue; public int IsDefault
        {
            get
            {
                return m_nIsDefaultValue;
            }
            set
            {
                m_nIsDefaultValue = value;
            }
        }
    }
}
