/*
 * Builds a credit memo in memory and writes it to local storage on Save or Submit. The customer
 * supplies the tax rate, and CalculateSalesTax reruns whenever the customer or the lines change,
 * setting the tax display and TotalAmount. Lines are added through a product popup:
 * LoadProductList fills products, LoadSearchProductList filters it into ProductList, and
 * AddItemToCreditMemoListExecute copies the checked ones into CreditMemoItems. Saving stores the
 * memo first, then flags dropped stored lines deleted, then stores the current lines; creditMemoId
 * ties later saves to the same memo until ClearExecute starts a new one.
 */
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
    /// The credit memo screen (returns and refunds): the customer, the products taken back with
    /// their quantities, prices and reason, the tax and the total. Save keeps the memo
    /// unsent (Working), to be changed again from the unsent credit memos; Submit submits it. Either
    /// way the memo and its lines are flagged Editted, so the next update sends them.
    /// </summary>
    public class CreditMemoReturnRefundViewModel : BaseViewModel
    {
        const string MESSAGE = "CreditMemoReturnRefundViewModel";

        /// <summary>
        /// Id of the stored memo being edited; null means a new memo. Set by GetCreditMemo and by
        /// each save of the memo, cleared by ClearExecute.
        /// </summary>
        string creditMemoId;
        Customer customerModel;
        ObservableCollection<CreditMemoProduct> creditMemoItems = new ObservableCollection<CreditMemoProduct>();
        /// <summary>
        /// The products of the last LoadProductList. Checks and quantities live on these objects
        /// and ProductList only filters them, so a check survives a change of search text.
        /// </summary>
        List<ProductMod> products = new List<ProductMod>();
        ObservableCollection<ProductMod> productList = new ObservableCollection<ProductMod>();
        string productSearchBarText = string.Empty;
        bool isAllProduct;
        bool addProductListItemIsOpen;
        double salesTax;
        double totalAmount;

        public CreditMemoReturnRefundViewModel(CreditMemoProduct creditMemo)
        {
            try
            {
                SetDynamicProperty(EnumMenu.CreditMemo.ToString(), EnumGridName.CreditMemoGrid.ToString(), EnumGridName.CreditMemoAddItemGrid.ToString());
                CustomerList = new ObservableCollection<Customer>(objRadius360XQuery.GetCustomer());
                AddItemOpenCommand = new Command(async () => await AddItemOpenExecute());
                AddItemCloseCommand = new Command(() => AddProductListItemIsOpen = false);
                AddItemToCreditMemoListCommand = new Command(async () => await AddItemToCreditMemoListExecute());
                // Flips between the customer's products and all products, then reloads, which
                // replaces products.
                AllProductCommand = new Command(() => { isAllProduct = !isAllProduct; LoadProductList(); });
                ClearFilterCommand = new Command(() => ProductSearchBarText = string.Empty);
                // Sets the search field directly and raises the change by hand, so the setter's
                // filter does not run over the old list; LoadProductList then reloads once with
                // both filters cleared.
                ClearAllFilterCommand = new Command(() => { isAllProduct = false; productSearchBarText = string.Empty; OnPropertyChanged(nameof(ProductSearchBarText)); LoadProductList(); });
                // Clears every loaded product's check, or below its quantity, including products
                // the search hides, then refreshes the shown list.
                ClearLineItemCommand = new Command(() => { products.ForEach(p => p.IsChecked = false); LoadSearchProductList(); });
                ClearQuantityCommand = new Command(() => { products.ForEach(p => p.Quantity = 0); LoadSearchProductList(); });
                // Keeps the unchecked lines. Stored rows of the removed lines are only flagged
                // deleted on the next save, which deletes every stored line the memo no longer
                // holds.
                DeleteCommand = new Command(() => { CreditMemoItems = new ObservableCollection<CreditMemoProduct>(CreditMemoItems.Where(x => !x.IsChecked)); CalculateSalesTax(); });
                ClearCommand = new Command(ClearExecute);
                SaveAllCreditMemoCommand = new Command(async () => await SaveAllCreditMemoExecute());
                SubmitCreditMemoCommand = new Command(async () => await SubmitCreditMemoExecute());
                // Without a memo the screen starts empty, with creditMemoId null.
                if (creditMemo != null)
                    GetCreditMemo(creditMemo.CreditMemoId);
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mCreditMemoReturnRefundViewModel);
            }
        }

        #region Properties

        public ObservableCollection<Customer> CustomerList { get; }

        /// <summary>
        /// The tax rate comes from the customer's tax code, so a change of customer recomputes tax
        /// and total.
        /// </summary>
        public Customer CustomerModel { get => customerModel; set { if (SetProperty(ref customerModel, value)) CalculateSalesTax(); } }

        /// <summary>
        /// The lines of the memo; the steppers of the screen total them (TotalAmount).
        /// </summary>
        public ObservableCollection<CreditMemoProduct> CreditMemoItems { get => creditMemoItems; set => SetProperty(ref creditMemoItems, value); }

        public ObservableCollection<ProductMod> ProductList { get => productList; set => SetProperty(ref productList, value); }

        /// <summary>
        /// Shows the products whose name or SKU holds the text.
        /// </summary>
        public string ProductSearchBarText { get => productSearchBarText; set { if (SetProperty(ref productSearchBarText, value)) LoadSearchProductList(); } }

        public bool AddProductListItemIsOpen { get => addProductListItemIsOpen; set => SetProperty(ref addProductListItemIsOpen, value); }

        /// <summary>
        /// The step of the quantity steppers (Radius360XGlobal.QtyIncrement); a product added with
        /// no quantity of its own is added with one step.
        /// </summary>
        public string QtyIncrement
        {
            get => Radius360XGlobal.QtyIncrement.ToString(CultureInfo.InvariantCulture);
            set
            {
                // Only a positive number with an optional decimal point is kept, read in invariant
                // culture: "0.5" sets the step to 0.5, while "-1", "1,000" or "abc" fail to parse
                // and leave it unchanged. The step is global, shared with everything that reads
                // it.
                if (double.TryParse(value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out double dStep) && dStep > 0)
                    Radius360XGlobal.QtyIncrement = dStep;
            }
        }

        public double TotalAmount { get => totalAmount; set => SetProperty(ref totalAmount, value); }

        /// <summary>
        /// C2 formats the tax as currency with two decimals in the current culture.
        /// </summary>
        public string SalesTaxDisplay => "Tax = " + salesTax.ToString("C2");

        public Command AddItemOpenCommand { get; }
        public Command AddItemCloseCommand { get; }
        public Command AddItemToCreditMemoListCommand { get; }
        public Command AllProductCommand { get; }
        public Command ClearFilterCommand { get; }
        public Command ClearAllFilterCommand { get; }
        public Command ClearLineItemCommand { get; }
        public Command ClearQuantityCommand { get; }
        public Command DeleteCommand { get; }
        public Command ClearCommand { get; }
        public Command SaveAllCreditMemoCommand { get; }
        public Command SubmitCreditMemoCommand { get; }

        #endregion

        #region Functions

        /// <summary>
        /// Opens an unsent memo: its customer and lines.
        /// </summary>
        void GetCreditMemo(string sCreditMemoId)
        {
            try
            {
                CreditMemo creditMemo = MainDefinitions.CreditMemoDB.GetItem(sCreditMemoId);
                // The field is set and the change raised by hand, which skips the setter's
                // CalculateSalesTax before the lines exist; GetCreditMemoItems computes it once
                // they are loaded. A customer not in CustomerList leaves CustomerModel null; a
                // missing memo throws here and is only logged.
                creditMemoId = creditMemo.Id;
                customerModel = CustomerList.FirstOrDefault(c => c.Id == creditMemo.CustomerId);
                OnPropertyChanged(nameof(CustomerModel));
                GetCreditMemoItems();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mGetCreditMemo);
            }
        }

        void GetCreditMemoItems()
        {
            // Each loaded line keeps its CreditMemoLineItemId, which a later save passes back as
            // the row's Id and uses to tell kept rows from removed ones.
            CreditMemoItems = new ObservableCollection<CreditMemoProduct>(objRadius360XQuery.GetSubmittedCreditMemoLineItemList(creditMemoId));
            CalculateSalesTax();
        }

        /// <summary>
        /// A quantity changed on the screen: a later message to this screen clears it.
        /// </summary>
        public void SubscribeCreditMemoReturnRefundViewModelMsg()
        {
            // The subscriber is the MESSAGE string, not this instance, so every instance
            // subscribes under the same key and this unsubscribe drops any earlier handler. The
            // handler unsubscribes itself before clearing, so only the first message after
            // subscribing clears the memo.
            MessagingCenter.Unsubscribe<string, string>(MESSAGE, MESSAGE + "Msg");
            MessagingCenter.Subscribe<string, string>(MESSAGE, MESSAGE + "Msg", (sender, arg) =>
            {
                MessagingCenter.Unsubscribe<string, string>(MESSAGE, MESSAGE + "Msg");
                ClearExecute();
            });
        }

        /// <summary>
        /// The tax of the taxable lines (TaxStatus 1) at the rate (percent) of the customer's tax
        /// code, and the memo's total: the lines' total and that tax.
        /// </summary>
        public void CalculateSalesTax()
        {
            // No customer, or a tax code with no row, gives rate 0 and no tax. Example: taxable
            // lines totalling 50.00, an untaxed line of 20.00 and rate 8 give tax 50 * 8 / 100 =
            // 4.00 and total 74.00; the tax is rounded to cents, the total is not.
            double dRate = MainDefinitions.CustomerTaxCodesDB.GetItem(CustomerModel?.TaxCodeId ?? "")?.Rate ?? 0;
            salesTax = Math.Round(CreditMemoItems.Where(x => x.TaxStatus == 1).Sum(x => x.TotalPrice) * dRate / 100, 2);
            OnPropertyChanged(nameof(SalesTaxDisplay));
            TotalAmount = CreditMemoItems.Sum(x => x.TotalPrice) + salesTax;
        }

        async Task AddItemOpenExecute()
        {
            // The product list depends on the customer and its price list, so a customer is
            // required first.
            if (CustomerModel == null)
            {
                await Application.Current.MainPage.DisplayAlert("Credit Memo", "Please select a customer.", "Ok");
                return;
            }
            LoadProductList();
            AddProductListItemIsOpen = true;
        }

        /// <summary>
        /// The products of the customer's price list (or all of them), none chosen yet.
        /// </summary>
        void LoadProductList()
        {
            try
            {
                products = objRadius360XQuery.GetCreditMemoProductList(CustomerModel?.Id, CustomerModel?.PriceListId, isAllProduct);
                LoadSearchProductList();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mLoadProductList);
            }
        }

        void LoadSearchProductList()
        {
            // A product shows when its name or SKU holds the text, ignoring case, with nulls read
            // as empty; empty text shows all, since IndexOf of an empty string is 0.
            ProductList = new ObservableCollection<ProductMod>(products.Where(p =>
                (p.Name ?? "").IndexOf(ProductSearchBarText ?? "", StringComparison.OrdinalIgnoreCase) >= 0
                || (p.Sku ?? "").IndexOf(ProductSearchBarText ?? "", StringComparison.OrdinalIgnoreCase) >= 0));
        }

        /// <summary>
        /// Adds the checked products to the memo, each with its quantity (one step when it has
        /// none) and its price.
        /// </summary>
        async Task AddItemToCreditMemoListExecute()
        {
            try
            {
                // Reads products, not ProductList, so checked products the search hides are added
                // too.
                List<ProductMod> chosen = products.Where(p => p.IsChecked).ToList();
                if (chosen.Count == 0)
                {
                    await Application.Current.MainPage.DisplayAlert("Credit Memo", "Please check the products to add.", "Ok");
                    return;
                }
                foreach (ProductMod product in chosen)
                {
                    // Example: quantity 0 with a step of 0.5 adds 0.5, with TotalPrice 0.5 *
                    // Price. A product already on the memo is added as a second line; lines are
                    // never merged.
                    double dQuantity = product.Quantity > 0 ? product.Quantity : Radius360XGlobal.QtyIncrement;
                    CreditMemoItems.Add(new CreditMemoProduct
                    {
                        ProductId = product.Id,
                        Sku = product.Sku,
                        ProductName = product.Name,
                        Description = product.Description,
                        TaxStatus = product.TaxStatus,
                        InventoryPackageId = product.InventoryPackageId,
                        PackageName = product.Package,
                        PriceListId = product.PriceListId,
                        PriceListItemsId = product.PriceListItemsId,
                        Price = product.Price,
                        Quantity = dQuantity,
                        TotalPrice = dQuantity * product.Price,
                    });
                }
                AddProductListItemIsOpen = false;
                CalculateSalesTax();
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mAddItemToCreditMemoListExecute);
            }
        }

        /// <summary>
        /// A new, empty memo.
        /// </summary>
        void ClearExecute()
        {
            creditMemoId = null;
            // The customer setter already recomputes with the old lines at rate 0; the call after
            // the lines are replaced brings tax and total to 0.
            CustomerModel = null;
            CreditMemoItems = new ObservableCollection<CreditMemoProduct>();
            CalculateSalesTax();
        }

        async Task SaveAllCreditMemoExecute()
        {
            // A null message means success: the screen is cleared and the default text shown; on
            // failure the memo stays on screen with the message.
            if (SaveCreditMemoNITem(SalesOrderBase.OrderStatus.Working, out string sMessage))
                ClearExecute();
            await Application.Current.MainPage.DisplayAlert("Credit Memo", sMessage ?? "The credit memo is saved.", "Ok");
        }

        async Task SubmitCreditMemoExecute()
        {
            if (!await Application.Current.MainPage.DisplayAlert("Credit Memo", "Submit this credit memo?", "Yes", "No"))
                return;
            if (SaveCreditMemoNITem(SalesOrderBase.OrderStatus.Submitted, out string sMessage))
                ClearExecute();
            await Application.Current.MainPage.DisplayAlert("Credit Memo", sMessage ?? "The credit memo is submitted.", "Ok");
        }

        /// <summary>
        /// Stores the memo with that status and its lines with a quantity; lines taken off the
        /// memo since it was opened are deleted. A new memo takes the driver's next credit memo
        /// number. False, with the message to show, when there is no customer or no line.
        /// </summary>
        bool SaveCreditMemoNITem(SalesOrderBase.OrderStatus eStatus, out string sMessage)
        {
            sMessage = null;
            // Only lines with a positive quantity are stored. A line at 0 is left out here, so if
            // it was stored before, the loop below flags its row deleted.
            List<CreditMemoProduct> lines = CreditMemoItems.Where(x => x.Quantity > 0).ToList();
            if (CustomerModel == null)
                sMessage = "Please select a customer.";
            else if (lines.Count == 0)
                sMessage = "Please add the products to return.";
            if (sMessage != null)
                return false;
            try
            {
                string sNow = Radius360XGlobal.FormulateDate();
                // A stored memo is reloaded and updated; a new memo, or one whose row can no
                // longer be found, comes from NewCreditMemo and takes a new number.
                CreditMemo creditMemo = (creditMemoId == null ? null : MainDefinitions.CreditMemoDB.GetItem(creditMemoId)) ?? NewCreditMemo(sNow);
                creditMemo.CustomerId = CustomerModel.Id;
                creditMemo.TermsId = CustomerModel.TermsId ?? "";
                creditMemo.SalesRepId = Radius360XGlobal.GetLoginUserGUID();
                creditMemo.Status = (int)eStatus;
                creditMemo.TotalAmount = TotalAmount;
                // The transaction and ship dates become the time of every save, not only the
                // first.
                creditMemo.TxnDate = creditMemo.ShipDate = sNow;
                creditMemo.Editted = 1;
                creditMemo.Updated = sNow;
                creditMemo.ConvertDates();
                // The memo is saved before its lines so its Id exists for them; keeping it in
                // creditMemoId makes the next save from this screen update the same memo, even if
                // storing a line below throws.
                creditMemoId = MainDefinitions.CreditMemoDB.SaveItem(creditMemo);

                // Stored rows of this memo not yet deleted and matching no current line's
                // CreditMemoLineItemId are flagged IsDeleted and saved, not removed.
                foreach (CreditMemoLineItem removed in MainDefinitions.CreditMemoLineItemDB.GetItemsFromIdOfField("CreditMemoId", creditMemoId)
                    .Where(i => i.IsDeleted == 0 && !lines.Any(l => l.CreditMemoLineItemId == i.Id)))
                {
                    removed.IsDeleted = 1;
                    SaveLineItem(removed, sNow);
                }
                foreach (CreditMemoProduct line in lines)
                {
                    // The Id returned by the save goes back onto the line, so saving again passes
                    // it as the row's Id and the removal check above sees the row as kept.
                    line.CreditMemoLineItemId = SaveLineItem(new CreditMemoLineItem
                    {
                        Id = line.CreditMemoLineItemId,
                        CreditMemoId = creditMemoId,
                        ProductId = line.ProductId,
                        PackageId = line.InventoryPackageId ?? "",
                        PriceListId = line.PriceListId ?? "",
                        ItemQuantity = line.Quantity,
                        ItemRate = line.Price,
                        Price = line.Price,
                        ItemAmount = line.TotalPrice,
                        TxnDate = sNow,
                        Status = (int)eStatus,
                        CreditMemoNotes = line.CreditMemoNotes ?? "",
                    }, sNow);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppErrorLogs(ex, RmErrorViews.vCreditMemoReturnRefundViewModel, RmErrorViews.mSaveCreditMemoNITem);
                sMessage = ex.Message;
                return false;
            }
        }

        static string SaveLineItem(CreditMemoLineItem lineItem, string sNow)
        {
            // Every line save, a deletion included, flags the row Editted and stamps Updated
            // before ConvertDates.
            lineItem.Editted = 1;
            lineItem.Updated = sNow;
            lineItem.ConvertDates();
            return MainDefinitions.CreditMemoLineItemDB.SaveItem(lineItem);
        }

        /// <summary>
        /// A memo numbered with the driver's next credit memo number; the driver's row keeps the
        /// number and goes up with the memo.
        /// </summary>
        static CreditMemo NewCreditMemo(string sNow)
        {
            CreditMemo creditMemo = new CreditMemo();
            Driver driver = Radius360XGlobal.GetDriver();
            if (driver != null)
            {
                // Example: a driver whose number is 41 gives this memo 42. The driver's row is
                // saved here, before the caller saves the memo, so the number stays taken whatever
                // follows. No driver leaves the memo without a number.
                driver.CreditMemoSerialNumber++;
                driver.Editted = 1;
                driver.Updated = sNow;
                driver.ConvertDates();
                MainDefinitions.DriverDB.SaveItem(driver);
                creditMemo.ClientMemoNumber = creditMemo.Identifier = driver.CreditMemoSerialNumber.ToString(CultureInfo.InvariantCulture);
            }
            return creditMemo;
        }

        #endregion
    }
}
