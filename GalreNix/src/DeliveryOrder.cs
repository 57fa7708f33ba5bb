/*
 * Models a delivery order as a GenericItem whose nine fields exist both as typed properties and as
 * named entries that generic code reaches through the Set/Get*Value overrides. The constructor
 * sets defaults and registers each field name with a type label through AddField. Each setter
 * copies a matching value into its property and then always passes it on to the base. Each getter
 * answers matching names from the property and sends every other name to the base. Each date is
 * held twice, as a string and as a long. ConvertDates derives the longs from the strings, and the
 * *Calc methods turn the longs back into strings, so the two copies differ until one of these is
 * called.
 */
using System;

namespace GalreNix
{
    public class DeliveryOrder : GenericItem
    {
        public DeliveryOrder()
        {
            // The labels passed to AddField below must match the names tested in the overrides,
            // since a registered name with no case there is read and written by the base alone.
            m_sTableName = "DeliveryOrder";
            m_sAPITableName = "DeliveryOrder";
            m_sHumanReadableName = "Delivery Order";
            m_sHumanReadablePluralName = "Delivery Orders";
            StopID = "";
            DeliveryDate = "";
            lDeliveryDate = 0;
            OrderNumber = "";
            DeliveryStatus = 0;
            Editted = 0;
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            AddField("StopID", "string");
            AddField("DeliveryDate", "string");
            AddField("lDeliveryDate", "long");
            AddField("OrderNumber", "string");
            AddField("DeliveryStatus", "int");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }
        /// <summary>
        /// No double field exists on this type, so every double name is handled by the base alone.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // Names are matched with string.CompareTo, which is case-sensitive, so
            // "deliverystatus" falls through to the base only; sName must not be null because
            // CompareTo is called on it.
            if (sName.CompareTo("DeliveryStatus") == 0)
            {
                DeliveryStatus = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            // The base is called even after a match, so it sees every value set through here, not
            // only unknown names.
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            // Setting lDeliveryDate here does not change the DeliveryDate string; the two disagree
            // until ConvertDates runs.
            if (sName.CompareTo("lDeliveryDate") == 0)
            {
                lDeliveryDate = lValue;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                lUpdated = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("StopID") == 0)
            {
                StopID = sValue;
            }
            if (sName.CompareTo("DeliveryDate") == 0)
            {
                DeliveryDate = sValue;
            }
            if (sName.CompareTo("OrderNumber") == 0)
            {
                OrderNumber = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

         public override string GetStringValue(string sName)
        {
            // A matched name returns the property without asking the base, so the property, not
            // any copy the base may hold, is what callers read.
            if (sName.CompareTo("StopID") == 0)
            {
                return StopID;
            }
            if (sName.CompareTo("DeliveryDate") == 0)
            {
                return DeliveryDate;
            }
            if (sName.CompareTo("OrderNumber") == 0)
            {
                return OrderNumber;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("DeliveryStatus") == 0)
            {
                return DeliveryStatus;
            }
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
            if (sName.CompareTo("lDeliveryDate") == 0)
            {
                return lDeliveryDate;
            }

            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Overwrites both longs from their strings through LQDate. Call it after the strings are
        /// loaded, because setting DeliveryDate or Updated alone leaves the longs at their old
        /// values, 0 for a new object.
        /// </summary>
        public override void ConvertDates()
        {
            lDeliveryDate= LQDate.GetInt64TicksFromDateTime(DeliveryDate);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Works in the opposite direction from ConvertDates and returns a string built from
        /// lUpdated without writing it to Updated.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public string DeliveryDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lDeliveryDate);
        }

        public string StopID { get; set; }
        public string DeliveryDate { get; set; }
        public Int64 lDeliveryDate { get; set; }
        public string OrderNumber { get; set; }
        public int DeliveryStatus { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public int IsDeleted { get; set; }

    }
    /// <summary>
    /// Has no Editted, lDeliveryDate or lUpdated property, and adds an Id that DeliveryOrder does
    /// not declare.
    /// </summary>
    public class DeliveryOrderServer
    {
        public DeliveryOrderServer()
        {
            Id = "";
            StopID = "";
            DeliveryDate = "";
            OrderNumber = "";
            DeliveryStatus = 0;
            Updated = "";
            IsDeleted = 0;

        }
        public string Id { get; set; }
        public string StopID { get; set; }
        public string DeliveryDate { get; set; }
        public string OrderNumber { get; set; }
       public int DeliveryStatus { get; set; }
       public string Updated { get; set; }
        public int IsDeleted { get; set; }


    }
}
