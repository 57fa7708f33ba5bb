/*
 * Defines a customer price list record on top of GenericItem. The constructor names its tables,
 * gives every property a starting value and registers each one with AddField under a type string.
 * The typed Set/Get overrides then route a field name to its property. Every setter also passes
 * the value on to the base version, and each getter returns on the first name match and asks the
 * base only about names it does not know. Updated holds a time as text and lUpdated holds it as a
 * long. ConvertDates fills lUpdated from Updated, and UpdatedCalc goes the other way; nothing else
 * connects the two.
 */
using System;
namespace GalreNix
{
    public class PriceLists : GenericItem
    {
        public PriceLists()
        {
            m_sTableName = "PriceLists";
            m_sAPITableName = "PriceLists";
            m_sHumanReadableName = "Customer Price List";
            m_sHumanReadablePluralName = "Customer Price Lists";
            // The sync table name is copied from m_sTableName, so it is "PriceLists", and it must
            // stay after that assignment to pick up the value.
            m_sRadiusSyncTableName = m_sTableName;
            //
            Precedence = 0;
            // Every property gets a value here, so string fields start as empty strings rather
            // than null, and the name-based getters never return null for a fresh record.
            PriceCode = "";
            Restricted = false;
            Exclusive = false;
            Identifier = "";
            Updated = "";
            Editted = 0;
            IsDeleted = 0;
            IsDefault = false;
            lUpdated = 0;
            Split = 0;
            //
            AddField("Precedence", "int");
            // Each type string lines up with the accessor pair that serves the name: "int" with
            // Int32, "long" with Int64, "bool" with Bool, "string" with String. A new field needs
            // an entry here plus a branch in both matching accessors, or its property is never
            // read or written by name.
            AddField("PriceCode", "string");
            AddField("Restricted", "bool");
            AddField("Exclusive", "bool");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("IsDefault", "bool");
            AddField("lUpdated", "long");
            AddField("Split", "int");
        }
        //
        public override void SetDoubleValue(string sName, double dbValue)
        {
            // No property of this class is a double, so this override only forwards to the base
            // class.
            base.SetDoubleValue(sName, dbValue);
        }
        //
        public override void SetInt32Value(string sName, int nValue)
        {
            // Names are matched with String.CompareTo, which is case-sensitive, so "precedence"
            // matches nothing here. A null sName throws before the base is reached. The checks are
            // not chained with else, but since all the names differ, at most one property is set.
            if (sName.CompareTo("Precedence") == 0) { Precedence = nValue; }
            if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
            if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }
            if (sName.CompareTo("Split") == 0) { Split = nValue; }
            //
            base.SetInt32Value(sName, nValue);
        }
        //
        public override void SetInt64Value(string sName, long lValue)
        {
            // Only "lUpdated" is stored here, and the value is taken as given, whether negative or
            // zero, before it also goes to the base setter.
            if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }
            //
            base.SetInt64Value(sName, lValue);
        }
        //
        public override void SetStringValue(string sName, string sValue)
        {
            // Strings are stored as given, including empty or null values, with no trimming.
            if (sName.CompareTo("PriceCode") == 0) { PriceCode = sValue; }
            if (sName.CompareTo("Identifier") == 0) { Identifier = sValue; }
            if (sName.CompareTo("Updated") == 0) { Updated = sValue; }
            //
            base.SetStringValue(sName, sValue);
        }
        //
        public override void SetBoolValue(string sName, bool bValue)
        {
            // Restricted, Exclusive and IsDefault are the only bool fields. Editted and IsDeleted
            // are ints and go through the Int32 pair instead.
            if (sName.CompareTo("Restricted") == 0) { Restricted = bValue; }
            if (sName.CompareTo("Exclusive") == 0) { Exclusive = bValue; }
            if (sName.CompareTo("IsDefault") == 0) { IsDefault = bValue; }
            //
            base.SetBoolValue(sName, bValue);
        }
        //
        public override string GetStringValue(string sName)
        {
            // A name with no branch here, including one registered under another type such as
            // "Precedence", is answered by the base class, not by this class's property.
            if (sName.CompareTo("PriceCode") == 0) { return (PriceCode); }
            if (sName.CompareTo("Identifier") == 0) { return (Identifier); }
            if (sName.CompareTo("Updated") == 0) { return (Updated); }
            //
            return (base.GetStringValue(sName));
        }
        //
        public override double GetDoubleValue(string sName)
        {
            return (base.GetDoubleValue(sName));
        }
        //
        public override int GetInt32Value(string sName)
        {
            // Split is served by the same Int32 path as the other three, so GetInt32Value("Split")
            // returns 0 on a fresh record.
            if (sName.CompareTo("Precedence") == 0) { return (Precedence); }
            if (sName.CompareTo("Editted") == 0) { return (Editted); }
            if (sName.CompareTo("IsDeleted") == 0) { return (IsDeleted); }
            if (sName.CompareTo("Split") == 0) { return (Split); }
            //
            return (base.GetInt32Value(sName));
        }
        //
        public override bool GetBoolValue(string sName)
        {
            // Returns false for all three names until a setter or the property changes them.
            if (sName.CompareTo("Restricted") == 0) { return (Restricted); }
            if (sName.CompareTo("Exclusive") == 0) { return (Exclusive); }
            if (sName.CompareTo("IsDefault") == 0) { return (IsDefault); }
            //
            return (base.GetBoolValue(sName));
        }
        //
        public override long GetInt64Value(string sName)
        {
            // Returns the stored long directly; it is not recomputed from Updated here.
            if (sName.CompareTo("lUpdated") == 0) { return (lUpdated); }
            //
            return (base.GetInt64Value(sName));
        }
        //
        public override void ConvertDates()
        {
            //
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            //
        }
        //
        public String UpdatedCalc() { return (LQDate.GetStringFromInt64DateTicks(lUpdated)); }
        //
        public Int32 Precedence { get; set; }
        public String PriceCode { get; set; }
        public Boolean Restricted { get; set; }
        public Boolean Exclusive { get; set; }
        public String Identifier { get; set; }
        /// <summary>
        /// Changing this text, directly or through SetStringValue, leaves lUpdated as it was until
        /// ConvertDates runs.
        /// </summary>
        public String Updated { get; set; }
        /// <summary>
        /// Editted and IsDeleted are plain ints starting at 0, not bools.
        /// </summary>
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// Apart from its own setter, only ConvertDates and SetInt64Value("lUpdated", ...) change
        /// this. It stays 0 from the constructor until one of them runs, and UpdatedCalc then
        /// converts that 0.
        /// </summary>
        public long lUpdated { get; set; }
        /// <summary>
        /// Starts at 0 and is handled by the Int32 accessors.
        /// </summary>
        public int Split { get; set; }
    }
}
