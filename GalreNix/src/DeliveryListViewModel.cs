using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace GalreNix
{
    /// <summary>
    /// The delivery of one stop: the lines of the stop's order (SalesOrderItemLocal) with the
    /// quantity and price to deliver, the driver's notes on them, the approval asked by SMS ("DA")
    /// for a changed line, and the delivery itself: the lines, the order and the route's stop are
    /// stored as delivered, with the stop's invoice, all flagged Editted for the next update.
    /// </summary>
    public class DeliveryListViewModel : BaseViewModel
    {
        const string NO_ITEM_MESSAGE = "There is no item to deliver.";
        const string APPROVE_TEXT = "Approve";
        const string APPROVAL_ASKED_TEXT = "Requested";
        readonly RouteModel m_rmData = new RouteModel();
        ObservableCollection<ProductDetailDelList> orderGuideItems = new ObservableCollection<ProductDetailDelList>();
        string selectedProductId;
        bool isOpenPriceListPopup;
        string qtyIncrement;
        double subTotal;
        double taxAmount;
        double total;

        public DeliveryListViewModel(StopListItem stopListItem)
        {
            try
            {
                StopListItem = stopListItem;
                // The cash sale's stop keeps the route's tax, the rate of the tax code of its buyer.
                m_rmData.m_bCashSale = m_rmData.m_bCashSale && stopListItem.CustomerId == m_rmData.m_sSelectCustomerGUID;
                // The SMS page and the steps after the delivery read the stop from the route model.
                m_rmData.m_sSelectCustomerGUID = stopListItem.CustomerId;
                m_rmData.m_sMDCalcOrderGUID = stopListItem.Id;
                m_rmData.m_sCurrentRouteId = stopListItem.RouteId;
                m_rmData.m_sCurrentStopId = stopListItem.Id;
                Customer customer = MainDefinitions.CustomerDB.GetItem(stopListItem.CustomerId);
                if (!m_rmData.m_bCashSale)
                {
                    m_rmData.m_dbTaxRate = 0;
                    if (customer != null && !string.IsNullOrEmpty(customer.TaxCodeId) && MainDefinitions.CustomerTaxCodesDB.GetItem(customer.TaxCodeId) != null)
                    {
                        m_rmData.SetupTaxSchedules(customer.TaxCodeId);
                    }
                }
                qtyIncrement = Radius360XGlobal.QtyIncrement.ToString(CultureInfo.InvariantCulture);
                ApproveCommand = new Command(async (o) => await ApproveExecute(o));
                PriceListPopupCommand = new Command(PriceListPopupExecute);
                FinishAllCommand = new Command(async () => await FinishAllExecute());
                BackNavigationCommand = new Command(async () => await Application.Current.MainPage.Navigation.PopAsync());
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, RmErrorViews.mDeliveryListViewModel);
            }
        }

        #region Properties

        public StopListItem StopListItem { get; }

        public ObservableCollection<ProductDetailDelList> OrderGuideItems { get => orderGuideItems; set => SetProperty(ref orderGuideItems, value); }

        /// <summary>
        /// The product of the line whose price is being chosen in the price list pop-up.
        /// </summary>
        public string SelectedProductId { get => selectedProductId; set => SetProperty(ref selectedProductId, value); }
        public bool IsOpenPriceListPopup { get => isOpenPriceListPopup; set => SetProperty(ref isOpenPriceListPopup, value); }

        /// <summary>
        /// The step of the quantity steppers' minus and plus buttons; a whole number above zero.
        /// </summary>
        public string QtyIncrement
        {
            get => qtyIncrement;
            set
            {
                SetProperty(ref qtyIncrement, value);
                if (int.TryParse(value, out int nIncrement) && nIncrement > 0)
                {
                    Radius360XGlobal.QtyIncrement = nIncrement;
                }
            }
        }

        public double SubTotal { get => subTotal; set => SetProperty(ref subTotal, value); }
        public double TaxAmount { get => taxAmount; set => SetProperty(ref taxAmount, value); }
        public double Total { get => total; set => SetProperty(ref total, value); }

        public Command ApproveCommand { get; }
        public Command PriceListPopupCommand { get; }
        public Command FinishAllCommand { get; }
        public Command BackNavigationCommand { get; }

        #endregion

        #region Functions

        /// <summary>
        /// Lists the lines of the stop's order, each to be delivered as ordered unless a delivered
        /// quantity was stored before or another quantity and price were asked for approval, with
        /// the notes and prices the driver can pick for it. The page lists them each time it
        /// shows, so a line keeps what was asked while the SMS page was open.
        /// </summary>
        public void InitOrderGuideItemsSelectorRM(StopListItem stop)
        {
            try
            {
                List<ProcessNote> processNotes = objRadius360XQuery.GetClientOptionList(Radius360XGlobal.ClientOptionEnum.DELIVERY_QUANTITY_NOTE.ToString());
                List<ProcessNote> priceNotes = objRadius360XQuery.GetClientOptionList(Radius360XGlobal.ClientOptionEnum.DELIVERY_PRICE_NOTE.ToString());
                OrderGuideItems = new ObservableCollection<ProductDetailDelList>(MainDefinitions.SalesOrderItemLocalDB.GetItemsFromIdOfField("SalesOrderId", stop.Id)
                    .Where(l => l.IsDeleted == 0).OrderBy(l => l.RadiusLineNumber).Select(l =>
                    {
                        Product product = MainDefinitions.ProductDB.GetItem(l.ProductId) ?? new Product();
                        return new ProductDetailDelList
                        {
                            CustomerID = stop.CustomerId,
                            CustomerName = stop.CustomerName,
                            ProductId = l.ProductId,
                            PackageId = l.PackageId,
                            PriceListId = l.PriceListId,
                            ProductName = product.Name,
                            ProductDescription = product.Description,
                            SKU = product.Sku,
                            QuantityExpected = l.QuantityExpected,
                            QuantityFound = l.QuantityFound,
                            Quantity = l.QtyDelivered > 0 ? l.QtyDelivered : l.IsRequired == 1 ? l.QtyRequest : l.QuantityExpected,
                            Price = l.IsRequired == 1 ? l.PriceRequest : l.Price,
                            PriceText = (l.IsRequired == 1 ? l.PriceRequest : l.Price).ToString("C2"),
                            SalesOrderItemLocalId = l.Id,
                            SalesOrderLocalId = l.SalesOrderId,
                            OriginalSalesOrderId = stop.SalesOrderId,
                            ShipMethodId = stop.ShipMethodId,
                            DriverId = stop.DriverId,
                            ShipDate = stop.ShipDate,
                            ClientOrderNumber = stop.SONumber,
                            PoNumber = stop.PONumber,
                            RadiusLineNumber = l.RadiusLineNumber,
                            ClientLineNumber = l.ClientLineNumber,
                            InventorySiteId = l.InventorySiteId,
                            InventorySiteIdentifier = l.InventorySiteIdentifier,
                            InventorySiteRefFullName = l.InventorySiteRefFullName,
                            DeliveryPriceNotes = l.DeliveryPriceNotes,
                            DeliveryQuantityNotes = l.DeliveryQuantityNotes,
                            ProcessNoteList = new ObservableCollection<ProcessNote>(processNotes),
                            PriceNoteList = new ObservableCollection<ProcessNote>(priceNotes),
                            Prices = new ObservableCollection<PriceList>(GetPrices(l)),
                            ApproveText = l.IsRequired == 1 ? APPROVAL_ASKED_TEXT : APPROVE_TEXT
                        };
                    }));
                TaxCalculation(true);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, RmErrorViews.mInitOrderGuideItemsSelectorRM);
            }
            IsLoadingMoreItems = false;
        }

        /// <summary>
        /// The prices of the line's product and package in each price list.
        /// </summary>
        static IEnumerable<PriceList> GetPrices(SalesOrderItemLocal line)
        {
            return MainDefinitions.PriceListItemsDB.GetItemsFromIdOfTwoField("ProductId", line.ProductId, "PackageId", line.PackageId)
                .Where(p => p.IsDeleted == 0).Select(p => new PriceList
                {
                    PriceListId = p.PriceListId,
                    Price = p.Price,
                    PriceCodeWithPrice = (MainDefinitions.PriceListsDB.GetItem(p.PriceListId)?.Identifier ?? "") + " - " + p.Price.ToString("C2")
                });
        }

        /// <summary>
        /// The totals of the delivery, with the tax of the customer's tax code (a rate in percent).
        /// With bLineTotals each line's total is worked out first; the quantity steppers have done
        /// that themselves.
        /// </summary>
        public void TaxCalculation(bool bLineTotals)
        {
            try
            {
                if (bLineTotals)
                {
                    foreach (ProductDetailDelList line in OrderGuideItems)
                    {
                        line.TotalPrice = line.Price * line.Quantity;
                    }
                }
                SubTotal = OrderGuideItems.Sum(l => l.TotalPrice);
                TaxAmount = Math.Round(SubTotal * m_rmData.m_dbTaxRate / 100, 2);
                Total = SubTotal + TaxAmount;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, "TaxCalculation");
            }
        }

        /// <summary>
        /// Whether a line's approval can be asked for: it has a note (given with bIsNote) that
        /// explains the change.
        /// </summary>
        public bool GetApproveBackColor(string sNote, bool bIsNote)
        {
            return bIsNote && !string.IsNullOrWhiteSpace(sNote);
        }

        /// <summary>
        /// Asks by SMS for the approval of the line of the tapped button: the quantity and price
        /// asked for are stored on the line, then the SMS page sends the approval link ("DA").
        /// </summary>
        async Task ApproveExecute(object oButton)
        {
            try
            {
                ProductDetailDelList line = (oButton as BindableObject)?.BindingContext as ProductDetailDelList;
                if (line == null)
                {
                    return;
                }
                SalesOrderItemLocal item = MainDefinitions.SalesOrderItemLocalDB.GetItem(line.SalesOrderItemLocalId);
                item.QtyRequest = line.Quantity;
                item.PriceRequest = line.Price;
                item.IsRequired = 1;
                SaveLine(item, line, Radius360XGlobal.FormulateDate());
                line.ApproveText = APPROVAL_ASKED_TEXT;
                await Application.Current.MainPage.Navigation.PushAsync(new SmsPage(App.mg_nPlatformAssigned, "DA"));
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, RmErrorViews.mDApproveExecute);
            }
        }

        void PriceListPopupExecute(object oSender)
        {
            ProductDetailDelList line = oSender as ProductDetailDelList ?? (oSender as BindableObject)?.BindingContext as ProductDetailDelList;
            if (line != null)
            {
                SelectedProductId = line.ProductId;
                IsOpenPriceListPopup = true;
            }
        }

        /// <summary>
        /// Delivers the stop: with no line to deliver it says so; otherwise each line keeps its
        /// delivered quantity, price and notes, the order is delivered, its invoice is made and
        /// the route's stop is closed with it, then the invoice shows.
        /// </summary>
        async Task FinishAllExecute()
        {
            try
            {
                if (!OrderGuideItems.Any(l => l.Quantity > 0))
                {
                    await Application.Current.MainPage.DisplayAlert("Alert", NO_ITEM_MESSAGE, "Ok");
                    return;
                }
                TaxCalculation(true);
                string sNow = Radius360XGlobal.FormulateDate();
                foreach (ProductDetailDelList line in OrderGuideItems)
                {
                    SalesOrderItemLocal item = MainDefinitions.SalesOrderItemLocalDB.GetItem(line.SalesOrderItemLocalId);
                    item.QtyDelivered = line.Quantity;
                    item.PriceDelivery = line.Price;
                    item.PriceListId = line.PriceListId;
                    SaveLine(item, line, sNow);
                }
                SalesOrder order = UpdateSalesOrderLocal(sNow);
                string sInvoiceId = SaveInvoice(order, sNow);
                foreach (Stop stop in MainDefinitions.StopDB.GetItemsFromIdOfField("SalesOrderId", StopListItem.SalesOrderId))
                {
                    stop.Status = 1;
                    stop.EndTime = sNow;
                    stop.InvoiceId = sInvoiceId;
                    stop.Editted = 1;
                    stop.Updated = sNow;
                    stop.ConvertDates();
                    MainDefinitions.StopDB.SaveItem(stop);
                }
                await InvoiceAddPayment(sInvoiceId);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vDeliveryListViewModel, RmErrorViews.mDFinishAllExecute);
            }
        }

        /// <summary>
        /// The stop's invoice shows in place of the delivery; from there the payment page or the
        /// next stop.
        /// </summary>
        async Task InvoiceAddPayment(string sInvoiceId)
        {
            INavigation navigation = Application.Current.MainPage.Navigation;
            await navigation.PopAsync();
            await navigation.PushAsync(new InvoiceFormView(new ObservableCollection<Invoices> { MainDefinitions.InvoicesDB.GetItem(sInvoiceId) }, "Invoice", StopListItem));
        }

        static void SaveLine(SalesOrderItemLocal item, ProductDetailDelList line, string sNow)
        {
            item.DeliveryPriceNotes = line.DeliveryPriceNotes;
            item.DeliveryQuantityNotes = line.DeliveryQuantityNotes;
            item.Editted = 1;
            item.Updated = sNow;
            item.ConvertDates();
            MainDefinitions.SalesOrderItemLocalDB.SaveItem(item);
        }

        /// <summary>
        /// The device's copy of the order and the order itself become delivered (the copy leaves
        /// the stops and shows under Delivered Stops); returns the order.
        /// </summary>
        SalesOrder UpdateSalesOrderLocal(string sNow)
        {
            SalesOrderLocal local = MainDefinitions.SalesOrderLocalDB.GetItem(StopListItem.Id);
            local.Status = SalesOrderBase.OrderStatus.Shipping;
            local.IsDeleted = 1;
            local.TotalAmount = Total.ToString("0.00", CultureInfo.InvariantCulture);
            local.ConfirmationDate = sNow;
            local.Editted = 1;
            local.Updated = sNow;
            local.ConvertDates();
            MainDefinitions.SalesOrderLocalDB.SaveItem(local);

            SalesOrder order = MainDefinitions.SalesOrderDB.GetItem(local.OriginalSalesOrderId);
            order.Status = SalesOrderBase.OrderStatus.Shipping;
            order.ConfirmationDate = sNow;
            order.Editted = 1;
            order.Updated = sNow;
            order.ConvertDates();
            MainDefinitions.SalesOrderDB.SaveItem(order);
            return order;
        }

        /// <summary>
        /// The delivery's invoice, numbered from the driver's invoice prefix and serial number
        /// (which counts on), with a line for each line delivered; returns its Id.
        /// </summary>
        string SaveInvoice(SalesOrder order, string sNow)
        {
            Driver driver = MainDefinitions.DriverDB.GetItem(StopListItem.DriverId) ?? Radius360XGlobal.GetDriver();
            driver.InvoiceSerialNumber++;
            driver.Editted = 1;
            driver.Updated = sNow;
            driver.ConvertDates();
            MainDefinitions.DriverDB.SaveItem(driver);

            Customer customer = MainDefinitions.CustomerDB.GetItem(StopListItem.CustomerId);
            Invoices invoice = new Invoices
            {
                StopId = MainDefinitions.StopDB.GetItemsFromIdOfField("SalesOrderId", StopListItem.SalesOrderId).FirstOrDefault()?.Id ?? "",
                BillToCustomerId = string.IsNullOrEmpty(customer?.BillToCustomerId) ? StopListItem.CustomerId : customer.BillToCustomerId,
                RadiusInvoiceNumber = driver.InvoicePrefix + driver.InvoiceSerialNumber.ToString(CultureInfo.InvariantCulture),
                SalesTerritoryId = order.TerritoryId,
                ShipMethodId = driver.Id,
                // A delivery (InvoiceData.InvoiceTypeCode.InvoiceTypeCodeDelivery).
                InvoiceType = 1,
                CurrentBalance = Total,
                TotalAmount = Total,
                TxnDate = sNow,
                ShipDate = order.ShipDate,
                PONumber = order.PONumber,
                SalesOrderIdentifier = order.Identifier,
                Editted = 1,
                Updated = sNow
            };
            invoice.Identifier = invoice.RadiusInvoiceNumber;
            invoice.ConvertDates();
            string sInvoiceId = MainDefinitions.InvoicesDB.SaveItem(invoice);

            int nLine = 0;
            foreach (ProductDetailDelList line in OrderGuideItems.Where(l => l.Quantity > 0))
            {
                nLine++;
                InvoiceItems item = new InvoiceItems
                {
                    InvoiceId = sInvoiceId,
                    ProductId = line.ProductId,
                    PackageId = line.PackageId,
                    Quantity = line.Quantity,
                    SalesOrderQuantity = line.QuantityExpected,
                    Price = line.Price,
                    LineAmount = line.TotalPrice,
                    LineNumber = nLine,
                    RadiusLineNumber = line.RadiusLineNumber,
                    TxnDate = sNow,
                    Identifier = invoice.RadiusInvoiceNumber + "-" + nLine.ToString(CultureInfo.InvariantCulture),
                    InventorySiteId = line.InventorySiteId,
                    InventorySiteIdentifier = line.InventorySiteIdentifier,
                    InventorySiteRefFullName = line.InventorySiteRefFullName,
                    Editted = 1,
                    Updated = sNow
                };
                item.ConvertDates();
                MainDefinitions.InvoiceItemsDB.SaveItem(item);
            }
            return sInvoiceId;
        }

        #endregion
    }
}
