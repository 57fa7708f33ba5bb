/*
 * Numbers every menu and navigation target from 0 to 57 without gaps. Most members carry a
 * Description attribute whose text is the label for that target. Because each value is explicit, a
 * new member added anywhere leaves the existing numbers unchanged. The Description text does not
 * always match the member name, so code that looks up a label must read the attribute rather than
 * the name.
 */
using System.ComponentModel;

namespace GalreNix
{
	public enum EnumMenu
	{
		/// <summary>
		/// Dashboard is 0, so it is also the default value of this type.
		/// </summary>
		[Description("Dashboard")]
		Dashboard = 0,
		[Description("Call Plan")]
		CallPlan = 1,
		[Description("New Order")]
		NewOrder = 2,
		[Description("Unsent Orders")]
		UnsentOrders = 3,
		[Description("Customer Account")]
		CustomerAccount = 4,
		[Description("Order Guide")]
		OrderGuide = 5,
		[Description("Invoices")]
		OpenInvoice = 6,
		[Description("Submitted Orders")]
		SubmittedOrder = 7,
		[Description("All Products")]
		AllProduct = 8,
		[Description("All Products Images")]
		AllProductWithImg=9,
		[Description("Add to Cart")]
		AddtoCart = 10,
		[Description("Shipping Details")]
		ShippingDetails = 11,
		[Description("Product Catalog")]
		ProductCatalog = 12,
		[Description("Route")]
		Route = 13,
		[Description("Top Selling")]
		TopSelling = 14,
		[Description("Top Invoices")]
		TopInVoices = 15,
		[Description("Inventory")]
		Inventory = 16,
		[Description("Truck Loading")]
		TruckLoading = 17,
		/// <summary>
		/// TruckInventory's label differs from TodaysOrderForDelivery's below only in apostrophe
		/// character and capitals, so a text comparison treats them as different.
		/// </summary>
		[Description("Today’s Order for delivery")]
		TruckInventory = 18,
		[Description("Update")]
		Update = 19,
		[Description("Setup")]
		Setup = 20,
		[Description("Logout")]
		Logout = 21,
		[Description("Delivery stop for today")]
		CustomerStops = 22,
		[Description("Deliveries")]
		Deliveries = 23,
		[Description("CashSale")]
		CashSale = 24,
		[Description("Reports")]
		Reports = 25,
		[Description("Close Route")]
		CloseRoute = 26,
		/// <summary>
		/// DriverRoute has the same "Route" label as Route at 13, so mapping a label back to a
		/// member cannot tell these two apart.
		/// </summary>
		[Description("Route")]
		DriverRoute = 27,
		[Description("Invoice")]
		DriverInvoice = 28,
		[Description("Payments")]
		DriverPayments = 29,
		[Description("Support")]
		Subscribe = 30,
		[Description("NewOrderTemp1")]
		NewOrderTemp1 = 31,
		[Description("AfterSubmit")]
		AfterSubmit = 32,
		[Description("NewCatalog")]
		NewCatalog = 33,
		[Description("CatalogProduct")]
		CatalogProduct = 34,
		[Description("CatalogPreference")]
		CatalogPreference = 35,
		[Description("CatalogEmail")]
		CatalogEmail = 36,
		[Description("DeliveryList")]
		DeliveryList = 37,
		[Description("Payment")]
		AddToCartPopup = 38,
		[Description("AddToCartPopup")]
		Payment = 39,
		[Description("Pdf")]
		Pdf = 40,
		[Description("Setting")]
		Setting = 41,
		[Description("Master")]
		Master = 42,
		[Description("AddProduct")]
		AddProduct = 43,
		[Description("Email Setup")]
		EmailSetup = 44,
		[Description("Credit Memo")]
		CreditMemo = 45,
		[Description("Submitted Credit Memo")]
		SubmittedCreditMemo = 46,
		[Description("Delivered Stops")]
		DeliveredStops = 47,
		[Description("Today's Order For Delivery")]
		TodaysOrderForDelivery = 48,
		[Description("Today's Order Detail")]
		TodaysOrderDetails = 49,
		[Description("Unsent Credit Memo")]
		UnsentCreditMemo = 50,
		[Description("Sample Order")]
		SampleOrder = 51,
		[Description("Top Invoice")]
		TopSellingInvoice = 52,
		[Description("Product Master Setup")]
		ProductMasterSetup = 53,
		[Description("Open Sales Order")]
		OpenSalesOrder = 54,
		[Description("Stops")]
		LoaderStops = 55,
		[Description("Transfer")]
		Transfer = 56,
		/// <summary>
		/// Stops has no Description attribute, so code that reads that attribute finds none for
		/// this member.
		/// </summary>
		Stops = 57

	}
}
