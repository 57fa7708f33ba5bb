/*
 * Plain data shape for a warehouse allocation as exchanged with the server: it carries an Id plus
 * the same named fields as WarehouseAllocation, with no lUpdated ticks and no defaults, so its
 * strings start null and its ints 0.
 */
namespace GalreNix
{
    public class WarehouseAllocationServer
    {
        #region Constructors

        #endregion

        #region Properties
        public string Id
        {
            get; set;
        }
        public string CustomerId
        {
            get; set;
        }
        public string WarehouseId
        {
            get; set;
        }
        public string TerritoryId
        {
            get; set;
        }
        public int IsDefault 
        {
            get; set;
        }
        public string Identifier
        {
            get; set;
        }
        public string Updated
        {
            get; set;
        }
        public int Editted
        {
            get; set;
        }
        public int IsDeleted
        {
            get; set;
        }

        #endregion
    }
}
