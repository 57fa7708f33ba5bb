/*
 * Holds a record that ties a sales order to picker, customer and driver ids and a status string,
 * in GenericItem's named-field form. The constructor sets the table names and registers the
 * columns with type tags. Name-keyed Set and Get overrides map each tag's columns to properties:
 * strings through the string pair, Editted and IsDeleted through Int32, and lUpdated through
 * Int64. Setters always forward to the base after storing a match, and getters fall back to the
 * base only when no name matches. ConvertDates derives lUpdated from Updated, and UpdatedCalc
 * formats it back.
 */
using System;
using Xamarin.Forms;
using SQLite;
using Newtonsoft.Json;


namespace GalreNix
{
	public class SOPickingStatus : GenericItem
	{
		public SOPickingStatus()
		{
			m_sTableName = "SOPickingStatus";
			m_sAPITableName = "SOPickingStatus";
			m_sHumanReadableName = "SOPickingStatus";
			m_sHumanReadablePluralName = "SOPickingStatus";
			// This must follow the m_sTableName assignment, because it copies that field's current
			// value.
			m_sRadiusSyncTableName = m_sTableName;


			// The string columns come first, then the Editted, Updated, lUpdated and IsDeleted
			// bookkeeping columns.
			AddField("PickerId", "string");
			AddField("CustomerId", "string");
			AddField("SalesOrderId", "string");
			AddField("Status", "string");
			AddField("Driver", "string");
			AddField("Updated", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");



		}
		public string PickerId { get; set; }
		public string CustomerId { get; set; }
		public string SalesOrderId { get; set; }
		public string Status { get; set; }
		public string Driver { get; set; }
		public int Editted { get; set; }
		public string Updated { get; set; }
		public long lUpdated { get; set; }
		public int IsDeleted { get; set; }

		//---------------------------------------------------------------------------
		public override void SetDoubleValue(string sName, double dbValue)
		{
			base.SetDoubleValue(sName, dbValue);

		}
		//---------------------------------------------------------------------------
		public override void SetInt32Value(string sName, int nValue)
		{
			// Only Editted and IsDeleted are int columns. Any other name, such as "Status" (a
			// string here), stores nothing in this class and only reaches the base.
			if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
			if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }

			base.SetInt32Value(sName, nValue);

		}
		//---------------------------------------------------------------------------
		public override void SetInt64Value(string sName, long lValue)
		{

			if (sName.CompareTo("lUpdated") == 0) { lUpdated = lValue; }
			base.SetInt64Value(sName, lValue);
		}
		//---------------------------------------------------------------------------
		public override void SetStringValue(string sName, string sValue)
		{


			// For example, SetStringValue("Driver", "D7") matches only the Driver check, stores
			// "D7", and then still passes ("Driver", "D7") to the base. A name matching none of
			// the six is only forwarded.
			if (sName.CompareTo("PickerId") == 0) { PickerId = sValue; }
			if (sName.CompareTo("CustomerId") == 0) { CustomerId = sValue; }
			if (sName.CompareTo("SalesOrderId") == 0) { SalesOrderId = sValue; }
			if (sName.CompareTo("Status") == 0) { Status = sValue; }
			// The `this.` qualifier changes nothing; this is the same Driver property as the other
			// checks use.
			if (sName.CompareTo("Driver") == 0) { this.Driver = sValue; }
			if (sName.CompareTo("Updated") == 0) { Updated = sValue; }

			base.SetStringValue(sName, sValue);
		}
		//---------------------------------------------------------------------------
		public override string GetStringValue(string sName)
		{

			// Each check returns on its first match, so the order does not change results while
			// the names stay distinct.
			if (sName.CompareTo("PickerId") == 0) { return PickerId; }
			if (sName.CompareTo("CustomerId") == 0) { return CustomerId; }
			if (sName.CompareTo("SalesOrderId") == 0) { return SalesOrderId; }
			if (sName.CompareTo("Status") == 0) { return Status; }
			if (sName.CompareTo("Driver") == 0) { return this.Driver; }
			if (sName.CompareTo("Updated") == 0) { return Updated; }
			return base.GetStringValue(sName);
		}
		//---------------------------------------------------------------------------
		public override double GetDoubleValue(string sName)
		{
			return base.GetDoubleValue(sName);
		}
		//---------------------------------------------------------------------------
		public override long GetInt64Value(string sName)
		{
			// Only lUpdated is a long column here; every other name is answered by the base.
			if (sName.CompareTo("lUpdated") == 0) { return lUpdated; }
			return base.GetInt64Value(sName);
		}
		//---------------------------------------------------------------------------
		public override int GetInt32Value(string sName)
		{

			if (sName.CompareTo("Editted") == 0) { return Editted; }
			if (sName.CompareTo("IsDeleted") == 0) { return IsDeleted; }


			return base.GetInt32Value(sName);
		}
		//---------------------------------------------------------------------------
		public override void ConvertDates()
		{
			// This overwrites any lUpdated set earlier through SetInt64Value with the value parsed
			// from Updated.
			lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
		}
		//---------------------------------------------------------------------------
		public string UpdatedCalc()
		{
			// The result is built from lUpdated, not copied from Updated, so it reflects the last
			// ConvertDates call or direct tick assignment.
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}
	}
}
