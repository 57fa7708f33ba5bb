/*
 * Holds one price list entry as a GenericItem: the product, package and price list it belongs to,
 * a minimum quantity, a price, and Effective and Updated dates, each kept as text and as ticks.
 * The constructor names the table, copies the name into m_sRadiusSyncTableName, sets defaults and
 * registers each field with its type tag. The typed Set*Value overrides store a named value and
 * always forward it to the base, and the Get*Value overrides answer from the property or defer to
 * the base. ConvertDates fills both tick fields, while EffectiveCalc and UpdatedCalc format them
 * back.
 */
using System;
using System.Collections.Generic;

namespace GalreNix
{
    public class PriceListItems : GenericItem
    {
        public PriceListItems()
        {
            m_sTableName = "PriceListItems";
            m_sAPITableName = "PriceListItems";
            m_sHumanReadableName = "Customer Price List Item";
            m_sHumanReadablePluralName = "Customer Price List Items";
            // This is set after m_sTableName, so it copies "PriceListItems".
            m_sRadiusSyncTableName = this.m_sTableName;

            ProductId = "";
            PackageId = "";
            PriceListId = "";
            // MinQty is an int and Price a double, so they are handled by SetInt32Value and
            // SetDoubleValue respectively, matching their registered tags.
            MinQty = 0;
            Price = 0.0;
            Effective = "";
            lEffective = 0;
            Identifier = "";
            Editted = 0;
            IsDeleted = 0;
            Updated = "";
            lUpdated = 0;

            AddField("ProductId", "string");
            AddField("PackageId", "string");
            AddField("PriceListId", "string");
            AddField("MinQty", "int");
            AddField("Price", "double");
            AddField("Effective", "string");
            AddField("lEffective", "long");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
        }

        /// <summary>
        /// Price is the only double field here; every double name is still forwarded to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("Price") == 0)
            {
                Price = dbValue;
            }

            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            if (sName.CompareTo("MinQty") == 0)
            {
                MinQty = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }

            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// lEffective and lUpdated can be set here directly, independently of their text forms. A
        /// later ConvertDates overwrites both from Effective and Updated.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lEffective") == 0)
            {
                lEffective = lValue;
            }
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }

            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Setting Effective or Updated here does not refresh the tick fields.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }
            if (sName.CompareTo("PackageId") == 0)
            {
                PackageId = sValue;
            }
            if (sName.CompareTo("PriceListId") == 0)
            {
                PriceListId = sValue;
            }
            if (sName.CompareTo("Effective") == 0)
            {
                Effective = sValue;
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

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;
            }
            if (sName.CompareTo("PackageId") == 0)
            {
                return PackageId;
            }
            if (sName.CompareTo("PriceListId") == 0)
            {
                return PriceListId;
            }
            if (sName.CompareTo("Effective") == 0)
            {
                return Effective;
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

        /// <summary>
        /// Answers only "Price"; any other double name is left to the base.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("Price") == 0)
            {
                return Price;
            }
            return base.GetDoubleValue(sName);
        }

        public override Int32 GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
            if (sName.CompareTo("MinQty") == 0)
            {
                return MinQty;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            return base.GetInt32Value(sName);
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lEffective") == 0)
            {
                return lEffective;
            }
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }


        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public string PriceListId { get; set; }
        public int MinQty { get; set; }
        public double Price { get; set; }
        public string Effective { get; set; }
        public long lEffective { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }

        /// <summary>
        /// Rewrites both tick fields from the current text in one call. Run it after Effective and
        /// Updated are loaded so the ticks match them.
        /// </summary>
        public override void ConvertDates()
        {
            lEffective = LQDate.GetInt64TicksFromDateTime(Effective);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        /// <summary>
        /// Formats lEffective as text without writing it to Effective, so the two differ if either
        /// one has changed since the last ConvertDates.
        /// </summary>
        public string EffectiveCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lEffective);
        }

        /// <summary>
        /// Formats lUpdated the same way and leaves Updated untouched.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
