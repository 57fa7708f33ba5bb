/*
 * Models one merged sales order line as a GenericItem whose columns are read and written by name.
 * Each SetXValue override copies a matching name into its property and then passes the call on to
 * the base class. Each GetXValue override returns the matching property or defers to the base
 * class. ConvertDates turns the string dates into tick counts, so it must run after those strings
 * are set and before their long forms are read. A second, plain class holds the same fields plus
 * an Id and has no behaviour.
 */
using System;

namespace GalreNix
{
    public class SalesOrderItemLocalMerged : GenericItem
    {
        /// <summary>
        /// Sets the table, API and display names the base class works with; the sync table name
        /// copies the table name, so changing the table name changes both.
        /// </summary>
        public SalesOrderItemLocalMerged() : base()
        {
            m_sTableName = "SalesOrderItemLocalMerged";
            m_sAPITableName = "SalesOrderItemLocalMerged";
            m_sHumanReadableName = "Sales Order Item Local Merged";
            m_sHumanReadablePluralName = "Sales Order Item Local Merged";
            m_sRadiusSyncTableName = m_sTableName;

            // Strings start empty and numbers at zero. TxnDate, ConfirmationDate, TerritoryId and
            // CustomerId are not set here, so they stay null until assigned.
            SalesOrderId = "";
            SalesOrderMergedId = "";
            ProductId = "";
            PackageId = "";
            Quantity = 0;
            Price = 0;
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            Notes = "";
            IsDeleted = 0;

        }
        public string SalesOrderId { get; set; }
        public string SalesOrderMergedId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        /// <summary>
        /// Tick form of Updated, filled by ConvertDates and turned back into text by UpdatedCalc.
        /// </summary>
        public long lUpdated { get; set; }
        public string Notes { get; set; }
        public string TxnDate { get; set; }
        public long lTxnDate { get; set; }
        public string ConfirmationDate { get; set; }
        public long lConfirmationDate { get; set; }
        public string TerritoryId { get; set; }
        public string CustomerId { get; set; }
        public int IsDeleted { get; set; }
        /// <summary>
        /// Names match only if exact and case-sensitive, through CompareTo, and a null name throws
        /// before any property changes. The base call runs even after a match, so the base class
        /// sees every value too.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("Quantity") == 0)
            {
                Quantity = dbValue;
            }
            if (sName.CompareTo("Price") == 0)
            {
                Price = dbValue;
            }
            base.SetDoubleValue(sName, dbValue);
        }
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }

            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Only lUpdated is stored on this path; lTxnDate and lConfirmationDate can be read through
        /// GetInt64Value but are filled only by ConvertDates.
        /// </summary>
        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Every branch is tested even after a match, but the names are distinct, so at most one
        /// assigns; the value then also reaches the base class.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("SalesOrderId") == 0)
            {
                SalesOrderId = sValue;
            }
            if (sName.CompareTo("SalesOrderMergedId") == 0)
            {
                SalesOrderMergedId = sValue;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                ProductId = sValue;
            }
            if (sName.CompareTo("PackageId") == 0)
            {
                PackageId = sValue;
            }   
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                TxnDate = sValue;
            }
            if (sName.CompareTo("ConfirmationDate") == 0)
            {
                ConfirmationDate = sValue;
            }
            if (sName.CompareTo("Notes") == 0)
            {
                Notes = sValue;
            }
            if (sName.CompareTo("TerritoryId") == 0)
            {
                TerritoryId = sValue;
            }
            if (sName.CompareTo("CustomerId") == 0)
            {
                CustomerId = sValue;
            }
            base.SetStringValue(sName, sValue);
        }
        /// <summary>
        /// Returns at the first match, so unlike the setters the base class is asked only for names
        /// not listed here. A property still null, such as TxnDate before any set, comes back null.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("SalesOrderId") == 0)
            {
                return SalesOrderId;
            }
            if (sName.CompareTo("SalesOrderMergedId") == 0)
            {
                return SalesOrderMergedId;
            }
            if (sName.CompareTo("ProductId") == 0)
            {
                return ProductId;
            }
            if (sName.CompareTo("PackageId") == 0)
            {
                return PackageId;
            }
            if (sName.CompareTo("TerritoryId") == 0)
            {
                return TerritoryId;
            }
            if (sName.CompareTo("CustomerId") == 0)
            {
                return CustomerId;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                return TxnDate;
            }
            if (sName.CompareTo("ConfirmationDate") == 0)
            {
                return ConfirmationDate;
            }
            if (sName.CompareTo("Notes") == 0)
            {
                return Notes;
            }
            return base.GetStringValue(sName);
        }
        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("Quantity") == 0)
            {
                return Quantity;
            }
            if (sName.CompareTo("Price") == 0)
            {
                return Price;
            }
            return base.GetDoubleValue(sName);
        }
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                return Editted;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                return IsDeleted;
            }
            return base.GetInt32Value(sName);
        }
        /// <summary>
        /// The two date tick values hold zero until ConvertDates fills them.
        /// </summary>
        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            if (sName.CompareTo("lConfirmationDate") == 0)
            {
                return lConfirmationDate;
            }
            if (sName.CompareTo("lTxnDate") == 0)
            {
                return lTxnDate;
            }
            return base.GetInt64Value(sName);
        }


        /// <summary>
        /// Overwrites all three tick fields from their strings on each call, so a later change to
        /// Updated, TxnDate or ConfirmationDate shows in the ticks only after this runs again.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            lConfirmationDate = LQDate.GetInt64TicksFromDateTime(ConfirmationDate);
            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
        }
        /// <summary>
        /// Builds the date string from lUpdated rather than returning Updated, so it follows the
        /// ticks even if Updated was never set.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
    /// <summary>
    /// Plain auto-properties with an Id, no by-name access and no constructor defaults: strings
    /// start null and numbers zero, and it has no lTxnDate or lConfirmationDate.
    /// </summary>
    public class SalesOrderItemLocalMergedServer 
    {
        public SalesOrderItemLocalMergedServer() 
        {
        }

        public string Id { get; set; }
        public string SalesOrderId { get; set; }
        public string SalesOrderMergedId { get; set; }
        public string ProductId { get; set; }
        public string PackageId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public string Notes { get; set; }
        public string TxnDate { get; set; }
        public string ConfirmationDate { get; set; }
        public string TerritoryId { get; set; }
        public string CustomerId { get; set; }
        public int IsDeleted { get; set; }

    }
}
