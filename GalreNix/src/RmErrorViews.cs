/*
 * Holds a fixed table of string labels as static fields of a static class, with no methods and no
 * logic of its own. The text of each value reads as a screen, view-model or member name, and some
 * values also carry a parameter list. The fields start with either a v or an m. Other code reads
 * them by field name, so what the labels are used for is decided by that code and not here. The
 * values are plain static fields, not const or readonly, so they are read at run time and any code
 * in the assembly can reassign them.
 */
using System.Collections.Generic;

namespace GalreNix
{
	/// <summary>
	/// The class has no access modifier, so it is internal to the assembly. Its fields marked
	/// public are therefore reachable no further than those marked internal. Being static, it
	/// cannot be instantiated, and its field initializers run once, before the first field is read.
	/// </summary>
	static class RmErrorViews
	{
        /// <summary>
        /// Every v-prefixed field holds a value ending in View, ViewModel or ViewModels. Several of
        /// them are repeated word for word by an m-prefixed field further down, for example the
        /// value here and the one at mTruckInventoryView.
        /// </summary>
        public static string vTruckInventoryView = "TruckInventoryView";
        public static string vTruckInventoryViewModel = "TruckInventoryView";

        #region Stop List
        /// <summary>
        /// The region opened above wraps every field that follows, to the end of the class. Moving
        /// or renaming the region has no effect on the values or on code that reads them.
        /// </summary>
        public static string vStopsView = "StopsView";

        /// <summary>
        /// Fields are read by name, so renaming one breaks every caller at compile time. Changing a
        /// value instead compiles cleanly and silently changes what callers see at run time.
        /// </summary>
        public static string vStopsViewModel = "StopsViewModel";

        public static string vLoaderStopViewModel = "LoaderStopViewModel";

        public static string vLoaderTransferViewModel = "LoaderTransferViewModel";

        public static string vTodaysOrderForDeliveryViewModel = "TodaysOrderForDeliveryViewModel";

        public static string vTruckLoadingViewModel = "TruckLoadingViewModel";

        
        public static string vDeliveryListView = "DeliveryListView";

        public static string vDeliveryListViewModel = "DeliveryListViewModel";

        public static string vAddPaymentPageView = "AddPaymentPageView";

        public static string vPaymentViewModel = "PaymentViewModel";

        public static string vInvoiceFormView = "InvoiceFormView";

        public static string vInvoiceFormViewModels = "InvoiceFormViewModels";

        public static string vPreInvoiceFormViewModel = "PreInvoiceFormViewModel";


        public static string vReportView = "ReportView";

        public static string vReportViewModel = "ReportViewModel";

        //New Invoice
        public static string vInvoiceView = "InvoiceView";
        /// <summary>
        /// This pair of v fields has the same values as mInvoiceView and mInvoiceViewModel further
        /// down. Code that compares the strings cannot tell which field a value came from.
        /// </summary>
        public static string vInvoiceViewModel = "InvoiceViewModel";

        /// <summary>
        /// These v fields share their values with the mCreditMemoReturnRefundView pair that
        /// follows, so editing one pair's value does not update the other.
        /// </summary>
        public static string vCreditMemoReturnRefundView = "CreditMemoReturnRefundView";
        public static string vCreditMemoReturnRefundViewModel = "CreditMemoReturnRefundViewModel";


