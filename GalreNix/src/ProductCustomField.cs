/*
 * Stores a pair of names, SyncName and CustomName, as a GenericItem record with Updated, lUpdated,
 * Editted and IsDeleted fields. The constructor names its tables, copies the local table name into
 * the sync table name, sets starting values and registers six fields. The typed overrides map
 * those names to properties, forwarding every set to the base class and every unknown get to it.
 * Nothing here relates SyncName to CustomName or checks either one.
 */
using System;


namespace GalreNix
{
    public class ProductCustomField : GenericItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ProductCustomField()
        {
            m_sTableName = "ProductCustomField";
            m_sAPITableName = "ProductCustomField";
            m_sHumanReadableName = "Product Custom Field";
            m_sHumanReadablePluralName = "Product Custom Fields";
            // The sync name is the local name "ProductCustomField", which here is also the API
            // name.
            m_sRadiusSyncTableName = m_sTableName;
            //
            SyncName = string.Empty;
            // Strings start empty and numbers at zero, so a fresh record returns no nulls through
            // the getters.
            CustomName = string.Empty;
            Updated = string.Empty;
            Editted = 0;
            IsDeleted = 0;
            lUpdated = 0;

            // 
            AddField("SyncName", "string");
            // The fields are three strings, two ints and one long. With no Double or Bool fields,
            // those accessors are left to the base class.
            AddField("CustomName", "string");
            AddField("Editted", "int");
            AddField("IsDeleted", "int");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }
            //
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            // Values are kept exactly as given, with case and whitespace intact, and are still
            // passed to the base setter.
            if (sName.CompareTo("SyncName") == 0) { SyncName = sValue; }
            if (sName.CompareTo("CustomName") == 0) { CustomName = sValue; }
            if (sName.CompareTo("Updated") == 0) { Updated = sValue; }
            //
            base.SetStringValue(sName, sValue);
        }


        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("SyncName") == 0) { return (SyncName); }
            if (sName.CompareTo("CustomName") == 0) { return (CustomName); }
            if (sName.CompareTo("Updated") == 0) { return (Updated); }
            //
            return (base.GetStringValue(sName));
        }

        /// <summary>
        /// Declared after the string pair, but it covers Editted and IsDeleted in the same way as
        /// the other record types.
        /// </summary>
        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
            if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }
            //
            base.SetInt32Value(sName, nValue);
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
        /// lUpdated follows Updated only when this runs.
        /// </summary>
        public override void ConvertDates()
        {
            //
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            //
        }

        /// <summary>
        /// Gives the text form of lUpdated, not the stored Updated string, so the two can differ
        /// until ConvertDates runs.
        /// </summary>
        public String UpdatedCalc() { return (LQDate.GetStringFromInt64DateTicks(lUpdated)); }

        public String SyncName { get; set; }
        public String CustomName { get; set; }
        public int Editted { get; set; }
        public String Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }

    }
}
