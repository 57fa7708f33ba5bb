using System.Collections.Generic;
using System.Linq;
using GalreNix.Model;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery: the price lists, packages and prices of a product catalog
    /// (ProductCatalogViewModel.GetCatalogPackages).
    /// </summary>
    public partial class Radius360XQuery
    {
        /// <summary>
        /// The catalog's price lists that are not deleted (PriceListId, DisplayOrder).
        /// </summary>
        public List<CatalogModel> GetCatalogPriceListByCatalogId(string catalogId)
        {
            return MainDefinitions.CatalogPriceDB.ExecuteCommand<CatalogModel>("SELECT PriceListId, DisplayOrder FROM " + MainDefinitions.CatalogPriceDB.m_sTableName
                + " WHERE CatalogId = ? AND IsDeleted = 0", catalogId);
        }

        /// <summary>
        /// The catalog's packages that are not deleted (PackageId, DisplayOrder).
        /// </summary>
        public List<CatalogModel> GetCatalogPackageListByCatalogId(string catalogId)
        {
            return MainDefinitions.CatalogPackageDB.ExecuteCommand<CatalogModel>("SELECT PackageId, DisplayOrder FROM " + MainDefinitions.CatalogPackageDB.m_sTableName
                + " WHERE CatalogId = ? AND IsDeleted = 0", catalogId);
        }

        /// <summary>
        /// Each price list and package in which the product has a price, of the price lists and
        /// the packages given as quoted lists without their outer quotes (a','b), with the
        /// package's unit count as PriceCodePackageUnit.
        /// </summary>
        public List<CatalogModel> GeCustomPriceByPriceId(string productId, string priceIDList, string packages)
        {
            string[] priceListIds = priceIDList.Split(new[] { "','" }, System.StringSplitOptions.None);
            string[] packageIds = packages.Split(new[] { "','" }, System.StringSplitOptions.None);
            string items = MainDefinitions.PriceListItemsDB.m_sTableName;
            string package = MainDefinitions.PackagesDB.m_sTableName;
            string sql = "SELECT DISTINCT " + items + ".ProductId, " + items + ".PriceListId, " + items + ".PackageId, " + package + ".PackUnit As PriceCodePackageUnit"
                + " FROM " + items + " Join " + package + " On " + package + ".Id = " + items + ".PackageId"
                + " WHERE " + items + ".ProductId = ? And " + items + ".IsDeleted = 0"
                + " And " + items + ".PriceListId In (" + string.Join(",", priceListIds.Select(x => "?")) + ")"
                + " And " + items + ".PackageId In (" + string.Join(",", packageIds.Select(x => "?")) + ")";
            return MainDefinitions.PriceListItemsDB.ExecuteCommand<CatalogModel>(sql, new object[] { productId }.Concat(priceListIds).Concat(packageIds).ToArray());
        }

        /// <summary>
        /// The product's prices in the price list and package, by minimum quantity, each with the
        /// package's name and the catalog column it is printed under (the package's formula, else
        /// its name).
        /// </summary>
        public List<CatalogModel> GetFormulaDataByPriceIdAndPackageId(string productId, string priceListId, string packageId, string packageFormula)
        {
            string items = MainDefinitions.PriceListItemsDB.m_sTableName;
            string package = MainDefinitions.PackagesDB.m_sTableName;
            List<CatalogModel> prices = MainDefinitions.PriceListItemsDB.ExecuteCommand<CatalogModel>("SELECT " + items + ".ProductId, " + items + ".PriceListId, "
                + items + ".PackageId, " + items + ".Price, " + package + ".Name As PackageName"
                + " FROM " + items + " Join " + package + " On " + package + ".Id = " + items + ".PackageId"
                + " WHERE " + items + ".ProductId = ? And " + items + ".PriceListId = ? And " + items + ".PackageId = ? And " + items + ".IsDeleted = 0"
                + " ORDER BY " + items + ".MinQty", productId, priceListId, packageId);
            prices.ForEach(x => x.Formula = string.IsNullOrEmpty(packageFormula) ? x.PackageName : packageFormula);
            return prices;
        }
    }
}
