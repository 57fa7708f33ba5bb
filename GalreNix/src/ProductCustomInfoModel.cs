namespace GalreNix
{
    /// <summary>
    /// A product's custom information as the cart and product screens list it: the name of the
    /// custom field (ProductCustomField.CustomName) and the product's value of it
    /// (ProductCustomInfo.Name).
    /// </summary>
    public class ProductCustomInfoModel
    {
        public string ProductCustomFieldName { get; set; }
        public string ProductCustomInfoName { get; set; }
    }
}
