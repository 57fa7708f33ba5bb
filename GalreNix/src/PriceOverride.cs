/*
 * Holds one price override record as a GenericItem. The constructor names its tables, empties or
 * zeroes every property and registers ten fields, and the typed Set/Get overrides map each field
 * name onto its property. Setters always forward to the base as well, and getters hand unknown
 * names to it. Unlike the price list type, it sets no sync table name and has no Bool accessors.
 * OriginalPrice and EnteredPrice are kept side by side, and nothing here compares them or derives
 * one from the other.
 */
using System;


namespace GalreNix
{
    public class PriceOverride : GenericItem
    {
        
        /// <summary>
        /// Constructor
        /// </summary>
        public PriceOverride()
        {
            m_sTableName = "PriceOverride";
            m_sAPITableName = "PriceOverride";
            m_sHumanReadableName = "Price Override";
            // The plural display name is the same text as the singular one.
            m_sHumanReadablePluralName = "Price Override";

            // The casts only make the literal types explicit; (double)0 is the same value as 0.0.
            ApprovalCode = "";
            ProductId = "";
            RouteId = "";
            StopId = "";
            OriginalPrice = (double)0;
            EnteredPrice = (double)0;
            Editted = (int)0;
            Updated = "";
            lUpdated = (long)0;
            IsDeleted = (int)0;

            //
            AddField("ApprovalCode", "string");
            // Every registered name has a branch in the accessor pair of its type: the four ids
            // and codes plus Updated in String, the two prices in Double, Editted and IsDeleted in
            // Int32, and lUpdated in Int64.
            AddField("ProductId", "string");
            AddField("RouteId", "string");
            AddField("StopId", "string");
            AddField("OriginalPrice", "double");
            AddField("EnteredPrice", "double");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            // Both prices are stored exactly as given, for example EnteredPrice 12.5 beside
            // OriginalPrice 15.0. No rounding or sign check is made, and the value still goes on
            // to the base class.
            if (sName.CompareTo("OriginalPrice") == 0) { OriginalPrice = dbValue; }
            if (sName.CompareTo("EnteredPrice") == 0) { EnteredPrice = dbValue; }
            //
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
            if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }
            //
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }
            //
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("ApprovalCode") == 0) { ApprovalCode = sValue; }
            if (sName.CompareTo("ProductId") == 0) { ProductId = sValue; }
            if (sName.CompareTo("RouteId") == 0) { RouteId = sValue; }
            if (sName.CompareTo("StopId") == 0) { StopId = sValue; }
            if (sName.CompareTo("Updated") == 0) { Updated = sValue; }
            //
            base.SetStringValue(sName, sValue);
        }


        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ApprovalCode") == 0) { return (ApprovalCode); }
            if (sName.CompareTo("ProductId") == 0) { return (ProductId); }
            if (sName.CompareTo("RouteId") == 0) { return (RouteId); }
            if (sName.CompareTo("StopId") == 0) { return (StopId); }
            if (sName.CompareTo("Updated") == 0) { return (Updated); }
            //
            return (base.GetStringValue(sName));
        }

        public override double GetDoubleValue(string sName)
        {
            // Only the two price names return here. A name such as "Editted" falls through to the
            // base version, even though this class has a property by that name, because it is an
            // Int32 field.
            if (sName.CompareTo("OriginalPrice") == 0) { return (OriginalPrice); }
            if (sName.CompareTo("EnteredPrice") == 0) { return (EnteredPrice); }
            //
            return (base.GetDoubleValue(sName));
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0) { return (Editted); }
            if (sName.CompareTo("IsDeleted") == 0) { return (IsDeleted); }
            //
            return (base.GetInt32Value(sName));
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) { return (lUpdated); }
            //
            return (base.GetInt64Value(sName));
        }

        /// <summary>
        /// Recomputes lUpdated from the Updated text. Call it after Updated is set, for example
        /// after SetStringValue("Updated", ...), or lUpdated keeps its previous value.
        /// </summary>
        public override void ConvertDates()
        {
            //
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            //
        }

        /// <summary>
        /// Works in the opposite direction from ConvertDates and reads only lUpdated, so it ignores
        /// an Updated string that was never converted.
        /// </summary>
        public String UpdatedCalc() { return (LQDate.GetStringFromInt64DateTicks(lUpdated)); }

        public String ApprovalCode { get; set; }
        public String ProductId { get; set; }
        public String RouteId { get; set; }
        public String StopId { get; set; }
        public double OriginalPrice { get; set; }
        public double EnteredPrice { get; set; }
        public int Editted { get; set; }
        public String Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
    }
}
