/*
 * Maps one picker-note record for a sales order item onto the GenericItem named-field model. The
 * constructor sets the local, API and sync table names and registers each column with a type tag
 * through AddField. The typed Set and Get overrides then route a column name to the matching
 * property, so generic load and save code can move values without knowing this class. Each setter
 * stores a matched value and still forwards the call to the base, while each getter returns early
 * on a match and otherwise falls back to the base. ConvertDates turns the Updated text into
 * lUpdated ticks, and UpdatedCalc goes the other way.
 */
using System;
using Xamarin.Forms;
using SQLite;
using Newtonsoft.Json;


namespace GalreNix
{
	public class SOPickingOrderItemNotes : GenericItem
	{
		public SOPickingOrderItemNotes()
		{
			m_sTableName = "SOPickingOrderItemNotes";
			m_sAPITableName = "SOPickingOrderItemNotes";
			m_sHumanReadableName = "SOPickingOrderItemNotes";
			m_sHumanReadablePluralName = "SOPickingOrderItemNotes";
			// The sync table name is copied from m_sTableName, so this must stay after that
			// assignment; moved earlier, it would copy whatever m_sTableName held before.
			m_sRadiusSyncTableName = m_sTableName;


			// Each type tag matches the accessor pair that handles the name below: "int" columns
			// go through the Int32 pair, "long" through the Int64 pair, and "string" through the
			// string pair.
			AddField("Updated", "string");
			AddField("Editted", "int");
			AddField("Updated", "string");
			AddField("lUpdated", "long");
			AddField("IsDeleted", "int");
			AddField("SalesOrderItemId", "string");
			AddField("SalesOrderId", "string");
			AddField("PickerNote", "string");



		}
		public int Editted { get; set; }
		public string Updated { get; set; }
		public long lUpdated { get; set; }
		public int IsDeleted { get; set; }
		public string SalesOrderId { get; set; }
		public string SalesOrderItemId { get; set; }
		public string PickerNote { get; set; }

		//---------------------------------------------------------------------------
		public override void SetDoubleValue(string sName, double dbValue)
		{
			// No double columns are registered here, so every call goes straight to the base.
			base.SetDoubleValue(sName, dbValue);

		}
		//---------------------------------------------------------------------------
		public override void SetInt32Value(string sName, int nValue)
		{
			// These are separate ifs, not else-if, but the names differ, so at most one matches. A
			// null sName throws at CompareTo before anything is stored.
			if (sName.CompareTo("Editted") == 0) { Editted = nValue; }
			if (sName.CompareTo("IsDeleted") == 0) { IsDeleted = nValue; }

			// The base receives every call, whether or not a name above matched.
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


			if (sName.CompareTo("SalesOrderItemId") == 0) { SalesOrderItemId = sValue; }
			if (sName.CompareTo("SalesOrderId") == 0) { SalesOrderId = sValue; }
			if (sName.CompareTo("PickerNote") == 0) { PickerNote = sValue; }
			if (sName.CompareTo("Updated") == 0) { Updated = sValue; }

			base.SetStringValue(sName, sValue);
		}
		//---------------------------------------------------------------------------
		public override string GetStringValue(string sName)
		{

			if (sName.CompareTo("SalesOrderItemId") == 0) { return SalesOrderItemId; }
			if (sName.CompareTo("SalesOrderId") == 0) { return SalesOrderId; }
			if (sName.CompareTo("PickerNote") == 0) { return PickerNote; }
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
			// lUpdated is derived from Updated, so call this after Updated is loaded. Until then
			// lUpdated keeps 0, or whatever SetInt64Value last stored.
			lUpdated = LQDate.GetInt64TicksFromDateTime(Updated);
		}
		//---------------------------------------------------------------------------
		public string UpdatedCalc()
		{
			// Rebuilds a date string from lUpdated instead of returning Updated, so the two differ
			// if lUpdated was set directly.
			return LQDate.GetStringFromInt64DateTicks(lUpdated);
		}
	}
}
