/*
 * Describes one account-inventory record for the generic data layer: the stock quantities,
 * delivery and update dates, and location details of one product held by one account. The
 * constructor sets the record's local table name, API path and display names, gives every property
 * a non-null default, and registers each field name with a type string. Loaders then use the typed
 * Set and Get overrides to read and write fields by name. Each override handles only its own names
 * and hands the rest to GenericItem. ConvertDates turns the string dates into long tick values,
 * and the Calc methods turn the ticks back into strings.
 */
using System;
using Xamarin.Forms;

namespace GalreNix {
    public class AccountInventory : GenericItem // PreConstructor.cs
                                      {  // PreConstructor.cs
        /// <summary>
        /// Runs its steps in a fixed order: names first, then defaults, then field registration, so
        /// that any property read right after construction returns "" or zero instead of null.
        /// </summary>
        public AccountInventory()// PreConstructor.cs
                                      {

            // The local table name and the API path are kept apart: the first names the local
            // table, the second names the server endpoint used for the same records.
            m_sTableName = "AccountInventory";
            m_sAPITableName = "Warehouse/AccountInventories";
            m_sHumanReadableName = "Account Inventory";
            m_sHumanReadablePluralName = "Account Inventories";

            // The sync table name is copied from the local table name, so changing m_sTableName
            // above also changes the sync name, but only if the copy stays after that assignment.
            m_sRadiusSyncTableName = m_sTableName;  //syncitem

            // Both date strings start as "" and both tick fields as 0L, so until ConvertDates runs
            // the two forms of each date agree on "empty".
            AccountId = "";
            ProductId = "";
            QtyOnHand = 0.0;
            ReserveQty = 0.0;
            QtyOnOrder = 0.0;
            QtyOnSalesOrder = 0.0;
            NextDeliveryDate = "";
            lNextDeliveryDate = 0L;
            Identifier = "";
            Location = "";
            Bin = "";
            Updated = "";
            lUpdated = 0L;
            Editted = 0;
            IsDeleted = 0;

            // Each type string here must match the typed accessor that handles the same name. For
            // example, "QtyOnHand" is registered as "double" and is matched only in SetDoubleValue
            // and GetDoubleValue. A field added or renamed here needs the same change in the
            // matching Set and Get overrides.
            AddField("AccountId", "string");
            AddField("ProductId", "string");
            AddField("QtyOnHand", "double");
            AddField("ReserveQty", "double");
            AddField("QtyOnOrder", "double");
            AddField("QtyOnSalesOrder", "double");
            AddField("NextDeliveryDate", "string");
            AddField("lNextDeliveryDate", "long");      ////syncitem
            AddField("Identifier", "string");
            AddField("Location", "string");
            AddField("Bin", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");      ////syncitem
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            }
        /// <summary>
        /// Uses separate if statements rather than else-if, so every name is compared. A null sName
        /// throws when CompareTo is called on it.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("QtyOnHand") == 0)  // PreConstructor.cs
                QtyOnHand = dbValue;  // PreConstructor.cs
            if (sName.CompareTo("ReserveQty") == 0)  // PreConstructor.cs
                ReserveQty = dbValue;  // PreConstructor.cs
            if (sName.CompareTo("QtyOnOrder") == 0)  // PreConstructor.cs
                QtyOnOrder = dbValue;  // PreConstructor.cs
            if (sName.CompareTo("QtyOnSalesOrder") == 0)  // PreConstructor.cs
                QtyOnSalesOrder = dbValue;  // PreConstructor.cs
            // Always forwarded after the local match, so GenericItem sees every value, including
            // the four quantities stored above.
            base.SetDoubleValue(sName, dbValue);  // PreConstructor.cs
            }// PreConstructor.cs
        /// <summary>
        /// Handles the two int fields. As with the other setters, an unknown name only reaches the
        /// base call.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("Editted") == 0)  // PreConstructor.cs
                Editted = nValue;  // PreConstructor.cs
            if (sName.CompareTo("IsDeleted") == 0)  // PreConstructor.cs
                IsDeleted = nValue;  // PreConstructor.cs
            base.SetInt32Value(sName, nValue);  // PreConstructor.cs
            }// PreConstructor.cs
        /// <summary>
        /// Sets the tick forms of the two dates. This does not update the matching string
        /// properties, so the two forms can differ until ConvertDates or a string write brings them
        /// back in line.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("lNextDeliveryDate") == 0)  // PreConstructor.cs
                lNextDeliveryDate = lValue;  // PreConstructor.cs
            if (sName.CompareTo("lUpdated") == 0)  // PreConstructor.cs
                lUpdated = lValue;  // PreConstructor.cs
            base.SetInt64Value(sName, lValue);  // PreConstructor.cs
            }// PreConstructor.cs
        /// <summary>
        /// Matches the seven string fields registered in the constructor. Writing NextDeliveryDate
        /// or Updated here leaves the tick fields as they were.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("AccountId") == 0)  // PreConstructor.cs
                AccountId = sValue;  // PreConstructor.cs
            if (sName.CompareTo("ProductId") == 0)  // PreConstructor.cs
                ProductId = sValue;  // PreConstructor.cs
            if (sName.CompareTo("NextDeliveryDate") == 0)  // PreConstructor.cs
                NextDeliveryDate = sValue;  // PreConstructor.cs
            if (sName.CompareTo("Identifier") == 0)  // PreConstructor.cs
                Identifier = sValue;  // PreConstructor.cs
            if (sName.CompareTo("Location") == 0)  // PreConstructor.cs
                Location = sValue;  // PreConstructor.cs
            if (sName.CompareTo("Bin") == 0)  // PreConstructor.cs
                Bin = sValue;  // PreConstructor.cs
            if (sName.CompareTo("Updated") == 0)  // PreConstructor.cs
                Updated = sValue;  // PreConstructor.cs
            base.SetStringValue(sName, sValue);  // PreConstructor.cs
            }// PreConstructor.cs
        /// <summary>
        /// Returns on the first match. Names not listed here, including the numeric fields, fall
        /// through to GenericItem.GetStringValue.
        /// </summary>
        public override string GetStringValue(string sName)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("AccountId") == 0)  // PreConstructor.cs
                return AccountId;  // PreConstructor.cs
            if (sName.CompareTo("ProductId") == 0)  // PreConstructor.cs
                return ProductId;  // PreConstructor.cs
            if (sName.CompareTo("NextDeliveryDate") == 0)  // PreConstructor.cs
                return NextDeliveryDate;  // PreConstructor.cs
            if (sName.CompareTo("Identifier") == 0)  // PreConstructor.cs
                return Identifier;  // PreConstructor.cs
            if (sName.CompareTo("Location") == 0)  // PreConstructor.cs
                return Location;  // PreConstructor.cs
            if (sName.CompareTo("Bin") == 0)  // PreConstructor.cs
                return Bin;  // PreConstructor.cs
            if (sName.CompareTo("Updated") == 0)  // PreConstructor.cs
                return Updated;  // PreConstructor.cs
            return base.GetStringValue(sName);  // PreConstructor.cs
            }// PreConstructor.cs
        /// <summary>
        /// Returns one of the four quantity fields, or defers to the base class for any other name.
        /// </summary>
        public override double GetDoubleValue(string sName)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("QtyOnHand") == 0)  // PreConstructor.cs
                return QtyOnHand;  // PreConstructor.cs
            if (sName.CompareTo("ReserveQty") == 0)  // PreConstructor.cs
                return ReserveQty;  // PreConstructor.cs
            if (sName.CompareTo("QtyOnOrder") == 0)  // PreConstructor.cs
                return QtyOnOrder;  // PreConstructor.cs
            if (sName.CompareTo("QtyOnSalesOrder") == 0)  // PreConstructor.cs
                return QtyOnSalesOrder;  // PreConstructor.cs
            return base.GetDoubleValue(sName);  // PreConstructor.cs
            }// PreConstructor.cs
        public override int GetInt32Value(string sName)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("Editted") == 0)  // PreConstructor.cs
                return Editted;  // PreConstructor.cs
            if (sName.CompareTo("IsDeleted") == 0)  // PreConstructor.cs
                return IsDeleted;  // PreConstructor.cs
            return base.GetInt32Value(sName);  // PreConstructor.cs
            }// PreConstructor.cs
        /// <summary>
        /// Reads the stored ticks directly. It does not parse the date strings, so call
        /// ConvertDates first if only the strings were loaded.
        /// </summary>
        public override long GetInt64Value(string sName)  // PreConstructor.cs
            { // PreConstructor.cs
            if (sName.CompareTo("lNextDeliveryDate") == 0)  // PreConstructor.cs
                return lNextDeliveryDate;  // PreConstructor.cs
            if (sName.CompareTo("lUpdated") == 0)  // PreConstructor.cs
                return lUpdated;  // PreConstructor.cs
            return base.GetInt64Value(sName);  // PreConstructor.cs
            }// PreConstructor.cs
        /// <summary>
        /// Derives both tick fields from their string forms using LQDate. It overwrites any ticks
        /// set earlier through SetInt64Value.
        /// </summary>
        public override void ConvertDates()  // PreConstructor.cs
            { // PreConstructor.cs
            lNextDeliveryDate = LQDate.GetInt64TicksFromDateTime(NextDeliveryDate);  // PreConstructor.cs
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);  // PreConstructor.cs
            }// PreConstructor.cs
 
        /// <summary>
        /// Goes the other way from ConvertDates: it formats the stored ticks into a string and does
        /// not read or change NextDeliveryDate.
        /// </summary>
        public string NextDeliveryDateCalc() // PreConstructor.cs
            { // PreConstructor.cs
            return LQDate.GetStringFromInt64DateTicks(lNextDeliveryDate);  // PreConstructor.cs
            }// PreConstructor.cs
        public string UpdatedCalc() // PreConstructor.cs
            { // PreConstructor.cs
            return LQDate.GetStringFromInt64DateTicks(lUpdated);  // PreConstructor.cs
            }  // PreConstructor.cs
        /// <summary>
        /// The properties below are the storage behind the name-based accessors. Their names must
        /// stay equal to the strings used in AddField and in the comparisons above.
        /// </summary>
        public string AccountId { get; set; }// PreConstructor.cs
        public string ProductId { get; set; }// PreConstructor.cs
        public double QtyOnHand { get; set; }// PreConstructor.cs
        public double ReserveQty { get; set; }// PreConstructor.cs
        public double QtyOnOrder { get; set; }// PreConstructor.cs
        public double QtyOnSalesOrder { get; set; }// PreConstructor.cs
        public string NextDeliveryDate { get; set; }// PreConstructor.cs
        public long lNextDeliveryDate { get; set; }// PreConstructor.cs
        public string Identifier { get; set; }// PreConstructor.cs
        public string Location { get; set; }// PreConstructor.cs
        public string Bin { get; set; }// PreConstructor.cs
        public string Updated { get; set; }// PreConstructor.cs
        public long lUpdated { get; set; }// PreConstructor.cs
        public int Editted { get; set; }// PreConstructor.cs
        public int IsDeleted { get; set; }// PreConstructor.cs
    }// PreConstructor.cs
}// PreConstructor.cs
