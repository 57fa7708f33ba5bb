/*
 * Models one synced ProductVendorUsers row holding a UserId, ProductCustomerInfoId, ClientId and
 * Identifier, with delete and edit flags and an Updated date in text and tick form. The
 * constructor sets table, API and display names and registers eight fields. Each typed Set*Value
 * override stores a matching value and then always forwards it to the base, and each Get*Value
 * override returns the property or defers to the base. ConvertDates and UpdatedCalc convert
 * between Updated and lUpdated.
 */
using System;
using System.Runtime.Serialization.Json;

namespace GalreNix
{
    public class ProductVendorUsers : GenericItem
    {
        public ProductVendorUsers()
        {
            // Unlike the other registered items beside it, this constructor does not assign
            // m_sRadiusSyncTableName, so that field keeps its inherited value.
            m_sTableName = "ProductVendorUsers";
            m_sAPITableName = "ProductVendorUsers";
            m_sHumanReadableName = "Product Vendor User";
            m_sHumanReadablePluralName = "Product Vendor Users";
            UserId = "";
            ProductCustomerInfoId = "";
            ClientId = "";
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;
            // The four id fields and Updated are "string", lUpdated is "long", and IsDeleted and
            // Editted are "int"; each name must match the literal its typed accessor compares.
            AddField("UserId", "string");
            AddField("ProductCustomerInfoId", "string");
            AddField("ClientId", "string");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        /// <summary>
        /// No double field is registered, so both double overrides only pass through to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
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

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }
        /// <summary>
        /// All five string names are compared on every call; a match stores sValue, and the base
        /// receives it either way. A null sName throws at the first CompareTo.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("UserId") == 0)
            {
                UserId = sValue;
            }
            if (sName.CompareTo("ProductCustomerInfoId") == 0)
            {
                ProductCustomerInfoId = sValue;
            }
            if (sName.CompareTo("ClientId") == 0)
            {
                ClientId = sValue;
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
            if (sName.CompareTo("UserId") == 0)
            {
                return UserId;
            }
            if (sName.CompareTo("ProductCustomerInfoId") == 0)
            {
                return ProductCustomerInfoId;
            }
            if (sName.CompareTo("ClientId") == 0)
            {
                return ClientId;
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
        /// IsDeleted is tested before Editted; either returns the stored property, and any other
        /// name is answered by the base.
        /// </summary>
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

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Overwrites lUpdated with the ticks for Updated; call it after Updated is loaded, or the
        /// two will disagree.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string UserId { get; set; }

        public string ProductCustomerInfoId { get; set; }

        public string ClientId { get; set; }

        public string Identifier { get; set; }

        public string Updated { get; set; }
        public long lUpdated { get; set; }

        public int IsDeleted { get; set; }
        public int Editted { get; set; }

    }
}
