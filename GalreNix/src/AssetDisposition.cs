/*
 * AssetDisposition is a GenericItem record whose typed properties back the name-based Set and Get
 * overrides used by generic code. Each setter assigns the property whose name matches and then
 * always forwards the call to the base. Each getter returns the matching property or defers to the
 * base. ConvertDates turns the Updated string into lUpdated, and UpdatedCalc turns lUpdated back
 * into a string.
 */
using System;

namespace GalreNix
{
    public class AssetDisposition : GenericItem
    {
        /// <summary>
        /// Defaults come before the AddField calls, so string fields start empty and numeric ones
        /// at zero. Each registered type name matches the typed override that handles that field.
        /// </summary>
        public AssetDisposition()
        {
            m_sTableName = "AssetDisposition";
            m_sAPITableName = "AssetDisposition";
            m_sHumanReadableName = "Asset Disposition";
            m_sHumanReadablePluralName = "Asset Dispositions";

            Identifier = "";
            IosDispositionCode = 0;
            DisplaySequence = 0;
            IsDeleted = 0;
            Editted = 0;
            Updated = "";
            lUpdated = 0;

            AddField("Identifier", "string");
            AddField("IosDispositionCode", "int");
            AddField("DisplaySequence", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        /// <summary>
        /// The name is compared against all four candidates in turn, but since they differ, at most
        /// one assignment happens before the base call.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("IosDispositionCode") == 0)
            {
                IosDispositionCode = nValue;
            }

            if (sName.CompareTo("DisplaySequence") == 0)
            {
                DisplaySequence = nValue;
            }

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
        /// Stores lUpdated directly, but ConvertDates later recomputes it from Updated and discards
        /// this value.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }
        public override void SetStringValue(string sName, string sValue)
        {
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

        public override string GetStringValue(string sName)
        {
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
        /// Example: after SetInt32Value("IosDispositionCode", 2), this returns 2 from the property.
        /// A name that matches none of the four checks returns whatever base.GetInt32Value gives.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("IosDispositionCode") == 0)
            {
                return IosDispositionCode;
            }

            if (sName.CompareTo("DisplaySequence") == 0)
            {
                return DisplaySequence;
            }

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

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Needs Updated to be set already, because lUpdated is overwritten with the converted
        /// value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Formats lUpdated, not the Updated text, so the result reflects whichever ran last:
        /// ConvertDates or a direct SetInt64Value call.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        public string Identifier { get; set; }
        public int IosDispositionCode { get; set; }
        public int DisplaySequence { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }

    }
}
