/*
 * Holds the row classes that local and online query results are read into, plus one small generic
 * helper that runs a raw SELECT. Most classes derive from GenericItem, whose Id is cleared or
 * copied here, while tableExistsQueryClass and UniversalItemCounter stand alone with a single
 * value each. GalreNixQueryDual ties a table type T to its GenericDB base and reads results into a
 * separate row type Z, so one SQL string can fill any of these shapes. Constructors seed most
 * strings with empty text and most numbers with zero, but some properties are left out of them and
 * start as null or their type's default. salesCallsQueried.CopyRM is the one place where data
 * moves from one row type into another.
 */
using System;
using System.Collections.Generic;
using SQLite;
using static GalreNix.SalesOrderBase;

namespace GalreNix
{
    /// <summary>
    /// Piece of Radius360XQuery (the first commit named this piece GalreNixQuery): the row classes
    /// its queries read into.
    /// </summary>
    public partial class Radius360XQuery
	{

        /// <summary>
        /// Flattened invoice row that mixes customer, invoice, product, package and order fields.
        /// Item quantity, item price, discount and package unit count are held as strings, while
        /// current balance, average price and total are doubles, so callers must parse the string
        /// ones before doing any arithmetic with them.
        /// </summary>
        public class Invoice : GenericItem
        {
            public Invoice()
            {
                // Every string property is seeded with string.Empty, so a row whose query never
                // fills a column still gives readers text they can compare or trim without a null
                // check. OrderStatus is the one property this constructor leaves alone.
                AccountNumber = string.Empty;
                CustomerId = string.Empty;
                CustomerName = string.Empty;
                RadiusInvoiceNumber = string.Empty;
                ProductId = string.Empty;
                ProductName = string.Empty;
                ProductSku = string.Empty;
                PackagesName = string.Empty;
                ProductDescription = string.Empty;
                PackagesUnitCount = string.Empty;
                InvoiceItemsQuantity = string.Empty;
                InvoiceItemsPrice = string.Empty;
                InvoiceItemsdiscountValue = string.Empty;
                // The three numeric totals start at zero, so a query that does not fill them
                // yields 0. Readers can't tell a real zero from a value that was never supplied.
                InvoicesCurrentBalance = 0;
                AveragePrice = 0;
                TotalAmount = 0;
                PONumber = string.Empty;
                RadiusOrderNumber = string.Empty;
                ClientOrderNumber = string.Empty;
                ClientInvoiceNumber = string.Empty;
                TxnDate = string.Empty;
                ConfirmationDate = string.Empty;
                SalesOrderIdentifier = string.Empty;
                // Editted is an integer flag, while Editted_Synced beside it is text. Both are
                // reset here, to 0 and to empty.
                Editted = 0;
                Editted_Synced = string.Empty;
                DocStatus = string.Empty;
                SalesTerritoryId = string.Empty;
            }
            public string AccountNumber { get; set; }
            public string CustomerId { get; set; }
            public string CustomerName { get; set; }
            public string RadiusInvoiceNumber { get; set; }
            public string ProductId { get; set; }
            public string ProductName { get; set; }
            public string ProductSku { get; set; }
            public string PackagesName { get; set; }
            public string ProductDescription { get; set; }
            public string PackagesUnitCount { get; set; }
            public string InvoiceItemsQuantity { get; set; }
            public string InvoiceItemsPrice { get; set; }
            public string InvoiceItemsdiscountValue { get; set; }
            public double InvoicesCurrentBalance { get; set; }
            public double AveragePrice { get; set; }
            public double TotalAmount { get; set; }
            public string PONumber { get; set; }
            public string RadiusOrderNumber { get; set; }
            public string ClientInvoiceNumber { get; set; }
            public string TxnDate { get; set; }
            public string ConfirmationDate { get; set; }
            public string SalesOrderIdentifier { get; set; }
            public int Editted { get; set; }
            public string Editted_Synced { get; set; }
            public string DocStatus { get; set; }
            public string SalesTerritoryId { get; set; }            
            public string ClientOrderNumber { get; set; }
            /// <summary>
            /// This property is not set by the constructor, so it keeps the default value of
            /// SalesOrderBase.OrderStatus until a query or caller assigns it.
            /// </summary>
            public SalesOrderBase.OrderStatus OrderStatus { get; set; }
        }