        /// <summary>
        /// This opens a run of m fields. A view label and a view-model label come first, then a
        /// series of member-name labels. The same layout repeats for each later group, for example
        /// the invoice, report, payment and delivery-list groups.
        /// </summary>
        public static string mCreditMemoReturnRefundView = "CreditMemoReturnRefundView";
        public static string mCreditMemoReturnRefundViewModel = "CreditMemoReturnRefundViewModel";
        public static string mSubmitCreditMemoExecute = "SubmitCreditMemoExecute";
        public static string mAddItemFPriceListToCreditMemoListExecute = "AddItemFPriceListToCreditMemoListExecute";
        public static string mClosePriceListPopupExecute = "ClosePriceListPopupExecute";
        public static string mPricePopupExecute = "PricePopupExecute";
        public static string mClearExecute = "ClearExecute";
        public static string mSaveAllCreditMemoExecute = "SaveAllCreditMemoExecute";
        /// <summary>
        /// Each value is copied letter for letter from the text it names, including its spelling.
        /// Correcting the spelling of a value makes it differ from that text for any caller that
        /// compares or displays it.
        /// </summary>
        public static string mSaveCreditMemoNITem = "SaveCreditMemoNITem";
        public static string mGetCreditMemo = "GetCreditMemo";
        public static string mAddItemToCreditMemoListExecute = "AddItemToCreditMemoListExecute";
        public static string mGetCreditMemoItems = "GetCreditMemoItems";
        public static string mSetProductAndPackegePrice = "SetProductAndPackegePrice";
        public static string mProductSearchBarText = "ProductSearchBarText";
        /// <summary>
        /// The field name carries an extra C that the value does not. mCustomerModel further down
        /// holds the same value, so two fields resolve to one string.
        /// </summary>
        public static string mCCustomerModel = "CustomerModel";
        public static string mPProductSearchBarText = "PProductSearchBarText";
        public static string mAddItemOpenExecute = "AddItemOpenExecute";
        public static string mAddItemPOpenExecute = "AddItemPOpenExecute";
        public static string mAddItePCloseExecute = "AddItePCloseExecute";
        public static string mAddIteCloseExecute = "AddIteCloseExecute";
        public static string mLoadProductListFromPriceList = "LoadProductListFromPriceList";
        public static string mLoadProductListFromPriceListSearch = "LoadProductListFromPriceListSearch";
        public static string mLoadProductList = "LoadProductList";
        public static string mLoadCreditMeoList = "LoadCreditMeoList";
        public static string mLoadSearchProductList = "LoadSearchProductList";
        public static string mGetProductPrice = "GetProductPrice";
        public static string mSubmitConfirm = "SubmitConfirm";
        public static string mClearQuantityExecute = "ClearQuantityExecute";
        public static string mClearPopupExecute = "ClearPopupExecute";
        public static string mClearLineItemExecute = "ClearLineItemExecute";
        public static string mInventoryExecute = "InventoryExecute";


        public static string mInvoiceView = "InvoiceView";
        public static string mInvoiceViewModel = "InvoiceViewModel";

        public static string mISelectionChangedExecute = "SelectionChangedExecute";
        public static string mIInvoieItemClosePopupExecute = "InvoieItemClosePopupExecute";
        public static string mIViewPdfCommandExecute = "ViewPdfCommandExecute";


        public static string mReportView = "ReportView";
        public static string mReportViewModel = "ReportViewModel";
        public static string mFromDateOpenCalendarExecute = "FromDateOpenCalendarExecute";
        public static string mToDateOpenCalendarExecute = "ToDateOpenCalendarExecute";
        public static string mReportExecute = "ReportExecute";
        public static string mGetDeliveryDetails = "GetDeliveryDetails";
        public static string mGetDeliverySummery = "GetDeliverySummery";
        public static string mGetPaymentDetails = "GetPaymentDetails";
        public static string mGetPaymentSummary = "GetPaymentSummary";
        public static string mReportGridVisibleFalse = "ReportGridVisibleFalse";
        public static string mLoadMorePaymentDetail = "LoadMorePaymentDetail";
        public static string mLoadMoredeliverySummery = "LoadMoredeliverySummery";
        public static string mLoadMoredeliveryDetails = "LoadMoredeliveryDetails";
        /// <summary>
        /// The value starts with a lower-case letter, matching the field name. Callers that compare
        /// it with string equality, which is case-sensitive by default, will not match "SetTitle".
        /// </summary>
        public static string msetTitle = "setTitle";
        public static string mSetDynamicProperty = "SetDynamicProperty";

        /// <summary>
        /// The invoice-form group follows. Its field names use an IF infix that the values drop, so
        /// mIFBackNavigationExecute has the same value as mPBackNavigationExecute and
        /// mBackNavigationExecute.
        /// </summary>
        public static string mInvoiceFormView = "InvoiceFormView";

        public static string mInvoiceFormViewModels = "InvoiceFormViewModels";

