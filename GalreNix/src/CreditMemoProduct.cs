/*
 * Holds one credit memo line item for binding, combining product, price, quantity, inventory site,
 * customer and memo fields in one object. Only Price, PriceText, PriceListId, TotalPrice,
 * QuantityChange and SelectedWarehouse route writes through the base class's SetProperty. Every
 * other member is a plain auto-property, so assigning it calls nothing on the base class.
 */
using System.Collections.ObjectModel;

namespace GalreNix
{
    /// <summary>
    /// Inherits SetProperty and OnPropertyChanged from BaseViewModel, which the notifying
    /// properties below rely on.
    /// </summary>
    public class CreditMemoProduct : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Like the auto-properties after it, this setter only stores the value and never calls
        /// OnPropertyChanged.
        /// </summary>
        public bool IsChecked { get; set; }

        public double AvailableQty { get; set; }

        public double TotalAmount { get; set; }

        private double price;
        /// <summary>
        /// Writes go through SetProperty with the backing field by reference.
        /// </summary>
        public double Price
        {
            get => price;
            set => SetProperty(ref price, value);
        }

        public string CreditMemoId { get; set; }

        public string SyncStatus { get; set; }

        public string CreditMemoLineItemId { get; set; }

        public string PriceCode { get; set; }

        public string PriceListItemsId { get; set; }

        private string priceText;
        public string PriceText
        {
            get => priceText;
            set => SetProperty(ref priceText, value);
        }

        private string priceListId;
        public string PriceListId
        {
            get => priceListId;
            set => SetProperty(ref priceListId, value);
        }

        /// <summary>
        /// Setting Quantity directly sends no notice. The only notice under its name comes from the
        /// QuantityChange setter.
        /// </summary>
        public double Quantity { get; set; }

        /// <summary>
        /// Assigning a new collection here sends no notice. Only changes made inside an
        /// ObservableCollection are reported, by the collection itself.
        /// </summary>
        public ObservableCollection<PricePicker> PriceLists { get; set; }

        public string CreditMemoNotes { get; set; }

        public string PackageName { get; set; }

        public string RadiusMemoNumber { get; set; }

        public string ClientMemoNumber { get; set; }

        public string PONumber { get; set; }

        public string TxnDate { get; set; }

        private double totalPrice;
        /// <summary>
        /// Besides its own SetProperty call, this name is also raised by the QuantityChange setter.
        /// </summary>
        public double TotalPrice
        {
            get => totalPrice;
            set => SetProperty(ref totalPrice, value);
        }

        public string ProductId { get; set; }

        public string Sku { get; set; }

        public string ProductName { get; set; }

        public string Description { get; set; }

        public string AdditionalInfo { get; set; }

        public string ProductTypeId { get; set; }

        public string ProductImageId { get; set; }

        public string InventoryPackageId { get; set; }

        public string InventorySiteId { get; set; }

        public string InventorySiteIdentifier { get; set; }

        public string InventorySiteRefFullName { get; set; }

        public int TaxStatus { get; set; }

        public double Weight { get; set; }

        public string Identifier { get; set; }

        public int Editted { get; set; }

        public int IsDeleted { get; set; }

        public string Updated { get; set; }

        public long lUpdated { get; set; }

        public string PrefVendorRefFullName { get; set; }

        public string PrefVendorRefListID { get; set; }

        public string ManufacturerPartNumber { get; set; }

        public string AccountNumber { get; set; }

        public string CustomerName { get; set; }

        public string CustomerId { get; set; }

        public string ShipMethodName { get; set; }

        private double quantityChange;
        /// <summary>
        /// Raises notices for Quantity and TotalPrice as well as itself, though neither of those
        /// values is changed here.
        /// </summary>
        public double QuantityChange
        {
            get => quantityChange;
            set
            {
                // The value is stored before the extra notices, so any handler that reads
                // QuantityChange from them sees the new value.
                SetProperty(ref quantityChange, value);
                // SetProperty's result is not checked, so these two notices fire on every
                // assignment, whatever SetProperty decides.
                OnPropertyChanged("Quantity");
                OnPropertyChanged("TotalPrice");
            }
        }

        /// <summary>
        /// Fifteen numbered plain string slots follow, CustomInfoName1 to CustomInfoName15, all
        /// without notification.
        /// </summary>
        public string CustomInfoName1 { get; set; }

        public string CustomInfoName2 { get; set; }

        public string CustomInfoName3 { get; set; }

        public string CustomInfoName4 { get; set; }

        public string CustomInfoName5 { get; set; }

        public string CustomInfoName6 { get; set; }

        public string CustomInfoName7 { get; set; }

        public string CustomInfoName8 { get; set; }

        public string CustomInfoName9 { get; set; }

        public string CustomInfoName10 { get; set; }

        public string CustomInfoName11 { get; set; }

        public string CustomInfoName12 { get; set; }

        public string CustomInfoName13 { get; set; }

        public string CustomInfoName14 { get; set; }

        public string CustomInfoName15 { get; set; }

        public string SalesTaxCodeRefFullName { get; set; }

        private WarehouseMod selectedWarehouse;
        /// <summary>
        /// Writes go through SetProperty, unlike the InventorySite string fields above.
        /// </summary>
        public WarehouseMod SelectedWarehouse
        {
            get => selectedWarehouse;
            set => SetProperty(ref selectedWarehouse, value);
        }
        #endregion
    }
}
