/*
 * Describes an image row that carries InvoiceId, ImageName, AckNumber and Identifier strings and
 * is keyed by the inherited Id. The constructor sets table and display names, defaults each
 * property, and registers nine fields with AddField in addition to Id. The typed Get and Set
 * overrides route a field name to its property and pass other names down to GenericItem and
 * GenericItemBase. ConvertDates turns the Updated string into lUpdated, and UpdatedCalc converts
 * it back.
 */
using System;
using SQLite;
using GalreNix;
using Xamarin.Forms;
using System.Security;

namespace GalreNix
{
    public class InvoiceImage : GenericItem
    {
        // item is a GenericItem with all fields filled in

        // constructors

        public InvoiceImage()
        {
            m_sTableName = "InvoiceImage";
            // The API name ("InvoiceImages") and the table name ("InvoiceImage") differ here, so
            // neither can stand in for the other.
            m_sAPITableName = "InvoiceImages";
            m_sHumanReadableName = "Invoice Image";
            // m_sRadiusSyncTableName is not set here, so it keeps its default of null.
            m_sHumanReadablePluralName = "Invoice Images";
            // initialize fields
            InvoiceId = "";
            ImageName = "";
            AckNumber = "";
            Identifier = "";
            Editted = 0;
            Updated = "";
            TxnDate = "";
            lUpdated = 0;
            IsDeleted = 0;
            AddField("InvoiceId", "string");
            AddField("ImageName", "string");
            AddField("Identifier", "string");
            AddField("AckNumber", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            AddField("TxnDate", "string");
            // Registration order sets the order of m_vsFields, which GetFieldType scans from first
            // to last. It does not need to follow the property order below.
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");

        }

        // access fields

        public override void SetDoubleValue(string sName, double dbValue)
        {

            // This type has no double fields. The override only forwards to the base, which
            // ignores the value.
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0) Editted = nValue;
            if (sName.CompareTo("IsDeleted") == 0) IsDeleted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0) lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Six string names are handled. TxnDate is kept only as a string and has no tick
        /// counterpart on this type.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("InvoiceId") == 0) InvoiceId = sValue;
            if (sName.CompareTo("AckNumber") == 0) AckNumber = sValue;
            if (sName.CompareTo("ImageName") == 0) ImageName = sValue;
            if (sName.CompareTo("Identifier") == 0) Identifier = sValue;
            if (sName.CompareTo("Updated") == 0) Updated = sValue;
            if (sName.CompareTo("TxnDate") == 0) TxnDate = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("InvoiceId") == 0) return InvoiceId;
            if (sName.CompareTo("AckNumber") == 0) return AckNumber;
            if (sName.CompareTo("ImageName") == 0) return ImageName;
            if (sName.CompareTo("Identifier") == 0) return Identifier;
            if (sName.CompareTo("Updated") == 0) return Updated;
            if (sName.CompareTo("TxnDate") == 0) return TxnDate;
            return base.GetStringValue(sName);
        }

        public override double GetDoubleValue(string sName)
        {

            return base.GetDoubleValue(sName);
        }

        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("Editted") == 0) return Editted;
            if (sName.CompareTo("IsDeleted") == 0) return IsDeleted;
            return base.GetInt32Value(sName);
        }

        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0) return lUpdated;
            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Only Updated is converted. TxnDate has no tick field here, unlike in InvoiceItems.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        // member variables

        public string InvoiceId { get; set; }
        public string ImageName { get; set; }
        public string AckNumber { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public int IsDeleted { get; set; }
        public string Updated { get; set; }
        public string TxnDate { get; set; }
        public long lUpdated { get; set; }
    }

}
