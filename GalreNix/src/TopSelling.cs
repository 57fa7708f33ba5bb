/*
 * Holds one row of a top-selling report: customer, order, product, quantity and price figures,
 * plus stock levels. Unlike StopDocument and Territory, the constructor sets no table names and
 * calls no AddField, and no accessor overrides exist. Its name-based GenericItem accessors
 * therefore have only base behaviour for these properties. The constructor gives every string an
 * empty value and every number zero.
 */
namespace GalreNix
{
    public class TopSelling : GenericItem
    {
        // Constructor
        public TopSelling()
        {
            Customer_Name = "";
            Customer_AccountNumber = "";
            SalesOrder_Id = "";
            Customer_ID = "";
            RadiusOrderNumber = "";
            ClientOrderNumber = "";
            PONumber = "";
            Product_Id = "";
            Product_Sku = "";
            Product_Name= "";
            Product_Description = "";
            SalesOrderItem_Quantity = 0;
            SalesOrderItem_Rate = 0;
            Total_Price = 0;
            Average_Price = 0;
            QtyOnHand = 0;
            QtyOnOrder = 0;
            ReserveQty = 0;
        }

        //Fields
        public string Customer_Name { get; set; }
        public string Customer_AccountNumber { get; set; }
        public string SalesOrder_Id { get; set; }
        public string Customer_ID { get; set; }
        public string RadiusOrderNumber { get; set; }
        public string ClientOrderNumber { get; set; }
        public string PONumber { get; set; }
        public string Product_Id { get; set; }
        public string Product_Sku { get; set; }
        public string Product_Name { get; set; }
        public string Product_Description { get; set; }
        public double SalesOrderItem_Quantity { get; set; }
        public double SalesOrderItem_Rate { get; set; }
        /// <summary>
        /// Total_Price and Average_Price are stored, not computed. For example, Quantity 4 at Rate
        /// 2.5 leaves Total_Price at 0 until a caller assigns 10.
        /// </summary>
        public double Total_Price { get; set; }
        public double Average_Price { get; set; }
        /// <summary>
        /// QtyOnHand, QtyOnOrder and ReserveQty are independent values; none is derived from
        /// another here.
        /// </summary>
        public double QtyOnHand { get; set; }
        public double QtyOnOrder { get; set; }
        public double ReserveQty { get; set; }       
    }
}