        public static string mIFBackNavigationExecute = "BackNavigationExecute";
        public static string mIFSetPdfDynamicText = "SetPdfDynamicText";
        public static string mIFIsVisibleInit = "IsVisibleInit";
        public static string mIFIsVisible = "IsVisible";
        public static string mIFIsVisibleAfterSaveSing = "IsVisibleAfterSaveSing";
        public static string mIFIsVisibleFromStop = "IsVisibleFromStop";
        public static string mIFIsSignatureTypedInAlso = "IsSignatureTypedInAlso";
        public static string mIFGetStops = "GetStops";
        public static string mIFSignButtonExecute = "SignButtonExecute";
        public static string mIFEditButtonExecute = "EditButtonExecute";
        public static string mIFGoToStopExecute = "GoToStopExecute";
        public static string mIFPrintExecute = "PrintExecute";
        public static string mIFCloseButtonExecute = "CloseButtonExecute";
        public static string mIFPlusButtonExecute = "PlusButtonExecute";
        public static string mIFMinusButtonExecute = "MinusButtonExecute";
        /// <summary>
        /// The long run from here onward has one label per step of building a document. Adding a
        /// step means adding its field here by hand, because nothing ties these values to the text
        /// they name.
        /// </summary>
        public static string mIFBase64ToImageStream = "Base64ToImageStream";
        public static string mIFContentToAlternateView = "ContentToAlternateView";
        public static string mIFApproveExecute = "ApproveExecute";
        public static string mIFEmailButtonExecute = "EmailButtonExecute";
        public static string mIFClearButtonExecute = "ClearButtonExecute";
        public static string mIFSaveButtonExecute = "SaveButtonExecute";
        public static string mIFSaveStopDocument = "SaveStopDocument";
        public static string mIFSaveInvoiceStopDocument = "SaveInvoiceStopDocument";
        public static string mIFdeleteStopDocument = "deleteStopDocument";
        public static string mIFCloseStop = "CloseStop";
        public static string mIFgetNextRouteSequence = "getNextRouteSequence";

        /// <summary>
        /// Fields in this stretch keep the same IF infix. Their values are unique within the class,
        /// unlike the navigation and approval labels earlier.
        /// </summary>
        public static string mIFGenerateExportAndViewDocument = "GenerateExportAndViewDocument";
        public static string mIFGenerateSampleDocument = "GenerateSampleDocument";
        public static string mIFAddBlockImage = "AddBlockImage";
        public static string mIFGetCompanyLogoTable = "GetCompanyLogoTable";
        public static string mIFPopulateLogoColumnCell = "PopulateLogoColumnCell";
        public static string mIFGetImagePathName = "GetImagePathName";
        public static string mIFGetComapnyAddressTable = "GetComapnyAddressTable";
        public static string mIFPopulateCompanyAddressBlankCell = "PopulateCompanyAddressBlankCell";
        public static string mIFGetAddressTable = "GetAddressTable";
        public static string mIFGetInvoiceTable = "GetInvoiceTable";
        public static string mIFGetHeaderDesTable = "GetHeaderDesTable";
        public static string mIFPopulateHeaderDesCell = "PopulateHeaderDesCell";
        public static string mIFGetHeaderValueTable = "GetHeaderValueTable";
        public static string mIFPopulateHeaderValueCell = "PopulateHeaderValueCell";
        public static string mIFGetTotalTable = "GetTotalTable";
        public static string mIFPopulateTotalCell = "PopulateTotalCell";
        public static string mIFGetSignatureWithCompanyInfoTable = "GetSignatureWithCompanyInfoTable";
        public static string mIFPopulateCompanyAddressCell = "PopulateCompanyAddressCell";
        public static string mIFPopulateAddressCell = "PopulateAddressCell";
        public static string mIFPopulateInvoiceHeaderCell = "PopulateInvoiceHeaderCell";
        public static string mIFPopulateAddressValueCell = "PopulateAddressValueCell";
        public static string mIFPopulateCompanyInfoCell = "PopulateCompanyInfoCell";
        public static string mIFPopulateSignatureCell = "PopulateSignatureCell";
        public static string mIFPopulateTotalValueCell = "PopulateTotalValueCell";
        public static string mIFPopulateInvoiceHeaderValueCell = "PopulateInvoiceHeaderValueCell";
        public static string mIFPopulatePdfTitleCell = "PopulatePdfTitleCell";
        public static string mIFPopulateInvoiceCell = "PopulateInvoiceCell";
        public static string mIFGetBase64String = "GetBase64String";

