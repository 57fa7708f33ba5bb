/*
 * Holds one customer's product line on a sales order as a bindable view-model, carrying order,
 * quantity, price, tax and inventory-site data. Most members are plain auto-properties, which
 * raise nothing when assigned. A few setters instead go through SetProperty from BaseViewModel.
 * The SalesOrderId setter also calls OnPropertyChanged for QuantityFound, tying that value's
 * refresh to changes of the order id. ProcessNote is a small id/note pair used to fill
 * ProcessNoteList.
 */
using System.Collections.ObjectModel;

namespace GalreNix
{
    public class CustomerProductDetail : BaseViewModel
    {
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public string PriceListId { get; set; }
        public string ProductName { get; set; }
        public string ProductImage { get; set; }
        public double QuantityExpected { get; set; }      
        public double PickedQuantity { get; set; }
        /// <summary>
        /// QuantityFound is an auto-property, so assigning it calls nothing by itself; the
        /// SalesOrderId setter is the only code here that calls OnPropertyChanged with its name.
        /// </summary>
        public double QuantityFound { get; set; }
        public string SKU { get; set; }
        public string Description { get; set; }
        public string OriginalSalesOrderId { get; set; }
        string salesOrderId;
        public string SalesOrderId
        {
            get
            {
                return salesOrderId;
            }
            set
            {
                // The field is stored through SetProperty first. Then
                // OnPropertyChanged("QuantityFound") runs on every assignment, even when
                // SalesOrderId is set to its current value, because the call does not depend on
                // what SetProperty returns.
                SetProperty(ref salesOrderId, value);
                OnPropertyChanged("QuantityFound");
            }
        }

        public string RadiusOrderNumber { get; set; }
        public string ClientOrderNumber { get; set; }
        public string SalesOrder { get; set; }
        public string SalesOrderItemLocalId { get; set; }
        public string SalesOrderLocalId { get; set; }
        public string PoNumber { get; set; }
        public string PickerNote { get; set; }   
        public string ProcessNotes { get; set; }
        public string ApproveText { get; set; }
        /// <summary>
        /// TruckQuantityNote here and TruckQuantityNotes further down are separate properties with
        /// separate storage; writing one leaves the other unchanged.
        /// </summary>
        string truckQuantityNote;
        public string TruckQuantityNote
        {
            get
            {
                return truckQuantityNote;
            }
            set
            {
                SetProperty(ref truckQuantityNote, value);
            }
        }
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
        /// Editted and the Is* flags are ints rather than bools, matching the "int" fields that the
        /// GenericItem records in this document register through AddField.
        /// </summary>
        public int Editted { get; set; }
        /// <summary>
        /// Not initialised here, so it is null until a caller assigns a collection.
        /// </summary>
        public ObservableCollection<ProcessNote> ProcessNoteList { get; set; }
      
        public double Price { get; set; }     
        public int IsDeleted { get; set; }        
        public int IsSent { get; set; }
        public int IsRequired { get; set; }
        public int IsApproved { get; set; }
        public double QtyDelivered { get; set; }
        public double PriceExpected { get; set; }
        public double PriceFound { get; set; }
        public double PriceDelivery { get; set; }
        public double QtyRequest { get; set; }
        public double PriceRequest { get; set; }
        public double QtyApproved { get; set; }
        public double PriceApproved { get; set; }
        public double BackOrderQty { get; set; }
        public string TruckQuantityNotes { get; set; }
        public string SalesTaxCodeRefFullName { get; set; }
        public string ShipDate { get; set; }
        public string TxnDate { get; set; }
        public string ItemType { get; set; }
        public string TaxRate { get; set; }
        public string WareHouseName { get; set; }
        public string InventorySiteId { get; set; }
        public string InventorySiteRefFullName { get; set; }
        public string InventorySiteIdentifier { get; set; }
        /// <summary>
        /// IsChecked is a plain auto-property: setting it from code goes through no SetProperty
        /// call, unlike TruckQtyStatus and ApproveBackgroundColor below.
        /// </summary>
        public bool IsChecked { get; set; }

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
        bool approveBackgroundColor;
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
    }


    /// <summary>
    /// Plain class with no change notification: editing Id or Note on an item already in
    /// ProcessNoteList raises nothing. An ObservableCollection only reports adds, removes and
    /// replacements, not edits inside an item.
    /// </summary>
    public class ProcessNote
    {
        public string Id { get; set; }
        public string Note { get; set; }
    }
}