        /// <summary>
        /// Order line row. Ordered, submitted, picked and back-ordered quantities, rate, price and
        /// total price are doubles, but the stock figures QtyOnHand, QtyOnOrder and ReserveQty are
        /// strings and need parsing before they can be compared with the quantities.
        /// </summary>
        public class Order : GenericItem
        {
            public Order()
            {
                Customer_Name = "";
                Customer_ID = ""; 
                Customer_AccountNumber = "";
                SalesOrder_Id = "";
                // RadiusLineNumber is the only int the constructor seeds. Cases and Bottles fall
                // back to the int default of 0.
                RadiusLineNumber = 0;
                RadiusOrderNumber = "";
                ClientOrderNumber = "";
                PONumber = "";
                Product_Id = "";
                Product_Sku = "";
                Product_Name = "";
                Product_Description = "";
                ItemType = "";
                SalesOrderItem_Quantity = 0;
                SubmittedQuantity = 0;
                SalesOrderItem_Rate = 0;
                Price = 0;
                TotalPrice = 0;
                // Picked and back-ordered quantities start at 0, so an unfilled row reads as
                // nothing picked and nothing back-ordered.
                PickedQuantity = 0;
                BackOrderQty = 0;
                QtyOnHand = "";
                QtyOnOrder = "";
                ReserveQty = "";
                SalesOrderItem_id = "";
                BackQtyResposeNote = "";
                TxnDate = "";
                InventorySiteRefFullName = "";
            }
            public string Customer_Name { get; set; }
            public string Customer_ID { get; set; }
            public string Customer_AccountNumber { get; set; }
            public string SalesOrder_Id { get; set; }
            public int RadiusLineNumber { get; set; }
            public string RadiusOrderNumber { get; set; }
            public string ClientOrderNumber { get; set; }
            public string PONumber { get; set; }
            public string Product_Id { get; set; }
            public string Product_Sku { get; set; }
            public string Product_Name { get; set; }
            public string Product_Description { get; set; }
            public string ItemType { get; set; }
            public double SalesOrderItem_Quantity { get; set; }
            public double SubmittedQuantity { get; set; }
            public double SalesOrderItem_Rate { get; set; }
            public double Price { get; set; }
            public double TotalPrice { get; set; }
            public string QtyOnHand { get; set; }
            public double PickedQuantity { get; set; }
            public double BackOrderQty { get; set; }
            public string QtyOnOrder { get; set; }
            public string ReserveQty { get; set; }
            /// <summary>
            /// Cases and Bottles are not touched by the constructor. They start at 0 and stay there
            /// unless a query column or a caller sets them.
            /// </summary>
            public int Cases { get; set; }
            public int Bottles { get; set; }
            public string SalesOrderItem_id { get; set; }
            public string BackQtyResposeNote { get; set; }
            public string TxnDate { get; set; }
            public string InventorySiteRefFullName { get; set; }
        }

        /// <summary>
        /// Minimal row that carries only a sales order id. It starts as empty text rather than
        /// null.
        /// </summary>
        public class OpenOrder : GenericItem
        {
            public OpenOrder()
            {
                SalesOrderId = "";
            }
            public string SalesOrderId { get; set; }
        }

        /// <summary>
        /// Price lookup row. PriceWithPriceCode is stored as text, so a numeric price has to be
        /// parsed out of it by the reader.
        /// </summary>
        public class ProductPrice : GenericItem
        {
            public ProductPrice()
            {
                PriceListId = "";
                PriceListItemId = "";
                PriceWithPriceCode = "";
            }
            public string PriceListId { get; set; }
            public string PriceListItemId { get; set; }
            public string PriceWithPriceCode { get; set; }
        }

        /// <summary>
        /// The members have explicit, non-contiguous values: 9 is skipped and White sits apart at
        /// -1. Casting an arbitrary int to this type therefore gives an unnamed value for numbers
        /// such as 9 or 0. The enum is private, so only code inside Radius360XQuery can use it.
        /// </summary>
        private enum OrderIndicationColor
        {
            LightYellow = 6,
            LightOrange = 7,
            LightGreen = 8,
            LightSeaGreen = 10,
            White = -1
        }

    }

    /// <summary>
    /// Single-property row with a lower-case name. When it is used as a query result type, the
    /// selected column has to line up with that property name for the value to arrive.
    /// </summary>
    public class tableExistsQueryClass
    {
        public tableExistsQueryClass()
        {
            // An instance built without a matching row still reports empty text instead of null.
            name = "";
        }
        public string name { get; set; }
    }

