/*
 * Models one delivery order line as a GenericItem with three string references, a double Quantity,
 * an edit flag, a deletion flag and an Updated date kept as both a string and a long. As in the
 * sibling item classes, the constructor registers each field with AddField. The Set*Value
 * overrides store matching names in properties and always forward to the base, while the Get*Value
 * overrides answer matching names themselves and pass the rest on. ConvertDates and UpdatedCalc
 * move the date between its string and long forms on request. DeliveryOrderItemServer carries the
 * same data with an Id and without Editted or lUpdated.
 */
using System;

namespace GalreNix
{
    public class DeliveryOrderItem : GenericItem
    {
        public DeliveryOrderItem()
        {
            m_sTableName = "DeliveryOrderItem";
            m_sAPITableName = "DeliveryOrderItem";
            m_sHumanReadableName = "Delivery Order Item";
            m_sHumanReadablePluralName = "Delivery Order Items";
            DeliveryOrderID = "";
            ProductID = "";
            PackageID = "";
            Quantity = 0;
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            AddField("DeliveryOrderID", "string");
            AddField("ProductID", "string");
            AddField("PackageID", "string");
            // Quantity is registered as "double", and SetDoubleValue is the only override that
            // stores it, so a fractional amount such as 2.5 is kept exactly as given.
            AddField("Quantity", "double");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // With no else between the checks, every name is tested against each case, but the
            // names differ, so at most one property is assigned.
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            // Forwarding happens after a match as well, so the base receives Editted and IsDeleted
            // values too.
            base.SetInt32Value(sName, nValue);
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            // SetInt32Value has no Quantity case, so an int quantity sent there reaches only the
            // base and leaves this property unchanged.
            if (sName.CompareTo("Quantity") == 0)
            {
                Quantity = dbValue;
            }
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            // Matching is case-sensitive through CompareTo; a null sName throws before any field
            // is set.
            if (sName.CompareTo("DeliveryOrderID") == 0)
            {
                DeliveryOrderID = sValue;
            }
            if (sName.CompareTo("ProductID") == 0)
            {
                ProductID = sValue;
            }
            if (sName.CompareTo("PackageID") == 0)
            {
                PackageID = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("DeliveryOrderID") == 0)
            {
                return DeliveryOrderID;
            }
            if (sName.CompareTo("ProductID") == 0)
            {
                return ProductID;
            }
            if (sName.CompareTo("PackageID") == 0)
            {
                return PackageID;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            // An int field requested as a double, such as "Editted", is not matched here and goes
            // to the base.
            if (sName.CompareTo("Quantity") == 0)
            {
                return Quantity;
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

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Only Updated has a long copy on this type, so this is the only conversion; call it after
        /// Updated is loaded, or lUpdated keeps its previous value.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        /// <summary>
        /// Builds a string from lUpdated without writing it back to Updated.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        public string DeliveryOrderID { get; set; }
        public string ProductID { get; set; }
        public string PackageID { get; set; }
        public double Quantity { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDeleted { get; set; }

    }
    /// <summary>
    /// Declares Id, which DeliveryOrderItem lacks, and has no Editted or lUpdated property.
    /// </summary>
    public class DeliveryOrderItemServer
    {
        public DeliveryOrderItemServer()
        {
            Id = "";
            DeliveryOrderID = "";
            ProductID = "";
            PackageID = "";
            Quantity = 0;
            Updated = "";
            IsDeleted = 0;

        }
        public string Id { get; set; }
        public string DeliveryOrderID { get; set; }
        public string ProductID { get; set; }
        public string PackageID { get; set; }
        public double Quantity { get; set; }
        public string Updated { get; set; }
        public int IsDeleted { get; set; }


    }
}
