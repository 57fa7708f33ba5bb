/*
 * Describes a pricing module record as a GenericItem. The constructor names its tables and
 * registers eight fields, and the typed Set/Get overrides map those names to properties. Every set
 * is forwarded to the base class, and so is every get for a name not handled here. There are no
 * Double or Bool overrides, and no sync table name is set. IsEnable is an int served by the Int32
 * pair, like Editted and IsDeleted. Formula is kept as plain text; nothing here parses or
 * evaluates it.
 */
using System;


namespace GalreNix
{
    public class PricingModule : GenericItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PricingModule()
        {
            m_sTableName = "PricingModule";
            m_sAPITableName = "PricingModule";
            m_sHumanReadableName = "PricingModule";
            m_sHumanReadablePluralName = "PricingModule";

            // Only four properties get values here. ModuleName and Identifier stay null, and
            // IsEnable and IsDeleted stay 0, until a setter assigns them, so
            // GetStringValue("ModuleName") on a fresh object returns null.
            Editted = (int)0;
            Updated = "";
            lUpdated = (long)0;
            Formula = "";

            //
            AddField("ModuleName", "string");
            // The registered names match the accessor branches exactly. A differently spelt name,
            // such as "IsEnabled", would pass to the base class without touching these properties.
            AddField("IsEnable", "int");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("Formula", "string");
        }

        /// <summary>
        /// Identifier has its own branch in both string accessors.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            // A matching branch sets its property and the call still reaches the base setter.
            // Because no two names are equal, at most one branch fires.
            if (sName.CompareTo("IsEnable") == 0) { IsEnable = nValue; }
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
            if (sName.CompareTo("ModuleName") == 0) { ModuleName = sValue; }
            if (sName.CompareTo("Identifier") == 0) { Identifier = sValue; }
            // Formula is stored as given, whether empty, null or any text.
            if (sName.CompareTo("Formula") == 0) { Formula = sValue; }
            if (sName.CompareTo("Updated") == 0) { Updated = sValue; }
            //
            base.SetStringValue(sName, sValue);
        }


        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("ModuleName") == 0) { return (ModuleName); }
            if (sName.CompareTo("Identifier") == 0) { return (Identifier); }
            if (sName.CompareTo("Formula") == 0) { return (Formula); }
            if (sName.CompareTo("Updated") == 0) { return (Updated); }
            //
            return (base.GetStringValue(sName));
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("IsEnable") == 0) { return (IsEnable); }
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
        /// lUpdated is rewritten only here or by SetInt64Value, never as a side effect of setting
        /// Updated.
        /// </summary>
        public override void ConvertDates()
        {
            //
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            //
        }

        /// <summary>
        /// Converts lUpdated back to text; on a fresh object it converts 0.
        /// </summary>
        public String UpdatedCalc() { return (LQDate.GetStringFromInt64DateTicks(lUpdated)); }

        public String ModuleName { get; set; }
        public int IsEnable { get; set; }
        public String Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public String Updated { get; set; }
        public long lUpdated { get; set; }
        public String Formula { get; set; }
    }
}