    /// <summary>
    /// T exists only to pick the GenericDB base class and must be a GenericItem with a
    /// parameterless constructor. Z is the shape each result row is read into and has no constraint
    /// here, so one instance can run queries whose columns do not match T.
    /// </summary>
    public class GalreNixQueryDual<T, Z> : GenericDB<T> where T : GenericItem, new()
    {
        /// <summary>
        /// Adds nothing of its own. Construction runs only the base GenericDB&lt;T&gt;
        /// parameterless constructor.
        /// </summary>
        public GalreNixQueryDual()
        {

        }

        /// <summary>
        /// Hands the SQL text unchanged to the inherited ExecuteCommand&lt;Z&gt; and returns its
        /// list as is. No parameter list is taken, so any values have to be written into the string
        /// itself, and any error ExecuteCommand raises reaches the caller unchanged.
        /// </summary>
        public List<Z> GenericQueryList(string sSelectSql)
        {
            return ExecuteCommand<Z>(sSelectSql);
        }
    }

    #region Get Valid Local Data to be used for Online Queries

    /// <summary>
    /// Source type for salesCallsQueried.CopyRM. It carries SubmittedShipDate, which the target
    /// class has no property for, so that value is dropped when copying.
    /// </summary>
    public class salesCallsRMQueried : GenericItem
    {
        public salesCallsRMQueried()
        {
            TypeCode = "";
            TerritoryId = "";
            CustomerId = "";
            // Rotation week, rotation day and route sequence start at 0, so an unfilled row sorts
            // ahead of real sequences when ordered by these numbers.
            RotationWeek = 0;
            RotationDay = 0;
            RouteSequence = 0;
            ScheduledCallsId = "";
            Updated = "";
            SubmittedShipDate = "";
            SalesOrderId = "";
        }
        public string TypeCode { get; set; }
        public string TerritoryId { get; set; }
        public string CustomerId { get; set; }
        public int RotationWeek { get; set; }
        public int RotationDay { get; set; }
        public int RouteSequence { get; set; }
        public string ScheduledCallsId { get; set; }
        public string Updated { get; set; }
        public string SubmittedShipDate { get; set; }
        public string SalesOrderId { get; set; }
    }

    /// <summary>
    /// Driver stop row. Id comes from GenericItem and is a separate property from DriverId; the
    /// constructor clears both.
    /// </summary>
    public class driversRMQueried : GenericItem
    {
        public driversRMQueried()
        {
            Id = "";
            DriverId = ""; // Id - YOU may call it DriverId, but actually It is Id 
            CustomerId = "";
            RouteSequence = 0;
            ScheduledDriverId = "";
            Updated = "";
            SubmittedShipDate = "";
            ShipDate = "";
            TxnDate = "";
            ConfirmationDate = "";
            // Status is an int that starts at 0, unlike the enum-typed Status on
            // salesCallsQueriedStopsRMToday.
            Status = 0;
            TerritoryId = "";
            SalesOrderId = "";
        }
        public string DriverId { get; set; }
        public string CustomerId { get; set; }
        public int RouteSequence { get; set; }
        public string ScheduledDriverId { get; set; }
        public string Updated { get; set; }
        public string SubmittedShipDate { get; set; }
        public string ShipDate { get; set; }
        public string TxnDate { get; set; }
        public string ConfirmationDate { get; set; }
        public int Status { get; set; }
        public string TerritoryId { get; set; }
        public string SalesOrderId { get; set; }
    }

    /// <summary>
    /// Driver row used for the normal pull. The constructor seeds the scheduling fields only.
    /// SalesOrderId, the order fields from PoNumber through Identifier, and Options are never set
    /// here, so they stay null, or at the enum default for Options, until a query fills them.
    /// </summary>
    public class driversQueried : GenericItem
    {
        public driversQueried()
        {
            Id = "";           
            DriverId = "";
            CustomerId = "";
            RouteSequence = 0;
            ShipDate = ""; // normal pull
            ShipMethodId = "";
            SubmittedShipDate = "";
            TxnDate = "";
            ConfirmationDate = "";
            Status = 0;
            ScheduledDriverId = "";
            TerritoryId = "";
            Updated = "";
        }
        public string DriverId { get; set; }
        public string CustomerId { get; set; }
        public int RouteSequence { get; set; }
        public string ShipDate { get; set; } // normal pull
        public string ShipMethodId { get; set; }
        public string SubmittedShipDate { get; set; }
        public string TxnDate { get; set; }
        public string ConfirmationDate { get; set; }
        public int Status { get; set; }        
        public string ScheduledDriverId { get; set; }
        /// <summary>
        /// Not seeded by the constructor, so it is null rather than empty when a query omits it.
        /// </summary>
        public string SalesOrderId { get; set; }
        public string TerritoryId { get; set; }
        public string Updated { get; set; }

