/*
 * AssetCondition is a GenericItem record with seven registered fields, each mirrored by a typed
 * property that the name-based Set and Get overrides read and write. Setters store a value whose
 * name matches in its property and always forward the call to the base. Getters return the
 * property on a match and otherwise defer to the base. ConvertDates derives lUpdated from the
 * Updated string, and UpdatedCalc formats lUpdated back into a string.
 */
using System;

namespace GalreNix
{
    public class AssetCondition : GenericItem
    {
        /// <summary>
        /// Defaults are assigned before the fields are registered, so Identifier and Updated start
        /// as empty strings rather than null, and the int and long fields start at zero.
        /// </summary>
        public AssetCondition()
        {
            m_sTableName = "AssetCondition";
            m_sAPITableName = "AssetCondition";
            m_sHumanReadableName = "Asset Condition";
            m_sHumanReadablePluralName = "Asset Conditions";

            Identifier = "";
            IosConditionCode = 0;
            DisplaySequence = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;


            AddField("Identifier", "string");
            AddField("IosConditionCode", "int");
            AddField("DisplaySequence", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");

        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        /// <summary>
        /// lUpdated is the only long field here. A value stored through this method is replaced the
        /// next time ConvertDates runs.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }
        public override void SetInt32Value(string sName, int nValue)
        {
            // IosConditionCode and DisplaySequence are stored exactly as given with no range
            // check, so negative or duplicate values pass unchanged to both the property and the
            // base.
            if (sName.CompareTo("IosConditionCode") == 0)
            {
                IosConditionCode = nValue;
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
        /// Example: after SetInt32Value("DisplaySequence", 3), this returns 3 from the property
        /// without asking the base. An unknown name such as "Code" falls through to
        /// base.GetInt32Value.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("IosConditionCode") == 0)
            {
                return IosConditionCode;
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
        /// Must run after Updated is set for lUpdated to reflect it, and it overwrites whatever
        /// lUpdated held.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        public string Identifier { get; set; }
        public int IosConditionCode { get; set; }
        public int DisplaySequence { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }
    }
}
