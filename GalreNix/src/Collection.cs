/*
 * Holds a collection record tied to a stop and a collection type, with an amount, an adjusted
 * amount and note, and two dates, and maps it between named typed fields and properties. The
 * string, double, Int32 and Int64 overrides copy a matching value into its property and then
 * forward to GenericItem, and the getters return the property or defer to GenericItem. It keeps
 * two date pairs: Updated with lUpdated, and TxnDate with lTxnDate. ConvertDates fills both
 * numbers from their texts, and UpdatedCalc and TxnDateCalc format them back.
 */
using System;
using System.Data.Common;

namespace GalreNix
{
    public class Collection : GenericItem
    {
        public Collection()
        {
            m_sTableName = "Collection";
            m_sAPITableName = "Collection";
            m_sHumanReadableName = "Collection";
            m_sHumanReadablePluralName = "Collections";
            // The sync table name copies the local table name "Collection", as in Client, rather
            // than an API name.
            m_sRadiusSyncTableName = m_sTableName;

            // Every property starts as an empty string or zero, so the getters return a value even
            // before any Set call.
            StopId = "";
            CollectionTypeId = "";
            Notation = "";
            Amount = 0;
            AdjAmount = 0;
            AdjNote = "";
            Identifier = "";
            Editted = 0;
            Updated = "";
            TxnDate = "";
            lUpdated = 0;
            lTxnDate = 0;
            IsDeleted = 0;

            AddField("StopId", "string");
            AddField("CollectionTypeId", "string");
            AddField("Notation", "string");
            // Amount and AdjAmount are the two double fields and must be matched in both
            // SetDoubleValue and GetDoubleValue.
            AddField("Amount", "double");
            AddField("AdjAmount", "double");
            AddField("AdjNote", "string");
            AddField("Identifier", "string");
            AddField("Editted", "int");
            AddField("Updated", "string");
            // TxnDate is a second date text with its own long companion, lTxnDate, registered
            // below; ConvertDates keeps each pair in step.
            AddField("TxnDate", "string");
            AddField("lUpdated", "long");
            AddField("lTxnDate", "long");
            AddField("IsDeleted", "int");
        }

        /// <summary>
        /// Stores Amount or AdjAmount by name and then forwards every value to the base, matched or
        /// not.
        /// </summary>
        public override void SetDoubleValue(string sName, double dbValue)
        {
            if (sName.CompareTo("Amount") == 0)
            {
                Amount = dbValue;
            }
            if (sName.CompareTo("AdjAmount") == 0)
            {
                AdjAmount = dbValue;
            }

            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            if (sName.CompareTo("Editted") == 0)
            {
                this.Editted = nValue;
            }
            if (sName.CompareTo("IsDeleted") == 0)
            {
                this.IsDeleted = nValue;
            }
            base.SetInt32Value(sName, nValue);
        }

        /// <summary>
        /// Two long names are kept in properties here, lUpdated and lTxnDate. Each is stored as
        /// given and is not recomputed from its text.
        /// </summary>
        public override void SetInt64Value(string sName, Int64 lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                this.lUpdated = lValue;
            }
            if (sName.CompareTo("lTxnDate") == 0)
            {
                this.lTxnDate = lValue;
            }
            base.SetInt64Value(sName, lValue);
        }

        /// <summary>
        /// Copies one of seven string names into its property and then calls the base. Changing
        /// Updated or TxnDate here leaves lUpdated and lTxnDate as they were.
        /// </summary>
        public override void SetStringValue(string sName, string sValue)
        {
           if (sName.CompareTo("StopId") == 0)
           {
               this.StopId = sValue;
           }
            if (sName.CompareTo("Notation") == 0)
            {
                this.Notation = sValue;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                this.Updated = sValue;
            }
            if (sName.CompareTo("CollectionTypeId") == 0)
            {
                CollectionTypeId = sValue;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                Identifier = sValue;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                TxnDate = sValue;
            }
            if (sName.CompareTo("AdjNote") == 0)
            {
                AdjNote = sValue;
            }
            base.SetStringValue(sName, sValue);
        }
        /// <summary>
        /// Returns the property for the seven string names, and the base's answer for any other
        /// name.
        /// </summary>
        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("StopId") == 0)
            {
                return StopId;
            }
            if (sName.CompareTo("Notation") == 0)
            {
                return Notation;
            }
            if (sName.CompareTo("Updated") == 0)
            {
                return Updated;
            }
            if (sName.CompareTo("CollectionTypeId") == 0)
            {
                return CollectionTypeId;
            }
            if (sName.CompareTo("Identifier") == 0)
            {
                return Identifier;
            }
            if (sName.CompareTo("TxnDate") == 0)
            {
                return TxnDate;
            }
            if (sName.CompareTo("AdjNote") == 0)
            {
                return AdjNote;
            }
            return base.GetStringValue(sName);
        }

        /// <summary>
        /// Returns Amount or AdjAmount from their properties; unmatched double names go to the
        /// base.
        /// </summary>
        public override double GetDoubleValue(string sName)
        {
            if (sName.CompareTo("Amount") == 0)
            {
                return Amount;
            }
            if (sName.CompareTo("AdjAmount") == 0)
            {
                return (double)AdjAmount;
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
        /// Returns the stored long for either date. Both are 0 until they are set or computed by
        /// ConvertDates.
        /// </summary>
        public override Int64 GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
            {
                return lUpdated;
            }
            if (sName.CompareTo("lTxnDate") == 0)
            {
                return lTxnDate;
            }

            return base.GetInt64Value(sName);
        }

        /// <summary>
        /// Converts each date text separately through LQDate; both numbers are recomputed on every
        /// call, even if only one text changed.
        /// </summary>
        public override void ConvertDates()
        {
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
            lTxnDate = LQDate.GetInt64TicksFromDateTime(TxnDate);
        }

        public string UpdatedCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        /// <summary>
        /// Formats lTxnDate, not the TxnDate text, so it reflects TxnDate only after ConvertDates
        /// runs or lTxnDate is set directly.
        /// </summary>
        public string TxnDateCalc()
        {
            return LQDate.GetStringFromInt64DateTicks(lTxnDate);
        }

        public string StopId { get; set; }
        public string CollectionTypeId { get; set; }
        public string Notation { get; set; }
        public Double Amount { get; set; }
        public Double AdjAmount { get; set; }
        public string AdjNote { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public Int64 lUpdated { get; set; }
        public string TxnDate { get; set; }
        public Int64 lTxnDate { get; set; }
        public int IsDeleted { get; set; }
    }
}