        /// <summary>
        /// The payment group follows. Its names use a P infix for members, and the view and
        /// view-model labels equal vAddPaymentPageView and vPaymentViewModel.
        /// </summary>
        public static string mAddPaymentPageView = "AddPaymentPageView";
        public static string mPaymentViewModel = "PaymentViewModel";
        /// <summary>
        /// The value is a single word shared with no other field. Callers that rely on the group
        /// name to disambiguate need the field, not the value.
        /// </summary>
        public static string mPOnAppearing = "OnAppearing";
        public static string mPBackNavigationExecute = "BackNavigationExecute";
        public static string mPGetStops = "GetStops";
        public static string mPGetPaymentCollectionList = "GetPaymentCollectionList";
        public static string mPGetCollectionTypeList = "GetCollectionTypeList";
        public static string mPBackToDeliveryTruckExecute = "BackToDeliveryTruckExecute";
        public static string mPCaptureSignatureExecute = "CaptureSignatureExecute";
        public static string mPAddExecute = "AddExecute";
        public static string mPDeletePaymentExecute = "DeletePaymentExecute";
        public static string mPConfirmPaymentExecute = "ConfirmPaymentExecute";
        public static string mPSaveExecute = "SaveExecute";
        /// <summary>
        /// This field and mInvoiceAddPayment and mRadiusInvoiceNumber further down sit inside other
        /// groups without the group's infix, so their placement gives no grouping information.
        /// </summary>
        public static string mUpdateDriverInvoiceSerialNumber = "UpdateDriverInvoiceSerialNumber";
        /// <summary>
        /// The delivery-list group follows. Its members mostly use a D infix that the values omit,
        /// so for example mDSaveExecute, mPSaveExecute and mSaveExecute all hold "SaveExecute".
        /// </summary>
        public static string mDeliveryListView = "DeliveryListView";
        public static string mDeliveryListViewModel = "DeliveryListViewModel";
        public static string mEntry_TextChanged = "Entry_TextChanged";
        public static string mBackNavigationExecute = "BackNavigationExecute";
        public static string mDUpdateExecute = "UpdateExecute";
        public static string mInitOrderGuideItemsSelectorRM = "InitOrderGuideItemsSelectorRM";
        public static string mDRefreshExecute = "RefreshExecute";
        public static string mDApproveExecute = "ApproveExecute";
        public static string mDApprovalSMSExecute = "ApprovalSMSExecute";
        public static string mDSendToEmailExecute = "SendToEmailExecute";
        /// <summary>
        /// Unlike most labels, the value includes a parameter list. It therefore differs from the
        /// value of mDSendToEmailExecute just above it, and an exact-match lookup treats the two as
        /// different entries.
        /// </summary>
        public static string mDSendToEmailExecutestr = "SendToEmailExecute(string approveUrl)";
        public static string mDFormulateApproveMessage = "FormulateApproveMessage";
        public static string mDQtyIncrement = "QtyIncrement";
        public static string mDValidateQtyFound = "ValidateQtyFound";
        public static string mDValidateEqual = "ValidateEqual";
        public static string mDValidateQtyFoundInit = "ValidateQtyFoundInit";
        /// <summary>
        /// Here the D is part of the value as well as the field name. The value "DFinishAllExecute"
        /// therefore does not equal mFinishAllExecute's "FinishAllExecute", unlike the neighbouring
        /// D fields.
        /// </summary>
        public static string mDFinishAllExecute = "DFinishAllExecute";
        public static string mDSaveExecute = "SaveExecute";
        public static string mDSaveData = "SaveData";
        public static string mDClearExecute = "ClearExecute";
        public static string mDUpdateSaleOrderLocal = "UpdateSaleOrderLocal";
        public static string mDConfirmQtyExecute = "ConfirmQtyExecute";
        public static string mDUpdateSalesOrderLocal = "UpdateSalesOrderLocal";
        public static string mDScansExecute = "ScansExecute";
        public static string mDConvertToDouble = "ConvertToDouble";
        public static string mDLoadCustomerStopsList = "LoadCustomerStopsList";
        public static string mDCombineProductQuantities = "CombineProductQuantities";
        public static string mDaddQuantities = "addQuantities";
        /// <summary>
        /// The value repeats the word Button twice, matching the field name exactly. Any change to
        /// the value must be made deliberately if other text is expected to match it.
        /// </summary>
        public static string mDCallbackGetNoBarCodeScannerResultButtonButton = "CallbackGetNoBarCodeScannerResultButtonButton";
        public static string mDsoundNextItemToSpeekNoBarcodeScanner = "soundNextItemToSpeekNoBarcodeScanner";
        public static string mDsoundItemToSpeek = "soundItemToSpeek";
        public static string mDspreadSKUNumberForSpeaking = "spreadSKUNumberForSpeaking";
        public static string mDitemsCheckedQuantity = "itemsCheckedQuantity";
        public static string mInvoiceAddPayment = "InvoiceAddPayment";
        public static string mRadiusInvoiceNumber = "RadiusInvoiceNumber";

