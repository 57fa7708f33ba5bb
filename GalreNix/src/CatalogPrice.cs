/*
 * Holds a record tying a catalog id to a price list id, with a display order and a flag that marks
 * the default price for sales orders, and maps it between named typed fields and properties. It is
 * the only GenericItem subclass here with a bool field, so besides the string, Int32 and Int64
 * overrides it also overrides SetBoolValue and GetBoolValue. Each Set override stores a matching
 * value and then forwards to GenericItem, and each Get override returns the property or defers to
 * GenericItem. CatalogPriceServer carries the same data plus Id, without Editted or lUpdated.
 */
using System;
namespace GalreNix
{
    public class CatalogPrice : GenericItem
    {
        public CatalogPrice()
        {
            m_sTableName = "CatalogPrice";
            m_sAPITableName = "CatalogPrices";
            m_sHumanReadableName = "Catalog Price";
            m_sHumanReadablePluralName = "Catalog Prices";
            // The sync name copies the API name "CatalogPrices" and must follow its assignment.
            m_sRadiusSyncTableName = m_sAPITableName;

            CatalogId = string.Empty;
            PriceListId = string.Empty;
            DisplayOrder = 0;
            Identifier = string.Empty;
            Editted = 0;
            IsDeleted = 0;
            Updated = string.Empty;
            lUpdated = 0;
            // The default false pairs with the "bool" registration below; this is the only field
            // here that is neither a string nor a number.
            IsDefaultPriceForSalesOrder = false;

            AddField("CatalogId", "string");
            AddField("PriceListId", "string");
            AddField("DisplayOrder", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            // This "bool" registration is matched by the SetBoolValue and GetBoolValue overrides
            // further down; any new bool field needs branches there as well.
            AddField("IsDefaultPriceForSalesOrder", "bool");
        }

        /// <summary>
        /// Sets Editted, DisplayOrder or IsDeleted, then forwards every call to the base.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                this.Editted = nValue;
            }
            if (sName.CompareTo("DisplayOrder") == 0)
            {
                this.DisplayOrder = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                this.IsDeleted = nValue;
            }
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Copies whichever of CatalogId, PriceListId, Identifier and Updated matches, then calls
        /// the base. lUpdated is left as it was even when Updated changes.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
           if (sName.CompareTo("CatalogId") == 0)
           {
               this.CatalogId = sValue;
           }
            if (sName.CompareTo("PriceListId") == 0)
            {
                this.PriceListId = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                this.Updated = sValue;
            }
            base.SetStringValue(sName, sValue);
        }
        /// <summary>
        /// Returns the property for the four string names, and the base's answer for any other
        /// name.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CatalogId") == 0)
            {
                return CatalogId;
            }
            if (sName.CompareTo("PriceListId") == 0)
            {
                return PriceListId;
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

        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
            if (sName.CompareTo("DisplayOrder") == 0)
            {
                return DisplayOrder;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            return base.GetInt32Value(sName);
        }

        /// <summary>
        /// Only lUpdated is derived here. ConvertDates must run after Updated changes for
        /// UpdatedCalc to show the new value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        /// <summary>
        /// Stores the flag for IsDefaultPriceForSalesOrder and, like the other setters, always
        /// forwards the call to the base too.
        /// </summary>
        public override void SetBoolValue(string sName, bool bValue)
        {
            if (sName.CompareTo("IsDefaultPriceForSalesOrder") == 0)
            {
                this.IsDefaultPriceForSalesOrder = bValue;
            }

            base.SetBoolValue(sName, bValue);
        }

        /// <summary>
        /// Returns the property for IsDefaultPriceForSalesOrder; any other bool name is answered by
        /// the base.
        /// </summary>
        public override bool GetBoolValue(string sName)
        {
            if (sName.CompareTo("IsDefaultPriceForSalesOrder") == 0)
            {
                return this.IsDefaultPriceForSalesOrder;
            }

            return base.GetBoolValue(sName);
        }

        public string CatalogId { get; set; }
        public string PriceListId { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsDefaultPriceForSalesOrder { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDeleted { get; set; }
    }


    /// <summary>
    /// Holds the same values as CatalogPrice plus Id, without Editted or lUpdated; the flag starts
    /// false.
    /// </summary>
    public class CatalogPriceServer
    {
        public string Id { get; set; }
        public string CatalogId { get; set; }
        public string PriceListId { get; set; }
        public int DisplayOrder { get; set; }
        public bool IsDefaultPriceForSalesOrder { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }

        public CatalogPriceServer()
        {
            Id = string.Empty;
            CatalogId = string.Empty;
            PriceListId = string.Empty;
            DisplayOrder = 0;
            IsDefaultPriceForSalesOrder = false;
            Identifier = string.Empty;
            Updated = string.Empty;
            IsDeleted = 0;
        }
    }

}
