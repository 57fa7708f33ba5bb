/*
 * Models one synced ProductTypes row with an identifier, a name, an integer IosType, delete and
 * edit flags, and an Updated date in text and tick form. The constructor names the table for
 * GenericItem and registers seven fields. The typed Set*Value overrides store a matching name and
 * then always forward to the base, and the Get*Value overrides return the property or defer to the
 * base. ConvertDates derives lUpdated from Updated, and UpdatedCalc formats it back.
 */
using System;
using System.Runtime.Serialization.Json;

namespace GalreNix
{
    public class ProductTypes : GenericItem
    {
        public ProductTypes()
        {
			m_sTableName = "ProductTypes";
            m_sAPITableName = "ProductTypes";
            m_sHumanReadableName = "Product Type";
			m_sHumanReadablePluralName = "Product Types";
			// The sync table name is copied from m_sTableName rather than spelled out.
			m_sRadiusSyncTableName = m_sTableName;
			Identifier = "";
            Name = "";
            IosType = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;
            // IosType is registered as "int", so it is read and written only through the Int32
            // accessors, alongside IsDeleted and Editted.
            AddField("Identifier", "string");
            AddField("Name", "string");
            AddField("IosType", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// No double field is registered, so the double setter and getter only pass through to the
        /// base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        /// <summary>
        /// The three int names are tested one after another with no else. For example,
        /// SetInt32Value("IosType", 2) sets IosType to 2, fails the other two checks, and then
        /// hands 2 to the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("IosType") == 0)
            {
                IosType = nValue;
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

        /// <summary>
        /// Returns the first match; an int or long name requested here goes to the base class.
        /// </summary>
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
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("IosType") == 0)
            {
                return IosType;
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
        /// Overwrites lUpdated from Updated; call it after Updated is set.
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

        public string Name { get; set; }

        public int IosType { get; set; }

        public string Updated { get; set; }
        public long lUpdated { get; set; }

        public int IsDeleted { get; set; }

        public int Editted { get; set; }
    }
}
