/*
 * AssetTransaction is a GenericItem record with thirteen registered fields, including one bool,
 * that generic code reaches by name through typed Set and Get overrides. The constructor sets the
 * base table and display names, gives each property a default and registers every field with
 * AddField. Setters store a matching name in its property and always forward the call to the base.
 * Getters answer from the property and call the base only for unmatched names. ConvertDates
 * derives lUpdated from Updated, and UpdatedCalc turns lUpdated back into text.
 */
using System;

namespace GalreNix
{
    public class AssetTransaction : GenericItem
    {
        /// <summary>
        /// Active is the only field registered as "bool", so it is handled by SetBoolValue and
        /// GetBoolValue rather than the int overrides. The strings start empty, so a new instance
        /// never returns null for them.
        /// </summary>
        public AssetTransaction()
        {
            m_sTableName = "AssetTransaction";
            m_sAPITableName = "AssetTransaction";
            m_sHumanReadableName = "Asset Transaction";
            m_sHumanReadablePluralName = "Asset Transactions";

            Active = false;
            TransactionCode = 0;
            AssetId = "";
            StopId = "";
            TransactionNumber = "";
            FromLocationId = "";
            LocationId = "";
            Notes = "";
            Identifier = "";
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;

            AddField("Active", "bool");
            AddField("TransactionCode", "int");
            AddField("AssetId", "string");
            AddField("StopId", "string");
            AddField("TransactionNumber", "string");
            AddField("LocationId", "string");
            AddField("FromLocationId", "string");
            AddField("Notes", "string");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        /// <summary>
        /// TransactionCode is stored as given with no range check. As in the other setters, the
        /// base call runs whether or not a name matched.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("TransactionCode") == 0)
            {
                TransactionCode = nValue;
            }

            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }

            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }

            base.SetInt32Value(sName, nValue);
        }
        /// <summary>
        /// A value set here for lUpdated lasts only until ConvertDates rewrites it from Updated.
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
        /// Example: SetStringValue("FromLocationId", "A1") assigns only FromLocationId. The
        /// separate LocationId check fails because CompareTo returns zero only when the whole
        /// strings compare equal. The base then receives ("FromLocationId", "A1").
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("AssetId") == 0)
            {
                AssetId = sValue;
            }

            if (sName.CompareTo("StopId") == 0)
            {
                StopId = sValue;
            }

            if (sName.CompareTo("TransactionNumber") == 0)
            {
                TransactionNumber = sValue;
            }

            if (sName.CompareTo("FromLocationId") == 0)
            {
                FromLocationId = sValue;
            }

            if (sName.CompareTo("LocationId") == 0)
            {
                LocationId = sValue;
            }

            if (sName.CompareTo("Notes") == 0)
            {
                Notes = sValue;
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
        /// Active is the only bool field, so any other name goes to the base alone.
        /// </summary>
        public override void SetBoolValue(string sName, bool bValue)
        {
            if (sName.CompareTo("Active") == 0)
            {
                Active = bValue;
            }

            base.SetBoolValue(sName, bValue);
        }

        /// <summary>
        /// Returns Active on a match; any other name yields whatever base.GetBoolValue returns.
        /// </summary>
        public override bool GetBoolValue(string sName)
        {
            if (sName.CompareTo("Active") == 0)
            {
                return Active;
            }

            return base.GetBoolValue(sName);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("AssetId") == 0)
            {
                return AssetId;
            }

            if (sName.CompareTo("StopId") == 0)
            {
                return StopId;
            }

            if (sName.CompareTo("TransactionNumber") == 0)
            {
                return TransactionNumber;
            }

            if (sName.CompareTo("FromLocationId") == 0)
            {
                return FromLocationId;
            }

            if (sName.CompareTo("LocationId") == 0)
            {
                return LocationId;
            }

            if (sName.CompareTo("Notes") == 0)
            {
                return Notes;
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
            return base.GetDoubleValue(sName);
        }
        /// <summary>
        /// Example: after SetInt32Value("TransactionCode", 4), this returns 4 without consulting
        /// the base.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("TransactionCode") == 0)
            {
                return TransactionCode;
            }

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

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Overwrites lUpdated from the current Updated string, so call it after Updated is set.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public bool Active { get; set; }
        public int TransactionCode { get; set; }
        public string AssetId { get; set; }
        public string StopId { get; set; }
        public string TransactionNumber { get; set; }
        public string FromLocationId { get; set; }
        public string LocationId { get; set; }
        public string Notes { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }

    }
}
