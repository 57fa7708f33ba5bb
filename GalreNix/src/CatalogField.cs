/*
 * Holds a catalog field record that links a catalog id to a product custom field id with a display
 * order, and moves its values between named typed fields and properties. The constructor names the
 * tables, sets empty or zero defaults and registers eight fields. Each Set...Value override stores
 * a matching value in its property and then forwards the call to GenericItem. Each Get...Value
 * override returns the property or falls back to GenericItem. ConvertDates derives lUpdated from
 * Updated, and CatalogFieldServer carries the same data plus Id, without Editted or lUpdated.
 */
using System;
namespace GalreNix
{
    public class CatalogField : GenericItem
    {
        public CatalogField()
        {
            m_sTableName = "CatalogField";
            m_sAPITableName = "CatalogFields";
            m_sHumanReadableName = "Catalog Field";
            m_sHumanReadablePluralName = "Catalog Fields";
            // The sync table name copies the API name, giving "CatalogFields"; keep this line
            // after the assignment of m_sAPITableName.
            m_sRadiusSyncTableName = m_sAPITableName;

            CatalogId = string.Empty;
            ProductCustomFieldId = string.Empty;
            DisplayOrder = 0;
            Identifier = string.Empty;
            Editted = 0;
            Updated = string.Empty;
            lUpdated = 0;
            IsDeleted = 0;

            // CatalogId, ProductCustomFieldId, Identifier and Updated are handled by the string
            // accessors, DisplayOrder, Editted and IsDeleted by the Int32 accessors, and lUpdated
            // by the Int64 accessors. Renaming a field means changing its AddField call and both
            // of its overrides.
            AddField("CatalogId", "string");
            AddField("ProductCustomFieldId", "string");
            AddField("DisplayOrder", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// Stores Editted, DisplayOrder or IsDeleted in its property, then passes every call on to
        /// the base, whether or not a name matched.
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

        /// <summary>
        /// lUpdated is the one long field; other names reach only the base.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
           if (sName.CompareTo("CatalogId") == 0)
           {
               this.CatalogId = sValue;
           }
            if (sName.CompareTo("ProductCustomFieldId") == 0)
            {
                this.ProductCustomFieldId = sValue;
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
        /// Answers the four string names from properties. Any unmatched name, such as "catalogid"
        /// in lower case, is resolved by the base, because CompareTo is case-sensitive.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CatalogId") == 0)
            {
                return CatalogId;
            }
            if (sName.CompareTo("ProductCustomFieldId") == 0)
            {
                return ProductCustomFieldId;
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
        /// <summary>
        /// DisplayOrder is returned from its property like the two flags; the base sees only names
        /// not listed here.
        /// </summary>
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
        /// Recomputes lUpdated from Updated. Setting Updated through SetStringValue leaves lUpdated
        /// unchanged until this runs.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Formats the stored lUpdated number, not the Updated text.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string CatalogId { get; set; }
        public string ProductCustomFieldId { get; set; }
        public int DisplayOrder { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDeleted { get; set; }
    }


    public class CatalogFieldServer
    {
        public string Id { get; set; }
        public string CatalogId { get; set; }
        public string ProductCustomFieldId { get; set; }
        public string Identifier { get; set; }
        public int DisplayOrder { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }

        /// <summary>
        /// Every property, including Id, starts as an empty string or zero.
        /// </summary>
        public CatalogFieldServer()
        {
            Id = string.Empty;
            CatalogId = string.Empty;
            ProductCustomFieldId = string.Empty;
            DisplayOrder = 0;
            Identifier = string.Empty;
            Updated = string.Empty;
            IsDeleted = 0;
        }

    }

}
