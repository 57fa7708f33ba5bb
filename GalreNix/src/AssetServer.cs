/*
 * AssetServer is a plain property bag with an Id and the same string fields as Asset. It keeps
 * dates only in string form and has no long date fields, no Editted field and no GenericItem base.
 * Its constructor sets every string to empty and IsDeleted to zero, so no property starts as null.
 */
namespace GalreNix
{
    public class AssetServer
    {
        public AssetServer()
        {
            Id = "";
            Identifier = "";
            Name = "";
            Updated = "";
            ProductId = "";
            LocationId = "";
            Placed = "";
            Audited = "";
            ConditionId = "";
            DispositionId = "";
            DestinationId = "";
            IsDeleted = 0;
        }

        public string Id { get; set; }
        public string Identifier { get; set; }
        public string Name { get; set; }
        public string ProductId { get; set; }
        public string LocationId { get; set; }
        public string Placed { get; set; }
        public string Audited { get; set; }
        public string ConditionId { get; set; }
        public string DispositionId { get; set; }
        public string DestinationId { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }
    }
}
