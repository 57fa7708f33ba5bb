/*
 * A plain property holder for a product and catalog pair. It has a string Id plus the same ids,
 * Identifier, Updated text and IsDeleted as ProductCatalog, but no Editted, lUpdated or name-based
 * accessors.
 */
namespace GalreNix
{
    public class ProductCatalogServer
    {
       
        public string Id { get; set; }
        public string ProductId { get; set; }
        public string CatalogId { get; set; }
        //
        public string Identifier { get; set; }
        //
        public string Updated { get; set; }
        
        public int IsDeleted { get; set; }

        //
        public ProductCatalogServer()
        {
            // Every string starts empty and IsDeleted starts at 0, so a fresh instance has no null
            // properties.
            Id = string.Empty;
            ProductId = string.Empty;
            CatalogId = string.Empty;
            Identifier = string.Empty;
            Updated = string.Empty;
            IsDeleted = 0;

        }
    }
}
