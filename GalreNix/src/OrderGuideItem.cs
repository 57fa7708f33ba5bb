/*
 * Holds one product line of an order guide as a bindable view model: identity, pricing,
 * quantities, warehouse stock, image and fifteen custom info values. Changing DiscountedRate
 * recomputes TotalPriceCase, whose setter rounds it and derives Gross, DiscountTotal, NetTotal and
 * the combined case/unit quantity from CaseQty, UnitQty, UnitCount and Price. Choosing a warehouse
 * copies its stock figures and recomputes AvailableQty. The full constructor assigns values in a
 * fixed order so that the split price lookup, the totals and the allocation each see what they
 * read, then starts resolving the image path through a platform image service.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
	public class OrderGuideItem : BaseViewModel
	{
		//Local
		public string ProductImageId { get; set; }
		public string UnsentSalesOrderItemLocalId { get; set; }
		public string Uom { get; set; }
		public string PriceCode { get; set; }
		public string ProductName { get; set; }

		public string PONumber { get; set; }
		public string ProcessNotes { get; set; }
		public string RepNotes { get; set; }
		public string ShipMethodId { get; set; }
		public string ShipDate { get; set; }

		//Server
		public string Updated { get; set; }


        private string m_sId;
        public string Id { get { return this.m_sId; } set { this.SetProperty(ref this.m_sId, value); } }

        private string m_OriginalOrderGuideId;
        public string OriginalOrderGuideId { get { return this.m_OriginalOrderGuideId; } set { this.SetProperty(ref this.m_OriginalOrderGuideId, value); } }

        private string m_sProductDesc;
        public string ProductDesc { get { return this.m_sProductDesc; } set { this.SetProperty(ref this.m_sProductDesc, value); } }

        private string m_sSku;
        public string Sku { get { return this.m_sSku; } set { this.SetProperty(ref this.m_sSku, value); } }

        private string m_sProductId;
        public string ProductId { get { return this.m_sProductId; } set { this.SetProperty(ref this.m_sProductId, value); } }

        private string m_sPackage;
        public string Package { get { return this.m_sPackage; } set { this.SetProperty(ref this.m_sPackage, value); } }

        private string m_sPackageId;
        public string PackageId { get { return this.m_sPackageId; } set { this.SetProperty(ref this.m_sPackageId, value); } }

        /// <summary>
        /// ChangedPrice keeps the price as passed in, while Price may be replaced by the split
        /// price; GetSplitPrice reads ChangedPrice when the territory overrides prices.
        /// </summary>
        public double Price
        {
            get;
            set;
        }
        public double ChangedPrice
        {
            get;
            set;
        }
        private double m_dbTotalPrice;
        /// <summary>
        /// Besides storing the total, announces CaseQty, UnitQty, UnitCount and Price, which do not
        /// notify on their own, so bound views refresh them after a total change;
        /// IsVisibleAddtoCart is announced only while CaseQty is above 0.
        /// </summary>
        public double TotalPrice { get { return this.m_dbTotalPrice; } set { this.SetProperty(ref this.m_dbTotalPrice, value); OnPropertyChanged("CaseQty"); OnPropertyChanged("UnitQty"); OnPropertyChanged("UnitCount"); OnPropertyChanged("Price"); if (this.CaseQty > 0) { OnPropertyChanged("IsVisibleAddtoCart"); } } }

        /// <summary>
        /// Combined quantity in cases: whole cases plus loose units as a fraction, e.g. CaseQty 2,
        /// UnitQty 6, UnitCount 12 gives 2.5. UnitQty is a double, so a UnitCount of 0 does not
        /// throw but gives infinity, or NaN when UnitQty is also 0.
        /// </summary>
        double GetTotalCaseUnitQty()
        {
            double dCaseUnit = 0;
            dCaseUnit = CaseQty + (UnitQty / UnitCount);
            return dCaseUnit;
        }

        private double m_dbTotalCaseUnitQty;
        public double TotalCaseUnitQty { get { return this.m_dbTotalCaseUnitQty; } set { this.SetProperty(ref this.m_dbTotalCaseUnitQty, value); } }

        private double m_dbTotalPriceCase;
        /// <summary>
        /// Rounds the stored value and the derived Gross (CaseQty × Price), DiscountTotal (CaseQty
        /// × (Price − DiscountedRate)) and NetTotal (CaseQty × DiscountedRate) to the package digit
        /// count when CaseQty is a whole multiple of UnitCount, else to the item digit count; e.g.
        /// CaseQty 24 with UnitCount 12 takes the package branch, 25 the item one. A UnitCount of 0
        /// makes the remainder NaN and selects the item branch. The derived totals use CaseQty and
        /// the prices, not the incoming value, and the combined quantity is recomputed afterwards.
        /// </summary>
        public double TotalPriceCase { get { return this.m_dbTotalPriceCase; } set { if (Convert.ToDouble(this.CaseQty) % this.UnitCount == 0) { this.SetProperty(ref this.m_dbTotalPriceCase, Math.Round(value, Radius360XGlobal.GetItemTotalRoundUpDigitPackage()), "TotalPriceCase"); this.Gross = Math.Round(this.CaseQty * this.Price, Radius360XGlobal.GetItemTotalRoundUpDigitPackage()); this.DiscountTotal = Math.Round(this.CaseQty * (this.Price - this.DiscountedRate), Radius360XGlobal.GetItemTotalRoundUpDigitPackage()); this.NetTotal = Math.Round(this.CaseQty * this.DiscountedRate, Radius360XGlobal.GetItemTotalRoundUpDigitPackage()); } else { this.SetProperty(ref this.m_dbTotalPriceCase, Math.Round(value, Radius360XGlobal.GetItemTotalRoundUpDigit()), "TotalPriceCase"); this.Gross = Math.Round(this.CaseQty * this.Price, Radius360XGlobal.GetItemTotalRoundUpDigit()); this.DiscountTotal = Math.Round(this.CaseQty * (this.Price - this.DiscountedRate), Radius360XGlobal.GetItemTotalRoundUpDigit()); this.NetTotal = Math.Round(this.CaseQty * this.DiscountedRate, Radius360XGlobal.GetItemTotalRoundUpDigit()); } this.TotalCaseUnitQty = GetTotalCaseUnitQty(); OnPropertyChanged("TotalCaseUnitQty"); } }
        double discount;

        public double Discount
        {
            get { return discount; }
            set
            {
                SetProperty(ref discount, value, nameof(Discount));
            }
        }
        double discountAmount;
        public double DiscountAmount
        {
            get { return discountAmount; }
            set
            {
                SetProperty(ref discountAmount, value, nameof(DiscountAmount));
            }
        }
        double discountRate;
        public double DiscountedRate
        {
            get { return discountRate; }
            set
            {
                SetProperty(ref discountRate, value, nameof(DiscountedRate));
                // Setting the rate re-runs the TotalPriceCase chain, so CaseQty must already hold
                // its value; e.g. CaseQty 3, rate 4.5 and Price 5 give TotalPriceCase and NetTotal
                // 13.5, Gross 15 and DiscountTotal 1.5 before rounding. The item is also marked
                // for saving.
                this.TotalPriceCase = this.CaseQty * this.DiscountedRate;
                this.IsSave = true;
            }
        }
        private double m_dbTotalPriceUnit;
        public double TotalPriceUnit { get { return this.m_dbTotalPriceUnit; } set { this.SetProperty(ref this.m_dbTotalPriceUnit, value); } }

        string salesTaxCodeRefFullName;
        public string SalesTaxCodeRefFullName
        {
            get { return salesTaxCodeRefFullName; }
            set
            {
                SetProperty(ref salesTaxCodeRefFullName, value, nameof(SalesTaxCodeRefFullName));
            }
        }

        private bool m_bIsSave;
        public bool IsSave { get { return m_bIsSave; } set { this.SetProperty(ref this.m_bIsSave, value); } }

        /// <summary>
        /// CaseQty, UnitQty, Gross, DiscountTotal and NetTotal are plain auto-properties that raise
        /// no change notification; TotalPrice announces the quantities, and the three totals are
        /// written only by the TotalPriceCase setter.
        /// </summary>
        public double CaseQty { get; set; }

        public double Gross { get; set; }

        public double DiscountTotal { get; set; }

        public double NetTotal { get; set; }

        public string PriceText { get; set; }

        /// <summary>
        /// Public backing field: writing it directly skips both the notification and the color
        /// update done in the property setter.
        /// </summary>
        public int truckQtyStatus;
        public int TruckQtyStatus
        {
            get { return truckQtyStatus; }
            set
            {
                SetProperty(ref truckQtyStatus, value, nameof(TruckQtyStatus));
                // Only a status of 0 gives white; any other value gets the fixed hex highlight
                // color.
                TruckQtyColor = (value == 0) ? Color.White : Color.FromHex("#EE5F63");
            }
        }

        public Color truckQtyColor;
        public Color TruckQtyColor
        {
            get { return truckQtyColor; }
            set
            {
                SetProperty(ref truckQtyColor, value, nameof(TruckQtyColor));
            }
        }

        public double UnitQty { get; set; }

        private string m_PriceListItemId;
        public string PriceListItemId { get { return this.m_PriceListItemId; } set { this.SetProperty(ref this.m_PriceListItemId, value); } }

        private int m_nUnitCount;
        public int UnitCount { get { return this.m_nUnitCount; } set { this.SetProperty(ref this.m_nUnitCount, value); } }

        private bool m_IsOpenPricePopup;
        public bool IsOpenPricePopup { get { return this.m_IsOpenPricePopup; } set { this.SetProperty(ref this.m_IsOpenPricePopup, value); } }

        private double m_dbUnitPrice;
        public double UnitPrice { get { return this.m_dbUnitPrice; } set { this.SetProperty(ref this.m_dbUnitPrice, value); } }

        private double m_dbQtyOnHand;
        public double QtyOnHand { get { return this.m_dbQtyOnHand; } set { this.SetProperty(ref this.m_dbQtyOnHand, value); } }

        private double m_dbQtyOnOrder;
        public double QtyOnOrder { get { return this.m_dbQtyOnOrder; } set { this.SetProperty(ref this.m_dbQtyOnOrder, value); } }

        /// <summary>
        /// Internal setter, so code outside the assembly can only read it; here it is filled from
        /// the selected warehouse.
        /// </summary>
        public double ReserveQty { get; internal set; }

        private double m_dbQtyOnSalesOrder;
        public double QtyOnSalesOrder { get { return this.m_dbQtyOnSalesOrder; } set { this.SetProperty(ref this.m_dbQtyOnSalesOrder, value); } }

        private double m_dbAvailableQty;
        public double AvailableQty { get { return this.m_dbAvailableQty; } set { this.SetProperty(ref this.m_dbAvailableQty, value); } }

        private string prefVendorRefFullName;
        public string PrefVendorRefFullName { get { return this.prefVendorRefFullName; } set { this.SetProperty(ref this.prefVendorRefFullName, value); } }

        /// <summary>
        /// Public field read directly by the image methods; writing it bypasses the
        /// ProductImageFile notification.
        /// </summary>
        public string m_sProductImageFileName;
        public string ProductImageFile { get { return this.m_sProductImageFileName; } set { this.SetProperty(ref this.m_sProductImageFileName, value); } }

        public string BackQtyRespose { get; set; }

        public double BackOrderQty { get; set; }

        /// <summary>
        /// Resolved local path, filled asynchronously by FillProductImageFilePathName and read by
        /// ProductImageFileSource.
        /// </summary>
        string _productImageFilePathName;
        /// <summary>
        /// Built on each read: the nophoto resource when the file name equals it, the resolved file
        /// when a path has been found, else nophoto again. The string casts use ImageSource's
        /// implicit conversion from string. This property raises no notification of its own, so a
        /// path filled later is seen on the next read.
        /// </summary>
        public ImageSource ProductImageFileSource
        {
            get
            {
                if (!string.IsNullOrEmpty(this.m_sProductImageFileName) && this.m_sProductImageFileName.Equals(Application.Current.Resources["nophoto"].ToString()))
                {
                    return (ImageSource)Application.Current.Resources["nophoto"].ToString();
                }
                else if (_productImageFilePathName != null && _productImageFilePathName.Length > 0)
                {
                    return (ImageSource)ImageSource.FromFile(_productImageFilePathName);
                }
                else
                {
                    return (ImageSource)Application.Current.Resources["nophoto"].ToString();
                }
            }
        }

        /// <summary>
        /// Skips names that are blank, equal the nophoto resource or equal "Empty". Wait only
        /// covers the posting, because BeginInvokeOnMainThread returns without awaiting the async
        /// lambda, so the path may be set after this method and the constructor have returned.
        /// </summary>
        public void FillProductImageFilePathName()
        {
            if (!string.IsNullOrWhiteSpace(this.m_sProductImageFileName) && !this.m_sProductImageFileName.Equals(Application.Current.Resources["nophoto"].ToString()) && !this.m_sProductImageFileName.Equals("Empty"))
            {
                Task.Run(() =>
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            // This check uses Contains, so names that merely contain "Empty" fall
                            // back to the nophoto path here; when the image service reports no
                            // file, the path is left unchanged.
                            if (!string.IsNullOrEmpty(this.m_sProductImageFileName) && !this.m_sProductImageFileName.Contains("Empty"))
                            {
                                if (DependencyService.Get<IImageFiles>().IsImageExist(this.m_sProductImageFileName))
                                {
                                    _productImageFilePathName = await DependencyService.Get<IImageFiles>().GetImagePathName(this.m_sProductImageFileName);
                                }
                            }
                            else
                            {
                                _productImageFilePathName = Application.Current.Resources["nophoto"].ToString();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the image service falls back to the nophoto resource
                            // path.
                            _productImageFilePathName = Application.Current.Resources["nophoto"].ToString();
                        }
                    });
                }).Wait();
            }

        }

        PricePicker mSelectedPrice;

        public PricePicker SelectedPrice
        {
            get { return mSelectedPrice; }
            set
            {
                SetProperty(ref mSelectedPrice, value, nameof(SelectedPrice));
            }
        }

        WarehouseMod selectedWarehouse;
        public WarehouseMod SelectedWarehouse
        {
            get { return this.selectedWarehouse; }
            set
            {
                SetProperty(ref this.selectedWarehouse, value, nameof(SelectedWarehouse));
                // A null warehouse zeroes the four stock figures instead of keeping the old ones;
                // either way AvailableQty is then recomputed from ProductId, CustomerId and the
                // new figures, so both ids should already be set. QtyOnOrder is copied but not
                // passed to the allocation.
                if (value != null)
                {
                    this.QtyOnHand = value.QtyOnHand;
                    this.QtyOnOrder = value.QtyOnOrder;
                    this.QtyOnSalesOrder = value.QtyOnSalesOrder;
                    this.ReserveQty = value.ReserveQty;
                }
                else
                {
                    this.QtyOnHand = 0;
                    this.QtyOnOrder = 0;
                    this.QtyOnSalesOrder = 0;
                    this.ReserveQty = 0;
                }
                this.AvailableQty = Radius360XGlobal.GetAllocatedQty(this.ProductId, this.CustomerId, this.QtyOnHand, this.QtyOnSalesOrder, this.ReserveQty);
            }
        }

        public ObservableCollection<string> Prices { get; set; }

        ObservableCollection<PricePicker> mPricelist;
        public ObservableCollection<PricePicker> PriceList
        {
            get { return mPricelist; }
            set
            {
                SetProperty(ref mPricelist, value, nameof(PriceList));
            }
        }

        public string CustomerId { get; set; }
        public string CustomerInventorySiteId { get; set; }
        public string PriceListId { get; set; }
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
        /// <summary>
        /// Leaves everything at defaults: Prices and PriceList stay null and no image path is
        /// resolved.
        /// </summary>
        public OrderGuideItem()
        {
        }

        /// <summary>
        /// prices and lstPrice must not be null, since the ObservableCollection copy constructor
        /// throws on a null list.
        /// </summary>
        public OrderGuideItem(string id
                              , string originalOrderGuideId
                              , string productDesc
                              , string sku
                              , string productId
                              , string package 
                              , double price 
                              , double totalPrice
                              , List<string> prices 
                              , double caseQty
                              , double unitQty
                              , int unitCount
                              , double totalPriceCase
                              , double totalPriceUnit
                              , double unitPrice
                              , WarehouseMod accountInventory
                              , string productImageFile
                              , List<PricePicker> lstPrice
                              , PricePicker selectedPrice
                              , string prefVendor
                              , orderGuideItemsSelector oGISelector = null
                              , string salesTaxCodeRefFullName = null)
        {
            // SelectedPrice, ProductId and ChangedPrice must be set before GetSplitPrice, which
            // reads all three from this instance.
            this.SelectedPrice = selectedPrice;
            this.Id = id;
            this.ProductDesc = productDesc;
            this.PrefVendorRefFullName = prefVendor;
            this.ProductId = productId;
            this.TotalCaseUnitQty = GetTotalCaseUnitQty(); //Included since this is the initial value, and the total price triggers the total case/unit calculation
            this.Price = price;
            this.ChangedPrice = price;
            // The split price uses the caseQty argument because CaseQty is not assigned yet; a
            // result of 0 (no price text, a failed lookup, or a "-" split that would not stay
            // positive) keeps the given price.
            double dSplitPrice = GetSplitPrice(caseQty, this);
            if (dSplitPrice != 0) this.Price = dSplitPrice;
            this.TotalPrice = totalPrice;
            this.Prices = new ObservableCollection<string>(prices);
            this.PriceList = new ObservableCollection<PricePicker>(lstPrice);
            this.Sku = sku;
            this.Package = package;
            // Quantities and UnitCount are assigned before TotalPriceCase so its rounding choice
            // and derived totals use them.
            this.UnitQty = unitQty;
            this.CaseQty = caseQty;
            this.UnitCount = unitCount;
            // Without a selector DiscountedRate is still 0 here, so NetTotal is 0 and
            // DiscountTotal equals Gross.
            this.TotalPriceCase = totalPriceCase;
            this.TotalPriceUnit = totalPriceUnit;
            this.UnitPrice = unitPrice;
            // oGISelector defaults to null; the selector values are only copied when it is given.
            this.CustomerId = oGISelector?.CustomerId;
            // Assigned after CustomerId so the allocated quantity is computed for this customer.
            this.SelectedWarehouse = accountInventory;
            this.ProductImageFile = productImageFile;
            if (oGISelector != null)
            {
            this.PriceListId = oGISelector.PriceListId;
            this.PackageId = oGISelector.PackageId;
            this.BackOrderQty = oGISelector.BackOrderQty;
            this.BackQtyRespose = oGISelector.BackQtyRespose;
            this.CustomInfoName1 = oGISelector.CustomInfoName1;
            this.CustomInfoName2 = oGISelector.CustomInfoName2;
            this.CustomInfoName3 = oGISelector.CustomInfoName3;
            this.CustomInfoName4 = oGISelector.CustomInfoName4;
            this.CustomInfoName5 = oGISelector.CustomInfoName5;
            this.CustomInfoName6 = oGISelector.CustomInfoName6;
            this.CustomInfoName7 = oGISelector.CustomInfoName7;
            this.CustomInfoName8 = oGISelector.CustomInfoName8;
            this.CustomInfoName9 = oGISelector.CustomInfoName9;
            this.CustomInfoName10 = oGISelector.CustomInfoName10;
            this.CustomInfoName11 = oGISelector.CustomInfoName11;
            this.CustomInfoName12 = oGISelector.CustomInfoName12;
            this.CustomInfoName13 = oGISelector.CustomInfoName13;
            this.CustomInfoName14 = oGISelector.CustomInfoName14;
            this.CustomInfoName15 = oGISelector.CustomInfoName15;
            this.Updated = oGISelector.Updated;
            Discount = oGISelector.Discount;
            DiscountAmount = oGISelector.DiscountAmount;
            // Last in the block because its setter replaces the totalPriceCase argument with
            // CaseQty × DiscountedRate and sets IsSave to true.
            DiscountedRate = oGISelector.DiscountedRate;
            }
            SalesTaxCodeRefFullName = salesTaxCodeRefFullName;
            // Runs after ProductImageFile is set, since it reads the stored file name.
            this.FillProductImageFilePathName();
        }

        /// <summary>
        /// Case price for quantity dText under the product package's split rule. Returns 0 when
        /// there is no selected price or display text, or when any lookup or parse throws, in which
        /// case the error is logged.
        /// </summary>
        public double GetSplitPrice(double dText, OrderGuideItem model)
        {
            double dPriceChanged = 0.0;
            double dCase = 0;
            try
            {
                var itemProduct = MainDefinitions.ProductDB.GetItem(model.ProductId);
                var itemPackage = MainDefinitions.PackagesDB.GetItem(itemProduct.InventoryPackageId);
                double dSplitprice = 0;
                string sSplitsymbol = itemPackage.SplitSymbol;
                dSplitprice = itemPackage.SplitPrice;
                if (model.SelectedPrice != null)
                {
                    if (model.SelectedPrice.DisplayPriceText != null)
                    {
                        string sPrice = model.SelectedPrice.DisplayPriceText;
                        // With the territory's PriceOveride at 1 the model's ChangedPrice is the
                        // base; otherwise the number after the first '$' in the display text is
                        // used, e.g. "Case $12.50" gives 12.5. Without a '$', IndexOf returns -1
                        // and the whole text is parsed.
                        Territory terr = MainDefinitions.TerritoryDB.GetItem(Radius360XGlobal.GetTerryToryId());
                        if (terr != null && terr.PriceOveride == 1)
                        {
                            dCase = model.ChangedPrice;
                        }
                        else
                        {
                            dCase = Convert.ToDouble(sPrice.Substring(sPrice.IndexOf('$') + 1));
                        }
                        // The split applies only above the package's SplitQty and when the
                        // selected price has Split 1; e.g. base 12.5 and SplitPrice 2 give 14.5
                        // for "+", 10.5 for "-" and 25 for "*", and any other symbol returns the
                        // base unchanged.
                        if (dText > itemPackage.SplitQty && model.SelectedPrice.Split == 1)
                        {
                            switch (sSplitsymbol)
                            {
                                case "+":
                                    dPriceChanged = dCase + dSplitprice;
                                    break;
                                case "-":
                                    // A subtraction that would leave 0 or less returns 0, which
                                    // the constructor treats as no split price.
                                    if (dCase > dSplitprice)
                                        dPriceChanged = dCase - dSplitprice;
                                    else
                                        dPriceChanged = 0;
                                    break;
                                case "*":
                                    dPriceChanged = dCase * dSplitprice;
                                    break;

                                default:
                                    dPriceChanged = dCase;
                                    break;
                            }
                            return dPriceChanged;
                        }
                        else
                        {
                            return dCase;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BaseViewModel.AppErrorLogs(ex, ErrorViews.vCustomStepperNewOrderCase, ErrorViews.mNCGetSplitPrice, "");
            }
            return 0;
        }
    }
}
