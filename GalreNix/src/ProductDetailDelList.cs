/*
 * Holds one product line for the delivery side as a bindable view-model, with customer, order,
 * line-number, price and inventory-site data plus a list of price choices. Note texts, PriceText,
 * TotalPrice, ApproveBackgroundColor and TruckQtyStatus use SetProperty-backed setters from
 * BaseViewModel. The rest are plain auto-properties that raise nothing. Several near-duplicate
 * names each have their own storage and never sync: SalesOrderOriginalId/OriginalSalesOrderId,
 * DeliveryPriceNotes/DeliveryPriceNote and DeliveryQuantityNote/DeliveryQuantityNotes.
 */
using System.Collections.ObjectModel;

namespace GalreNix
{
    public class ProductDetailDelList : BaseViewModel
    {
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public string PriceListId { get; set; }
        public string ProductName { get; set; }
        public string ProductDescription { get; set; }
        public string ProductImage { get; set; }
        public double QuantityExpected { get; set; }
        public double QuantityFound { get; set; }        
        public double PriceFound { get; set; }   
        public double Quantity { get; set; }
        public string SKU { get; set; }
        /// <summary>
        /// SalesOrderOriginalId and OriginalSalesOrderId are independent strings; code that fills
        /// one does not fill the other.
        /// </summary>
        public string SalesOrderOriginalId { get; set; }
        public string OriginalSalesOrderId { get; set; }
        public string ShipMethodId { get; set; }
        public string ShipDate { get; set; }
        public string DriverId { get; set; }        
        public string RadiusOrderNumber { get; set; }
        public string ClientOrderNumber { get; set; }
        public string SalesOrder { get; set; }
        public string SalesOrderItemLocalId { get; set; }
        public string SalesOrderLocalId { get; set; }
        public string PoNumber { get; set; }
        public double Price { get; set; }
        public double ReturnPrice { get; set; }
        public int RadiusLineNumber { get; set; }
        public int ClientLineNumber { get; set; }

        /// <summary>
        /// DeliveryPriceNotes and DeliveryPriceNote further down are two separate notifying
        /// properties with their own backing fields.
        /// </summary>
        string deliveryPriceNotes;
        public string DeliveryPriceNotes {
            get
            {
                return deliveryPriceNotes;
            }
            set
            {
                SetProperty(ref deliveryPriceNotes, value);
            }
        }
        string deliveryQuantityNote;
        public string DeliveryQuantityNote
        {
            get
            {
                return deliveryQuantityNote;
            }
            set
            {
                SetProperty(ref deliveryQuantityNote, value);
            }
        }
        /// <summary>
        /// PriceText is stored text, not formatted from Price; changing Price leaves PriceText as
        /// it was.
        /// </summary>
        string priceText;
        public string PriceText
        {
            get
            {
                return priceText;
            }
            set
            {
                SetProperty(ref priceText, value);
            }
        }
        string deliveryPriceNote;
        public string DeliveryPriceNote
        {
            get
            {
                return deliveryPriceNote;
            }
            set
            {
                SetProperty(ref deliveryPriceNote, value);
            }
        }
        /// <summary>
        /// The three collections are not created here, so each stays null until assigned.
        /// </summary>
        public ObservableCollection<ProcessNote> ProcessNoteList { get; set; }
        public ObservableCollection<ProcessNote> PriceNoteList { get; set; }
        public ObservableCollection<PriceList> Prices { get; set; }
        /// <summary>
        /// SelectedPrice is a plain auto-property: choosing an entry raises nothing and does not
        /// copy anything into Price.
        /// </summary>
        public PriceList SelectedPrice { get; set; }
        string deliveryQuantityNotes;
        public string DeliveryQuantityNotes
        {
            get
            {
                return deliveryQuantityNotes;
            }
            set
            {
                SetProperty(ref deliveryQuantityNotes, value);
            }
        }
        /// <summary>
        /// TotalPrice is stored, not derived: nothing here multiplies Quantity by Price. For
        /// example, Quantity 3 and Price 2.50 leave TotalPrice unchanged until a caller assigns
        /// 7.50.
        /// </summary>
        double totalPrice;
        public double TotalPrice
        {
            get
            {
                return totalPrice;
            }
            set
            {
                SetProperty(ref totalPrice, value);
            }
        }

        public string ApproveText { get; set; }
        public string ItemType { get; set; }
        public string TaxRate { get; set; }
        public string SalesTaxCodeRefFullName { get; set; }
        /// <summary>
        /// Backing field for ApproveBackgroundColor, declared ahead of the InventorySite properties
        /// that sit between it and its property.
        /// </summary>
        bool approveBackgroundColor;
		public string InventorySiteId { get; set; }
		public string InventorySiteIdentifier { get; set; }
		public string InventorySiteRefFullName { get; set; }
		public bool ApproveBackgroundColor
        {
            get
            {
                return approveBackgroundColor;
            }
            set
            {
                SetProperty(ref approveBackgroundColor, value);
            }
        }

        /// <summary>
        /// Backing field for the notifying TruckQtyStatus; the value is a plain int with no range
        /// check here.
        /// </summary>
        int truckQtyStatus;
        public int TruckQtyStatus
        {
            get
            {
                return truckQtyStatus;
            }
            set
            {
                SetProperty(ref truckQtyStatus, value);
            }
        }
    }
}
