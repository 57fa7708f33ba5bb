/*
 * Models a driver as a GenericItem with text fields, two int serial counters, an edit flag, a
 * deletion flag and an Updated date stored as a string plus a long. The constructor sets the table
 * names and defaults and registers all ten fields with AddField. It also gives the item a sync
 * table name equal to its table name. Int, long and string setters store matching names in
 * properties and then always forward to the base. The getters return properties for known names
 * and defer to the base otherwise. The long date is derived only when ConvertDates is called, and
 * UpdatedCalc gives the reverse conversion.
 */
using System;

namespace GalreNix
{
    public class Driver : GenericItem
    {
        public Driver()
        {
            m_sTableName = "Driver";
            m_sAPITableName = "Driver";
            m_sHumanReadableName = "Driver";
            m_sHumanReadablePluralName = "Drivers";
            // Copies the value assigned to m_sTableName just above, so this line must stay after
            // that assignment, or the sync table name would get whatever value the base set up.
            m_sRadiusSyncTableName = m_sTableName;
            Name = "";
            Identifier = "";
            Description = "";
            InvoicePrefix = "";
            InvoiceSerialNumber = 0;
            CreditMemoSerialNumber = 0;
            Updated= "";
            lUpdated = 0;
            Editted = 0;
            IsDeleted = 0;
            AddField("Name", "string");
            AddField("Identifier", "string");
            AddField("Description", "string");
            AddField("Updated", "string");
            // Both serial numbers are registered as "int", so they are limited to the 32-bit range
            // and cannot exceed 2,147,483,647.
            AddField("InvoiceSerialNumber", "int");
            AddField("CreditMemoSerialNumber", "int");
            AddField("InvoicePrefix", "string");
            AddField("Editted", "int");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
        }
        /// <summary>
        /// Driver has no double fields, so double names go straight to the base.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // Four separate checks without else; each name is tested against all of them, but
            // since the names differ only one can assign.
            if (sName.CompareTo("InvoiceSerialNumber") == 0)
            {
                InvoiceSerialNumber = nValue;
            }
            if (sName.CompareTo("CreditMemoSerialNumber") == 0)
            {
                CreditMemoSerialNumber = nValue;
            }
            if (sName.CompareTo("Editted") == 0)
            {
                Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                IsDeleted = nValue;
            }
            // The base is called for matched and unmatched names alike.
            base.SetInt32Value(sName, nValue);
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
            // Handles the five string fields. A case-sensitive match is required, so "name" is not
            // stored in Name and reaches only the base.
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("Name") == 0)
            {
                Name = sValue;
            }
            if (sName.CompareTo("Description") == 0)
            {
                Description = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                Updated = sValue;
            }
            if (sName.CompareTo("InvoicePrefix") == 0)
            {
                InvoicePrefix = sValue;
            }
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            // Known names are answered from the property, and the base is not consulted.
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("Name") == 0)
            {
                return Name;
            }
            if (sName.CompareTo("Description") == 0)
            {
                return Description;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("InvoicePrefix") == 0)
            {
                return InvoicePrefix;
            }
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }

        /// <summary>
        /// Returns the current counter values as stored; nothing here increments
        /// InvoiceSerialNumber or CreditMemoSerialNumber.
        /// </summary>
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("InvoiceSerialNumber") == 0)
            {
                return InvoiceSerialNumber;
            }
            if (sName.CompareTo("CreditMemoSerialNumber") == 0)
            {
                return CreditMemoSerialNumber;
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
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            return base.GetInt64Value(sName);
        }
        /// <summary>
        /// Refreshes lUpdated from Updated through LQDate; until this runs, a newly set Updated
        /// string and lUpdated can disagree.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        /// <summary>
        /// Builds a string from lUpdated and leaves Updated unchanged.
        /// </summary>
        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }

        public int Editted { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string Description { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public string InvoicePrefix { get; set; }
        public int InvoiceSerialNumber { get; set; }
        public int CreditMemoSerialNumber { get; set; }
        public int IsDeleted { get; set; }
    }
    /// <summary>
    /// Has the same data fields minus Editted and lUpdated, plus an Id that Driver does not
    /// declare.
    /// </summary>
    public class DriverServer
    {
        public DriverServer()
        {
            Id = "";
            Name = "";
            Identifier = "";
            Description = "";
            Updated = "";
            InvoicePrefix = "";
            InvoiceSerialNumber = 0;
            CreditMemoSerialNumber = 0;
            IsDeleted = 0;
        }
        public string Id { get; set; }
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string Description { get; set; }
        public string Updated { get; set; }
        public string InvoicePrefix { get; set; }
        public int InvoiceSerialNumber { get; set; }
        public int CreditMemoSerialNumber { get; set; }
        public int IsDeleted { get; set; }


    }
}
