/*
 * Holds a record tying a catalog id to a package id with a display order, and maps it between
 * named typed fields and properties. Unlike Catalog, CatalogField and CatalogPrice, its local and
 * API table names are the same singular name, and its sync name is set separately. The constructor
 * registers eight fields. Each Set...Value override stores a matching value and then forwards to
 * GenericItem, and each Get...Value override returns the property or defers to GenericItem.
 * ConvertDates derives lUpdated from Updated, and CatalogPackageServer carries the same values
 * plus Id, without Editted or lUpdated.
 */
using System;
namespace GalreNix
{
    /// <summary>
    /// Local record linking a catalog to a package. Its sync status is kept under
    /// "CatalogPackages", the name its download records (HttpClientController.ModifiedDate_Reset).
    /// </summary>
    public class CatalogPackage : GenericItem
    {
        public CatalogPackage()
        {
            // The API name here is the singular "CatalogPackage", so copying it into the sync
            // name, as Catalog does, would give the singular; the plural sync name is therefore
            // written out on its own below.
            m_sTableName = "CatalogPackage";
            m_sAPITableName = "CatalogPackage";
            m_sHumanReadableName = "Catalog Package";
            m_sHumanReadablePluralName = "Catalog Package";
            m_sRadiusSyncTableName = "CatalogPackages";

            // Defaults are empty strings and zeros, so each property has a value before any Set
            // call.
            CatalogId = string.Empty;
            PackageId = string.Empty;
            DisplayOrder = 0;
            Identifier = string.Empty;
            Editted = 0;
            Updated = string.Empty;
            lUpdated = 0;
            IsDeleted = 0;

            // IsDeleted is registered as "int" and is handled by SetInt32Value and GetInt32Value
            // below.
            AddField("CatalogId", "string");
            // PackageId fills the place that ProductCustomFieldId has in CatalogField and
            // PriceListId has in CatalogPrice. Like the other string names, it needs branches in
            // both SetStringValue and GetStringValue.
            AddField("PackageId", "string");
            AddField("DisplayOrder", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// Only Editted, DisplayOrder and IsDeleted are copied into properties here. Every other int
        /// goes to the base alone.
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
        /// Keeps lUpdated in its property and always forwards the value to the base as well.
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
        /// Copies CatalogId, PackageId, Identifier or Updated into its property, then calls the
        /// base for every name. Setting Updated here leaves lUpdated unchanged.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
           if (sName.CompareTo("CatalogId") == 0)
           {
               this.CatalogId = sValue;
           }
            if (sName.CompareTo("PackageId") == 0)
            {
                this.PackageId = sValue;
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
        /// Reads the four string properties by exact, case-sensitive name; every other name is
        /// looked up by the base.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("CatalogId") == 0)
            {
                return CatalogId;
            }
            if (sName.CompareTo("PackageId") == 0)
            {
                return PackageId;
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
        /// Mirrors SetInt32Value: the same three names come from properties and the rest come from
        /// the base.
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
        /// Converts the Updated text to a long with LQDate and stores it in lUpdated. Run it after
        /// Updated has been set so the two agree.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Reads lUpdated only, so before ConvertDates runs it formats whatever lUpdated holds,
        /// which is 0 after construction.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string CatalogId { get; set; }
        public string PackageId { get; set; }
        public int DisplayOrder { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDeleted { get; set; }
    }


    /// <summary>
    /// Transfer shape for the same record, with an Id and without Editted or lUpdated; its
    /// constructor assigns every property.
    /// </summary>
    public class CatalogPackageServer
    {
        public string Id { get; set; }
        public string CatalogId { get; set; }
        public string PackageId { get; set; }
        public int DisplayOrder { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }

        public CatalogPackageServer()
        {
            Id = string.Empty;
            CatalogId = string.Empty;
            PackageId = string.Empty;
            DisplayOrder = 0;
            Identifier = string.Empty;
            Updated = string.Empty;
            IsDeleted = 0;
        }
    }

}
