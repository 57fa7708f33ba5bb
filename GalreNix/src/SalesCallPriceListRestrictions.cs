/*
 * Represents a sales call's price list restriction as a NonIdItem keyed by SalesCallId, so the
 * SQLite table holds at most one row per sales call. Typed setters copy a matched name into its
 * property and always forward to the base, while getters answer from the property or defer to the
 * base. Updated and lUpdated are two forms of one timestamp, and only ConvertDates and UpdatedCalc
 * move values between them.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace GalreNix
{
    public class SalesCallPriceListRestrictions : NonIdItem
    {
        public SalesCallPriceListRestrictions()
            : base()
        {
            m_sTableName = "SalesCallPriceListRestrictions";
            m_sAPITableName = "SalesCallPriceListRestrictions";
            m_sHumanReadableName = "Sales Call Price List Restriction";
            m_sHumanReadablePluralName = "Sales Call Price List Restrictions";
            // The sync table name copies m_sTableName, so it must be assigned after it.
            m_sRadiusSyncTableName = m_sTableName;
            // The key name and type set here describe the same property that carries the SQLite
            // PrimaryKey attribute below, so both treat SalesCallId as a string key.
            m_sPrimaryKeyFieldName = "SalesCallId";
            m_sPrimaryKeyFieldType = "string";

            SalesCallId = "";
            PriceListId = "";
            Identifier = "";
            Updated = "";
            lUpdated = 0;
            IsDeleted = 0;
            Editted = 0;

            // SalesCallId is registered as an ordinary string field as well as being the key, so
            // it is read and written through the same string branches as PriceListId.
            AddField("SalesCallId", "string");
            AddField("PriceListId", "string");
            AddField("Identifier", "string");
            AddField("Updated", "string");
            AddField("lUpdated", "long");
            AddField("IsDeleted", "int");
            AddField("Editted", "int");
        }

        public override void SetDoubleValue(string sName, double dbValue)
        {
            base.SetDoubleValue(sName, dbValue);
        }

        public override void SetInt32Value(string sName, int nValue)
        {
            // IsDeleted and Editted are the only int columns; any other int name reaches only the
            // base.
            if (sName.CompareTo("IsDeleted") == 0)
                IsDeleted = nValue;
            if (sName.CompareTo("Editted") == 0)
                Editted = nValue;
            base.SetInt32Value(sName, nValue);
        }

        public override void SetInt64Value(string sName, long lValue)
        {
            if (sName.CompareTo("lUpdated") == 0)
                lUpdated = lValue;
            base.SetInt64Value(sName, lValue);
        }

        public override void SetStringValue(string sName, string sValue)
        {
            if (sName.CompareTo("SalesCallId") == 0)
                SalesCallId = sValue;
            if (sName.CompareTo("PriceListId") == 0)
                PriceListId = sValue;
            if (sName.CompareTo("Identifier") == 0)
                Identifier = sValue;
            if (sName.CompareTo("Updated") == 0)
                Updated = sValue;
            base.SetStringValue(sName, sValue);
        }

        public override string GetStringValue(string sName)
        {
            if (sName.CompareTo("SalesCallId") == 0)
                return SalesCallId;
            if (sName.CompareTo("PriceListId") == 0)
                return PriceListId;
            if (sName.CompareTo("Identifier") == 0)
                return Identifier;
            if (sName.CompareTo("Updated") == 0)
                return Updated;
            return base.GetStringValue(sName);
        }
        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }
        public override int GetInt32Value(string sName)
        {
            if (sName.CompareTo("IsDeleted") == 0)
                return IsDeleted;
            if (sName.CompareTo("Editted") == 0)
                return Editted;
            return base.GetInt32Value(sName);
        }
        public override long GetInt64Value(string sName)
        {
            if (sName.CompareTo("lUpdated") == 0)
                return lUpdated;
            return base.GetInt64Value(sName);
        }

        public override void ConvertDates()
        {
            // Replaces lUpdated from the Updated text, so a long set earlier through SetInt64Value
            // is overwritten. Run this after Updated is filled.
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }

        public string UpdatedCalc()
        {
            // Builds text from lUpdated and leaves Updated unchanged.
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
        /// <summary>
        /// With sqlite-net this makes SalesCallId the table key, so two restrictions for the same
        /// sales call cannot be stored as separate rows.
        /// </summary>
        [PrimaryKey]
        public string SalesCallId { get; set; }
        public string PriceListId { get; set; }
        public string Identifier { get; set; }
        public string Updated { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }
        public int Editted { get; set; }

    }
}
