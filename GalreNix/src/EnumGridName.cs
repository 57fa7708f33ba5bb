/*
 * Gives every grid in the app a fixed number, running without gaps from 0 for CustomerAccountGrid
 * to 59 for TransferGrid. Because each value is written out, adding a member anywhere leaves the
 * others' numbers unchanged. A duplicate value would make two names compare equal.
 */
namespace GalreNix
{
	public enum EnumGridName
	{
		CustomerAccountGrid = 0,
		CustomerAccountDetalGrid = 1,
		AllProductViewGrid = 2,
		AllProductViewPriceGrid = 3,
		CallPlanGrid = 4,
		SubmittedOrderGrid = 5,
		SubmittedOrderDetailGrid = 6,
		UnsentOrdersGrid = 7,
		InventoryGrid = 8,
		OpenInvoiceGrid = 9,
		OpenInvoiceDetailGrid = 10,
		TopSellingbyItemsGrid = 11,
		TopSellingItemsByCustomerGrid = 12,
		TopSellingItemsByCustomerDetalGrid = 13,
		OrderGuideGrid =14 ,
		OrderGuideDetailGrid =15 ,
		OrderGuideAddedProductGrid = 16,
		OrderGuideFromProductGrid = 17,
		/// <summary>
		/// The NewOrderTemp1 grids share that name with the NewOrderTemp1 member of EnumMenu.
		/// </summary>
		NewOrderTemp1Grid = 18,
		NewOrderTemp1OrderGuidProductGrid=19,
		AfterSubmitGrid= 20,
		NewCatalogGrid = 21,
		ProductGrid = 22,
		ProductCustomFieldGrid = 23,
		PriceListGrid = 24,
		/// <summary>
		/// The truck, stop, delivery, payment and driver grids through value 36 are grouped
		/// together by number.
		/// </summary>
		TruckInventoryGrid =25,
		CustomerStopsGrid =26,
		DeliveryListGrid =27,
		PaymentGrid = 28,
		DriverInvoiceGrid = 29,
		DriverInvoiceDetailGrid = 30,
		DriverPaymentsGrid = 31,
		DriverPaymentsDetailGrid = 32,
		ReportPaymentSummaryGrid = 33,
		ReportPaymentDetailGrid = 34,
		ReportDeliverySummaryGrid = 35,
		ReportDeliveryDetailGrid = 36,
		AddToCartCustomerGrid=37,
		EmailSetupGrid =38,
		/// <summary>
		/// The credit memo grids take 39 to 42 and then 44 to 45, with TodaysOrderDetailsGrid at 43
		/// between them.
		/// </summary>
		CreditMemoGrid =39,
		CreditMemoAddItemGrid =40,
		SubmittedCreditMemoDetailGrid = 41,
		SubmittedCreditMemoGrid = 42,
		TodaysOrderDetailsGrid = 43,
		UnsentCreditMemoGrid = 44,
		UnsentCreditMemoDetailGrid = 45,
		CustomerSalesOrderDetailsGrid = 46,
		CustomerSalesOrderGrid = 47,
		TopInvoiceItemsByCustomerGrid = 48,
		TopInvoiceByItemsGrid = 49,
		TopInvoiceSummaryByCustomerGrid = 50,
		CustomerInvoiceGrid = 51,
		CustomerInvoiceDetailsGrid = 52,
		ProductMasterSetupGrid = 53,
		ProductMasterSetupGridDetails = 54,
		OpenSalesOrderGrid = 55,
		OpenSalesOrderDetailGrid = 56,
		SoLoadingListGrid = 57,
		LStopsListGrid =58,
		TransferGrid = 59
	}
}
