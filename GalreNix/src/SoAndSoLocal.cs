/*
 * Holds a flat property bag that mostly pairs a field with a same-named "Local" twin, such as
 * ShipDate and ShipDateLocal, plus some fields without a twin. There is no constructor, so the
 * strings start as null and the ints as 0 until a caller sets them.
 */
using System;
using SQLite;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace GalreNix

{
    public class SoAndSoLocal

    {
        /// <summary>
        /// Each unsuffixed property and its Local twin are independent; setting one never updates
        /// the other.
        /// </summary>
        public String ShipMethodId { set; get; }
        public String ShipMethodIdLocal { set; get; }
        public String ShipDate { set; get; }
        public String ShipDateLocal { set; get; }
        public String PONumber { set; get; }
        public String PONumberLocal { set; get; }
        public String ProcessNotes { set; get; }
        public String ProcessNotesLocal { set; get; }
        public String TerritoryId { set; get; }
        public String TerritoryIdLocal { set; get; }
        /// <summary>
        /// SalesTerritoryIdLocal has no unsuffixed partner, unlike TerritoryId and TerritoryIdLocal
        /// just above.
        /// </summary>
        public String SalesTerritoryIdLocal { set; get; }
        public String CustomerId { set; get; }
        public String CustomerIdLocal { set; get; }
        public String ConfirmationDate { set; get; }
        public String ConfirmationDateLocal { set; get; }
        public String SubmittedShipMethodId { set; get; }
        public String SubmittedShipMethodIdLocal { set; get; }
        public String SubmittedShipDate { set; get; }
        public String SubmittedShipDateLocal { set; get; }
        /// <summary>
        /// OriginalSalesOrderId, Id and SoLocalId below have no Local twins.
        /// </summary>
        public String OriginalSalesOrderId { set; get; }
        public String Id { set; get; }
        public String SoLocalId { set; get; }
        /// <summary>
        /// StatusLocal and Status are ints, unlike most of the string pairs.
        /// </summary>
        public int StatusLocal { set; get; }
        public int Status { set; get; }
        public int IsDeleted { set; get; }
        public int IsDeletedLocal { set; get; }
        public String RadiusOrderNumber { set; get; }
        public String RadiusOrderNumberLocal { set; get; }
        public String ClientOrderNumber { set; get; }
        public String ClientOrderNumberLocal { set; get; }
        /// <summary>
        /// TotalAmount, Total, RepNotes and TxnDate are single strings with no Local twin.
        /// </summary>
        public String TotalAmount { set; get; }
        public String Total { set; get; }
        public String RepNotes{ set; get; }
        public String TxnDate { set; get; }

    }
}