        /// <summary>
        /// The stops group follows, with its view and view-model labels equal to vStopsView and
        /// vStopsViewModel. mLoadCustomerStopsList here has the same value as
        /// mDLoadCustomerStopsList in the delivery group.
        /// </summary>
        public static string mStopsView = "StopsView";
        public static string mStopsViewModel = "StopsViewModel";
        public static string mLoaderStopViewModel = "LoaderStopViewModel";
        public static string mGetInvoices = "GetInvoices";
        public static string mOpenDeliveryExecution = "OpenDeliveryExecution";
        public static string mSelectionChangedExecute = "SelectionChangedExecute";
        public static string mCancelStopExecution = "CancelStopExecution";
        public static string mPrintOrderExecute = "PrintOrderExecute";
        public static string mOpenDelivery = "OpenDelivery";
        public static string mLoadCustomerStopsList = "LoadCustomerStopsList";
        public static string mOnSortingChanged = "OnSortingChanged";
        public static string mOpenStopInner = "OpenStopInner";


        /// <summary>
        /// The truck-inventory group follows. Here mTruckInventoryViewModel holds
        /// "TruckInventoryViewModel", while vTruckInventoryViewModel near the top holds
        /// "TruckInventoryView", so the v and m labels for this screen differ.
        /// </summary>
        public static string mTruckInventoryView = "TruckInventoryView";
        public static string mTruckInventoryViewModel = "TruckInventoryViewModel";
        public static string mAutoComplete_SuggestionItemSelected = "AutoComplete_SuggestionItemSelected";
        public static string mTrfExecute = "TrfExecute";
        public static string mTrfPopupExecute = "TrfPopupExecute";
        public static string mUnMergePopupExecute = "UnMergePopupExecute";
        public static string mCustomerModel = "CustomerModel";
        public static string mGetSalesOrderCustomer = "GetSalesOrderCustomer";
        public static string mMergeExecute = "MergeExecute";
        public static string mMergePopupExecute = "MergePopupExecute";
        public static string mApproveExecute = "ApproveExecute";
        public static string mSendToEmailExecute = "SendToEmailExecute";
        /// <summary>
        /// The value includes a parameter list and is equal to mDSendToEmailExecutestr. It differs
        /// from mSendToEmailExecute just above it.
        /// </summary>
        public static string mSendToEmailExecute1 = "SendToEmailExecute(string approveUrl)";
        public static string mFinishAllExecute = "FinishAllExecute";
        public static string mSaveExecute = "SaveExecute";
        public static string mClearAllExecute = "ClearAllExecute";
        public static string mValidateQtyFound = "ValidateQtyFound";
        public static string mUpdateSaleOrderLocal = "UpdateSaleOrderLocal";
        public static string mValidateExecute = "ValidateExecute";
        public static string mScanBarCodeExecute = "ScanBarCodeExecute";
        public static string maddQuantities = "addQuantities";
        public static string mFormulateApproveMessage = "FormulateApproveMessage";
        public static string mApprovalSMSExecute = "ApprovalSMSExecute";
        public static string mRefreshExecute = "RefreshExecute";
        public static string mSetReviceOrder = "SetReviceOrder";
        public static string mUpdateExecute = "UpdateExecute";
        /// <summary>
        /// In these four fields the word order of the value differs from the field name. For
        /// example, mUpdateProduct yields "ProductUpdateExecute", so searching for the value by the
        /// field's wording will not find it.
        /// </summary>
        public static string mUpdateProduct = "ProductUpdateExecute";
        public static string mUpdateAllProduct = "AllProductUpdateExecute";
        public static string mUpdatePrice = "PriceUpdateExecute";
        public static string mUpdateCustomer = "CustomerUpdateExecute";

