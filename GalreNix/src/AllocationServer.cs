/*
 * Plain data holder for an allocation with a string Id. It carries the same ids, quantities, date
 * strings and flags as Allocation, but none of the tick fields. It has no constructor, so its
 * strings start as null and its numbers as zero until a caller sets them.
 */
using Newtonsoft.Json;

namespace GalreNix
{
    public class AllocationServer
    {
        #region Properties
        public string Id
        {
            get;
            set;
        }
        public string CustomerId
        {
            get;
            set;
        }
        public string WarehouseId
        {
            get;
            set;
        }
        public string TerritoryId
        {
            get;
            set;
        }
        public string ProductId
        {
            get;
            set;
        }
        public double AllocatedQty
        {
            get;
            set;
        }
        public double SoldQty
        {
            get;
            set;
        }

        /// <summary>
        /// Dates are text only; this class has no lStartDate or lEndDate counterpart.
        /// </summary>
        public string StartDate
        {
            get;
            set;
        }

        public string EndDate
        {
            get;
            set;
        }

        public string Identifier
        {
            get;
            set;
        }
        public string Updated
        {
            get;
            set;
        }
        public int Editted
        {
            get;
            set;
        }
        public int IsDeleted
        {
            get;
            set;
        }
        #endregion
    }
}
