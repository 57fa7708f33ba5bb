/*
 * AssetTransactionServer is a plain property bag with an Id plus the string, int and bool fields
 * of AssetTransaction. It keeps Updated only as a string and has no lUpdated field, no Editted
 * field and no GenericItem base. Its constructor sets every string to empty, Active to false and
 * the numbers to zero.
 */
namespace GalreNix
{
    public class AssetTransactionServer
    {
        public AssetTransactionServer()
        {
            Id = "";
            Active = false;
            TransactionCode = 0;
            AssetId = "";
            StopId = "";
            TransactionNumber = "";
            FromLocationId = "";
            LocationId = "";
            Notes = "";
            Identifier = "";
            Updated = "";
            IsDeleted = 0;
        }

        public string Id { get; set; }
        public bool Active { get; set; }
        public int TransactionCode { get; set; }
        public string AssetId { get; set; }
        public string StopId { get; set; }
        public string TransactionNumber { get; set; }
        public string FromLocationId { get; set; }
        public string LocationId { get; set; }
        public string Notes { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }
    }
}
