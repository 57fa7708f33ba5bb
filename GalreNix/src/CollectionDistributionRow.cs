/*
 * Holds one collection distribution row as a flat GenericItem made of plain auto-properties, with
 * no fields registered by name. The constructor sets each string to empty and each number to zero,
 * so a new row has no null property.
 */
namespace GalreNix
{
    public class CollectionDistributionRow : GenericItem
    {
        public CollectionDistributionRow() : base()
        {

            this.StopId = "";
            this.CollectionTypeId = "";

            this.Notation = "";
            this.Amount = 0.0;
            this.Updated = "";
            this.CollectionDistributionDBGUID = "";

            this.InvoiceNumber = "";
            // CollectionDistributionDBAmount is a separate double from Amount. Both start at zero,
            // and nothing in this class sets one from the other.
            this.CollectionDistributionDBAmount = 0.00;
            this.Editted = 0;
            this.CollectionDistributionUpdated = "";

        }
        public string StopId { set; get ; }
        public string CollectionTypeId { set; get ; }
        public string Notation { set; get; }
        public double Amount { set; get; }
        public string Updated { set; get; }
        public string CollectionDistributionDBGUID { set; get; }
        public string InvoiceNumber { set; get; }

        public double CollectionDistributionDBAmount { set; get; }

        public int Editted { set; get; }

        public string CollectionDistributionUpdated { set; get; }

    }
}
