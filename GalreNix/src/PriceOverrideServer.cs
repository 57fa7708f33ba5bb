/*
 * A plain property holder with the same fields as PriceOverride plus a string Id, but without
 * Editted, lUpdated or any name-based accessors; the constructor empties every string and zeroes
 * the numbers.
 */
using System;


namespace GalreNix
{
    public class PriceOverrideServer
    {
        //
        public PriceOverrideServer()
        {
            Id = "";
            ApprovalCode = "";
            ProductId = "";
            RouteId = "";
            StopId = "";
            OriginalPrice = 0.0;
            EnteredPrice = 0.0;
            Updated = "";
            IsDeleted = 0;
        }
        //
        public String Id { get; set; }
        public String ApprovalCode { get; set; }
        public String ProductId { get; set; }
        public String RouteId { get; set; }
        public String StopId { get; set; }
        public double OriginalPrice { get; set; }
        public double EnteredPrice { get; set; }
        public String Updated { get; set; }
        public int IsDeleted { get; set; }
    }
}