        public static string mUnMergeExecute = "UnMergeExecute";
        public static string mSalesOrderStatus = "SalesOrderStatus";
        public static string mDeleteSalesOrderLocal = "DeleteSalesOrderLocal";
        /// <summary>
        /// From here on most fields are declared internal rather than public. Because the enclosing
        /// class is itself internal, both modifiers give the same reach.
        /// </summary>
        internal static string mSaveSalesOrderLocalNSalesOrderItemLocal = "SaveSalesOrderLocalNSalesOrderItemLocal";
        internal static string mSaveSalesOrderLocal = "SaveSalesOrderLocal";
        internal static string mSaveSalesOrderItemLocal = "SaveSalesOrderItemLocal";

        internal static string mTodaysOrderForDeliveryView = "TodaysOrderForDeliveryView";
        internal static string mToCalendar_SelectionChanged = "ToCalendar_SelectionChanged";

        /// <summary>
        /// The value carries a parameter list, while mPreInvoiceFormViewModels below holds the same
        /// name without it. The two compare unequal as strings.
        /// </summary>
        internal static string mPreInvoiceFormViewModel = "PreInvoiceFormViewModel(List<StopListItem> openStops)";

        internal static string mPreInvoiceFormViewModels = "PreInvoiceFormViewModel";
        internal static string mConsInit = "ConsInit";
        internal static string mCreatePdf = "CreatePdf";
        internal static string mSetPdfParams = "SetPdfParams";

        internal static string mDoneExecute = "DoneExecute";
        internal static string mPreExecute = "PreExecute";
        internal static string mNoNeedExecute = "NoNeedExecute";
        internal static string mPrintAllExecute = "PrintAllExecute";
        internal static string mPrintExecute = "PrintExecute";
        internal static string mOpenStops = "OpenStops";
        internal static string mGenerateAllStopsPdf = "GenerateAllStopsPdf";
        /// <summary>
        /// vPreInvoiceFormView, mPreInvoiceFormView and vPreInvoiceFormViews all hold
        /// "PreInvoiceFormView". The next field holds a longer value that also carries a parameter
        /// list and starts with a space character.
        /// </summary>
        internal static string vPreInvoiceFormView = "PreInvoiceFormView";
        internal static string mPreInvoiceFormView = "PreInvoiceFormView";
        internal static string vPreInvoiceFormViews = "PreInvoiceFormView";
        internal static string mPreInvoiceFormViews = " PreInvoiceFormView(List<StopListItem> openStops)";
        /// <summary>
        /// The v and m pairs for the today's-order details screen hold identical values. The
        /// m-prefixed fields, for example mTodaysOrderDetailsView and mTodaysOrderDetailsViewModel,
        /// appear right after their v counterparts.
        /// </summary>
        internal static string vTodaysOrderDetailsView = "TodaysOrderDetailsView";
        internal static string mTodaysOrderDetailsView = "TodaysOrderDetailsView";
        internal static string mcomboBoxProcessNote_SelectionChanged = "comboBoxProcessNote_SelectionChanged";
        internal static string vTodaysOrderDetailsViewModel = "TodaysOrderDetailsViewModel";
        internal static string mTodaysOrderDetailsViewModel = "TodaysOrderDetailsViewModel";

        internal static string mPickedQtyInfoExecute = "PickedQtyInfoExecute";
        internal static string mUpdateSalesOrderLocals = "UpdateSalesOrderLocals";
        internal static string mQtyIncrement = "QtyIncrement";
        internal static string mConfirmQtyInTruck = "ConfirmQtyInTruck";
        internal static string mFinishAllFromQtyExecute = "FinishAllFromQtyExecute";
        /// <summary>
        /// The n infix appears only in this field name. Its value equals mRefreshExecute and
        /// mDRefreshExecute, so three fields resolve to the same label.
        /// </summary>
        public static string mnRefreshExecute = "RefreshExecute";
        //Sync
        public static string mGetSyncSalesOrders = "GetSyncSalesOrders";
        /// <summary>
        /// The sync group continues to the end of the class. Each of its values appears in no other
        /// field.
        /// </summary>
        public static string mPickingExecute = "PickingExecute";
        public static string mSyncSOPickingStatus = "SyncSOPickingStatus";
        public static string mSyncSOPickingOrderItemNotes = "SyncSOPickingOrderItemNotes";
        public static string mSyncSalesOrdersItem = "SyncSalesOrdersItem";
        public static string mStartLoadingExecute = "StartLoadingExecute";
        /// <summary>
        /// The value matches the field name letter for letter, including its spelling.
        /// </summary>
        public static string mRealeaseDriverExecute = "RealeaseDriverExecute";
  

        #endregion
    }
}
