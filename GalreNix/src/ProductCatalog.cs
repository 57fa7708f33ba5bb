/*
 * Stores a ProductId and CatalogId pair as a GenericItem record, with Identifier, update and
 * delete fields. The constructor names its tables, uses the API name for the sync table, empties
 * every string, zeroes every number and registers seven fields. The typed overrides map those
 * names to properties, passing each set on to the base class and each unmatched get to it. There
 * are no Double or Bool overrides here.
 */
using System;
namespace GalreNix
{
    public class ProductCatalog : GenericItem
    {
        public ProductCatalog()
        {
            // The table name is singular, while the API name and the sync name copied from it are
            // both "ProductCatalogs".
            m_sTableName = "ProductCatalog";
            m_sAPITableName = "ProductCatalogs";
            m_sHumanReadableName = "ProductCatalog";
            m_sHumanReadablePluralName = "ProductCatalogs";
            m_sRadiusSyncTableName = m_sAPITableName;

            // string.Empty is the same value as the "" used by the other record types.
            ProductId = string.Empty;
            CatalogId = string.Empty;
            Identifier = string.Empty;
            Updated = string.Empty;
            Editted = 0;
            lUpdated = 0;
            IsDeleted = 0;

            // The fields are four strings, one long and two ints, and each has a branch in the
            // accessor pair of its type.
            AddField("ProductId", "string");
            AddField("CatalogId", "string");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// Here the getters are declared before the setters, but each pair covers the same names:
        /// Editted and IsDeleted for Int32, lUpdated for Int64, and the four strings.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0) { return (Editted); }
            if (sName.CompareTo("IsDeleted") == 0) { return (IsDeleted); }
            return (base.GetInt32Value(sName));
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) { return (lUpdated); }
            //
            return (base.GetInt64Value(sName));
        }
        //
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ProductId") == 0) { return (ProductId); }
            if (sName.CompareTo("Identifier") == 0) { return (Identifier); }
            if (sName.CompareTo("CatalogId") == 0) { return (CatalogId); }
            if (sName.CompareTo("Updated") == 0) { return (Updated); }

            //
            return base.GetStringValue(sName);
        }
        //
        public override void SetStringValue(string sName, string sValue)
        {
            // Both ids are stored as given; nothing here checks their format or whether they are
            // empty.
            if (sName.CompareTo("ProductId") == 0) { ProductId = sValue; }
            if (sName.CompareTo("Identifier") == 0) { Identifier = sValue; }
            if (sName.CompareTo("CatalogId") == 0) { CatalogId = sValue; }
            if (sName.CompareTo("Updated") == 0) { Updated = sValue; }

            //
            base.SetStringValue(sName, sValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }

            //
            base.SetInt64Value(sName, lValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
            if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }
            //
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Recomputes lUpdated from Updated, so call it after Updated changes.
        /// </summary>
        public override void ConvertDates()
        {
            //
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            //
        }
        /// <summary>
        /// Reads only lUpdated and returns its text form.
        /// </summary>
        public String UpdatedCalc() { return (LQDate.GetStringFromInt64DateTicks(lUpdated)); }

        public string ProductId { get; set; }
        public string CatalogId { get; set; }
        //
        public string Identifier { get; set; }

        public int Editted { get; set; }
        //
        public string Updated { get; set; }
        //
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }



    }
   
}