        public string PoNumber { get; set; }
        public string RadiusOrderNumber { get; set; }
        public string ClientOrderNumber { get; set; }
        public string RepNotes { get; set; }
        public string ProcessNotes { get; set; }
        /// <summary>
        /// TotalAmount is text here, while the same name is a double on Invoice and invoiceItemRow.
        /// </summary>
        public string TotalAmount { get; set; }
        public string Identifier { get; set; }
        public SalesOrderBase.OrderOptions Options { get; set; }
    }

    /// <summary>
    /// Target of CopyRM. Its fields match salesCallsRMQueried except that it has no
    /// SubmittedShipDate.
    /// </summary>
    public class salesCallsQueried : GenericItem
    {
        public salesCallsQueried()
        {
            TypeCode = "";
            TerritoryId = "";
            CustomerId = "";
            RotationWeek = 0;
            RotationDay = 0;
            RouteSequence = 0;
            ScheduledCallsId = "";
            SalesOrderId = "";
            Updated = "";
        }
        /// <summary>
        /// Overwrites this row's Id and nine other fields with the values from validRM, so the copy
        /// takes on the source's identity. For example, a source with RotationWeek 2 and
        /// RotationDay 3 leaves this row at week 2, day 3 regardless of what it held before.
        /// Passing null throws a NullReferenceException on the first read, when Id is being copied.
        /// Strings are shared by reference, which is harmless because they are immutable.
        /// </summary>
        public void CopyRM(salesCallsRMQueried validRM)
        {
            Id = validRM.Id;
            TypeCode = validRM.TypeCode;
            TerritoryId = validRM.TerritoryId;
            CustomerId = validRM.CustomerId;
            RotationWeek = validRM.RotationWeek;
            RotationDay = validRM.RotationDay;
            RouteSequence = validRM.RouteSequence;
            ScheduledCallsId = validRM.ScheduledCallsId;
            SalesOrderId = validRM.SalesOrderId;
            Updated = validRM.Updated;
        }
        public string TypeCode { get; set; }
        public string TerritoryId { get; set; }
        public string CustomerId { get; set; }
        public int RotationWeek { get; set; }
        public int RotationDay { get; set; }
        public int RouteSequence { get; set; }
        public string ScheduledCallsId { get; set; }
        public string SalesOrderId { get; set; }
        public string Updated { get; set; }
    }

    #endregion

    #region Stops To Hit

