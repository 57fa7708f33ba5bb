/*
 * Represents one stop record, holding route, invoice, customer, driver and sales order ids, start
 * and end times, notes and an int status, in GenericItem's named-field form. The constructor sets
 * the table names, gives every property an empty or zero starting value, and then registers each
 * column with a type tag. The typed Set and Get overrides dispatch on column name to these
 * properties. Setters always forward to the base after storing, and getters fall back to the base
 * only on no match. Each time is held as text and as ticks, ConvertDates derives all three tick
 * fields, and the Calc methods format them back.
 */
using System;
using Xamarin.Forms;
using SQLite;
using Newtonsoft.Json;
using System.Net.Http;

namespace GalreNix

{
	public class Stop : GenericItem
	{
		public Stop()
		{
			m_sTableName = "Stop";
			m_sAPITableName = "Stop";
			m_sHumanReadableName = "Stop";
			m_sHumanReadablePluralName = "Stops";
			// This copies m_sTableName, so it must stay after that assignment.
			m_sRadiusSyncTableName = m_sTableName;


			// Defaults are set before the AddField calls, so a fresh stop has empty strings and
			// zero ints and ticks rather than nulls.
			RouteId = string.Empty;
			InvoiceId = string.Empty;
			CustomerId = string.Empty;
			DriverId = string.Empty;
			SalesOrderId = string.Empty;
			StartTime = string.Empty;
			lStartTime = 0;
			EndTime = string.Empty;
			lEndTime = 0;
			Notes = string.Empty;
			Status = 0;
			Identifier = string.Empty;
			Editted = 0;
			Updated = string.Empty;
			lUpdated = 0;
			IsDeleted = 0;




			// There are sixteen AddField calls, one per property. Status is tagged "int", so it is
			// routed through the Int32 pair rather than the string pair.
			AddField("RouteId", "string");
			AddField("InvoiceId", "string");
			AddField("CustomerId", "string");
			AddField("DriverId", "string");
			AddField("SalesOrderId", "string");
			AddField("StartTime", "string");
			AddField("lStartTime", "long");
			AddField("EndTime", "string");
			AddField("lEndTime", "long");
			AddField("Notes", "string");
			AddField("Status", "int");
			AddField("Identifier", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");

		}
		public string RouteId { get; set; }
        public string CustomerId { get; set; }
        public string DriverId { get; set; }
        public string SalesOrderId { get; set; }
        public string StartTime { get; set; }
        public long lStartTime { get; set; }
        public string EndTime { get; set; }
        public long lEndTime { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Status is an int here, and its values get no checking in this class.
        /// </summary>
        public int Status { get; set; }
        public string Identifier { get; set; }
        public int Editted { get; set; }
        public string Updated { get; set; }
        public string InvoiceId { get; set; }
        public long lUpdated { get; set; }
        public int IsDeleted { get; set; }


        public override void SetDoubleValue(string sName, double dbValue)
        {
            // No double columns are registered, so this only reaches the base.
            base.SetDoubleValue(sName, dbValue);

        }
        public override void SetInt32Value(string sName, int nValue)
        {
            // For example, SetInt32Value("Status", 2) sets Status to 2, fails the next two checks,
            // and then forwards ("Status", 2) to the base.
            if (sName.CompareTo("Status") == 0) { Status = nValue; }
            if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
            if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }

            base.SetInt32Value(sName, nValue);

        }
        public override void SetInt64Value(string sName, long lValue)
        {
            // These are the three tick columns. Storing one here leaves its text twin (StartTime,
            // EndTime or Updated) unchanged.
            if (sName.CompareTo("lStartTime") == 0) { lStartTime = lValue; }
            if (sName.CompareTo("lEndTime") == 0) { lEndTime = lValue; }
            if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }

            base.SetInt64Value(sName, lValue);
        }
        public override void SetStringValue(string sName, string sValue)
        {


            // A null sName throws at the first CompareTo. Any name outside these ten string
            // columns only reaches the base.
            if (sName.CompareTo("RouteId") == 0) { RouteId = sValue; }
            if (sName.CompareTo("InvoiceId") == 0) { InvoiceId = sValue; }
            if (sName.CompareTo("CustomerId") == 0) { CustomerId = sValue; }
            if (sName.CompareTo("DriverId") == 0) { DriverId = sValue; }
            if (sName.CompareTo("SalesOrderId") == 0) { SalesOrderId = sValue; }
            if (sName.CompareTo("StartTime") == 0) { StartTime = sValue; }
            if (sName.CompareTo("EndTime") == 0) { EndTime = sValue; }
            if (sName.CompareTo("Notes") == 0) { Notes = sValue; }
            if (sName.CompareTo("Identifier") == 0) { Identifier = sValue; }
            if (sName.CompareTo("Updated") == 0) { Updated = sValue; }

            base.SetStringValue(sName, sValue);
        }
        public override string GetStringValue(string sName)
        {

            // Each check returns on the first match, so the order does not affect results while
            // the names stay distinct.
            if (sName.CompareTo("RouteId") == 0) { return RouteId; }
            if (sName.CompareTo("InvoiceId") == 0) { return InvoiceId; }
            if (sName.CompareTo("CustomerId") == 0) { return CustomerId; }
            if (sName.CompareTo("DriverId") == 0) { return DriverId; }
            if (sName.CompareTo("SalesOrderId") == 0) { return SalesOrderId; }
            if (sName.CompareTo("StartTime") == 0) { return StartTime; }
            if (sName.CompareTo("EndTime") == 0) { return EndTime; }
            if (sName.CompareTo("Notes") == 0) { return Notes; }
            if (sName.CompareTo("Identifier") == 0) { return Identifier; }
            if (sName.CompareTo("Updated") == 0) { return Updated; }
            return base.GetStringValue(sName);
        }
        public override double GetDoubleValue(string sName)
        {
            return base.GetDoubleValue(sName);
        }
        public override int GetInt32Value(string sName)
        {

            // A name not listed here, including a string column such as "Notes", falls through to
            // the base Int32 lookup.
            if (sName.CompareTo("Status") == 0) { return Status; }
            if (sName.CompareTo("Editted") == 0) { return Editted; }
            if (sName.CompareTo("IsDeleted") == 0) { return IsDeleted; }


            return base.GetInt32Value(sName);
        }
        public override long GetInt64Value(string sName)
        {
            // A fresh stop returns 0 for all three until ConvertDates or SetInt64Value sets them.
            if (sName.CompareTo("lStartTime") == 0) { return lStartTime; }
            if (sName.CompareTo("lEndTime") == 0) { return lEndTime; }
            if (sName.CompareTo("lUpdated") == 0) { return lUpdated; }
            return base.GetInt64Value(sName);
        }
        public override void ConvertDates()
        {
            // All three tick fields are recomputed from their strings together, replacing any
            // values set earlier through SetInt64Value.
            lStartTime = LQDate.GetInt64TicksFromDateTime(StartTime);
            lEndTime = LQDate.GetInt64TicksFromDateTime(EndTime);
            lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
        }
        public string StartTimeCalc()
        {
            // Built from lStartTime, so it reflects the last conversion or direct tick assignment
            // rather than StartTime.
            return LQDate.GetStringFromInt64DateTicks(lStartTime);
        }
        public string EndTimeCalc()
        {
            // Built from lEndTime, not copied from EndTime.
            return LQDate.GetStringFromInt64DateTicks(lEndTime);
        }
        public string UpdatedCalc()
        {
            // Built from lUpdated, not copied from Updated.
            return LQDate.GetStringFromInt64DateTicks(lUpdated);
        }
    }
}
