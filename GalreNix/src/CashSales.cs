/*
 * CashSales is a GenericItem record holding a name, contact and address details and a tax code id,
 * with typed properties behind the name-based Set and Get overrides. The constructor sets the base
 * names to "CashSale", gives each property an empty or zero default and registers nine fields
 * through AddField. Setters assign the matching property and always forward the call to the base.
 * Getters return the property on a match and defer to the base otherwise. ConvertDates turns
 * Updated into lUpdated, and UpdatedCalc formats lUpdated back into text.
 */
using System;

namespace GalreNix
{
    public class CashSales : GenericItem
    {
        /// <summary>
        /// The table and API names are the singular "CashSale" even though the class name is
        /// plural. The registered fields are the seven contact strings plus Updated and lUpdated.
        /// </summary>
        public CashSales()
        {
            m_sTableName = "CashSale";
            m_sAPITableName = "CashSale";
            m_sHumanReadableName = "CashSale";
            m_sHumanReadablePluralName = "CashSales";

            Name = "";
            Phone = "";
            StreetAddress = "";
            City = "";
            State = "";
            PostalCode = "";
            TaxCodeId = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            AddField("Name", "string");
            AddField("Phone", "string");
            AddField("StreetAddress", "string");
            AddField("City", "string");
            AddField("State", "string");
            AddField("PostalCode", "string");
            AddField("TaxCodeId", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");

        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }
        /// <summary>
        /// IsDeleted and Editted are kept in properties, and each value is still forwarded to the
        /// base after assignment.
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
        /// Example: SetStringValue("PostalCode", "12345") sets PostalCode, fails the other seven
        /// checks, and then forwards the pair to the base.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
            }

            if (sName.CompareTo("Phone") == 0)
            {
                Phone = sValue;
            }

            if (sName.CompareTo("StreetAddress") == 0)
            {
                StreetAddress = sValue;
            }

            if (sName.CompareTo("City") == 0)
            {
                City = sValue;
            }

            if (sName.CompareTo("State") == 0)
            {
                State = sValue;
            }

            if (sName.CompareTo("PostalCode") == 0)
            {
                PostalCode = sValue;
            }

            if (sName.CompareTo("TaxCodeId") == 0)
            {
                TaxCodeId = sValue;
            }

            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }

            base.SetStringValue(sName, sValue);
        }

        /// <summary>
        /// Returns on the first match, so the base is asked only for names other than these eight.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }

            if (sName.CompareTo("Phone") == 0)
            {
                return Phone;
            }


            if (sName.CompareTo("StreetAddress") == 0)
            {
                return StreetAddress;
            }

            if (sName.CompareTo("City") == 0)
            {
                return City;
            }

            if (sName.CompareTo("State") == 0)
            {
                return State;
            }

            if (sName.CompareTo("PostalCode") == 0)
            {
                return PostalCode;
            }

            if (sName.CompareTo("TaxCodeId") == 0)
            {
                return TaxCodeId;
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
        /// lUpdated holds the value from whichever ran last: SetInt64Value or ConvertDates.
        /// </summary>
        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Overwrites lUpdated from Updated. Run it after Updated is set, or lUpdated will reflect
        /// the old text.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Builds text from lUpdated rather than returning Updated, so the two can differ when
        /// lUpdated was set directly or Updated changed after the last ConvertDates call.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string Name { get; set; }
        public string Phone { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string TaxCodeId { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }
    }
}