    /// <summary>
    /// Stop row that carries customer name, phone, bill-to and ship-to addressees, address and
    /// coordinates. Latitude and Longitude are strings, so they have to be parsed before any
    /// distance or map use.
    /// </summary>
    public class salesCallsQueriedStops : GenericItem
    {
        public salesCallsQueriedStops()
        {
            SalesCallId = "";
            RouteSequence = 0;
            Name = "";
            Phone = "";
            BillToCustomerId = "";
            BillToAddressee = string.Empty; // old BillToCustomerId
            ShipToAddressee = string.Empty; // new shiptoaddressee
            AccountNumber = "";
            TaxCodeId = "";
            City = "";
            State = "";
            PostalCode = "";
            MainAddress = "";
            Latitude = "";
            Longitude = "";
            CustomerId = "";
            RotationWeek = 0;
            RotationDay = 0;
            // CheckedQuantity starts at 0, as do the rotation and sequence numbers above it.
            CheckedQuantity = 0;
            Updated = "";
            SourcePage = "";
            TerritoryId = "";
        }
        public string SalesCallId { get; set; }
        public int RouteSequence { get; set; }
        public int RotationWeek { get; set; }
        public int RotationDay { get; set; }
        public int CheckedQuantity { get; set; }
        public string Updated { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string BillToCustomerId { get; set; }
        public string BillToAddressee { get; set; } // new BillToAddressee
        public string AccountNumber { get; set; }
        public string TaxCodeId { get; set; }
        public string ShipToAddressee { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string MainAddress { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string CustomerId { get; set; }
        /// <summary>
        /// DayName, WeekName, ShipToAddressId and BillToAddressId are not seeded by the constructor
        /// and stay null unless a query supplies them.
        /// </summary>
        public string DayName { get; set; }
        public string WeekName { get; set; }
        public string ShipToAddressId { get; set; }
        public string BillToAddressId { get; set; }
        public string SourcePage { get; set; }
        public string TerritoryId { get; set; }
    }

    /// <summary>
    /// Stop row that combines schedule, customer address, order totals, ship method, driver and
    /// document flags. GrossTotal and RouteId are not seeded and start as null, and Status starts
    /// at the OrderStatus default. Amounts are held as text.
    /// </summary>
    public class salesCallsQueriedStopsRMToday : GenericItem
    {
        public salesCallsQueriedStopsRMToday()
        {
            ScheduledDriverId = "";
            SalesCallId = "";
            RotationWeek = 0;
            RotationDay = 0;
            RouteSequence = 0;
            Name = "";
            DeliveryDays = "";
            PONumber = "";
            Phone = "";
            BillToCustomerId = "";
            AccountNumber = "";
            TaxCodeId = "";
            City = "";
            State = "";
            PostalCode = "";
            MainAddress = "";
            Latitude = "";
            Longitude = "";
            CustomerId = "";
            CheckedQuantity = 0;
            Updated = "";
            Date = "";
            OriginalSalesOrderId = "";
            TotalAmount = "";
            RadiusOrderNumber = "";
            ClientOrderNumber = "";
            ShipMethodId = "";
            ShipMethod = "";
            DriverId = "";
            RepNotes = "";
            ShipDate = "";
            TxnDate = "";
            // IsDeleted, Editted and IsPrinted are int flags that start at 0.
            IsDeleted = 0;
            Editted = 0;
            IsPrinted = 0;
    }
    public string ScheduledDriverId { get; set; }
    public string SalesCallId { get; set; }
    public int RotationWeek { get; set; }
    public int RotationDay { get; set; }
    public int RouteSequence { get; set; }
    public string Name { get; set; }
    public string DeliveryDays { get; set; }
    public string Phone { get; set; }
    public string BillToCustomerId { get; set; }
    public string AccountNumber { get; set; }
    public string TaxCodeId { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string PostalCode { get; set; }
    public string MainAddress { get; set; }
    public string Latitude { get; set; }
    public string Longitude { get; set; }
    public string CustomerId { get; set; }
    public int CheckedQuantity { get; set; }
    public string Updated { get; set; }
    public string Date { get; set; }
    public string OriginalSalesOrderId { get; set; }
    public string TotalAmount { get; set; }
    public string GrossTotal { get; set; }
    public string ClientOrderNumber { get; set; }
    public string RadiusOrderNumber { get; set; }
    public string ShipMethodId { get; set; }
    public string ShipMethod { get; set; }
    public string DriverId { get; set; }
    public string RepNotes { get; set; }
    public string ShipDate { get; set; }
    public string TxnDate { get; set; }
    public string PONumber { get; set; }
    public int IsDeleted { get; set; }
    public int Editted { get; set; }
    public int IsPrinted { get; set; }
    public string RouteId { get; set; }

    /// <summary>
    /// Not set by the constructor. It holds the default SalesOrderBase.OrderStatus value until it
    /// is assigned.
    /// </summary>
    public SalesOrderBase.OrderStatus Status { get; set; }
    }

    /// <summary>
    /// Reduced stop row with the schedule, customer and address fields only. Every property is
    /// seeded, so none of them is null on a fresh instance.
    /// </summary>
    public class salesCallsQueriedStopsToday : GenericItem
    {
        public salesCallsQueriedStopsToday()
        {
            SalesCallId = "";
            RotationWeek = 0;
            RotationDay = 0;
            RouteSequence = 0;
            Name = "";
            Phone = "";
            BillToCustomerId = "";
            AccountNumber = "";
            TaxCodeId = "";
            City = "";
            State = "";
            PostalCode = "";
            MainAddress = "";
            Latitude = "";
            Longitude = "";
            CustomerId = "";
            CheckedQuantity = 0;
            Updated = "";
        }

        public string SalesCallId { get; set; }
        public int RotationWeek { get; set; }
        public int RotationDay { get; set; }
        public int RouteSequence { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string BillToCustomerId { get; set; }
        public string AccountNumber { get; set; }
        public string TaxCodeId { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string MainAddress { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string CustomerId { get; set; }
        public int CheckedQuantity { get; set; }
        public string Updated { get; set; }
    }

    #endregion

    #region ORDER INVOICE LOCAL/ONLINE QUERY RESULTS

    /// <summary>
    /// Bill-to address row with five text fields, all starting empty.
    /// </summary>
    public class stopsBillTo : GenericItem
    {
        public stopsBillTo()
        {
            Name = "";
            City = "";
            State = "";
            PostalCode = "";
            MainAddress = "";
        }
        public string Name { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string MainAddress { get; set; }
    }

    /// <summary>
    /// Invoice line row carrying the line values plus a copy of the product's details. Quantity,
    /// Price, GrossTotal, TotalAmount, discountValue and Weight are doubles. The price, inventory
    /// and discount codes and TaxStatus are ints.
    /// </summary>
    public class invoiceItemRow : GenericItem // now passed around @hide
    {
        public invoiceItemRow()
        {
            InvoiceId = "";
            ProductId = "";
            PackageId = "";
            Quantity = 0;
            Price = 0;
            GrossTotal = 0;
            TotalAmount = 0;
            // The code fields start at 0, which is what readers see when a query supplies no code.
            PriceCode = 0;
            InventoryCode = 0;
            discountCode = 0;
            discountValue = 0;
            ReferenceItemId = "";
            RepNotes = "";
            LineNumber = 0; 

            Sku = "";
            Name = "";
            Description = "";
            AdditionalInfo = "";
            ProductBrandId = "";
            ProductTypeId = "";
            ItemType = "";
            InventoryPackageId = ""; // OK
            ProductGroupId = "";
            TaxStatus = 0;
            Weight = 0;
            Identifier = ""; // OK

            // UnitCount is text here even though it describes a count.
            PackagesName = "";
            UnitCount = "";

            // added all of these below
            RadiusInvoiceNumber = "";
            // RadiusLineNumber starts at 0 like LineNumber. They are two separate ints, and one
            // does not set the other.
            RadiusLineNumber = 0;
            ClientInvoiceNumber = "";
            ManufacturerPartNumber = "";
            ShipDate = "";
            PONumber = "";
            SalesTerritoryId = "";
            ShipMethodId = "";
        }
        public string InvoiceId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double TotalAmount { get; set; }
        public double GrossTotal { get; set; }
        public int PriceCode { get; set; }
        public int InventoryCode { get; set; }
        public int discountCode { get; set; }
        public double discountValue { get; set; }
        public string ReferenceItemId { get; set; }  // mn10 2/7
        public int LineNumber { get; set; }
        public string RepNotes { get; set; }
        public string Sku { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string AdditionalInfo { get; set; }
        public string ProductBrandId { get; set; }
        public string ProductTypeId { get; set; }
        public string ItemType { get; set; }
        public string InventoryPackageId { get; set; }
        public string ProductGroupId { get; set; }
        public int RadiusLineNumber { get; set; }
        public string RadiusInvoiceNumber { get; set; }
        public string ClientInvoiceNumber { get; set; }  // mn0110
        public string ManufacturerPartNumber { get; set; }
        public string ShipDate { get; set; }
        public string PONumber { get; set; }
        public int TaxStatus { get; set; }
        public double Weight { get; set; }
        public string Identifier { get; set; }
        public string PackagesName { get; set; }
        public string UnitCount { get; set; }
        public string SalesTerritoryId  { get; set; }
        public string ShipMethodId { get; set; }

    }

    /// <summary>
    /// Stop-level invoice line row. PackageId is the only property the constructor skips, so it is
    /// the one that can be null on a fresh instance.
    /// </summary>
    public class invoiceItemStopsRow : GenericItem
    {
        public invoiceItemStopsRow()
        {
            StopId = "";
            BillToCustomerId = "";
            RadiusInvoiceNumber = "";
            InvoiceType = 0;
            Status = 0;
            // CurrentBalance is a double that starts at 0, while InvoiceType, Status and Editted
            // are ints that start at 0.
            CurrentBalance = 0;
            Editted = 0;
            Updated = "";
            OGInvoiceItemsDBId = "";
            InvoiceId = "";
            ProductId = "";
            Quantity = 0;
            Price = 0;
            PriceCode = 0;
            InventoryCode = 0;
            discountCode = 0;
            discountValue = 0;
            ReferenceItemId = "";
            LineNumber = 0;
        }
        public string StopId { get; set; }
        public string BillToCustomerId { get; set; }
        public string RadiusInvoiceNumber { get; set; }
        public int InvoiceType { get; set; }
        public int Status { get; set; }
        public double CurrentBalance { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public string OGInvoiceItemsDBId { get; set; }
        public string InvoiceId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public int PriceCode { get; set; }
        public int InventoryCode { get; set; }
        public int discountCode { get; set; }
        public double discountValue { get; set; }
        public string ReferenceItemId { get; set; }
        public int LineNumber { get; set; }
    }

    #endregion

    #region ORDER INVOICE LOCAL/ONLINE UPDATE RESULTS

    /// <summary>
    /// Invoice line row used for update results. It adds the Editted flag, Updated text, TaxStatus
    /// and IosType to the basic line values, and every property is seeded.
    /// </summary>
    public class invoiceItemSelectRow : GenericItem
    {
        public invoiceItemSelectRow()
        {
            InvoiceId = "";
            ProductId = "";
            PackageId = "";
            Quantity = 0;
            Price = 0;
            PriceCode = 0;
            InventoryCode = 0;
            discountCode = 0;
            discountValue = 0;
            ReferenceItemId = "";
            LineNumber = 0;
            Editted = 0;
            Updated = "";
            TaxStatus = 0;
            IosType = ""; // and in PayloadClass
        }

        public string InvoiceId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public int PriceCode { get; set; }
        public int InventoryCode { get; set; }
        public int discountCode { get; set; }
        public double discountValue { get; set; }
        public string ReferenceItemId { get; set; }
        public int LineNumber { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public int TaxStatus { get; set; }
        public string IosType { get; set; }

    }

    // For Returns
    public class orderItemSelectRow : GenericItem
    {
        /// <summary>
        /// Sets nothing, so on a fresh instance every string is null and Quantity and Editted are
        /// 0. This differs from the other row classes here, which seed their strings with empty
        /// text.
        /// </summary>
        public orderItemSelectRow()
        {

        }

        /// <summary>
        /// These names use an upper-case ID suffix, unlike the Id suffix used by the other row
        /// classes here. Column names in queries feeding this type have to follow this spelling.
        /// </summary>
        public string DeliveryOrderID { get; set; }
        public string ProductID { get; set; }
        public string PackageID { get; set; }
        public double Quantity { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public string IosType { get; set; }

    }

    #endregion

    #region orderguideitemsselector

    /// <summary>
    /// Holds a single count and does not derive from GenericItem, so it has no Id. It starts at 0.
    /// </summary>
    public class UniversalItemCounter
    {
        public int UniversalItemCount { get; set; }

        public UniversalItemCounter()
        {
            UniversalItemCount = 0;
        }
    }

    // for Order Guide
    public class orderGuideItemsSelector : GenericItem
    {
        /// <summary>
        /// Order guide row. The constructor seeds the identifiers, stock figures, listed prices,
        /// fifteen custom info slots and order header fields. Discount, DiscountAmount and
        /// DiscountedRate get no explicit value and start at 0, and SalesTaxCodeRefFullName starts
        /// as null.
        /// </summary>
        public orderGuideItemsSelector()
        {
            SalesCallId = "";  // notamble change for order guides
            CustomerId = "";
            OriginalOrderGuideId = "";
            RouteId = "";
            ProductId = "";
            PackageId = "";
            PriceListId = "";
            InventoryCode = 0;
            // Inventory, reorder level and reorder quantity are ints, while the stock figures
            // QtyOnHand, QtyOnOrder, BackOrderQty and QtyOnSalesOrder below are doubles. Moving a
            // value from a double field into an int one needs an explicit cast, which truncates:
            // 4.5 becomes 4.
            Inventory = 0;
            ReorderLevel = 0;
            ReorderQuantity = 0;
            ClientData = "";
            ListedPrice = 0;
            ListedExtendedPrice = 0;
            ListedQuantity = 0;
            Editted = 0;
            Updated = "";
            Sku = "";
            ProductName = "";
            Description = "";
            ManufacturerPartNumber = "";
            PrefVendorRefFullName = "";
            InventoryPackageId = "";
            ProductTypeId = "";
            BackQtyRespose = "";
            QtyOnHand = 0;
            QtyOnOrder = 0;
            BackOrderQty = 0;
            QtyOnSalesOrder = 0;
            // The custom info names fill fixed, numbered slots from 1 to 15, and each starts
            // empty.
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
            //H87
            ProcessNotes = "";
            // Starts empty like the other order header fields here: ProcessNotes, RepNotes,
            // PONumber, ShipDate, TerritoryId and InventorySiteId.
            ShipMethodId = ""; // Ship It By
            RepNotes = "";
            PONumber = "";
            ShipDate = "";
            TerritoryId = "";
            InventorySiteId = "";
        }

        public string SalesCallId { get; set; }
        public string CustomerId { get; set; }
        public string OriginalOrderGuideId { get; set; }
        public string RouteId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public string PriceListId { get; set; }
        public int InventoryCode { get; set; }
        public int Inventory { get; set; }
        public int ReorderLevel { get; set; }
        public int ReorderQuantity { get; set; }
        public string ClientData { get; set; }

        public string BackQtyRespose { get; set; }
        // listed prices
        public double ListedPrice { get; set; }
        public double ListedExtendedPrice { get; set; }
        public double ListedQuantity { get; set; }
        //CSV Import more changes
        public double QtyOnHand { get; set; }
        public double QtyOnOrder { get; set; }
        public double BackOrderQty { get; set; }
        public double QtyOnSalesOrder { get; set; }

        public int Editted { get; set; }
        public string Updated { get; set; }
        public string Sku { get; set; }
        public string ProductName { get; set; }
        public string Description { get; set; }
        public string ManufacturerPartNumber { get; set; }
        public string PrefVendorRefFullName { get; set; }
        public string InventoryPackageId { get; set; }
        public string ProductTypeId { get; set; }

        // Custom Field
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
        //H87
        public double Discount { get; set; }
        public double DiscountAmount { get; set; }
        public double DiscountedRate { get; set; }
        /// <summary>
        /// Not seeded by the constructor, so it is null rather than empty when a query leaves it
        /// out.
        /// </summary>
        public string SalesTaxCodeRefFullName { get; set; }
        public string ProcessNotes { get; set; }
        public string ShipMethodId { get; set; } // Ship It By
        public string RepNotes { get; set; }
        public string PONumber { get; set; }
        public string ShipDate { get; set; }
        public string TerritoryId { get; set; }
        public string InventorySiteId { get; set; }
    }

    // added all columns
    public class orderGuideItemsSelectorRM : GenericItem
    {
        /// <summary>
        /// Order guide row tied to a sales order. QuantityFound and Quantity are ints, but
        /// QuantityExpected is a double. Assigning an expected value of 2.5 to Quantity needs an
        /// explicit cast and yields 2. Every property is seeded, so no string starts as null.
        /// </summary>
        public orderGuideItemsSelectorRM()
        {
            SalesCallId = "";
            PONumber = "";
            OriginalId = "";
            SalesOrderId = "";
            SalesOrderLocalId = "";
            OriginalSalesOrderId = "";
            SalesOrderItemLocalId = "";
            ShipMethodId = "";
            RouteId = "";
            ProductId = "";
            PackageId = "";
            InventoryCode = 0;
            Inventory = 0;
            ReorderLevel = 0;
            ReorderQuantity = 0;
            // QuantityFound, QuantityExpected and Quantity all start at 0. An unfilled row
            // therefore reads as found equal to expected.
            QuantityFound = 0;
            QuantityExpected = 0;
            Quantity = 0;
            ClientData = "";
            ClientOrderNumber = "";
            // Listed price, extended price and quantity are doubles that start at 0, the same as
            // in orderGuideItemsSelector.
            ListedPrice = 0;
            ListedExtendedPrice = 0;
            ListedQuantity = 0;
            Editted = 0;
            Updated = "";
            Sku = "";
            ProductName = "";
            ProductDescription = "";
            ProcessNotes = "";
            ProductImage = "";
            InventoryPackageId = "";
            ProductTypeId = "";
        }
        public string SalesCallId { get; set; }
        public string PONumber { get; set; }
        public string OriginalId { get; set; }
        public string SalesOrderId { get; set; }
        public string SalesOrderLocalId { get; set; }
        public string OriginalSalesOrderId { get; set; }
        public string SalesOrderItemLocalId { get; set; }
        public string ShipMethodId { get; set; }
        public string RouteId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public int InventoryCode { get; set; }
        public int Inventory { get; set; }
        public int ReorderLevel { get; set; }
        public int ReorderQuantity { get; set; }
        public int QuantityFound { get; set; }
        public double QuantityExpected { get; set; }
        public int Quantity { get; set; }
        public string ClientData { get; set; }
        public string ClientOrderNumber { get; set; }
        // listed prices
        public double ListedPrice { get; set; }
        public double ListedExtendedPrice { get; set; }
        public double ListedQuantity { get; set; }

        public int Editted { get; set; }
        public string Updated { get; set; }
        public string Sku { get; set; }
        public string ProductName { get; set; }
        public string ProductDescription { get; set; }
        // mn012/28
        public string ProcessNotes { get; set; }
        public string ProductImage { get; set; }
        public string InventoryPackageId { get; set; }
        public string ProductTypeId { get; set; }
    }

    #endregion
}
