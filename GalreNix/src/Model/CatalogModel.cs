using Telerik.XamarinForms.Common;

namespace GalreNix.Model
{
    /// <summary>
    /// One row of the product catalog screen (ProductCatalogViewModel): a catalog of a customer, a
    /// product of a catalog, a custom field, price list or package of a catalog, or a product's
    /// price in a package, each filling the fields it has. The catalog queries of
    /// Radius360XQuery read into it by column name.
    /// </summary>
    public class CatalogModel
    {
        public string Id { get; set; }
        public string CatalogId { get; set; }
        public string CatalogName { get; set; }
        public string CustomerId { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string Sku { get; set; }
        public string ProductCustomFieldId { get; set; }
        public string CustomName { get; set; }
        public int DisplayOrder { get; set; }
        public string PriceListId { get; set; }
        public string PackageId { get; set; }
        public string PackageName { get; set; }
        /// <summary>
        /// The column of the catalog a package's price is printed under: the package's Formula,
        /// else its name.
        /// </summary>
        public string Formula { get; set; }
        public int PriceCodePackageUnit { get; set; }
        public double Price { get; set; }
    }

    /// <summary>
    /// A product of the catalog's product picker; IsChecked marks it for the catalog, CheckImg
    /// shows that mark.
    /// </summary>
    public class ProductModel : NotifyPropertyChangedBase
    {
        bool isChecked;
        string checkImg;

        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string Sku { get; set; }
        public string Description { get; set; }
        public bool IsChecked { get => isChecked; set => UpdateValue(ref isChecked, value); }
        public string CheckImg { get => checkImg; set => UpdateValue(ref checkImg, value); }
    }

    /// <summary>
    /// A customer that catalogs are made for.
    /// </summary>
    public class CustomerModel
    {
        public string CustomerId { get; set; }
        public string Name { get; set; }
    }
}

// ProductCatalogViewModel names these namespaces too; what it calls of them stands in GalreNix.Model.
namespace GalreNix.DataInterface
{
}

namespace GalreNix.BusinessManager
{
}
