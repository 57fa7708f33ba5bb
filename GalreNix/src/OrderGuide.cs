/*
 * A product line of an order guide with name, quantity, price and fifteen custom info fields.
 * ProductCustomFieldDetail holds a product's SKU, name and description with five Expr and SyncName
 * pairs. Both constructors start their strings empty and their numbers at zero. CopyItem copies
 * the product, quantity and price values from another OrderGuide.
 */
using System.ComponentModel;
using SQLite;


namespace GalreNix
{
   public class OrderGuide : GenericItem
   {

		/// <summary>
		/// Each string property declared here starts empty, except PrefVendorRefFullName, which is
		/// given no value and so starts null. Every number starts at zero and IsChecked starts
		/// false.
		/// </summary>
		public OrderGuide()
		{
			Product_Name = "";
			Product_Discription = "";
			Product_ID = "";
			PackageId = "";
			SalesCallId = "";
			Sku_Product = "";
			ProductImageId = "";
			ImageSynced = "";
			Package = "";
			ProductBrands = "";
			ProductGroups = "";
			ProductTypes = "";
			Updated = "";
			NextDeliveryDate = "";

			MinQty = 0.0;
			QtyOnHand = 0.0;
			QtyOnOrder = 0.0;
			QtyOnSalesOrder = 0.0;
			ReserveQty = 0.0;
			AvailableQty = 0.0;

			Price = 0.0;
			PriceListItems = 0.0;
			
			IsDeleted = 0;
			Editted = 0;
			IsChecked = false;

			// The fifteen custom info names start empty, and CopyItem leaves them as they are.
			CustomInfoName1 = "";
			CustomInfoName2 = "";
			CustomInfoName3 = "";
			CustomInfoName4 = "";
			CustomInfoName5 = "";
			CustomInfoName6 = "";
			CustomInfoName7 = "";
			CustomInfoName8 = "";
			CustomInfoName9 = "";
			CustomInfoName10 = "";
			CustomInfoName11 = "";
			CustomInfoName12 = "";
			CustomInfoName13 = "";
			CustomInfoName14 = "";
			CustomInfoName15 = "";

		}

		public string Product_Name { get; set; }

		public string Product_Discription { get; set; }

		public string Product_ID { get; set; }

		public string PackageId { get; set; }

		public string SalesCallId { get; set; }

		public string ProductImageId { get; set; }

		public string Sku_Product { get; set; }

		public string Package { get; set; }

		public string ImageSynced { get; set; }

		public double QtyOnHand { get; set; }

		public string ProductBrands { get; set; }

		public string ProductGroups { get; set; }
		
		public string ProductTypes { get; set; }

		public string Updated { get; set; }

		public string NextDeliveryDate { get; set; }

		public double MinQty { get; set; }

		public double QtyOnOrder { get; set; }

		public double QtyOnSalesOrder { get; set; }

		public double ReserveQty { get; set; }

		public double AvailableQty { get; set; }

		public double Price { get; set; }

		public double PriceListItems { get; set; }

		public string PrefVendorRefFullName { get; set; }

		public int IsDeleted { get; set; }

		public int Editted { get; set; }

		public bool IsChecked { get; set; }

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
	  	/// Copies the name, description, id and SKU, the brands, groups and types, the six quantity
	  	/// fields, Price, PriceListItems, IsDeleted and Editted. PackageId, SalesCallId, the image,
	  	/// package, date and vendor fields, the custom info names and IsChecked keep this item's
	  	/// values. ogItem must not be null.
	  	/// </summary>
	  	public void CopyItem(OrderGuide ogItem)
		{
			Product_Name = ogItem.Product_Name;
			Product_Discription = ogItem.Product_Discription;
			Product_ID = ogItem.Product_ID;
			Sku_Product = ogItem.Sku_Product;
			QtyOnHand = ogItem.QtyOnHand;
			ProductBrands = ogItem.ProductBrands;
			ProductGroups = ogItem.ProductGroups;
			ProductTypes = ogItem.ProductTypes;

		 	MinQty = ogItem.MinQty;
			QtyOnOrder = ogItem.QtyOnOrder;
			QtyOnSalesOrder = ogItem.QtyOnSalesOrder;
			ReserveQty = ogItem.ReserveQty;
			AvailableQty = ogItem.AvailableQty;

			Price = ogItem.Price;
			PriceListItems = ogItem.PriceListItems;
			
			IsDeleted = ogItem.IsDeleted;
			Editted = ogItem.Editted;
	  	}
   }

	/// <summary>
	/// The constructor starts all thirteen strings empty, never null.
	/// </summary>
	public class ProductCustomFieldDetail
	{
		public ProductCustomFieldDetail()
		{
			SKU = string.Empty;
			Name = string.Empty;
			Description = string.Empty;
			Expr1 = string.Empty;
			SyncName1 = string.Empty;
			Expr2 = string.Empty;
			SyncName2 = string.Empty;
			Expr3 = string.Empty;
			SyncName3 = string.Empty;
			Expr4 = string.Empty;
			SyncName4 = string.Empty;
			Expr5 = string.Empty;
			SyncName5 = string.Empty;
		}

		public string SKU { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public string Expr1 { get; set; }

		public string SyncName1 { get; set; }

		public string Expr2 { get; set; }

		public string SyncName2 { get; set; }

		public string Expr3 { get; set; }

		public string SyncName3 { get; set; }

		public string Expr4 { get; set; }

		public string SyncName4 { get; set; }

		public string Expr5 { get; set; }

		public string SyncName5 { get; set; }
	}
}
