/*
 * Backs the cash-sale page by binding a customer's name, address, phone and tax-code choice, then
 * turning them into saved records on Finish. The constructor fills the tax-code picker with names
 * in the same order as the tax-code records, and Finish relies on that order to map the chosen
 * name back to a record Id. Finish saves a CashSales record and fills a RouteModel with the
 * entered data. If a current route is found, it saves a sales order, a local order with its lines
 * and a new Stop, then pushes the delivery page for that stop. The route also receives the chosen
 * code's rate and tax schedules.
 */
namespace GalreNix.MVVMViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Newtonsoft.Json;
    using GalreNix.Models;
    using Xamarin.Forms;

    public class CashSaleViewModel : BaseViewModel
    {
        public CashSaleViewModel()
        {
            // The title is built from "GalreNix ", the app name, " - Cash Sale - " and the
            // logged-in user's name, in that order.
            PageTitle = "GalreNix ";
            PageTitle += MainLib.mg_sAppName;  
            PageTitle += " - Cash Sale - ";
            PageTitle += Radius360XGlobal.GetLoginUserName();

            // This "0" is only ever copied to the route's m_sCashSaleTaxGUID; it does not pick the
            // sale's tax code.
            TaxCodeSelectedItem = "0";

            // Indexing [0] on the next line needs at least one tax code in the store.
            this.CustomerTaxCodes = new ObservableCollection<CustomerTaxCodes>(MainDefinitions.CustomerTaxCodesDB.GetItems());
            // Preselects the first code's name, so pressing Finish without touching the picker
            // uses the first record.
            this.TaxCodeSelectedName = this.CustomerTaxCodes[0].Name;
            this.TaxCodeCollection = new ObservableCollection<string>();

            // Names are added in record order, so TaxCodeCollection[i] names CustomerTaxCodes[i];
            // FinishButtonExecute depends on this.
            foreach (CustomerTaxCodes Code in this.CustomerTaxCodes)
            {
                this.TaxCodeCollection.Add(Code.Name);
            }   

            // The Finish button writes the records and route state, then opens the sale's stop in the
            // driver's order guide, its delivery.
            FinishButtonCommand = new Command(() => FinishButtonExecute());
        }

        #region References

        public static int mg_nTaxCodeComboSelected;

        #endregion

        #region Fields

        string pageTitle;
        string customerEntryBind;
        string streetAddressEntryBind;
        string cityEntryBind;
        string phoneEntryBind;
        string stateEntryBind;
        string postalCodeEntryBind;
        string taxCodeSelectedItem;
        string taxCodeSelectedName;
        string customerEntryBind1;
        ObservableCollection<string> taxCodeCollection = new ObservableCollection<string>();
        ObservableCollection<CustomerTaxCodes> taxCodes;
        CustomerTaxCodes customerTaxCode;

        #endregion

        #region Functions

        /// <summary>
        /// The order of saves matters: the cash sale is saved first so the string its SaveItem
        /// returns can go on the route, and SaveOrderGuide runs before the stop is saved so
        /// TheStop.SalesOrderId is already set when the stop is written.
        /// </summary>
        private void FinishButtonExecute ()
        {
            CashSales TheCashSale = new CashSales();
            string sUpdated;
            CustomerTaxCodes TaxCode = null;
            string sNewCustomerGUID;
            // So for next stop.
            string sStartTime = Radius360XGlobal.FormulateDate();
            // sStartTime feeds the sale's Updated, the stop, both orders and every line, while
            // sEndTime becomes only the stop's EndTime.
            string sEndTime = Radius360XGlobal.FormulateAddToDate(0, 0, 0, 1, 0, 0);
            // The sale is saved with this empty Id, and the route keeps the string SaveItem
            // returns rather than sGuid.
            string sGuid = "";

            // The sale and the tax lookup use the Id of the tax code whose name the picker
            // shows; TaxCodeSelectedItem only reaches the route.
            int nTaxCodeIndex = this.TaxCodeCollection.IndexOf(TaxCodeSelectedName);
            // With names ["A","B","C"] and "B" shown, IndexOf gives 1 and CustomerTaxCodes[1].Id
            // is used. A name not in the list gives -1 and falls back to index 0, and with
            // duplicate names the first match wins.
            string sTaxCodeGUIDSelected = this.CustomerTaxCodes[nTaxCodeIndex < 0 ? 0 : nTaxCodeIndex].Id;
          
            RouteModel TheRoute = new RouteModel();

            TheRoute.m_sCashSaleCustomerName = CustomerEntryBind;
            TheRoute.m_sCashSaleStreetAddress = StreetAddressEntryBind;
            TheRoute.m_sCashSaleCity = CityEntryBind;
            TheRoute.m_sCashSaleState = StateEntryBind;
            TheRoute.m_sCashSalePhone = PhoneEntryBind;
            TheRoute.m_sCashSalePostalCode = PostalCodeEntryBind;
            TheRoute.m_sCashSaleTaxGUID = TaxCodeSelectedItem;

            TheCashSale.Id = sGuid;
            TheCashSale.Name = CustomerEntryBind;
            TheCashSale.Phone = PhoneEntryBind;
            TheCashSale.StreetAddress = StreetAddressEntryBind;
            TheCashSale.City = CityEntryBind;
            TheCashSale.State = StateEntryBind;
            TheCashSale.PostalCode = PostalCodeEntryBind;
            TheCashSale.TaxCodeId = sTaxCodeGUIDSelected;

            TheCashSale.Updated = sStartTime;
            // ConvertDates is called after the date fields are set and before SaveItem, the same
            // order used for the stop, the orders and the lines.
            TheCashSale.ConvertDates();

            TheRoute.m_sCashSaleSalesCallGUID = MainDefinitions.CashSalesDB.SaveItem(TheCashSale);
            TheRoute.m_bCashSale = true;
            // Clears the order-guide query and sets the list selection to the first item with
            // scrolling off, as the next log line records.
            TheRoute.m_sSelectOrderGuideSQL = "";
            TheRoute.m_nListItemSelected = 0;
            TheRoute.m_bScrollToSelected = false;
            Logger.LogInfo("CashSaleView", "CallBackFinishButton OrderGuideViewData::mg_nListItemSelected=0 SELECTED IS (0) ZERO");
            
            // The current route is today's route until a stop of another is opened.
            if (TheRoute.m_sCurrentRouteId.Length == 0)
                TheRoute.m_sCurrentRouteId = Radius360XGlobal.GetTodaysRoutes().FirstOrDefault()?.Id ?? "";
            StopListItem OrderGuideStop = null;

            // Make a stop and update current GUIDs
            if (TheRoute.m_sCurrentRouteId.Length > 0)
            {
                string sStopCurrentSaveGuid = "";

                Guid FormId = System.Guid.NewGuid();
                // The "D" format gives the hyphenated 36-character GUID text. It becomes the
                // CustomerId of the stop, both orders and the returned list item, and the route's
                // selected customer.
                sNewCustomerGUID = FormId.ToString("D");

                Stop TheStop = new Stop();

                sUpdated = Radius360XGlobal.FormulateDate();
                Logger.LogInfo("CashSaleView", "CallBackFinishButton FormulateAddToDate returned: {0}.", sEndTime);

                TheStop.Id = "";
                TheStop.RouteId = TheRoute.m_sCurrentRouteId;
                TheStop.CustomerId = sNewCustomerGUID;
                TheStop.StartTime = sStartTime;
                TheStop.EndTime = sEndTime;
                TheStop.Status = 1;
                TheStop.Editted = 1;
                TheStop.Updated = sUpdated;
                // This call reads StartTime and Updated before TheStop.ConvertDates runs, and it
                // sets TheStop.SalesOrderId, which the stop save below then writes.
                OrderGuideStop = SaveOrderGuide(TheStop);

                TheStop.ConvertDates();
                sStopCurrentSaveGuid = MainDefinitions.StopDB.SaveItem(TheStop);

                // The route's current stop becomes the string returned by the stop's save.
                TheRoute.m_sCurrentStopId = sStopCurrentSaveGuid;
                TheRoute.m_sSelectCustomerGUID = sNewCustomerGUID;
            }

            Logger.LogInfo("CashSaleView", "CallBackFinishButton StopsViewModel.mg_sCurrentStopId={0}", TheRoute.m_sCurrentStopId);

            // Rate and Id are read from the record found without a check, so the Id picked above
            // must exist in the store.
            TaxCode = MainDefinitions.CustomerTaxCodesDB.GetItem(sTaxCodeGUIDSelected);
 
            TheRoute.m_dbTaxRate = TaxCode.Rate;
            TheRoute.m_sTaxProductId = TaxCode.Id;

            // added tax schedules
            TheRoute.SetupTaxSchedules(sTaxCodeGUIDSelected);

            Logger.LogInfo("CashSaleView", "CallBackFinishButton completed sending to order guide view.");
            TheRoute.m_bScrollToSelected = false;        
            // The page opens only when a stop was made; PushAsync is not awaited, so this method
            // returns before navigation finishes.
            if (OrderGuideStop != null)
                Application.Current.MainPage.Navigation.PushAsync(new DeliveryListView(OrderGuideStop));
        }

        /// <summary>
        /// The sale's order on the stop, as the driver's order guide (the delivery page) lists it:
        /// a line of each product in its package at the first default price list's price, none
        /// delivered yet. The delivery stores it with the route's tax and invoices it.
        /// </summary>
        StopListItem SaveOrderGuide(Stop TheStop)
        {
            // An empty string stands in when no driver is set, and the same value fills both
            // ShipMethodId and DriverId on the orders and the list item.
            string sDriverId = Radius360XGlobal.GetDriver()?.Id ?? "";
            SalesOrder TheOrder = new SalesOrder { TerritoryId = Radius360XGlobal.GetTerryToryId(), CustomerId = TheStop.CustomerId, ShipDate = TheStop.StartTime,
                ShipMethodId = sDriverId, TxnDate = TheStop.StartTime, Editted = 1, Updated = TheStop.Updated };
            TheOrder.ConvertDates();
            // The saved SalesOrder's Id is put on the stop and becomes the local order's
            // OriginalSalesOrderId, linking the two orders.
            TheStop.SalesOrderId = MainDefinitions.SalesOrderDB.SaveItem(TheOrder);
            SalesOrderLocal TheLocalOrder = new SalesOrderLocal { OriginalSalesOrderId = TheStop.SalesOrderId, TerritoryId = TheOrder.TerritoryId, CustomerId = TheStop.CustomerId,
                RouteId = TheStop.RouteId, ShipDate = TheStop.StartTime, ShipMethodId = sDriverId, TxnDate = TheStop.StartTime, Editted = 1, Updated = TheStop.Updated };
            TheLocalOrder.ConvertDates();
            string sLocalOrderId = MainDefinitions.SalesOrderLocalDB.SaveItem(TheLocalOrder);

            // Among default lists not marked deleted, the lowest Precedence wins, so lists with
            // Precedence 2 and 1 give the one with 1. If none exists, items are queried with
            // PriceListId "" instead.
            PriceLists PriceList = MainDefinitions.PriceListsDB.GetItems().Where(l => l.IsDeleted == 0 && l.IsDefault).OrderBy(l => l.Precedence).FirstOrDefault();
            int nLine = 0;
            // An item is kept only if it is not deleted and its PackageId equals its product's
            // InventoryPackageId. A product missing from ProductDB yields null and drops the item,
            // and each item costs one product lookup.
            foreach (PriceListItems Price in MainDefinitions.PriceListItemsDB.GetItemsFromIdOfField("PriceListId", PriceList?.Id ?? "")
                .Where(p => p.IsDeleted == 0 && p.PackageId == MainDefinitions.ProductDB.GetItem(p.ProductId)?.InventoryPackageId))
            {
                // Lines are numbered 1, 2, 3 in iteration order, the same number going to
                // RadiusLineNumber and ClientLineNumber, and Price and PriceExpected both take the
                // list price.
                nLine++;
                SalesOrderItemLocal TheLine = new SalesOrderItemLocal { SalesOrderId = sLocalOrderId, ProductId = Price.ProductId, PackageId = Price.PackageId, PriceListId = Price.PriceListId,
                    Price = Price.Price, PriceExpected = Price.Price, RadiusLineNumber = nLine, ClientLineNumber = nLine, TxnDate = TheStop.StartTime, Editted = 1, Updated = TheStop.Updated };
                TheLine.ConvertDates();
                MainDefinitions.SalesOrderItemLocalDB.SaveItem(TheLine);
            }
            // The item's Id is the local order's Id, since the stop itself has not been saved when
            // this returns.
            return new StopListItem { Id = sLocalOrderId, RouteId = TheStop.RouteId, SalesOrderId = TheStop.SalesOrderId, CustomerId = TheStop.CustomerId,
                CustomerName = CustomerEntryBind, ShipMethodId = sDriverId, DriverId = sDriverId, ShipDate = TheStop.StartTime };
        }


        #endregion

        #region INotifyPropertyChanged

        public string PageTitle
        {
            get => pageTitle;
            set => _ = SetProperty(ref pageTitle, value);
        }

        /// <summary>
        /// The entry values are only read when Finish runs; they go to both the route and the cash
        /// sale.
        /// </summary>
        public string CustomerEntryBind
        {
            get => customerEntryBind;
            set => _ = SetProperty(ref customerEntryBind, value);
        }

        public string StreetAddressEntryBind
        {
            get => streetAddressEntryBind;
            set => _ = SetProperty(ref streetAddressEntryBind, value);
        }

        public string CityEntryBind
        {
            get => cityEntryBind;
            set => _ = SetProperty(ref cityEntryBind, value);
        }

        public string PhoneEntryBind
        {
            get => phoneEntryBind;
            set => _ = SetProperty(ref phoneEntryBind, value);
        }

        public string StateEntryBind
        {
            get => stateEntryBind;
            set => _ = SetProperty(ref stateEntryBind, value);
        }

        public string PostalCodeEntryBind
        {
            get => postalCodeEntryBind;
            set => _ = SetProperty(ref postalCodeEntryBind, value);
        }

        public ObservableCollection<string> TaxCodeCollection
        {
            get => taxCodeCollection;
            set => _ = SetProperty(ref taxCodeCollection, value);
        }

        /// <summary>
        /// TaxCodeSelectedName decides the tax code used, while this value is only copied to the
        /// route.
        /// </summary>
        public string TaxCodeSelectedItem 
        {
            get => taxCodeSelectedItem;
            set => _ = SetProperty(ref taxCodeSelectedItem, value);
        }

        public string TaxCodeSelectedName
        {
            get => taxCodeSelectedName;
            set => _ = SetProperty(ref taxCodeSelectedName, value);
        }

        public string CustomerEntryBind1 
        {
            get => customerEntryBind1;
            set => _ = SetProperty(ref customerEntryBind1, value);
        }

        public ObservableCollection<CustomerTaxCodes> CustomerTaxCodes
        {
            get => taxCodes;
            set => _ = SetProperty(ref taxCodes, value);
        }

        public CustomerTaxCodes CustomerTaxCode
        {
            get => customerTaxCode;
            set => _ = SetProperty(ref customerTaxCode, value);
        }

        /// <summary>
        /// Assigned once in the constructor.
        /// </summary>
        public Command FinishButtonCommand { get; set; }

        #endregion
    }
}
