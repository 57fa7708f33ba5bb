namespace GalreNix 
{
    /// <summary>
    /// Payment-collection view row. It is a plain object with no AddField registration, so none of
    /// these properties can be reached through the GenericItem by-name accessors.
    /// </summary>
    public class PaymentCollectionInfo
    {
        public double Amount { get; set; } // Amount to be collected from Invoice
        public double AdjAmount { get; set; } // The Amount should adjusted (for filteration Purpose)
        public string AdjNote { get; set; } // PaymentAdj Statement 
        public string PayMode { get; set; } // CA,CH,DR Etc

        public string Id { get; set; }
        public string CollectionDistributionId { get; set; }
        public string StopId { get; set; }
        public string Identifier { get; set; }
        public string CollectionId { get; set; }
        public string CollectionTypeId { get; set; }
        public string Notation { get; set; }
        public string Description { get; set; }
        public string Sequence { get; set; }

        /// <summary>
        /// Selection state for a list item; it is not part of the collection data itself.
        /// </summary>
        public bool IsItemChecked { get; set; }
    }
}
